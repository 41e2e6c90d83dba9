/*
 * Builds and refreshes the wait room's invite and gift lists and drives the auto-fly screen, as
 * partial members of UIWaitRoom that share its UI references. UpdateScrollGiftList and
 * UpdateScrollViewInviteList each bind one existing row to one list entry by index. SetInviteList
 * builds the first visible friend rows and AddInviteList appends pages of five, and both advance
 * the shared m_iInviteAddCount cursor. OnSendInvite stores the chosen friend and button for
 * InviteConfirm, whose complete callback records the friend in m_InviteList, while
 * RecvInviteFriends applies the server's invite count and rewards. SetAutoFlyWaitroom swaps the
 * wait room panels for the auto-fly panel, places the current bird, and calls SetAutoFlyUI, which
 * SetAutoFlyListUpdate also reruns.
 */
using UnityEngine;
using System.Collections;

public partial class UIWaitRoom
{
    /// <summary>
    /// Expects arr[0] to be the row GameObject and arr[1] a boxed int index. It returns false and
    /// leaves the row untouched when the index is past the end of m_lGiftList. Otherwise it
    /// reparents and fills the row, then returns true.
    /// </summary>
    public bool UpdateScrollGiftList(System.Collections.ArrayList arr)
	{	
		GameObject obj = (GameObject)arr[0];
		int index = (int)arr[1];
				
		if(index >= GlobalGameData.GetInstance().m_lGiftList.Count)
		{
			return false;
		}
						
		// Reparenting comes before setting local scale and position, so unit scale and the origin
		// are relative to the gift grid, as in the other row builders here.
		obj.transform.parent = m_UIGift.m_UIGiftGrid.transform;
        obj.transform.localScale = new Vector3(1f,1f,1f);
		obj.transform.localPosition = new Vector3(0,0f,0f);


		if(index >= GlobalGameData.GetInstance().m_lGiftList.Count)
		{
			return false;
		}
		
		// The GiftList component receives the list entry itself, not a copy of selected fields.
		obj.GetComponent<GiftList>().data = GlobalGameData.GetInstance().m_lGiftList[index];

        // Only a logged-in entry whose pl_sid is not "0" has its pl_name passed through
        // aes.AES_decrypt. An entry with pl_sid "0" shows its stored name in both modes.
        if (GlobalGameData.GetInstance().bKakaoLogined)
        {
            if (GlobalGameData.GetInstance().m_lGiftList[index].pl_sid == "0")
            {
                obj.transform.FindChild("name").gameObject.GetComponent<UILabel>().text = GlobalGameData.GetInstance().m_lGiftList[index].pl_name;
            }
            else
            {
                obj.transform.FindChild("name").gameObject.GetComponent<UILabel>().text = aes.AES_decrypt(GlobalGameData.GetInstance().m_lGiftList[index].pl_name, "YOUR_AES256_KEY_PLACEHOLDER_32B!");
            }
        }
        else
        {
            obj.transform.FindChild("name").gameObject.GetComponent<UILabel>().text = GlobalGameData.GetInstance().m_lGiftList[index].pl_name;
        }
		
		// Exactly one of the three invite buttons is left active. A pl_sid other than "0" always
		// shows Btn_Invite. A pl_sid of "0" shows Btn_Invite1 when im_cnt is "0" and Btn_Invite
		// otherwise.
		if(GlobalGameData.GetInstance().m_lGiftList[index].pl_sid != "0")
		{
            if (GlobalGameData.GetInstance().bKakaoLogined)
            {
                // The image URL is decrypted under the same login flag as the name. When the flag
                // is off, ms_imgurl is used as stored.
                string szUserImgUrl = aes.AES_decrypt(GlobalGameData.GetInstance().m_lGiftList[index].ms_imgurl, "YOUR_AES256_KEY_PLACEHOLDER_32B!");
                obj.transform.FindChild("UserPhoto").gameObject.GetComponent<ImageLoader>().SetImagePath(szUserImgUrl, string.Empty, 1100, 1000, true);
            }
            else
            {
                obj.transform.FindChild("UserPhoto").gameObject.GetComponent<ImageLoader>().SetImagePath(GlobalGameData.GetInstance().m_lGiftList[index].ms_imgurl, string.Empty, 1100, 1000, true);
            }
			
			obj.transform.FindChild("Btn_Invite1").gameObject.SetActive(false);
			obj.transform.FindChild("Btn_Invite").gameObject.SetActive(true);
			obj.transform.FindChild("Btn_Invite2").gameObject.SetActive(false);
		
		}
		else if(GlobalGameData.GetInstance().m_lGiftList[index].pl_sid == "0")
		{	
			if(GlobalGameData.GetInstance().m_lGiftList[index].im_cnt == "0")
			{
				obj.transform.FindChild("Btn_Invite1").gameObject.SetActive(true);
				obj.transform.FindChild("Btn_Invite").gameObject.SetActive(false);
				obj.transform.FindChild("Btn_Invite2").gameObject.SetActive(false);
			}
			else
			{
				obj.transform.FindChild("Btn_Invite1").gameObject.SetActive(false);
				obj.transform.FindChild("Btn_Invite").gameObject.SetActive(true);
				obj.transform.FindChild("Btn_Invite2").gameObject.SetActive(false);
			}
			
			// Rows with pl_sid "0" ignore ms_imgurl and always load this fixed image path.
			obj.transform.FindChild("UserPhoto").gameObject.GetComponent<ImageLoader>().SetImagePath("http://birdgame.example/service/images/gmbird.jpg", string.Empty, 1100, 1000, true);
		}
		
		// The message text is set for every entry, whichever branch above ran.
		obj.transform.FindChild("msg").gameObject.GetComponent<UILabel>().text = GlobalGameData.GetInstance().m_lGiftList[index].ms_message;
				
		return true;
	}
	
