/*
 * Ties a checkbox to the wait room's hatch light option; the box always starts unchecked, and each
 * change is forwarded.
 */
using UnityEngine;

public class cSpawnEggLightInvoke : MonoBehaviour
{
    public UIToggle checkbox;

    void Awake()
    {
        // Read UI value
        checkbox.value = false;
    }

    void OnActivate(bool isActive)
    {
        UIWaitRoom.GetInstance().HatchLightOption(isActive);
    }

    void OnEnable()
    {
        // Paired with the removal in OnDisable, so changes are forwarded only while the component
        // is enabled.
        EventDelegate.Add(checkbox.onChange, OnCheckboxState);
    }

    void OnDisable()
    {
        EventDelegate.Remove(checkbox.onChange, OnCheckboxState);
    }

    void OnCheckboxState()
    {
        UIWaitRoom.GetInstance().HatchLightOption(UIToggle.current.value);
    }
}
