/*
 * Handles clicks on ranking-list buttons and the user-info popup. Row buttons read their data from
 * the WaitRoomFriends component on their parent object, so they must sit directly under a ranking
 * row. The close buttons need no such parent.
 */
using UnityEngine;

public class RankingInvoke : MonoBehaviour 
{
	public enum Trigger
	{
		OnClickedSendWingBtn = 0,
		OnClickedInviteFriendBtn,
		OnClickedOpenUserInfoBtn,
		OnClickedCloseUserInfoBtn,
		OnClickedCloseLastWeekRankingBtn,
	} ;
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
		if( enabled && trigger == Trigger.OnClickedSendWingBtn )
		{
			// Fetches the parent's WaitRoomFriends four times and sends the row object together
			// with its member ID, SID, name and ID.
			UIWaitRoom.GetInstance().SendWing( this.transform.parent.gameObject,
				this.transform.parent.gameObject.GetComponent<WaitRoomFriends>().m_RankingInfo.m_sMemberID,
				this.transform.parent.gameObject.GetComponent<WaitRoomFriends>().m_RankingInfo.m_sSID,
				this.transform.parent.gameObject.GetComponent<WaitRoomFriends>().m_RankingInfo.m_sName,
				this.transform.parent.gameObject.GetComponent<WaitRoomFriends>().m_RankingInfo.m_sID );
		}
		else if( enabled && trigger == Trigger.OnClickedInviteFriendBtn )
		{
		}
		else
		{
			// The three remaining triggers are handled in this nested chain; each one also
			// requires the component to be enabled.
			if( enabled && trigger == Trigger.OnClickedOpenUserInfoBtn )
			{
				// Passes the whole ranking record of the parent row, not single fields.
				UIWaitRoom.GetInstance().OpenUserInfo( this.transform.parent.gameObject.GetComponent<WaitRoomFriends>().m_RankingInfo );
			}
			else if( enabled && trigger == Trigger.OnClickedCloseUserInfoBtn )
			{
				UIWaitRoom.GetInstance().CloseUserInfo();
			}
			else if( enabled && trigger == Trigger.OnClickedCloseLastWeekRankingBtn )
			{
				UIWaitRoom.GetInstance().CloseLastWeekRanking();
			}
		}
	}
}