	/// <summary>
	/// Uses the same arr layout as the gift callback but binds to
	/// KakaoFriends.Instance.friends[index]. It returns false for an index past the end or a null
	/// entry, and true once the row is filled.
	/// </summary>
	public bool UpdateScrollViewInviteList(System.Collections.ArrayList arr)
	{
		KakaoFriends.Friend friend = null;
		
		GameObject obj = (GameObject)arr[0];
		int index = (int)arr[1];
		
		if(index >= KakaoFriends.Instance.friends.Count)
		{
			return false;
		}
		
		friend = KakaoFriends.Instance.friends[index];
		
		if(friend == null)
		{
			return false;
		}
		
		// The row gets a fresh stFriends holding the friend's four fields, rather than a reference
		// to the friend object.
		obj.GetComponent<InviteFriendsList>().m_stFriends = new stFriends();
		obj.GetComponent<InviteFriendsList>().m_stFriends.nickname = friend.nickname;
		obj.GetComponent<InviteFriendsList>().m_stFriends.profileImageUrl = friend.profileImageUrl;
		obj.GetComponent<InviteFriendsList>().m_stFriends.userid = friend.userid;
		obj.GetComponent<InviteFriendsList>().m_stFriends.messageBlocked = friend.messageBlocked;
		
		obj.gameObject.transform.FindChild("name").GetComponent<UILabel>().text = friend.nickname;
		obj.gameObject.transform.FindChild("UserPhoto").gameObject.GetComponent<ImageLoader>().ReLoadImage(friend.profileImageUrl,string.Empty, 64,64,true);
		
		// The invite button shows only when the friend's userid matches no iv_id in
		// m_InviteList.RESULT_DATA and messageBlocked is false. An already invited friend stays
		// hidden even when not blocked. This loop requires m_InviteList to be non-null.
		bool bInvite = true;
		
		for(int i=0; i<GlobalGameData.GetInstance().m_InviteList.RESULT_DATA.Count; i++)
		{
			if(GlobalGameData.GetInstance().m_InviteList.RESULT_DATA[i].iv_id == friend.userid)
			{
				bInvite = false;
				break;
			}				
		}
		
		if(bInvite == true)
		{
			if(friend.messageBlocked == true)
			{
				obj.gameObject.transform.FindChild("Btn_Invite").gameObject.SetActive(false);
			}
			else
			{
				obj.gameObject.transform.FindChild("Btn_Invite").gameObject.SetActive(true);
			}
		}
		else
		{
			obj.gameObject.transform.FindChild("Btn_Invite").gameObject.SetActive(false);
		}
		
		return true;
	}

