/*
 * cBuyMessage hides its object about one second after SetBuyMessage(true). cOptionEffectInvoke
 * ties an effects checkbox to the wait room's effect option.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class cBuyMessage : MonoBehaviour
{
	private bool m_bStartMessage;
	private float m_fStartMessage;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Checked every frame; the object is deactivated once more than one second has passed
		// since SetBuyMessage(true).
		if( m_bStartMessage && Time.time - m_fStartMessage > 1 )
		{
			SetBuyMessage( false );
		}
	}

	// Shop에서 물건을 샀을 시에 1초간 Message 보여 줌
	public void SetBuyMessage( bool bMessage )
	{
		// Passing true only starts the timer; it does not activate the object itself.
		if( bMessage )
		{
			m_fStartMessage = Time.time;
			m_bStartMessage = true;
		}
		else
		{
			gameObject.SetActive( false );
		}
	}
}

public class cOptionEffectInvoke : MonoBehaviour
{
    public UIToggle checkbox;

    void Awake()
    {
        // Read UI value
        checkbox.value = GlobalGameData.GetInstance().m_bOptionEffect;
    }

    void OnActivate(bool isActive)
    {
        UIWaitRoom.GetInstance().GameOptionEffect(isActive);
    }

    void OnEnable()
    {
        // Added here and removed in OnDisable, so only an enabled component forwards checkbox
        // changes.
        EventDelegate.Add(checkbox.onChange, OnCheckboxState);
    }

    void OnDisable()
    {
        EventDelegate.Remove(checkbox.onChange, OnCheckboxState);
    }

    void OnCheckboxState()
    {
        UIWaitRoom.GetInstance().GameOptionEffect(UIToggle.current.value);
    }
}
