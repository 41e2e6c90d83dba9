/*
 * Turns a button click into one of three invite actions on the wait-room UI singleton, chosen by
 * the trigger set on this component.
 */
using UnityEngine;

public class InviteInvoke : MonoBehaviour 
{
	public enum Trigger
	{
		OnClickedInviteGetBtn = 0,
		OnClickedInviteFriendBtn,
		OnClickedInviteOpenBtn,
	};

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
		// A disabled component ignores the click, and the reward request always sends the fixed
		// argument "1".
		if( enabled && trigger == Trigger.OnClickedInviteGetBtn )
		{
			UIWaitRoom.GetInstance().SendGetInviteReward( "1" );
		}
		else if( enabled && trigger == Trigger.OnClickedInviteFriendBtn )
		{
			// The friend record comes from an InviteFriendsList on the parent object, so the
			// button must sit directly under a list entry; the button's own object is passed as
			// well.
			UIWaitRoom.GetInstance().OnSendInvite( this.gameObject, this.transform.parent.gameObject.GetComponent<InviteFriendsList>().m_stFriends );
		}
		else if( enabled && trigger == Trigger.OnClickedInviteOpenBtn )
		{
			UIWaitRoom.GetInstance().SetInvite();
		}
	}
}