    /// <summary>
    /// Resets the paging cursor, sizes the scroll controller to the friend count, and instantiates
    /// rows from m_oListObject for at most m_iViewCount friends. It then writes the invite-count
    /// label and slider and asks the grid to re-lay out. Example: 12 friends with a view count of 8
    /// build rows for friends 0 to 7, leaving m_iInviteAddCount at 8 for AddInviteList.
    /// </summary>
    public void SetInviteList()
    {
        m_iInviteAddCount = 0;
        
        int iListCount = KakaoFriends.Instance.friends.Count;

        cUIScrollViewController scrollViewCotroller = m_UIInvite.m_UIInviteMain.transform.FindChild("FriendList").FindChild("List").gameObject.GetComponent<cUIScrollViewController>();
        scrollViewCotroller.Init(iListCount);

        Transform trGrid = null;

        trGrid = m_UIInvite.m_UIInviteGrid.transform;

        // The i >= iListCount break stops early when there are fewer friends than view slots. For
        // example, 3 friends with 8 slots build 3 rows.
        for (int i = 0; i < scrollViewCotroller.m_iViewCount; i++)
        {
            if (i >= iListCount)
            {
                break;
            }

            KakaoFriends.Friend friend = null;

            if (m_iInviteAddCount >= KakaoFriends.Instance.friends.Count)
            {
                m_iInviteAddCount++;
                continue;
            }

            friend = KakaoFriends.Instance.friends[m_iInviteAddCount];

            if (friend == null)
            {
                continue;
            }

            GameObject obj = (GameObject)GameObject.Instantiate(scrollViewCotroller.m_oListObject);
            obj.transform.parent = trGrid;
            obj.transform.localScale = new Vector3(1f, 1f, 1f);
            obj.transform.localPosition = new Vector3(0, 0f, 0f);

            obj.GetComponent<InviteFriendsList>().m_stFriends = new stFriends();
            obj.GetComponent<InviteFriendsList>().m_stFriends.nickname = friend.nickname;
            obj.GetComponent<InviteFriendsList>().m_stFriends.profileImageUrl = friend.profileImageUrl;
            obj.GetComponent<InviteFriendsList>().m_stFriends.userid = friend.userid;
            obj.GetComponent<InviteFriendsList>().m_stFriends.messageBlocked = friend.messageBlocked;

            obj.gameObject.transform.FindChild("name").GetComponent<UILabel>().text = friend.nickname;
            obj.gameObject.transform.FindChild("UserPhoto").gameObject.GetComponent<ImageLoader>().ReLoadImage(friend.profileImageUrl, string.Empty, 64, 64, true);

            bool bInvite = true;

            // The null check sits in the loop condition, so when m_InviteList is null no friend
            // counts as invited and the button depends only on messageBlocked.
            for (int j = 0; GlobalGameData.GetInstance().m_InviteList != null && j < GlobalGameData.GetInstance().m_InviteList.RESULT_DATA.Count; j++)
            {
                if (GlobalGameData.GetInstance().m_InviteList.RESULT_DATA[j].iv_id == friend.userid)
                {
                    bInvite = false;
                    break;
                }
            }

            if (bInvite == true)
            {
                if (friend.messageBlocked == true)
                {
                    obj.gameObject.transform.FindChild("Btn_Invite").gameObject.SetActive(false);
                }
                else
                {
                    obj.gameObject.transform.FindChild("Btn_Invite").gameObject.SetActive(true);
                }
            }
            else
            {
                obj.gameObject.transform.FindChild("Btn_Invite").gameObject.SetActive(false);
            }

            // The cursor advances only after a row is built, so it counts the friends consumed so
            // far.
            m_iInviteAddCount++;
        }

        // The label is string 78, then the invite count, then string 79. The count shows as "0"
        // when m_InviteList is null.
        string szstartString = cStringTable.GetInstance().GetUIStringByIndex(78);
        string szCountString = string.Empty;
        if (GlobalGameData.GetInstance().m_InviteList == null)
        {
            szCountString = "0";
        }
        else
        {
            szCountString = GlobalGameData.GetInstance().m_InviteList.RESULT_DATA.Count.ToString();
        }
        string szmiddleString = cStringTable.GetInstance().GetUIStringByIndex(79);
        string szResultString = szstartString + szCountString + szmiddleString;
        m_UIInvite.m_UIInviteMain.transform.FindChild("Invite_Info").FindChild("Label_InviteNum").gameObject.GetComponent<UILabel>().text = szResultString;

        float fCount = 0f;
        if (GlobalGameData.GetInstance().m_InviteList == null)
        {
            fCount = 0f;
            m_UIInvite.m_UISliderInviteNum.value = 0;
        }
        else
        {
            fCount = (float)System.Convert.ToDouble(GlobalGameData.GetInstance().m_InviteList.LIMIT);
            m_UIInvite.m_UISliderInviteNum.value = GlobalGameData.GetInstance().m_InviteList.RESULT_DATA.Count / fCount;
        }

        // Setting repositionNow makes the UIGrid lay out the newly added rows on its next update.
        m_UIInvite.m_UIInviteGrid.GetComponent<UIGrid>().repositionNow = true;
    }
	
	/// <summary>
	/// Resets the paging cursor and rebuilds the invite room. ClearInviteList runs before
	/// SetInviteList so the old rows are dropped before new ones are built.
	/// </summary>
	void onInviteComplete()
	{
		m_bInviteList = true;
		
		m_iInviteAddCount = 0;
		
		SetInviteRoom();
		
		ClearInviteList();
		
		SetInviteList();
	}

    void ClearInviteList()
	{
		Transform trGrid = null;
		
		trGrid = m_UIInvite.m_UIInviteGrid.transform;
		
		if(trGrid == null)
		{
			return;
		}
		
		// Walks from the last child to the first. Object.Destroy only takes effect at the end of
		// the frame, so every child, including ones being removed, still counts in childCount
		// until then.
		for (int i = (trGrid.transform.childCount-1); i >= 0; i--)
		{
			Object.Destroy(trGrid.transform.GetChild(i).gameObject);
		}
		
		trGrid.gameObject.GetComponent<UIGrid>().repositionNow = true;
	}
	
