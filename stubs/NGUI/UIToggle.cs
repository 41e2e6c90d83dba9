// Stand-in for the NGUI UI library: UIToggle, a check box whose change runs its onChange handlers.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    // The toggle whose onChange handlers are running.
    public static UIToggle current;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    private bool mIsActive = false;

    public bool value
    {
        get { return mIsActive; }
        set
        {
            if (mIsActive == value)
            {
                return;
            }
            mIsActive = value;
            UIToggle prev = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = prev;
        }
    }

    // A tap flips the check box.
    void OnClick()
    {
        if (enabled)
        {
            value = !value;
        }
    }
}
