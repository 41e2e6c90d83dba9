/*
 * Routes clicks on the option screen's buttons to the wait-room UI singleton. The trigger picked
 * in the Inspector decides which single method runs. Every branch first checks that the component
 * is enabled, so a disabled button does nothing. Leaving the screen is the only action that makes
 * two calls.
 */
using UnityEngine;

public class OptionInvoke : MonoBehaviour 
{
	public enum Trigger
	{
		OnClickedOptionCopyBtn = 0,
		OnClickedOptionMemberOutBtn,
		OnClickedOptionLogoutBtn,
		OnClickedOptionHelpBtn,
		OnClickedOptionInputCode,
		OnClickedOptionCodeConfirmBtn,
		OnClickedOptionCodeCancelBtn,
		OnClickedOptionTutorialBtn,
		OnClickedOptionComunityBtn,
		OnClickedOptionOpenBtn,
		OnClickedOptionCloseBtn,
	} ;
	
	/// <summary>
	/// With no initializer, the trigger starts at OnClickedOptionCopyBtn, value 0, unless set in
	/// the Inspector.
	/// </summary>
	public	Trigger		trigger;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnClick()
	{
		if( enabled && trigger == Trigger.OnClickedOptionCopyBtn )
		{
			UIWaitRoom.GetInstance().OptionCopy();
		}
		else if( enabled && trigger == Trigger.OnClickedOptionMemberOutBtn )
		{
			UIWaitRoom.GetInstance().SendMemberOut();
		}
		else if( enabled && trigger == Trigger.OnClickedOptionLogoutBtn )
		{
			UIWaitRoom.GetInstance().SetLogOut();
		}
		else if( enabled && trigger == Trigger.OnClickedOptionHelpBtn )
		{
			UIWaitRoom.GetInstance().SetHelp();
		}
		else if( enabled && trigger == Trigger.OnClickedOptionInputCode )
		{
			// The coupon flow has three separate triggers: this one opens code entry, the next one
			// confirms the code and the one after it cancels.
			UIWaitRoom.GetInstance().CouponInpuCode();
		}
		else if( enabled && trigger == Trigger.OnClickedOptionCodeConfirmBtn )
		{
			UIWaitRoom.GetInstance().CouponInpuCodeConfirm();
		}
		else if( enabled && trigger == Trigger.OnClickedOptionCodeCancelBtn )
		{
			UIWaitRoom.GetInstance().CouponInpuCodeCancel();
		}
		else if( enabled && trigger == Trigger.OnClickedOptionTutorialBtn )
		{
			UIWaitRoom.GetInstance().StartOptionTutorial();
		}
		else if( enabled && trigger == Trigger.OnClickedOptionComunityBtn )
		{
			UIWaitRoom.GetInstance().OpenComunityUrl();
		}
		else if( enabled && trigger == Trigger.OnClickedOptionOpenBtn )
		{
			// Opening and closing use separate triggers: Open calls SetOption, and Close saves
			// before SetWaitRoom runs.
			UIWaitRoom.GetInstance().SetOption();
		}
		else if( enabled && trigger == Trigger.OnClickedOptionCloseBtn )
		{
			// The options are written to Option.xml when the option window is left.
			UIWaitRoom.GetInstance().SaveOption();
			// SaveOption runs first, and only then does the screen switch back to the wait room.
			UIWaitRoom.GetInstance().SetWaitRoom();
		}
	}
}