    /// <summary>
    /// Appends up to five more friend rows starting at m_iInviteAddCount. First it destroys the
    /// grid's last child, so the grid must have at least one child or GetChild(-1) throws. Example:
    /// 12 friends with the cursor at 3 build rows 3 to 7, leave the cursor at 8, and add a trailing
    /// dummy. With the cursor at 8, it builds rows 8 to 11, then finds the cursor at 12, sets
    /// bCheck, resets the cursor to 0 and adds no dummy.
    /// </summary>
    public void AddInviteList()
	{
        GameObject modInviteList = null;
        modInviteList = (GameObject)Resources.Load("Prefabs/Ui/List/Invite_FriendList");

		KakaoFriends.Friend friend = null;
		
		bool bCheck = false;
		
		// After an AddInviteList call that appended a zInviteDummy, that dummy is the last child
		// and is the one removed here.
		Transform tr = m_UIInvite.m_UIInviteGrid.transform.GetChild(m_UIInvite.m_UIInviteGrid.transform.childCount-1);
	
		Object.Destroy(tr.gameObject);
		tr = null;
		
		for(int i=0; i<5; i++)
        {
			// Reaching the end of the friend list marks the list as complete through bCheck and
			// rewinds the cursor to 0.
			if(m_iInviteAddCount >= KakaoFriends.Instance.friends.Count)
			{
                //infinate
                bCheck = true;
				m_iInviteAddCount = 0;
				break;
			}
											
			friend = KakaoFriends.Instance.friends[m_iInviteAddCount];
											
			if(friend == null)
			{
				continue;
			}
			
            GameObject obj = (GameObject)GameObject.Instantiate(modInviteList);
			obj.transform.parent = m_UIInvite.m_UIInviteGrid.transform;
            obj.transform.localScale = new Vector3(1f, 1f, 1f);
			obj.transform.localPosition = new Vector3(0,0f,0f);

            obj.GetComponent<InviteFriendsList>().m_stFriends = new stFriends();
            obj.GetComponent<InviteFriendsList>().m_stFriends.nickname = friend.nickname;
            obj.GetComponent<InviteFriendsList>().m_stFriends.profileImageUrl = friend.profileImageUrl;
            obj.GetComponent<InviteFriendsList>().m_stFriends.userid = friend.userid;
            obj.GetComponent<InviteFriendsList>().m_stFriends.messageBlocked = friend.messageBlocked;

            obj.gameObject.transform.FindChild("name").GetComponent<UILabel>().text = friend.nickname;
            obj.gameObject.transform.FindChild("UserPhoto").gameObject.GetComponent<ImageLoader>().SetImagePath(friend.profileImageUrl, string.Empty, 64, 64, true);

			bool bInvite = true;
			
			// Same already-invited test as the other row builders. m_InviteList must be non-null
			// here.
			for(int k=0; k<GlobalGameData.GetInstance().m_InviteList.RESULT_DATA.Count; k++)
			{
				if(GlobalGameData.GetInstance().m_InviteList.RESULT_DATA[k].iv_id == friend.userid)
				{
					bInvite = false;
					break;
				}				
			}
			
			if(bInvite == true)
			{
				if(friend.messageBlocked == true)
				{
					obj.gameObject.transform.FindChild("Btn_Invite").gameObject.SetActive(false);
				}
				else
				{
					obj.gameObject.transform.FindChild("Btn_Invite").gameObject.SetActive(true);
				}
			}
			else
			{
				obj.gameObject.transform.FindChild("Btn_Invite").gameObject.SetActive(false);
			}
			
			m_iInviteAddCount++;
		}
                                   
		// A dummy row is added only when friends remain, so the next call has a last child to
		// remove.
		if(bCheck == false)
		{
            GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/Ui/List/zInviteDummy"));
			obj.transform.parent = m_UIInvite.m_UIInviteGrid.transform;
            obj.transform.localScale = new Vector3(1f, 1f, 1f);
			// The dummy is parked at local x 10000 after the new rows.
			obj.transform.localPosition = new Vector3(10000f,0f,0f);
		}
         
         m_UIInvite.m_UIInviteGrid.GetComponent<UIGrid>().repositionNow = true;
	}
	
	void onInviteError(string status, string message)
	{
		
	}

    /// <summary>
    /// Stores the row's button object and the friend for InviteConfirm. It builds the prompt as
    /// nickname plus string 81 and opens it as notice type 1 with the RequestInvite confirm type.
    /// </summary>
    public void OnSendInvite(GameObject obj, stFriends stFriend)
    {
        m_oTempInviteBtn = obj;

        string szMessage = stFriend.nickname + cStringTable.GetInstance().GetUIStringByIndex(81);

        // The current confirm type is saved into m_PrevNoticConfirmType before being overwritten,
        // the same pairing every notice switch in this file uses.
        m_PrevNoticConfirmType = m_NoticConfirmType;
        m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_RequestInvite;
        OpenNotice(1, szMessage);

        m_stInviteFriend = stFriend;
    }

