// Stand-in for the NGUI UI library: UIProgressBar, a bar filled from 0 to 1.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    private float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set { mValue = Mathf.Clamp01(value); }
    }
}
