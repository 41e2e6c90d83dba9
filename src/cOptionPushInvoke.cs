/*
 * Ties a checkbox to the wait room's push option; the box loads the stored setting, and each
 * change is forwarded.
 */
using UnityEngine;

public class cOptionPushInvoke : MonoBehaviour
{
    public UIToggle checkbox;

    void Awake()
    {
        // Read UI value
        checkbox.value = GlobalGameData.GetInstance().m_bOptionPush;
    }

    void OnActivate(bool isActive)
    {
        UIWaitRoom.GetInstance().GameOptionPush(isActive);
    }

    void OnEnable()
    {
        // Added here and removed in OnDisable, so only an enabled component forwards changes.
        EventDelegate.Add(checkbox.onChange, OnCheckboxState);
    }

    void OnDisable()
    {
        EventDelegate.Remove(checkbox.onChange, OnCheckboxState);
    }

    void OnCheckboxState()
    {
        UIWaitRoom.GetInstance().GameOptionPush(UIToggle.current.value);
    }
}