    /// <summary>
    /// Needs OnSendInvite to have set m_oTempInviteBtn and m_stInviteFriend first. The button is
    /// hidden before either path runs. In the Windows editor it sets userid to "100" and calls the
    /// complete callback directly. On other platforms it sends template "565" to the stored userid,
    /// with the complete and error callbacks as delegates.
    /// </summary>
    void InviteConfirm()
	{
        m_oTempInviteBtn.SetActive(false);

		if(Application.platform == RuntimePlatform.WindowsEditor)
		{	
			m_stInviteFriend.userid = "100";
			onSendInviteImageMessageComplete();
		}
		else
		{
			System.Collections.Generic.Dictionary<string, string> templateArgs;
		
			templateArgs = new System.Collections.Generic.Dictionary<string, string>();

    		templateArgs.Add("templete", "565");
		
			KakaoNativeExtension.Instance.SendInviteImageMessage("565", m_stInviteFriend.userid, "type=01", templateArgs, 
			                                              new KakaoResponseHandler.delegateSendInviteImageMessageComplete(this.onSendInviteImageMessageComplete),
			                                              new KakaoResponseHandler.delegateSendInviteImageMessageError(this.onSendInviteImageMessageError));
		}
	}
	
	/// <summary>
	/// Wraps the stored userid in a one-item list for cGameNetwork.InviteFriend. It also appends
	/// the same id to m_InviteList.RESULT_DATA, so rows built later hide this friend's invite
	/// button. m_InviteList must be non-null.
	/// </summary>
	void onSendInviteImageMessageComplete() 
	{
		System.Collections.Generic.List<CInviteItem> arr = new System.Collections.Generic.List<CInviteItem>();
		
		CInviteItem item = new CInviteItem();
		item.id = m_stInviteFriend.userid;
		arr.Add(item);
		
		CInviteItemInfo info = new CInviteItemInfo();
		info.iv_id = item.id;
		
		GlobalGameData.GetInstance().m_InviteList.RESULT_DATA.Add(info);
		
		cGameNetwork.GetInstance().InviteFriend(arr);

        KakaoAPI.Instance.ShowMessage("BIRDS::Send Complete");
	}
	

	/// <summary>
	/// Switches the confirm type to InviteError and maps the status to a string-table message. The
	/// codes "-31", "-32" and "-17" get strings 95, 96 and 97, and any other status, including
	/// null, falls through to 98.
	/// </summary>
	void onSendInviteImageMessageError(string status, string message)
	{
		string szError = string.Empty;
		
        m_PrevNoticConfirmType = m_NoticConfirmType;
        m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_InviteError;

		if(status == "-31")
		{
            szError = cStringTable.GetInstance().GetUIStringByIndex(95);
		}
		else if(status == "-32")
		{
            szError = cStringTable.GetInstance().GetUIStringByIndex(96);
		}
		else if(status == "-17")
		{
            szError = cStringTable.GetInstance().GetUIStringByIndex(97);
		}
		else
		{
            szError = cStringTable.GetInstance().GetUIStringByIndex(98);
		}

        GetInstance().OpenNotice(3, szError);
	}

