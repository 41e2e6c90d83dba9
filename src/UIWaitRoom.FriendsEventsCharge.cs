/*
 * Drives the wait-room popups for invite rewards, sending wings to ranked friends, the user info
 * card, queued login events, shop purchase prompts, last week's ranking and the night-level icon.
 * Most actions take two steps. A public method stores its context in m_sTemp* or m_TempItemInfo
 * fields, sets m_NoticeConfirmType and opens a confirm notice. A matching *Confirm method then
 * reads those fields to call cGameNetwork. Replies come back through the Recv* methods, which
 * write results into the Character and GlobalGameData singletons and refresh the labels. Most
 * flows copy the current confirm type into m_PrevNoticConfirmType before replacing it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public partial class UIWaitRoom
{
	#region SendWing
	
	/// <summary>
	/// Both moon senders do nothing but pass a fixed tag string to SendFlyToTheMoon, so they differ
	/// only in that tag.
	/// </summary>
	public void SendMoonToday()
	{
		SendFlyToTheMoon("GET_TODAY");
	}
	
	public void SendMoonSuccess()
	{
		SendFlyToTheMoon("GET_MOON");		
	}
	#endregion
	
	#region ContactInvite
	// 연락처 초대보상 요청
	public void RecvInviteFriendsRewardAsk(CFriendsRewardResultData data)
	{		
		// 데이터저장
		GlobalGameData.GetInstance().m_FriendsReward = null;
		// The reply replaces the stored reward data as a whole, so other screens read the latest
		// counts from GlobalGameData.
		GlobalGameData.GetInstance().m_FriendsReward = data;
		float fFriendsCount =(float)System.Convert.ToDouble( data.friend_count );
		// The slider fills in steps of 1/50, so 20 friends gives 0.4 and 50 friends gives 1.0.
		m_UIInvite.m_UISliderPlayNum.value = fFriendsCount / 50.0f;
		// The int cast truncates any fraction before display, so "12.0" shows as 12 between UI
		// strings 55 and 56.
		string sTemp = cStringTable.GetInstance().GetUIStringByIndex(55) + ((int)fFriendsCount).ToString() + cStringTable.GetInstance().GetUIStringByIndex(56); // "회원가입 " + "명+완료";
		m_UIInvite.m_UIInviteMain.transform.FindChild("Invite_Info").FindChild("Label_PlayNum").gameObject.GetComponent<UILabel>().text = sTemp;
		// The coin amounts are shown as the raw strings from the reply, with no formatting or
		// conversion.
		m_UIInvite.m_UIInviteMain.transform.FindChild("Invite_Info").FindChild("Label_AfterReward1").gameObject.GetComponent<UILabel>().text = data.receive_coin;
		m_UIInvite.m_UIInviteMain.transform.FindChild("Invite_Info").FindChild("Label_AbleReward1").gameObject.GetComponent<UILabel>().text = data.rest_coin;
	}
	// 연락처 초대보상 받기
	public void RecvInviteFriendsRewardGet(CFriendsRewardResultData data)
	{		
	 	//데이터저장
		GlobalGameData.GetInstance().m_FriendsReward = null;
		GlobalGameData.GetInstance().m_FriendsReward = data;
		// The display refresh repeats RecvInviteFriendsRewardAsk exactly; the Get path then also
		// updates the player's coin total and shows a notice.
		float fFriendsCount =(float)System.Convert.ToDouble( data.friend_count );
		m_UIInvite.m_UISliderPlayNum.value = fFriendsCount / 50.0f;
		string sTemp = cStringTable.GetInstance().GetUIStringByIndex(55) + ((int)fFriendsCount).ToString() + cStringTable.GetInstance().GetUIStringByIndex(56); // "회원가입 " + "명+완료";
		m_UIInvite.m_UIInviteMain.transform.FindChild("Invite_Info").FindChild("Label_PlayNum").gameObject.GetComponent<UILabel>().text = sTemp;
		m_UIInvite.m_UIInviteMain.transform.FindChild("Invite_Info").FindChild("Label_AfterReward1").gameObject.GetComponent<UILabel>().text = data.receive_coin;
		m_UIInvite.m_UIInviteMain.transform.FindChild("Invite_Info").FindChild("Label_AbleReward1").gameObject.GetComponent<UILabel>().text = data.rest_coin;
		
		// 전체부엉캐시수정
		Character.GetInstance().m_stCharacterInfo.m_sCoInfo = data.pl_coin;
		
		// The confirm type becomes None before this notice opens, so a type left over from an
		// earlier flow is not carried into it.
		m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_None;
		// UI string 121 is used as a format string whose {0} receives the received coin amount.
		OpenNotice( (int)eNoticeWindowType.eNoticeWindowType_JustConfirm, string.Format( cStringTable.GetInstance().GetUIStringByIndex(121) , data.receive_coin ) );
	}
	// 연락처 초대보상 에러
	public void RecvFriendsRewardError( string msg )
	{
		// The previous type is saved before it is overwritten so the earlier state is still known
		// after this error notice.
		m_PrevNoticConfirmType = m_NoticConfirmType;
		m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_InviteGetError;
		// The network-waiting overlay is hidden here so it does not stay up behind the error
		// notice.
		GetInstance().m_UINetworkWaiting.SetActive(false);
		GetInstance().OpenNotice( (int)eNoticeWindowType.eNoticeWindowType_JustConfirm, msg );
	}
	
	/// <summary>
	/// The list item, member ID, SID and messaging ID are held for SendWingConfirm and
	/// RecvSendWing; sName is used only in the prompt text. obj must carry a WaitRoomFriends
	/// component, because RecvSendWing reads its ranking info.
	/// </summary>
	public void SendWing( GameObject obj, string sMemberID, string sSID, string sName, string sID)
	{
		m_sTempSendWingObj = obj;
		m_sTempSendWingMemberID = sMemberID;
		m_sTempSendWingSID = sSID;
		m_sTempSendWingKakaoID = sID;
		m_PrevNoticConfirmType = m_NoticConfirmType;
		m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_SendWingConfirm;

		// The prompt is the friend's name followed by UI string 94.
		string sTemp = sName + cStringTable.GetInstance().GetUIStringByIndex(94);
		OpenNotice( (int)eNoticeWindowType.eNoticeWindowType_Confirm, sTemp );
	}
	#endregion
	
	#region UserInfo
	public void SendWingConfirm()
	{
		// SendWingConfirm must follow SendWing, since it reads the stored messaging ID. The server
		// request is made only after the text message succeeds; a failure goes to
		// onSendMessageError instead.
		KakaoAPI.Instance.SendTextMessage(m_sTempSendWingKakaoID, cStringTable.GetInstance().GetUIStringByIndex(93) , 
				delegate () {
					onSendMessageComplete();
				}, delegate (string status, string message) {
					onSendMessageError( status, message );
				});	
	}
	
	private void onSendMessageComplete()
	{
		// The member ID and SID captured in SendWing are sent here, and the same pair is matched
		// against the ranking list in RecvSendWing.
		cGameNetwork.GetInstance().SendFeather(m_sTempSendWingMemberID, m_sTempSendWingSID);
	}
	
	private void onSendMessageError(string status, string message)
	{
		// The status and message from the failed send are ignored, and the user always sees the
		// fixed UI string 128.
		RecvSendFeatherError( cStringTable.GetInstance().GetUIStringByIndex(128) ); // 인터넷연결을 확인해주시기바랍니다. 
	}
	#endregion	
	public void OpenUserInfo( stRankingInfo info )
	{
		// The viewed user's IDs are kept in fields so later actions on this popup know who it
		// shows.
		m_sTempUserInfo = info.m_sID;
		m_sTempUserMemberID = info.m_sMemberID;
		m_sTempUserSID = info.m_sSID;
		
		m_stUserInfo.m_UIUserInfoMain.gameObject.SetActive(true);
		m_stUserInfo.m_UIUserInfoName.text = info.m_sName;
		// The rank label is the ranking string followed by UI string 107, e.g. "3" plus that
		// suffix.
		m_stUserInfo.m_UIUserInfoRank.text = info.m_sRanking + cStringTable.GetInstance().GetUIStringByIndex(107);// "위";
		m_stUserInfo.m_UIUserInfoLevel.text = "Lv." + info.m_sLevel;
		// The photo is reloaded at 64 by 64 from the user's URL with an empty second path.
		m_stUserInfo.m_UIUserInfoPhotoUrl.ReLoadImage( info.m_sUrl, "" ,64,64,true);
		m_stUserInfo.m_UIUserInfoTitle.text = info.m_sName + cStringTable.GetInstance().GetUIStringByIndex(144);//"의 기록";
		
		// Scores arrive as strings. Convert.ToInt32 throws on non-numeric text and on values past
		// int range, and {0:n0} adds group separators with no decimals, e.g. 1234567 shows as
		// "1,234,567" under an English culture.
		int a = System.Convert.ToInt32( info.m_sScore );
		string str = string.Format("{0:n0}",a);
		m_stUserInfo.m_UIUserInfoRanking1.text = str;
		
		a = System.Convert.ToInt32( info.m_sScoreMax );
		str = string.Format("{0:n0}",a);
		m_stUserInfo.m_UIUserInfoRanking2.text = str;
		
		// The meter is converted before the score check, so a non-numeric meter throws even when
		// the score is "0".
		a = System.Convert.ToInt32( info.m_sMeter );
		// Only an exact "0" score string forces the current meter to show "0"; "00" or an empty
		// string still uses the converted meter.
		if( info.m_sScore == "0" )
		{
			str = "0";	
		}
		else
		{
			str = string.Format("{0:n0}",a);	
		}
		m_stUserInfo.m_UIUserInfoRanking3.text = str;
		
		a = System.Convert.ToInt32( info.m_sMeterMax );
		str = string.Format("{0:n0}",a);
		m_stUserInfo.m_UIUserInfoRanking4.text = str;
		
		// 5015초대류팡업 확인버튼
		string temp = string.Empty;
		// Member IDs are compared as strings to decide whether the card shows the player or
		// someone else.
		if( info.m_sMemberID.ToString() == Character.GetInstance().m_stCharacterInfo.m_sMemberID.ToString() )
		{
			// For the player's own card all three platform branches do the same thing: hide
			// send-star and show confirm.
			if( Application.platform == RuntimePlatform.Android)
			{
				// 5015 초대류 팝업 스타보내기 버튼
				m_stUserInfo.m_UIUserInfoSendStarBtn.gameObject.SetActive(false);
				m_stUserInfo.m_UIUserInfoConfirmBtn.gameObject.SetActive(true);
			}
			else if( Application.platform == RuntimePlatform.IPhonePlayer)
			{
			// 5015 초대류 팝업 스타보내기 버튼
				m_stUserInfo.m_UIUserInfoSendStarBtn.gameObject.SetActive(false);
				m_stUserInfo.m_UIUserInfoConfirmBtn.gameObject.SetActive(true);
			}
			else
			{
				// 5015 초대류 팝업 스타보내기 버튼
				m_stUserInfo.m_UIUserInfoSendStarBtn.gameObject.SetActive(false);
				m_stUserInfo.m_UIUserInfoConfirmBtn.gameObject.SetActive(true);
			}
			
			// The player's own bird comes from the local character info rather than the ranking
			// entry, and m_sUserInfoID is reset to "0".
			temp = "Bird_" + Character.GetInstance().m_stCharacterInfo.m_sBirdIndex;
			GlobalGameData.GetInstance().m_sUserInfoID = "0";
		}
		else
		{
			// For other users, Android and any platform other than iPhone and OSXEditor show the
			// send-star button; iPhone and OSXEditor show confirm instead.
			if( Application.platform == RuntimePlatform.Android)
			{
				// 5015 초대류 팝업 스타보내기 버튼
				m_stUserInfo.m_UIUserInfoSendStarBtn.gameObject.SetActive(true);
				m_stUserInfo.m_UIUserInfoConfirmBtn.gameObject.SetActive(false);
			}
			else if( Application.platform == RuntimePlatform.IPhonePlayer )
			{
				// 5015 초대류 팝업 스타보내기 버튼				
				m_stUserInfo.m_UIUserInfoSendStarBtn.gameObject.SetActive(false);
				m_stUserInfo.m_UIUserInfoConfirmBtn.gameObject.SetActive(true);
			}
			else if( Application.platform == RuntimePlatform.OSXEditor )
			{
				// 5015 초대류 팝업 스타보내기 버튼				
				m_stUserInfo.m_UIUserInfoSendStarBtn.gameObject.SetActive(false);
				m_stUserInfo.m_UIUserInfoConfirmBtn.gameObject.SetActive(true);
			}
			else
			{
				// 5015 초대류 팝업 스타보내기 버튼
				m_stUserInfo.m_UIUserInfoSendStarBtn.gameObject.SetActive(true);
				m_stUserInfo.m_UIUserInfoConfirmBtn.gameObject.SetActive(false);
			}
			
			temp = "Bird_" + info.m_sBirdIndex;
			// The viewed user's SID is kept so BuyStarItem can buy for this friend; CloseUserInfo
			// resets it to "0".
			GlobalGameData.GetInstance().m_sUserInfoID = info.m_sSID;
		}
		m_stUserInfo.m_UIUserInfoBird.spriteName = temp;
		Vector3 temp2 = m_stUserInfo.m_UIMyCharacter.transform.localScale;
		m_stUserInfo.m_UIMyCharacter.transform.localScale = temp2;
		
		// MakePixelPerfect runs after the sprite name changes so the widget takes the new sprite's
		// native size.
		m_stUserInfo.m_UIUserInfoBird.MakePixelPerfect();		
		
		
		// Baby 코드 바꾸기
		if( info.m_sPet1Index  != "0" )
		{
			// Pet index "0" means no pet. Otherwise the sprite is named "baby" plus index plus
			// "_1", e.g. "3" gives "baby3_1", and the scale is reset to 1.
			string str_temp = "baby" + info.m_sPet1Index + "_1";
			m_stUserInfo.m_UIBaby1.gameObject.SetActive(true);
			m_stUserInfo.m_UIBaby1.GetComponent<UISprite>().spriteName = str_temp;
			m_stUserInfo.m_UIBaby1.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		}
		else 
		{
			m_stUserInfo.m_UIBaby1.gameObject.SetActive(false);
		}
		
		// The second pet follows the same rule as the first, with "0" hiding its sprite.
		if( info.m_sPet2Index  != "0" )
		{
			string str_temp = "baby" + info.m_sPet2Index + "_1";
			m_stUserInfo.m_UIBaby2.gameObject.SetActive(true);
			m_stUserInfo.m_UIBaby2.GetComponent<UISprite>().spriteName = str_temp;
			m_stUserInfo.m_UIBaby2.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		}
		else 
		{
			m_stUserInfo.m_UIBaby2.gameObject.SetActive(false);
		}
		
		
		// The night is clamped to 1..42: 50 becomes 42, and 0 or a negative value becomes 1 with
		// icon expicon01 and no list lookup.
		int nNight =  System.Convert.ToInt32( info.m_sNight );
		int max = 43;
		
		string sTempTest = string.Empty;
		
		if( nNight >= max )
			nNight = max - 1;
		
		if( nNight < 1 )
		{
			nNight = 1;
			sTempTest = "expicon01";
		}
		else
		{
			// NIGHT_LIST is indexed from zero, so night n reads entry n−1. The list must hold at
			// least as many entries as the clamped night.
			cNightInfoData data = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[ nNight - 1 ];	
			int temp1 = System.Convert.ToInt32( data.nm_flower );
			// Flower numbers below 10 get a leading zero: 7 gives "expicon07" and 12 gives
			// "expicon12".
			if( temp1 < 10 )
			{
				sTempTest = "expicon0" + data.nm_flower;	
			}
			else
			{
				sTempTest = "expicon" + temp1.ToString();
			}
		}
		m_stUserInfo.m_UIUserInfoNightIcon.spriteName = sTempTest;
		// The label is UI string 32, a space, the clamped night, then UI strings 33 and 141.
		m_stUserInfo.m_UIUserInfoNight.text = 
			cStringTable.GetInstance().GetUIStringByIndex(32) + 
				" " + nNight + 
					cStringTable.GetInstance().GetUIStringByIndex(33) + 
						cStringTable.GetInstance().GetUIStringByIndex(141) ; // "밤," + "이 땅에서" + "비행 중"
	}
	
	/// <summary>
	/// Clearing the purchase-for-friend flag and target means a later BuyStarItem buys for the
	/// player again.
	/// </summary>
	public void CloseUserInfo()
	{
		GlobalGameData.GetInstance().m_bPurchaseFriend = false;
		GlobalGameData.GetInstance().m_sUserInfoID = "0";
		m_stUserInfo.m_UIUserInfoMain.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// The flag is set before the star shop opens, so BuyStarItem routes to OnPurchaseFriend using
	/// the m_sUserInfoID stored by OpenUserInfo; on the player's own card that ID is "0".
	/// </summary>
	public void OpenPurchaseFriend()
	{
		GlobalGameData.GetInstance().m_bPurchaseFriend = true;
		m_stUserInfo.m_UIUserInfoMain.gameObject.SetActive(false);
		SetShopList(eShopSelect.eShopSelect_Star);
	}
	#region Wing
	/// <summary>
	/// The ranking entry whose member ID and SID both match the values stored by SendWing is
	/// updated, and the loop stops at the first match. When no entry matches, nothing changes and
	/// nothing is saved.
	/// </summary>
	public void RecvSendWing( string sNextTime )
	{
		int nCount = GlobalGameData.GetInstance().m_lRankingList.Count;
		// The info comes from the list item stored in SendWing, so that GameObject must still
		// exist when this reply arrives.
		stRankingInfo info = m_sTempSendWingObj.GetComponent<WaitRoomFriends>().m_RankingInfo;	
		for( int i = 0; i < nCount; i++ )
		{
			stRankingInfo tempInfo = GlobalGameData.GetInstance().m_lRankingList[ i ];
			if (tempInfo.m_sMemberID.ToString() == m_sTempSendWingMemberID.ToString() &&
				tempInfo.m_sSID.ToString() == m_sTempSendWingSID.ToString())
			{
				// 비활성화-> 활성화
				m_sTempSendWingObj.transform.FindChild("Get_Off").gameObject.SetActive(false);
				// After this block only Get_Off1 stays visible among the five state children, and
				// it also holds the countdown label.
				m_sTempSendWingObj.transform.FindChild("Get_Off1").gameObject.SetActive(true); 
				// 활성화-> 비활성화
				m_sTempSendWingObj.transform.FindChild("Get_On").gameObject.SetActive(false);
				m_sTempSendWingObj.transform.FindChild("Get_On1").gameObject.SetActive(false);
				m_sTempSendWingObj.transform.FindChild("Get_Off2").gameObject.SetActive(false);
				
				// The item's copy gets the next allowed send time and is written back into the
				// ranking list at index i.
				info.m_sSendWingAlbeTime = sNextTime;
				tempInfo.m_sSendWingAlbeTime = sNextTime;
				GlobalGameData.GetInstance().m_lRankingList[i] = info;
				
				//NextTime Start!
				m_sTempSendWingObj.GetComponent<WaitRoomFriends>().StartNextTime( sNextTime, m_sTempSendWingObj.transform.FindChild("Get_Off1").gameObject.GetComponent<UILabel>() );
				
				// The XML is saved only after the list entry is replaced, so the file holds the
				// new send time.
				XmlDatabase.GetInstance().SaveSendWingAbleXML("SendWingTable.xml");
				break;
			}
		}
	}
	public void RecvSendFeatherError( string msg )
	{
		// This error path is also reached from onSendMessageError when the text message fails, not
		// only from a server error.
		m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_SendWingError;
		GetInstance().OpenNotice( (int)eNoticeWindowType.eNoticeWindowType_JustConfirm, msg );
	}
	#endregion
	
	#region Event
	
	/// <summary>
	/// The full-size path is the thumbnail path with "_thumb" removed, e.g. "a/b_thumb.png" gives
	/// "a/b.png". If the path has no "_thumb", Replace returns it unchanged and the second path is
	/// passed as empty.
	/// </summary>
	private void LoadEventImage( string strImagePath )
	{
		ImageLoader imgLoader = m_UIEventWindow.m_UIImageLoader.GetComponent<ImageLoader>();
		// The completion callback is registered before LoadImage so it is in place whenever
		// loading finishes.
		imgLoader.SetCompleteEvent( OnLoadCompleteEventImage );		
		
		string sOriginalImagePath = strImagePath.Replace("_thumb","");
		if( sOriginalImagePath == strImagePath )
			sOriginalImagePath = string.Empty;
		
		imgLoader.SetImagePath( strImagePath, sOriginalImagePath, 1100, 1000, true );
		imgLoader.LoadImage();
	}
	
	private void OnLoadCompleteEventImage( )
	{
		// Resetting the scroll view after the image arrives lets its bounds match the loaded
		// image's size.
		m_UIEventWindow.m_UIEventMain.transform.FindChild("List").GetComponent<UIScrollView>().ResetPosition();
	}
	
	/// <summary>
	/// This shows the first queued login event and then removes it, so each call consumes one
	/// event. The list must not be empty; m_bLoginEvent stays set while events are left.
	/// </summary>
	public void OpenLoginEvent()
	{		
		// m_bOpenEvent marks an event popup as open; CloseLoginEvent and CloseLoginEventImage
		// clear it.
		GlobalGameData.GetInstance().m_bOpenEvent = true;
		stLoginEventInfo EventInfo = Character.GetInstance().m_stCharacterInfo.m_EventList[ 0 ];
		// There are three cases. With no link and no image, a text notice shows the description.
		// With a link, the window shows the View button and stores the URL for OpenEventLink. With
		// only an image, the window shows a close button.
		if( ( EventInfo.m_sUrl == null || EventInfo.m_sUrl == string.Empty ) && ( EventInfo.m_sImgUrl == null || EventInfo.m_sImgUrl == string.Empty ) )
		{
			m_PrevNoticConfirmType = m_NoticConfirmType;
			m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_OpenLoginEvent;
			OpenNotice( (int)eNoticeWindowType.eNoticeWindowType_JustConfirm, EventInfo.m_sDesc );
			
		} else if (EventInfo.m_sUrl != null && EventInfo.m_sUrl != string.Empty ) {
			// This flag tells CloseLoginEventImage that the window came from a login event, so
			// closing it may open the next event.
			GlobalGameData.GetInstance().m_bOpenLoginEvent = true;
			m_PrevNoticConfirmType = m_NoticConfirmType;
			m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_OpenLoginEvent;
			
			m_UIEventWindow.m_UIEventMain.gameObject.SetActive(true);
			m_UIEventWindow.m_UIEventMain.transform.FindChild("Btn_Close1").gameObject.SetActive(false);
			m_UIEventWindow.m_UIEventMain.transform.FindChild("Btn_View").gameObject.SetActive(true);
			GlobalGameData.GetInstance().m_sEventURL = EventInfo.m_sUrl;
			LoadEventImage( EventInfo.m_sImgUrl );
		} else {
			GlobalGameData.GetInstance().m_bOpenLoginEvent = true;
			m_PrevNoticConfirmType = m_NoticConfirmType;
			m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_OpenLoginEvent;
			
			m_UIEventWindow.m_UIEventMain.gameObject.SetActive(true);
			m_UIEventWindow.m_UIEventMain.transform.FindChild("Btn_Close1").gameObject.SetActive(true);
			m_UIEventWindow.m_UIEventMain.transform.FindChild("Btn_View").gameObject.SetActive(false);
			LoadEventImage( EventInfo.m_sImgUrl );
		}
		// Remove deletes the first element equal to EventInfo, which is the index-0 entry read
		// above.
		Character.GetInstance().m_stCharacterInfo.m_EventList.Remove( EventInfo );
		// Close handlers read this to decide whether another queued event should follow.
		GlobalGameData.GetInstance().m_bLoginEvent = Character.GetInstance().m_stCharacterInfo.m_EventList.Count > 0;
	}
	
	public void OpenEventLink()
	{
		// The query string starts with "?", so the stored event URL must not already carry one.
		// The value appended is the unique ID encrypted by aes.AES_encrypt.
		Application.OpenURL( GlobalGameData.GetInstance().m_sEventURL + "?data=" +  aes.AES_encrypt(Character.GetInstance().m_stCharacterInfo.m_sUniqueID , "YOUR_AES256_KEY_PLACEHOLDER_32B!") );
	}
	
	public void CloseLoginEventImage()
	{
		// The next event is opened only when the closed window came from a login event and events
		// remain.
		GlobalGameData.GetInstance().m_bOpenEvent = false;
		m_UIEventWindow.m_UIEventMain.gameObject.SetActive(false);
		if( GlobalGameData.GetInstance().m_bOpenLoginEvent && GlobalGameData.GetInstance().m_bLoginEvent )
			OpenLoginEvent();
	}
	
	public void CloseLoginEvent()
	{
		// The notice close path opens the next event whenever any are left, with no check on the
		// window flag.
		GlobalGameData.GetInstance().m_bOpenEvent = false;
		if( GlobalGameData.GetInstance().m_bLoginEvent )
			OpenLoginEvent();
	}
	#endregion
	
	#region StarItem
	public void BuyStarItem( cItemInfoData ItemInfo ){

		// The target is chosen by the flag set in OpenPurchaseFriend and cleared in CloseUserInfo.
		if(GlobalGameData.GetInstance().m_bPurchaseFriend)
		{
			cGameNetwork.GetInstance().OnPurchaseFriend(ItemInfo.im_code_name, GlobalGameData.GetInstance().m_sUserInfoID);	
		}
		else
		{
			cGameNetwork.GetInstance().OnPurchase(ItemInfo.im_code_name);	
		}
	}
	#endregion
	
	// 부엉캐시 구매하기
	private void BuyCoinItemConfirm()
	{
		// BuyCoinItemConfirm relies on m_TempItemInfo set by BuyCoinItem, so it must run after
		// that prompt.
		cGameNetwork.GetInstance().BuyCoinItem( m_TempItemInfo.im_code_sid );
	}

	#region CoinItem
	public void BuyCoinItem( cItemInfoData ItemInfo )
	{
		m_TempItemInfo = ItemInfo;
		// The prompt is UI string 14, " X ", the item amount, then UI strings 57 and 60.
		string a = cStringTable.GetInstance().GetUIStringByIndex(14) + " X " + ItemInfo.im_code_amount + cStringTable.GetInstance().GetUIStringByIndex(57) + cStringTable.GetInstance().GetUIStringByIndex(60) ;
		m_PrevNoticConfirmType = m_NoticConfirmType;
		m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_BuyCoinItem;		
		OpenNotice( (int)eNoticeWindowType.eNoticeWindowType_Confirm, a );
	}
	
	public void RecvBuyCoinItemError( string msg )
	{
		// UI string 132 is appended to the server message. Unlike the purchase prompts, this does
		// not save m_PrevNoticConfirmType.
		msg += cStringTable.GetInstance().GetUIStringByIndex(132);
		m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_AskBuyStar;
		OpenNotice( (int)eNoticeWindowType.eNoticeWindowType_Confirm, msg );
	}
	
	public void RecvBuyCoinItem( CBuyItemInfoResultData data )
	{
 		// Coin and star totals are taken directly from the reply strings.
 		Character.GetInstance().m_stCharacterInfo.m_sCoInfo = data.pl_coin;
		Character.GetInstance().m_stCharacterInfo.m_sCaInfo = data.pl_star;		
		
		// The life timer display is hidden after a coin purchase succeeds.
		m_UILifeBar.m_UILifeTime.SetActive( false );
		OpenNotice( (int)eNoticeWindowType.eNoticeWindowType_JustConfirm, cStringTable.GetInstance().GetUIStringByIndex(89) );
	}
	#endregion
	
	
	#region WingItem
	// 깃털 구매하기
	public void RecvBuyWingItemError( string msg )
	{
		// Wing purchase errors are handled the same way as coin errors: the message gets string
		// 132 and the type becomes AskBuyStar.
		msg += cStringTable.GetInstance().GetUIStringByIndex(132);
		m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_AskBuyStar;
		OpenNotice( (int)eNoticeWindowType.eNoticeWindowType_Confirm, msg );
	}

	public void BuyWingItem( cItemInfoData ItemInfo )
	{	
		// The item is held for BuyWingItemConfirm, which sends its code SID.
		m_TempItemInfo = ItemInfo;
		//msg " x3개를 구매하시겠습니까?"
		string a = cStringTable.GetInstance().GetUIStringByIndex(48) + " X " + ItemInfo.im_code_amount + cStringTable.GetInstance().GetUIStringByIndex(57) + cStringTable.GetInstance().GetUIStringByIndex(60) ;
		m_PrevNoticConfirmType = m_NoticConfirmType;
		m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_BuyWingItem;		
		OpenNotice( (int)eNoticeWindowType.eNoticeWindowType_Confirm, a );
	}
	
	private void AskBuyStarNoticeConfirm()
	{
		// When m_bBuySelectBaby is set, the money bar, life bar and shop room panels are hidden
		// before the star shop list opens.
		if(m_bBuySelectBaby)
		{
			m_UITopTitle.m_UITopMoney.SetActive(false);
			m_UILifeBar.m_UILifeBarMain.SetActive(false);
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom.SetActive(false);
			m_UIShopRoom.m_UIShopMain.SetActive(false);
		}
		SetShopList(eShopSelect.eShopSelect_Star);
	}
	
	private void AskBuyCoinNoticeConfirm()
	{
		// The coin variant hides the same panels as the star variant and differs only in the shop
		// tab it opens.
		if(m_bBuySelectBaby)
		{
			m_UITopTitle.m_UITopMoney.SetActive(false);
			m_UILifeBar.m_UILifeBarMain.SetActive(false);
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom.SetActive(false);
			m_UIShopRoom.m_UIShopMain.SetActive(false);
		}
		SetShopList(eShopSelect.eShopSelect_Coin);
	}
	
	private void BuyWingItemConfirm()
	{
		// BuyWingItemConfirm must follow BuyWingItem, because it reads the stored m_TempItemInfo.
		cGameNetwork.GetInstance().BuyWingItem( m_TempItemInfo.im_code_sid );	
	}
	
	
	public void RecvBuyWingItem( CBuyItemInfoResultData data )
	{
		Character.GetInstance().m_stCharacterInfo.m_sCoInfo = data.pl_coin;
		Character.GetInstance().m_stCharacterInfo.m_sCaInfo = data.pl_star;
		// im_cnt from the reply becomes the wing count, and the character data is updated before
		// UpdateWingUI so that method sees the new values.
		Character.GetInstance().m_stCharacterInfo.m_sStrInfo = data.im_cnt;
		
		OpenNotice( (int)eNoticeWindowType.eNoticeWindowType_JustConfirm, cStringTable.GetInstance().GetUIStringByIndex(89) );
		
		UpdateWingUI();
	}
	#endregion
	
	#region RankingAwords
	public void SendLastWeekRanking()
	{
		// m_bOpenEvent is set before the request; CloseLastWeekRanking clears it.
		GlobalGameData.GetInstance().m_bOpenEvent = true;
		cGameNetwork.GetInstance().LastWeekRanking();
	}
	
	public void SetLastWeekRanking( List<stRankingInfo> LastWeekRankingList, CRankingInfo_MyData myinfo )
	{
		m_UIWeekResult.SetActive(true);
		// Up to three slots named RankList_Top1 to RankList_Top3 are filled. Slots past the list
		// length are hidden, e.g. two entries hide Top3.
		for( int i = 0; i < 3; i ++ )
		{
			GameObject tempList =m_UIWeekResult.transform.FindChild("Week_RankList").FindChild("RankList_Top" + ( i + 1 )).gameObject;
			if( i + 1 > LastWeekRankingList.Count )
			{
				tempList.SetActive(false);
				continue;
			}
			
			// Names and photo URLs in the ranking list are passed through aes.AES_decrypt before
			// display.
			tempList.transform.FindChild("Label_Name").GetComponent<UILabel>().text = aes.AES_decrypt(LastWeekRankingList[ i ].m_sName, "YOUR_AES256_KEY_PLACEHOLDER_32B!");
			int a = System.Convert.ToInt32( LastWeekRankingList[ i ].m_sScore );
			string str = string.Format("{0:n0}",a);
			tempList.transform.FindChild("Label_Score").GetComponent<UILabel>().text = str;
			tempList.transform.FindChild("UserPhoto").gameObject.GetComponent<ImageLoader>().SetImagePath( aes.AES_decrypt( LastWeekRankingList[ i ].m_sUrl, "YOUR_AES256_KEY_PLACEHOLDER_32B!" ), "" ,64,64,true);

			// The rank number picks the sprite "num" plus rank, e.g. 2 gives "num2"; only
			// rank_num1 is shown.
			int nRanking = System.Convert.ToInt32(LastWeekRankingList[ i ].m_sRanking);
			
			tempList.transform.FindChild("rank_num1").gameObject.SetActive(true);
			tempList.transform.FindChild("rank_num1").gameObject.GetComponent<UISprite>().spriteName = "num"+ nRanking;
			tempList.transform.FindChild("rank_num2").gameObject.SetActive(false);
			tempList.transform.FindChild("rank_num3").gameObject.SetActive(false);


			string temp = string.Empty;
			// The player's own entry uses the local bird index rather than the one in the list.
			if( LastWeekRankingList[ i ].m_sMemberID.ToString() == Character.GetInstance().m_stCharacterInfo.m_sMemberID.ToString() )
			{
				temp = "Bird_" + Character.GetInstance().m_stCharacterInfo.m_sBirdIndex;
			}
			else
			{
				temp = "Bird_" + LastWeekRankingList[ i ].m_sBirdIndex;
			}
			
			tempList.transform.FindChild("MyCharacter").GetComponent<UISprite>().spriteName = temp;
			tempList.transform.FindChild("MyCharacter").GetComponent<UISprite>().MakePixelPerfect();
			// The 0.8 scale is applied after MakePixelPerfect; in the reverse order the
			// native-size reset would undo the shrink.
			Vector3 temp2 = tempList.transform.FindChild("MyCharacter").transform.localScale * 0.8f;
			tempList.transform.FindChild("MyCharacter").transform.localScale = temp2;
			// Baby 코드 바꾸기
			temp = "baby" + LastWeekRankingList[ i ].m_sPet1Index + "_1";
			tempList.transform.FindChild("BirdBaby").GetComponent<UISprite>().spriteName = temp;
			tempList.transform.FindChild("BirdBaby").transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			
			temp = "baby" + LastWeekRankingList[ i ].m_sPet2Index + "_1";
			tempList.transform.FindChild("BirdBaby1").GetComponent<UISprite>().spriteName = temp;
			tempList.transform.FindChild("BirdBaby1").transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		}
		

		// The player's photo URL is used as stored, while the player name below is decrypted
		// first.
		m_UIWeekResult.transform.FindChild("My_Info").FindChild("UserPhoto").gameObject.GetComponent<ImageLoader>().SetImagePath( Character.GetInstance().m_stCharacterInfo.m_sImgUrl, "" ,64,64,true);
		m_UIWeekResult.transform.FindChild("My_Info").FindChild("Label_Name").GetComponent<UILabel>().text =  aes.AES_decrypt(Character.GetInstance().m_stCharacterInfo.m_sPlayerName, "YOUR_AES256_KEY_PLACEHOLDER_32B!");		
		m_UIWeekResult.transform.FindChild("My_Info").FindChild("Label_Score").GetComponent<UILabel>().text =  string.Format("{0:n0}",myinfo.pl_score);
		
		string temp1 = "Bird_" + Character.GetInstance().m_stCharacterInfo.m_sBirdIndex;
		m_UIWeekResult.transform.FindChild("My_Info").FindChild("MyCharacter").GetComponent<UISprite>().spriteName = temp1;
		m_UIWeekResult.transform.FindChild("My_Info").FindChild("MyCharacter").GetComponent<UISprite>().MakePixelPerfect();
		Vector3 temp21 = m_UIWeekResult.transform.FindChild("My_Info").FindChild("MyCharacter").transform.localScale * 0.8f;
		m_UIWeekResult.transform.FindChild("My_Info").FindChild("MyCharacter").transform.localScale = temp21;
		// Baby 코드 바꾸기
		temp1 = "baby" + Character.GetInstance().m_stCharacterInfo.m_sPet1Index + "_1";
		m_UIWeekResult.transform.FindChild("My_Info").FindChild("BirdBaby").GetComponent<UISprite>().spriteName = temp1;
		m_UIWeekResult.transform.FindChild("My_Info").FindChild("BirdBaby").transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		temp1 = "baby" + Character.GetInstance().m_stCharacterInfo.m_sPet2Index + "_1";
		m_UIWeekResult.transform.FindChild("My_Info").FindChild("BirdBaby1").GetComponent<UISprite>().spriteName = temp1;
		m_UIWeekResult.transform.FindChild("My_Info").FindChild("BirdBaby1").transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		
		// The rank, the distance plus "M", and the mileage coin plus UI string 14 come straight
		// from myinfo.
		m_UIWeekResult.transform.FindChild("Rank").FindChild("Rank").GetComponent<UILabel>().text = myinfo.pl_rank + cStringTable.GetInstance().GetUIStringByIndex(107); // "위";
		m_UIWeekResult.transform.FindChild("Distance").FindChild("Distance").GetComponent<UILabel>().text = myinfo.pl_meter_mileage +"M";
		m_UIWeekResult.transform.FindChild("Reward").FindChild("Reward").GetComponent<UILabel>().text = myinfo.pl_meter_mileage_coin + cStringTable.GetInstance().GetUIStringByIndex(14); // "부엉";
	}
	
	public void CloseLastWeekRanking()
	{
		m_UIWeekResult.SetActive(false);
		// repositionNow asks the grid to lay out its children again once the result panel is
		// hidden.
		m_UIWaitRoom.m_UIWaitRoomGrid.GetComponent<UIGrid>().repositionNow = true;
		if( GlobalGameData.GetInstance().m_bOpenEvent )
		{
			GlobalGameData.GetInstance().m_bOpenEvent = false;	
		}
			// This runs whether or not the if above matched; m_bNewWeek is always cleared.
			GlobalGameData.GetInstance().m_bNewWeek = false;
	}
	#endregion
	
	#region Night
	/// <summary>
	/// The notice shows UI string 52, and bNight is cleared once the notice is opened.
	/// </summary>
	public void OpenNightMapLevel()
	{
		m_PrevNoticConfirmType = m_NoticConfirmType;
		m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_NightErrorWaitRoom;
		GetInstance().OpenNotice( (int)eNoticeWindowType.eNoticeWindowType_JustConfirm, cStringTable.GetInstance().GetUIStringByIndex(52) );
		GlobalGameData.GetInstance().bNight = false;
	}
	
	public void RecvNightMapError( string msg )
	{
		m_PrevNoticConfirmType = m_NoticConfirmType;
		m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_NightErrorWaitRoom;
		OpenNotice( (int)eNoticeWindowType.eNoticeWindowType_JustConfirm, msg );
	}
	#endregion

	/// <summary>
	/// The remaining cost is 3 per unfinished run, e.g. count 10 and progress 4 give 3 × 6 = 18,
	/// followed by UI string 62. Both fields must parse as integers.
	/// </summary>
	public void SendAutoFlyComplete()
	{	
		m_PrevNoticConfirmType = m_NoticConfirmType;
		m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_AutoFlyComplete;
		int nAutoFlyProgress = System.Convert.ToInt32( Character.GetInstance().m_stCharacterInfo.m_sAutoFlyProgress );
		int nAutoFlyCount = System.Convert.ToInt32( Character.GetInstance().m_stCharacterInfo.m_sAutoFlyCount );
		int nRemainCoin = 3 * ( nAutoFlyCount - nAutoFlyProgress );
		string sTemp = nRemainCoin.ToString() + cStringTable.GetInstance().GetUIStringByIndex(62);
		GetInstance().OpenNotice( (int)eNoticeWindowType.eNoticeWindowType_Confirm, sTemp );
	}
	
	private void AutoFlyCompleteConfirm()
	{
		// AutoFlyCompleteConfirm sends the request with no stored context, relying on the
		// server-side state.
		cGameNetwork.GetInstance().StartAutoFlyComplete();	
	}

#region event check

	/// <summary>
	/// One of the two event buttons is shown: the first during burning or golden time, the second
	/// otherwise.
	/// </summary>
	private void CheckEventTime()
	{
		if (GlobalGameData.GetInstance().m_bBurningTime || GlobalGameData.GetInstance().m_bGoldenTime)
		{
			m_UIWaitRoom.m_UIEventBtn.gameObject.SetActive(true);
			m_UIWaitRoom.m_UIEventBtn2.gameObject.SetActive(false);
		} else {
			m_UIWaitRoom.m_UIEventBtn.gameObject.SetActive(false);
			m_UIWaitRoom.m_UIEventBtn2.gameObject.SetActive(true);
		}
		
		// The player's night map is clamped and turned into an icon name by the same rules as in
		// OpenUserInfo, e.g. 50 becomes night 42.
		int nNight =  System.Convert.ToInt32( Character.GetInstance().m_stCharacterInfo.m_sNightMap );
		int max = 43;
		
		string sTempTest = string.Empty;
		
		if( nNight >= max )
			nNight = max - 1;
		
		if( nNight < 1 )
		{
			nNight = 1;
			sTempTest = "expicon01";
		}
		else
		{
			cNightInfoData data = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[ nNight - 1 ];	
			int temp1 = System.Convert.ToInt32( data.nm_flower );
			if( temp1 < 10 )
			{
				sTempTest = "expicon0" + data.nm_flower;	
			}
			else
			{
				sTempTest = "expicon" + temp1.ToString();
			}
		}
		// GameObject.Find searches by name on every call and finds only active objects; if none is
		// found, the GetComponent call throws.
		GameObject.Find( "MyLevelIcon" ).GetComponent<UISprite>().spriteName = sTempTest;		
	}
#endregion

	public void SetHelp()
	{
		// The help page is opened with the player's unique ID, encrypted by aes.AES_encrypt, as
		// its data parameter.
		Application.OpenURL("http://support.example/service/customer.en?data=" + aes.AES_encrypt(Character.GetInstance().m_stCharacterInfo.m_sUniqueID, "YOUR_AES256_KEY_PLACEHOLDER_32B!"));
	}



}