    /// <summary>
    /// Shows notice 127 and writes the server's invite_count into the label. Rewards are applied
    /// only when item_type is non-null and not "0", and only for the exact strings "5", "10", "20"
    /// or "30". Because these are string comparisons, "05" matches none of them.
    /// </summary>
    public void RecvInviteFriends(CInviteFriendInfoResultData data2)
    {
        OpenNotice(3, cStringTable.GetInstance().GetUIStringByIndex(127));

        //invite cout
        string szInviteCount = cStringTable.GetInstance().GetUIStringByIndex(78) + data2.invite_count + cStringTable.GetInstance().GetUIStringByIndex(79);
        m_UIInvite.m_UIInviteMain.transform.FindChild("Invite_Info").FindChild("Label_InviteNum").gameObject.GetComponent<UILabel>().text = szInviteCount;

        if ((data2.item_type != null) && (data2.item_type != "0"))
        {
            // At 5 invites, item_count replaces m_sCoInfo. At 10, it replaces m_sCaInfo.
            if (data2.invite_count == "5")
            {
                m_PrevNoticConfirmType = m_NoticConfirmType;
                m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_FriendsReward;
                OpenNotice(3, cStringTable.GetInstance().GetUIStringByIndex(66));

                Character.GetInstance().m_stCharacterInfo.m_sCoInfo = data2.item_count;
            }
            else if (data2.invite_count == "10")
            {
                m_PrevNoticConfirmType = m_NoticConfirmType;
                m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_FriendsReward;
                OpenNotice(3, cStringTable.GetInstance().GetUIStringByIndex(67));

                Character.GetInstance().m_stCharacterInfo.m_sCaInfo = data2.item_count;
            }
            else if (data2.invite_count == "20")
            {
                m_PrevNoticConfirmType = m_NoticConfirmType;
                m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_FriendsReward;

                CBirdListInfoData data = new CBirdListInfoData();

                data.br_sid = data2.br_sid;
                data.br_grade = data2.br_grade;
                data.br_code_sid = data2.br_code;
                data.br_level = "1";
                data.br_option1_sid = data2.br_option1_sid;
                data.br_option2_sid = data2.br_option2_sid;
                data.br_option3_sid = data2.br_option3_sid;
                data.br_option1_val = data2.br_option1_val;
                data.br_option2_val = data2.br_option2_val;
                data.br_option3_val = data2.br_option3_val;
                data.br_unique_yn = "Y";
                data.br_pet_yn = "Y";

                Character.GetInstance().m_stCharacterInfo.m_MyPetList.Add(data);
                Character.GetInstance().m_stCharacterInfo.m_MyAllBirdList.Add(data);

                OpenNotice(3, cStringTable.GetInstance().GetUIStringByIndex(68));
            }
            else if (data2.invite_count == "30")
            {
                m_PrevNoticConfirmType = m_NoticConfirmType;
                m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_FriendsReward;

                CBirdListInfoData data = new CBirdListInfoData();

                data.br_sid = data2.br_sid;
                data.br_grade = data2.br_grade;
                data.br_code_sid = data2.br_code;
                data.br_level = "1";
                data.br_option1_sid = data2.br_option1_sid;
                data.br_option2_sid = data2.br_option2_sid;
                data.br_option3_sid = data2.br_option3_sid;
                data.br_option1_val = data2.br_option1_val;
                data.br_option2_val = data2.br_option2_val;
                data.br_option3_val = data2.br_option3_val;
                data.br_unique_yn = "Y";
                data.br_pet_yn = "Y";

                Character.GetInstance().m_stCharacterInfo.m_MyPetList.Add(data);
                Character.GetInstance().m_stCharacterInfo.m_MyAllBirdList.Add(data);

                OpenNotice(3, cStringTable.GetInstance().GetUIStringByIndex(68));
            }
        }

        //invite gauge
        int nCount = System.Convert.ToInt32(data2.invite_count);
        // The gauge uses a fixed maximum of 30, not the LIMIT that SetInviteList reads.
        // Convert.ToInt32 returns 0 for a null invite_count and throws on non-numeric text.
        // Example: 10 invites give a slider value of 10/30, about 0.333.
        int nMax = 30;
        m_UIInvite.m_UISliderInviteNum.value = (float)nCount / (float)nMax;
        m_UIInvite.m_UIInviteMain.transform.FindChild("Invite_Info").FindChild("Label_InviteNum").gameObject.GetComponent<UILabel>().text = szInviteCount;
        UnityEngine.Vector3 posBar = m_UIInvite.m_UIInviteMain.transform.FindChild("Invite_Info").FindChild("UIEffectLight").localPosition;
        // The effect position moves 13 units per invite from -192.4. For example, 10 invites put x
        // at -62.4, and the light and star effects both take this same position.
        posBar.x = (-192.4f + nCount*13f);
        m_UIInvite.m_UIInviteMain.transform.FindChild("Invite_Info").FindChild("UIEffectLight").localPosition = posBar;
        m_UIInvite.m_UIInviteMain.transform.FindChild("Invite_Info").FindChild("UIEffectStar").localPosition = posBar;
        m_UIInvite.m_UIInviteMain.transform.FindChild("Invite_Info").FindChild("UIEffectLight").GetComponent<UISpriteAnimationEx>().PlayAnimation();
        m_UIInvite.m_UIInviteMain.transform.FindChild("Invite_Info").FindChild("UIEffectStar").GetComponent<UISpriteAnimationEx>().PlayAnimation(); 
    }

    /// <summary>
    /// Returns without changing anything while m_bUpdateStar is set. Otherwise it switches the
    /// status to auto-fly, hides the wait room panels, shows the auto-fly panel, and replaces the
    /// displayed bird.
    /// </summary>
    public void SetAutoFlyWaitroom()
    {
        // guard exception
        if (GlobalGameData.GetInstance().m_bUpdateStar)
        {
            return;
        }

        m_eStatus = eWaitRoomStatus.eWaitRoomStatus_AutoFlyWaitroom;

        m_UITopTitle.m_UITopMain.SetActive(false);
        m_UICenter.m_UICenterUIWaitRoom.m_UICenterUIWaitRoom.SetActive(false);

        m_UIWaitRoom.m_UIWaitRoomMain.SetActive(false);
        m_UITopTitle.m_UITopInvite.SetActive(false);

        m_UILifeBar.m_UILifeBarMain.SetActive(false);

        m_UIAutoFly.m_UIAutoFlyMain.SetActive(true);

        Transform trChar = m_UIAutoFly.m_UIAutoFlyMain.transform.FindChild("MyCharacter");

        // Only the first child of MyCharacter is destroyed. Since each call adds one bird here,
        // this removes the previously shown bird.
        if(trChar.childCount > 0)
        {
            GameObject.Destroy(trChar.GetChild(0).gameObject);
        }

        // BirdIndex is cast to int and converted to a string to look up the bird info. The prefab
        // path is "Bird/Character/Char_" plus its br_code_sid, and Resources.Load returns null
        // when no asset exists at that path.
        int nBirdIndex = (int)Character.GetInstance().BirdIndex;

        CBirdListInfoData myBirdData = GlobalGameData.GetInstance().GetBirdInfoBYSID(nBirdIndex.ToString());
        GameObject prefab = (GameObject)Resources.Load("Bird/Character/Char_" + myBirdData.br_code_sid);
        GameObject birdObj = (GameObject)GameObject.Instantiate(prefab);
        birdObj.transform.parent = trChar;
        birdObj.transform.localPosition = new Vector3(0, -25f, -2f);
        birdObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        birdObj.layer = 29;

        SetAutoFlyUI();
        UpdateWingUI();
    }

    /// <summary>
    /// Picks a layout from m_sAutoFlyCount. Any value other than "0" shows the progress bar and run
    /// log. "0" shows either the stopped layout or the setup layout, depending on whether the stop
    /// button is active. m_sAutoFlyLog is cleared on every call.
    /// </summary>
    void SetAutoFlyUI()
    {
        m_sAutoFlyLog = string.Empty;

        if (Character.GetInstance().m_stCharacterInfo.m_sAutoFlyCount != "0")
        {

            m_UIAutoFly.m_UIAutoLifeBar.SetActive(false);
            m_UIAutoFly.m_UIAutoPlayBtn.SetActive(false);
            m_UIAutoFly.m_UIRemainCount.SetActive(false);
            m_UIAutoFly.m_UIRemainHealth.SetActive(false);
            m_UIAutoFly.m_UIAutoFlyTime.SetActive(false);
            m_UIAutoFly.m_UIAutoFlyTimeCount.SetActive(false);
            m_UIAutoFly.m_UIAutoTip.SetActive(false);

            m_UIAutoFly.m_UIAutoPlayCloseBtn.SetActive(true);
            m_UIAutoFly.m_UIAutoPlayStopBtn.SetActive(true);
            m_UIAutoFly.m_UICompleteBtn.SetActive(true);
            m_UIAutoFly.m_UICompleteGridMain.SetActive(true);
            m_UIAutoFly.m_UIAutoPlayingTime.SetActive(false);
            m_UIAutoFly.m_UIResult.SetActive(false);
            m_UIAutoFly.m_UIResult1.SetActive(false);
            m_UIAutoFly.m_UIAutoProgressBar.SetActive(true);

            // Example: progress "3" with count "10" shows "3/10" and sets the slider to 0.3. A
            // count of 0 cannot reach this branch, since only "0" takes the other branch.
            int nProgress = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sAutoFlyProgress);
            int nCount = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sAutoFlyCount);
   
            string szProgress = nProgress.ToString() + "/" + Character.GetInstance().m_stCharacterInfo.m_sAutoFlyCount;
            m_UIAutoFly.m_UIAutoProgressBar.transform.FindChild("Label_Counter").gameObject.GetComponent<UILabel>().text = szProgress;
            m_UIAutoFly.m_UIAutoProgressBar.transform.FindChild("ProgressBar").gameObject.GetComponent<UISlider>().value = (float)nProgress / (float)nCount;

            // With no result list, the call stops after the progress bar and the log label keeps
            // its previous text.
            if(Character.GetInstance().m_stCharacterInfo.m_AutoFlyData.AUTOFLY_RESULT == null)
            {
                return;
            }

            int nStart = Character.GetInstance().m_stCharacterInfo.m_AutoFlyData.AUTOFLY_RESULT.Count;
            string szTime = string.Empty;

            m_sAutoFlyLog = string.Empty;

            // Runs nStart + 1 times. Each index below nStart appends one result entry, and the
            // final pass adds a line for the next run when runs remain.
            for (int i = 0; i <= nStart; i++)
            {
                if (nStart == i)
                {
                    if (nCount > nProgress)
                    {
                        szTime = (nProgress + 1).ToString() + cStringTable.GetInstance().GetUIStringByIndex(31);
                        szTime += "\n" + cStringTable.GetInstance().GetUIStringByIndex(129);

                        // Pads the text to eight lines in total. An empty log splits into 1 part,
                        // so 7 newlines are added. One entry adds 3 newlines, giving 4 parts and 4
                        // added. Three entries give 10 parts, so iBlank is -2 and nothing is
                        // added.
                        int iBlank = 8 - m_sAutoFlyLog.Split('\n').Length;

                        for (int j = 0; j < iBlank; j++)
                        {
                            szTime += "\n";
                        }

                        // The label is updated here only when runs remain. Otherwise it keeps the
                        // last value written by the entry branch below.
                        m_UIAutoFly.m_UICompleteGridMain.transform.FindChild("Label_Log").gameObject.GetComponent<UILabel>().text = m_sAutoFlyLog + szTime;
                    }
                }
                else
                {
                    CStartAutoFlyInfoResultData_Detail data = Character.GetInstance().m_stCharacterInfo.m_AutoFlyData.AUTOFLY_RESULT[i];
                    // Numbers the entries so the newest result gets nProgress. With nProgress 5
                    // and 3 results, they are numbered 3, 4 and 5. Any number of 0 or below uses
                    // string 131 instead of a count.
                    int iProgress = nProgress - (nStart - i) + 1;

                    if (iProgress > 0)
                    {
                        szTime = (nProgress - (nStart - i) + 1).ToString() + cStringTable.GetInstance().GetUIStringByIndex(28);
                    }
                    else
                    {
                        szTime = cStringTable.GetInstance().GetUIStringByIndex(131);
                    }
                    szTime += "\n";
                    szTime = szTime + data.pl_meter + "m " +
                        cStringTable.GetInstance().GetUIStringByIndex(58) + ", " +
                        data.pl_exp_rec + cStringTable.GetInstance().GetUIStringByIndex(59) + ", " +
                        data.pl_coin_rec + cStringTable.GetInstance().GetUIStringByIndex(14) + cStringTable.GetInstance().GetUIStringByIndex(29);
                    szTime += "\n";
                    szTime += "\n";

                    // The label is rewritten on each pass with the log so far plus this entry, so
                    // after the loop it holds the full log.
                    m_UIAutoFly.m_UICompleteGridMain.transform.FindChild("Label_Log").gameObject.GetComponent<UILabel>().text = m_sAutoFlyLog + szTime;
                    m_sAutoFlyLog += szTime;
                }
            }
        }
        else
        {
            // An active stop button selects the stopped layout, which acts only while the auto-fly
            // panel is showing. It swaps the play and stop buttons back and shows the life bar.
            if (m_UIAutoFly.m_UIAutoPlayStopBtn.activeSelf == true)
            {
                if (m_UIAutoFly.m_UIAutoFlyMain.activeSelf == false)
                {
                    return;
                }

                m_UIAutoFly.m_UIAutoPlayBtn.SetActive(true);
                m_UIAutoFly.m_UIAutoPlayStopBtn.SetActive(false);
                m_UIAutoFly.m_UIAutoLifeBar.SetActive(true);

                if (m_UIAutoFly.m_UIAutoTip.activeSelf == false)
                {
                    // Removes every three-newline sequence from the current log text, then appends
                    // five newlines and string 133. This happens only when the tip is hidden.
                    m_UIAutoFly.m_UICompleteGridMain.transform.FindChild("Label_Log").gameObject.GetComponent<UILabel>().text = m_UIAutoFly.m_UICompleteGridMain.transform.FindChild("Label_Log").gameObject.GetComponent<UILabel>().text.Replace("\n\n\n", string.Empty);

                    m_UIAutoFly.m_UICompleteGridMain.transform.FindChild("Label_Log").gameObject.GetComponent<UILabel>().text = m_UIAutoFly.m_UICompleteGridMain.transform.FindChild("Label_Log").gameObject.GetComponent<UILabel>().text + "\n\n\n\n\n" + cStringTable.GetInstance().GetUIStringByIndex(133);
                }

                m_UIAutoFly.m_UICompleteBtn.SetActive(false);
            }
            else
            {
                m_UIAutoFly.m_UIRemainHealth.SetActive(true);
                m_UIAutoFly.m_UIRemainCount.SetActive(true);
                m_UIAutoFly.m_UIRemainCount.GetComponent<UILabel>().text = Character.GetInstance().m_stCharacterInfo.m_sStrInfo;
                m_UIAutoFly.m_UIAutoFlyTime.SetActive(true);
                m_UIAutoFly.m_UIAutoFlyTimeCount.SetActive(true);

                // Estimated time is the remaining count times the interval, divided by 60 with
                // integer division. For example, 7 * 25 / 60 is 175 / 60, which gives 2.
                int nCounter = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sStrInfo);
                int nTime = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sAutoFlyInterval);

                nCounter = (nCounter * nTime) / 60;

                m_UIAutoFly.m_UIAutoFlyTimeCount.GetComponent<UILabel>().text = nCounter.ToString();

                m_UIAutoFly.m_UICompleteGridMain.SetActive(false);
                m_UIAutoFly.m_UIAutoPlayingTime.SetActive(false);
                m_UIAutoFly.m_UIResult1.SetActive(false);
                m_UIAutoFly.m_UIAutoTip.SetActive(true);
                m_UIAutoFly.m_UIResult.SetActive(false);
            }

            // The progress bar is hidden in both "0" layouts, except when the early return above
            // leaves the UI unchanged.
            m_UIAutoFly.m_UIAutoProgressBar.SetActive(false);
        }
    }
    
    /// <summary>
    /// Reruns the auto-fly layout, then refreshes the level, wing and money displays in that order.
    /// </summary>
    public void SetAutoFlyListUpdate()
    {
        SetAutoFlyUI();
        UpdateLevelUI();
        UpdateWingUI();
        UpdateMoneyUI();
    }

}
