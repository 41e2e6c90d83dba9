/*
 * Drives the lobby screen of a partial UI class: it switches between the wait room, shop, gift box
 * and invite panels and fills them from character data and server replies. Each Set* method hides
 * the panels it replaces and records the new screen in m_eStatus. SetWaitRoom then reads m_eStatus
 * to close whichever screen was open before it. The gift box works as a round trip: SetGiftBox
 * requests the message list, RecvMessageList builds one row per message and stores its data on the
 * row, SendAccepGift acts on one message, and RecvGift finds that row again by ms_sid and pl_sid.
 * The waiting overlay m_UINetworkWaiting is shown before each request and hidden when a reply or
 * notice arrives.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class UIWaitRoom
{
	public void SetAutoflyTime(long nEstTime)
	{
		// Splits a count of seconds into hours, minutes and seconds using integer division and
		// remainders. For example, 3725 gives hour 1, then 3725 % 3600 = 125 gives minute 2 and
		// second 5, shown as "01:02:05".
		int hour = (int)nEstTime / 3600;
		int minute = (int)(nEstTime % 3600) / 60;
		int second = (int)(nEstTime % 3600) % 60; //전체 시간에 대해서, //초.


		// A negative input gives zero or negative parts, because C# division truncates toward
		// zero. For example, -30 gives hour 0, minute 0 and second -30. Each part is clamped to 0
		// here, so a past time shows "00:00:00".
		if(hour < 0)
			hour = 0;
		if(minute < 0)
			minute = 0;
		if(second < 0)
			second = 0;


		// "{0:00}" pads each part to at least two digits. Hours of 100 or more still print in
		// full.
		m_UIAutoFly.m_UIAutoFlyTime1.text = string.Format("{0:00}:{1:00}:{2:00}", hour, minute, second);	
	}

    public void Destroy()
    {
    }

    /// <summary>
    /// Rebuilds the main lobby from the Character singleton's string fields, then closes the panels
    /// of whatever screen m_eStatus names. It finishes by setting m_eStatus to Main, so a second
    /// call only refreshes the lobby.
    /// </summary>
    public void SetWaitRoom()
    {
        // The login event window opens only when m_bOpenEvent is false and m_bLoginEvent is true.
        if (!GlobalGameData.GetInstance().m_bOpenEvent)
        {
            if (GlobalGameData.GetInstance().m_bLoginEvent)
                OpenLoginEvent();
        }

		m_UITopTitle.m_UITopMain.SetActive(true);
		m_UILifeBar.m_UILifeBarMain.SetActive(true);

		//쿠폰상점 활성화 체크
		if(Character.GetInstance().m_stCharacterInfo.m_sCheckCoupon == "1")
		{

			// A coupon flag of exactly "1" swaps the shop button for the gift button. Any other
			// value, including null, shows the shop button.
			m_UITopTitle.m_UITopGiftBtn.SetActive(true);
			m_UITopTitle.m_UITopShopBtn.SetActive(false);
		}else
		{
			m_UITopTitle.m_UITopGiftBtn.SetActive(false);
			m_UITopTitle.m_UITopShopBtn.SetActive(true);
		}

		//이벤트 활성화 체크
		if(Character.GetInstance().m_stCharacterInfo.m_sCheckEvent == "1")
		{
			// As with the coupon flag, only the exact string "1" shows the event icon.
			m_UIWaitRoom.m_UIEventIcon.SetActive(true);
		}
		else
		{
			m_UIWaitRoom.m_UIEventIcon.SetActive(false);
		}

		// Any count other than the string "0" shows the second auto button. A count of "0" hides
		// it and also clears bCheckAutoFly, so that flag never stays set while no auto flights
		// remain.
		if(Character.GetInstance().m_stCharacterInfo.m_sAutoFlyCount != "0")
		{
			m_UIWaitRoom.m_UIAutoBtn2.SetActive(true);
			m_UIWaitRoom.m_UIAutoBtn.SetActive(false);
		}
		else
		{
			if(bCheckAutoFly)
				bCheckAutoFly = false;
		
			m_UIWaitRoom.m_UIAutoBtn.SetActive(true);
			m_UIWaitRoom.m_UIAutoBtn2.SetActive(false);	
		}

        m_UICenter.m_UICenterUIWaitRoom.m_UICenterUIWaitRoom.SetActive(true);
        m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom.SetActive(false);
        m_UIWaitRoom.m_UIWaitRoomMain.SetActive(true);


        // Convert.ToInt32 throws FormatException on non-numeric text and OverflowException on
        // values beyond int range. A null string converts to 0.
        int Coin = Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sCoInfo);
        int Cash = Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sCaInfo);

        // "{0:n0}" adds digit grouping and drops decimals. For example, 1234567 prints as
        // "1,234,567" under a culture that uses commas.
        m_UIWaitRoom.m_UILabelHaveCoin.text = string.Format("{0:n0}", Coin);
        m_UIWaitRoom.m_UILabelHaveGem.text = string.Format("{0:n0}", Cash);
       

        double NextExp = Convert.ToDouble(Character.GetInstance().m_stCharacterInfo.m_sExpNext);
        double PrevExp = Convert.ToDouble(Character.GetInstance().m_stCharacterInfo.m_sExpPrev);
        double NowExp = Convert.ToDouble(Character.GetInstance().m_stCharacterInfo.m_sExInfo);

        // Progress is the share of the current level's experience span already earned. For
        // example, Prev 100, Next 300 and Now 110 give 10 / 200 = 0.05.
        double Percent = (NowExp - PrevExp) / (NextExp - PrevExp);

        float val = (float)Percent;
        // Small values are raised to 0.06, so 0.05 from the example shows as 0.06. Only this lower
        // bound is applied here.
        if (val < 0.06f)
        {
            val = 0.06f;
        }

        m_UIWaitRoom.m_UISliderMyLevel.value = val;
        m_UIWaitRoom.m_UILabelMyLevel.text = Character.GetInstance().m_stCharacterInfo.m_sLeInfo;

        // The layer is set on the root and on its direct children only. Deeper descendants keep
        // their own layer.
        m_UICenter.m_UICenterUIWaitRoom.m_UICenterUIWaitRoom.layer = 29;
        for (int i = 0; i < m_UICenter.m_UICenterUIWaitRoom.m_UICenterUIWaitRoom.transform.childCount; i++)
        {
            m_UICenter.m_UICenterUIWaitRoom.m_UICenterUIWaitRoom.transform.GetChild(i).gameObject.layer = 29;
        }

		// These three calls run after the lobby panels are active and before the previous screen
		// is closed below.
		CheckEventTime();
		SetWaitRoomBaby();
		UpdateWingUI();

        // Each case hides the panels of the screen being left, based on the status that screen
        // set.
        switch(m_eStatus)
        {
            // The Spawn case hides the same three objects as the Shop case.
            case eWaitRoomStatus.eWaitRoomStatus_Spawn:
                {
                    m_UITopTitle.m_UITopMoney.SetActive(false);

                    m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom.SetActive(false);
                    m_UIShopRoom.m_UIShopMain.SetActive(false);
                }
                break;
            case eWaitRoomStatus.eWaitRoomStatus_Invite:
                {
                    m_UITopTitle.m_UITopInvite.SetActive(false);

                    m_UIInvite.m_UIInviteMain.SetActive(false);
                }
                break;
            case eWaitRoomStatus.eWaitRoomStatus_Gift:
                {
                    m_UITopTitle.m_UITopGift.SetActive(false);

                    m_UIGift.m_UIGiftMain.SetActive(false);
                }
                break;
            case eWaitRoomStatus.eWaitRoomStatus_Shop:
                {
                    m_UITopTitle.m_UITopMoney.SetActive(false);

                    m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom.SetActive(false);
                    m_UIShopRoom.m_UIShopMain.SetActive(false);
                }
                break;
			case eWaitRoomStatus.eWaitRoomStatus_NightMap:
				{
					m_UIEvent.m_UIEventCategory.SetActive(false);
					m_UIEvent.m_UIEventSelectMap.SetActive(false);
					m_UITopTitle.m_UITopEvent.SetActive(false);

					// GameObject.Find returns null when no active object has this name, and the
					// next line reads its transform. SetWaitRoomBird runs only when the object has
					// fewer than two children.
					GameObject Character1 = GameObject.Find("Shop_MyCharacter1");
					if(Character1.transform.childCount < 2)
						SetWaitRoomBird();
				}
				break;
            // Hides the panels of every other screen at once.
            case eWaitRoomStatus.eWaitRoomStatus_Chargeroom:
                {
                    m_UITopTitle.m_UITopMoney.SetActive(false);

                    m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom.SetActive(false);
                    m_UIShopRoom.m_UIShopMain.SetActive(false);


                    m_UITopTitle.m_UITopInvite.SetActive(false);

                    m_UIInvite.m_UIInviteMain.SetActive(false);


                    m_UITopTitle.m_UITopGift.SetActive(false);

                    m_UIGift.m_UIGiftMain.SetActive(false);


                    m_UITopTitle.m_UITopMoney.SetActive(false);

                    m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom.SetActive(false);
                    m_UIShopRoom.m_UIShopMain.SetActive(false);


                    m_UITopTitle.m_UITopOption.SetActive(false);

                    m_UIOption.m_UIOptionMain.SetActive(false);


                    m_UIBabySelect.m_UIBabySelectMain.SetActive(false);

					m_UIBirdSelect.m_UIBirdSelectMain.SetActive(false);

					m_UITopTitle.m_UITopEvent.SetActive(false);
					
					m_UIEvent.m_UIEventCategory.SetActive(false);

					m_UIAutoFly.m_UIAutoFlyMain.SetActive(false);

					m_UIAutoFly.m_UIAutoFlyMain.SetActive(false);
                }
                break;
            case eWaitRoomStatus.eWaitRoomStatus_Option:
                {
                    m_UITopTitle.m_UITopOption.SetActive(false);

                    m_UIOption.m_UIOptionMain.SetActive(false);
                }
                break;
            case eWaitRoomStatus.eWaitRoomStatus_BabySelect:
                {
                    m_UIBabySelect.m_UIBabySelectMain.SetActive(false);

					m_UIBirdSelect.m_UIBirdSelectMain.SetActive(false);
                }
                break;
			case eWaitRoomStatus.eWaitRoomStatus_Event:
				{
					m_UITopTitle.m_UITopEvent.SetActive(false);
					
					m_UIEvent.m_UIEventCategory.SetActive(false);
				}
				break;
			case eWaitRoomStatus.eWaitRoomStatus_AutoFlyWaitroom:
				{
					m_UIAutoFly.m_UIAutoFlyMain.SetActive(false);
				}
				break;

			case eWaitRoomStatus.eWaitRoomStatus_AutoFlyWaitShop:
				{
					m_UIAutoFly.m_UIAutoFlyMain.SetActive(false);
				}
				break;
		}

        // Setting Main last means the switch above always sees the previous screen's status.
        m_eStatus = eWaitRoomStatus.eWaitRoomStatus_Main;
    }

	/// <summary>
	/// Shows the shop screen in place of the lobby. Its top bar uses m_UITopCoin and m_UITopCash
	/// instead of the lobby's own money labels.
	/// </summary>
	public void SetShopRoom()
	{
		m_eStatus = eWaitRoomStatus.eWaitRoomStatus_Shop;

		m_UITopTitle.m_UITopMain.SetActive(false);

		m_UICenter.m_UICenterUIWaitRoom.m_UICenterUIWaitRoom.SetActive(false);
		m_UIWaitRoom.m_UIWaitRoomMain.SetActive(false);

		m_UILifeBar.m_UILifeBarMain.SetActive(true);

		m_UITopTitle.m_UITopMoney.SetActive(true);

		int Coin = Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sCoInfo);
		int Cash = Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sCaInfo);


		m_UITopTitle.m_UITopCoin.text = string.Format("{0:n0}", Coin);
		m_UITopTitle.m_UITopCash.text = string.Format("{0:n0}", Cash);


		m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom.SetActive(true);

		// The shop bird is set up after the shop center object is activated and before the shop
		// panel is.
		SetWaitShopRoomBird();

		m_UIShopRoom.m_UIShopMain.SetActive(true);

		// The same layer 29 rule as the lobby: the root and its direct children only.
		m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom.layer = 29;
		for (int i = 0; i < m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom.transform.childCount; i++)
		{
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom.transform.GetChild(i).gameObject.layer = 29;
		}

		// A non-"0" auto flight count leaves bCheckAutoFly as it was. A count of "0" clears it, as
		// in SetWaitRoom.
		if(Character.GetInstance().m_stCharacterInfo.m_sAutoFlyCount != "0")
		{

		}
		else
		{
			if(bCheckAutoFly)
				bCheckAutoFly = false;
		}

		// These calls fill the shop contents. The first icon, index 0, is selected by default.
		SetShopPetList();
		SetBabySlot();
		SetShopItemCount();
		SelectShopIcon(0);
		UpdateWingUI();
	}

	/// <summary>
	/// Returns to the screen the auto flight panel was opened from, then refreshes the wing timer
	/// and wing UI. Any other status skips the return, and only the panel is hidden.
	/// </summary>
	public void CloseAutoFly()
	{
		if(m_eStatus == eWaitRoomStatus.eWaitRoomStatus_AutoFlyWaitroom)
		{
			SetWaitRoom();
		}
		else if(m_eStatus == eWaitRoomStatus.eWaitRoomStatus_AutoFlyWaitShop)
		{
			SetShopRoom();
		}

		// The panel is hidden here even though the switch in SetWaitRoom already hides it. This
		// covers the shop path and any other status.
		m_UIAutoFly.m_UIAutoFlyMain.SetActive(false);

		SceneManager.GetInstance().SetWingTime();

		UpdateWingUI();
	}

	public void OpenPurchaseWait()
	{
		// The previous confirm type is saved before it is replaced, so notice handling can tell
		// where it came from.
		m_PrevNoticConfirmType = m_NoticConfirmType;
		m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_PurchaseWait;
		m_UINetworkWaiting.SetActive(true);
	}

	/// <summary>
	/// Finishes a purchase: it shows a notice built from string 87 and shows the overlay again. It
	/// then sets m_bPurchaseBirdList and requests the item table and the bird list, so the lobby
	/// data can be refreshed.
	/// </summary>
	public void PurchaseComplete()
	{
		// The overlay is switched off and then on again around the notice. It stays visible after
		// this method returns.
		m_UINetworkWaiting.SetActive(false);
		m_PrevNoticConfirmType = m_NoticConfirmType;
		m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_PurchaseComplete;
		OpenNotice(3, cStringTable.GetInstance().GetUIStringByIndex(87));
		m_UINetworkWaiting.SetActive(true);
		GlobalGameData.GetInstance().m_bPurchaseBirdList = true;
		cGameNetwork.GetInstance().GetItemTable("1");

		cGameNetwork.GetInstance().BirdList("A");
		

		UpdateMoneyUI();
	}

	/// <summary>
	/// Does the same as PurchaseComplete, and first sends a text message to m_sTempUserInfo and a
	/// SendFeather2 request for m_sTempUserMemberID and m_sTempUserSID. Those temp fields must be
	/// set before this is called.
	/// </summary>
	public void FriendPurchaseComplete()
	{
		m_UINetworkWaiting.SetActive(false);
		m_PrevNoticConfirmType = m_NoticConfirmType;
		m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_PurchaseComplete;

		// Both callbacks passed here have empty bodies, so a success or failure of this message
		// changes nothing on screen.
		KakaoAPI.Instance.SendTextMessage(m_sTempUserInfo, (string)cStringTable.GetInstance().GetUIStringByIndex(146),
													new KakaoResponseHandler.delegateSendMessageComplete(onSendFriendPurchaseMessageComplete), 
													new KakaoResponseHandler.delegateSendMessageError(onSendFriendPurchaseMessageError));

		cGameNetwork.GetInstance().SendFeather2(m_sTempUserMemberID, m_sTempUserSID);
		
		OpenNotice(3, cStringTable.GetInstance().GetUIStringByIndex(87));
		m_UINetworkWaiting.SetActive(true);
		GlobalGameData.GetInstance().m_bPurchaseBirdList = true;
		cGameNetwork.GetInstance().GetItemTable("1");
		
		cGameNetwork.GetInstance().BirdList("A");
		
		
		UpdateMoneyUI();
	}

	void onSendFriendPurchaseMessageComplete()
	{
	}
	
	void onSendFriendPurchaseMessageError(string status, string message)
	{
	}

    /// <summary>
    /// The message list request is sent before the gift panels open. The overlay then stays up
    /// while the list is awaited, and RecvMessageList fills the grid from a list of the same type.
    /// </summary>
    public void SetGiftBox()
    {
		cGameNetwork.GetInstance().MessageList();

		m_UINetworkWaiting.SetActive(true);

		m_UITopTitle.m_UITopMain.SetActive(false);

		m_UICenter.m_UICenterUIWaitRoom.m_UICenterUIWaitRoom.SetActive(false);
		m_UIWaitRoom.m_UIWaitRoomMain.SetActive(false);

		m_UITopTitle.m_UITopGift.SetActive(true);

		m_UIGift.m_UIGiftMain.SetActive(true);

		m_eStatus = eWaitRoomStatus.eWaitRoomStatus_Gift;

    }

	/// <summary>
	/// Rebuilds the gift grid from scratch: old rows are destroyed, one prefab row is created per
	/// message, and then the reward progress bar, icon and label are set from itemcount. With an
	/// empty list the prefab is not loaded and no rows are created.
	/// </summary>
	public void RecvMessageList(List<CMessageListInfoResultData> data, string itemcount)
	{
		GameObject ListItem = null;

		if(data.Count > 0)
			ListItem = (GameObject)Resources.Load("Prefabs/Ui/List/GiftBox_FriendList");


		// Rows are destroyed from the last index down. Object.Destroy takes effect only at the end
		// of the frame, so the grid is flagged again after the new rows are added.
		for(int i = m_UIGift.m_UIGiftGrid.transform.childCount - 1; i >= 0 ; i--)
		{
			Transform child = m_UIGift.m_UIGiftGrid.transform.GetChild(i);
			UnityEngine.Object.Destroy(child.gameObject);
			child = null;
		}
		m_UIGift.m_UIGiftGrid.GetComponent<UIGrid>().repositionNow = true;
		for(int i = 0; i < data.Count; i++)
		{
			GameObject temp = (GameObject)UnityEngine.Object.Instantiate(ListItem);
			temp.transform.parent = m_UIGift.m_UIGiftGrid.transform;
			temp.transform.localScale = new Vector3(1,1,1);
			temp.transform.localPosition = new Vector3(1,1,1);
			// The message is stored on the row's GiftList component. RecvGift later finds the row
			// through it.
			temp.GetComponent<GiftList>().data = data[i];

			// The name is decrypted only under bKakaoLogined and only for senders whose pl_sid is
			// not "0". Every other row shows pl_name as received.
			if(GlobalGameData.GetInstance().bKakaoLogined)
			{
				if(data[i].pl_sid == "0")
				{
					temp.transform.FindChild("name").gameObject.GetComponent<UILabel>().text = data[i].pl_name;
				}
				else
				{
					temp.transform.FindChild("name").gameObject.GetComponent<UILabel>().text = aes.AES_decrypt(data[i].pl_name, "AES_KEY_PLACEHOLDER_32_BYTES_000");
				}
			}
			else
			{
				temp.transform.FindChild("name").gameObject.GetComponent<UILabel>().text = data[i].pl_name;
			}
			// A row with a non-"0" sender loads that sender's photo, decrypted under the same
			// login rule, and shows only Btn_Invite.
			if(data[i].pl_sid != "0")
			{
				if(GlobalGameData.GetInstance().bKakaoLogined)
				{
					string c = aes.AES_decrypt(data[i].ms_imgurl,  "AES_KEY_PLACEHOLDER_32_BYTES_000");

					temp.transform.FindChild("UserPhoto").gameObject.GetComponent<ImageLoader>().SetImagePath(c,
																											  string.Empty,
																											  1100,
																											  1000,
																											  true);
				}
				else
				{
					temp.transform.FindChild("UserPhoto").gameObject.GetComponent<ImageLoader>().SetImagePath(data[i].ms_imgurl, 
				                                                                                         string.Empty,
				                                                                                         1100,
				                                                                                         1000,
				                                                                                         true); 
				}
				temp.transform.FindChild("Btn_Invite1").gameObject.SetActive(false);
				temp.transform.FindChild("Btn_Invite").gameObject.SetActive(true);
				temp.transform.FindChild("Btn_Invite2").gameObject.SetActive(false);
			}else if(data[i].pl_sid == "0")
			{
				// For a pl_sid of "0", an im_cnt of "0" shows Btn_Invite1, and any other count
				// shows Btn_Invite. The photo always comes from one fixed image path.
				if(data[i].im_cnt == "0")
				{
					temp.transform.FindChild("Btn_Invite1").gameObject.SetActive(true);
					temp.transform.FindChild("Btn_Invite").gameObject.SetActive(false);
					temp.transform.FindChild("Btn_Invite2").gameObject.SetActive(false);
				}else
				{
					temp.transform.FindChild("Btn_Invite1").gameObject.SetActive(false);
					temp.transform.FindChild("Btn_Invite").gameObject.SetActive(true);
					temp.transform.FindChild("Btn_Invite2").gameObject.SetActive(false);
				}


				temp.transform.FindChild("UserPhoto").gameObject.GetComponent<ImageLoader>().SetImagePath("http://cdn.example/service/images/gmbird.jpg",
				                                                                                         string.Empty,
				                                                                                         1100,
				                                                                                         1000,
				                                                                                         true);
			}

			temp.transform.FindChild("msg").gameObject.GetComponent<UILabel>().text = data[i].ms_message;
		}

		// A non-numeric itemcount throws here, after the rows have already been built.
		int nItemCount = Convert.ToInt32(itemcount);

		// The bar fills toward 30. For example, 15 gives 0.5.
		float percent = nItemCount / 30.0f;

		m_UIGift.m_UIGiftMain.transform.FindChild("GiftBox_Info").FindChild("ProgressBar_Gift_Reward").gameObject.GetComponent<UISlider>().value = percent;

		string itemname = string.Empty;
		string textname = string.Empty;

		// Picks the next reward tier from the count: below 10 uses the coin icon and string 14, 10
		// to 19 uses the wing icon and string 48, and 20 to 29 uses the star icon and string 13.
		// At 30 or more it keeps the wing icon but opens with string 49 instead of 46. For
		// example, 15 falls in the wing tier.
		if(nItemCount < 10)
		{
			itemname = "icon_coin";
			textname = cStringTable.GetInstance().GetUIStringByIndex(46) + "\n[e934a3]300" + cStringTable.GetInstance().GetUIStringByIndex(14) + "[-]" + cStringTable.GetInstance().GetUIStringByIndex(47);
		}
		else if(nItemCount >= 10 && nItemCount < 20)
		{
			itemname = "icon_wing2";
			textname = cStringTable.GetInstance().GetUIStringByIndex(46) + "\n[e934a3]1" + cStringTable.GetInstance().GetUIStringByIndex(48) + "[-]" + cStringTable.GetInstance().GetUIStringByIndex(47);
		}
		else if(nItemCount >= 20 && nItemCount < 30)
		{
			itemname = "icon_star";
			textname = cStringTable.GetInstance().GetUIStringByIndex(46) + "\n[e934a3]1" + cStringTable.GetInstance().GetUIStringByIndex(13) + "[-]" + cStringTable.GetInstance().GetUIStringByIndex(47);
		}
		else if(nItemCount >= 30)
		{
			itemname = "icon_wing2";
			textname = cStringTable.GetInstance().GetUIStringByIndex(49) + "\n[e934a3]1" + cStringTable.GetInstance().GetUIStringByIndex(48) + "[-]" + cStringTable.GetInstance().GetUIStringByIndex(47);
		}


		m_UIGift.m_UIGiftMain.transform.FindChild("GiftBox_Info").FindChild("Sprite (icon_money_star)").gameObject.GetComponent<UISprite>().spriteName = itemname;
		m_UIGift.m_UIGiftMain.transform.FindChild("GiftBox_Info").FindChild("Sprite (icon_money_star)").gameObject.GetComponent<UISprite>().MakePixelPerfect();
		// The icon is set to its native size and then enlarged by half. The same three steps are
		// repeated in RecvGift.
		m_UIGift.m_UIGiftMain.transform.FindChild("GiftBox_Info").FindChild("Sprite (icon_money_star)").localScale *= 1.5f;



		m_UIGift.m_UIGiftMain.transform.FindChild("GiftBox_Info").FindChild("Label_Gift_Reward").gameObject.GetComponent<UILabel>().text = textname;



		m_UIGift.m_UIGiftGrid.GetComponent<UIGrid>().repositionNow = true;


	}

	/// <summary>
	/// Acts on one gift row. Messages from a non-"0" sender, and messages with pl_sid "0" and a
	/// non-"0" im_cnt, are sent to the server as a receive request. A message with pl_sid "0" and
	/// im_cnt "0" opens the event window locally instead.
	/// </summary>
	public void SendAccepGift(CMessageListInfoResultData data)
	{
		m_UINetworkWaiting.SetActive(true);
		if(data.pl_sid != "0")
		{
			cGameNetwork.GetInstance().RecvItem(data);
			
		}else if(data.pl_sid == "0")
		{
			if(data.im_cnt == "0")
			{
				// With neither a link nor an image there is nothing to show. The waiting overlay
				// shown above is then turned off.
				if((data.ms_url == null || data.ms_url == string.Empty) && (data.ms_imgurl == null || data.ms_imgurl == string.Empty))
				{
					m_UINetworkWaiting.SetActive(false);
				}
				else if(data.ms_url != null && data.ms_url != string.Empty)//make image
				{
					// A link is present, so the window shows Btn_View, and the link is stored in
					// m_sEventURL for that button. m_bOpenLoginEvent is cleared, which marks this
					// window as not being the login event.
					m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_RecvGift;
					GlobalGameData.GetInstance().m_bOpenLoginEvent = false;
					
					m_UIEventWindow.m_UIEventMain.SetActive(true);
					m_UIEventWindow.m_UIEventMain.transform.FindChild("Btn_Close1").gameObject.SetActive(false);
					m_UIEventWindow.m_UIEventMain.transform.FindChild("Btn_View").gameObject.SetActive(true);
					GlobalGameData.GetInstance().m_sEventURL = data.ms_url;

					// The completion handler is set before SetImagePath and LoadImage, so it is in
					// place when the load finishes.
					m_UIEventWindow.m_UIImageLoader.GetComponent<ImageLoader>().SetCompleteEvent(OnLoadCompleteEventImage);
					m_UIEventWindow.m_UIImageLoader.GetComponent<ImageLoader>().SetImagePath(data.ms_imgurl, string.Empty, 1100, 1000, true);
					m_UIEventWindow.m_UIImageLoader.GetComponent<ImageLoader>().LoadImage();
					
					m_UINetworkWaiting.SetActive(false);

				}
				else
				{
					// Only an image, with no link: the window shows Btn_Close1 instead of
					// Btn_View, and m_sEventURL keeps its earlier value.
					m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_RecvGift;
					GlobalGameData.GetInstance().m_bOpenLoginEvent = false;
					
					m_UIEventWindow.m_UIEventMain.SetActive(true);
					m_UIEventWindow.m_UIEventMain.transform.FindChild("Btn_Close1").gameObject.SetActive(true);
					m_UIEventWindow.m_UIEventMain.transform.FindChild("Btn_View").gameObject.SetActive(false);
					
					m_UIEventWindow.m_UIImageLoader.GetComponent<ImageLoader>().SetCompleteEvent(OnLoadCompleteEventImage);
					m_UIEventWindow.m_UIImageLoader.GetComponent<ImageLoader>().SetImagePath(data.ms_imgurl, string.Empty, 1100, 1000, true);
					m_UIEventWindow.m_UIImageLoader.GetComponent<ImageLoader>().LoadImage();
					
					m_UINetworkWaiting.SetActive(false);
				}
			}else
			{
				cGameNetwork.GetInstance().RecvItem(data);
				
			}
		}
	}

	/// <summary>
	/// Handles the server's reply to a gift receive. With m_bSendReview set, it clears the flag and
	/// shows string 134, and the grid is left unchanged. Otherwise it shows string 45 and updates
	/// the first row whose stored ms_sid and pl_sid match the reply. In both cases the coin, cash
	/// and strength fields are copied into the character afterwards.
	/// </summary>
	public void RecvGift(CRecvItemInfoResultData data)
	{


		m_UINetworkWaiting.SetActive(false);
		m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_RecvGift;

		if(m_bSendReview)
		{
			m_bSendReview = false;
			OpenNotice(3, cStringTable.GetInstance().GetUIStringByIndex(134));
		}else
		{

			OpenNotice(3, cStringTable.GetInstance().GetUIStringByIndex(45));

			int nChildCount = m_UIGift.m_UIGiftGrid.transform.childCount;
			for(int i = 0; i < nChildCount; i++)
			{
				GameObject child = m_UIGift.m_UIGiftGrid.transform.GetChild(i).gameObject;

				// The loop stops at the first match because of the break below, so only one row is
				// changed per reply.
				if(child.GetComponent<GiftList>().data.ms_sid == data.ms_sid
				   && child.GetComponent<GiftList>().data.pl_sid == data.target_pl_sid)
				{

					// A row from a real sender is removed. A pl_sid "0" row with a non-"0"
					// item_cnt stays, with all three buttons hidden. A pl_sid "0" row with
					// item_cnt "0" keeps its buttons.
					if(data.target_pl_sid != "0")
					{
						UnityEngine.Object.Destroy(child);
						child = null;
						m_UIGift.m_UIGiftGrid.GetComponent<UIGrid>().repositionNow = true;
					}else if(data.target_pl_sid == "0" && data.item_cnt != "0")
					{
						child.transform.FindChild("Btn_Invite1").gameObject.SetActive(false);
						child.transform.FindChild("Btn_Invite").gameObject.SetActive(false);
						child.transform.FindChild("Btn_Invite2").gameObject.SetActive(false);
					}

					// The progress bar and reward tier are recomputed from pl_giftcount, using the
					// same 30-step bar and tier bounds as RecvMessageList.
					int nItemCount = Convert.ToInt32(data.pl_giftcount);

					float percent = nItemCount / 30.0f;
					
					m_UIGift.m_UIGiftMain.transform.FindChild("GiftBox_Info").FindChild("ProgressBar_Gift_Reward").gameObject.GetComponent<UISlider>().value = percent;
					string itemname = string.Empty;
					string textname = string.Empty;

					if(nItemCount < 10)
					{
						itemname = "icon_coin";
						textname = cStringTable.GetInstance().GetUIStringByIndex(46) + "\n[e934a3]300" + cStringTable.GetInstance().GetUIStringByIndex(14) + "[-]" + cStringTable.GetInstance().GetUIStringByIndex(47);
					}
					else if(nItemCount >= 10 && nItemCount < 20)
					{
						itemname = "icon_wing2";
						textname = cStringTable.GetInstance().GetUIStringByIndex(46) + "\n[e934a3]1" + cStringTable.GetInstance().GetUIStringByIndex(48) + "[-]" + cStringTable.GetInstance().GetUIStringByIndex(47);
					}
					else if(nItemCount >= 20 && nItemCount < 30)
					{
						itemname = "icon_star";
						textname = cStringTable.GetInstance().GetUIStringByIndex(46) + "\n[e934a3]1" + cStringTable.GetInstance().GetUIStringByIndex(13) + "[-]" + cStringTable.GetInstance().GetUIStringByIndex(47);
					}
					else if(nItemCount >= 30)
					{
						itemname = "icon_wing2";
						textname = cStringTable.GetInstance().GetUIStringByIndex(49) + "\n[e934a3]1" + cStringTable.GetInstance().GetUIStringByIndex(48) + "[-]" + cStringTable.GetInstance().GetUIStringByIndex(47);
					}
					
					m_UIGift.m_UIGiftMain.transform.FindChild("GiftBox_Info").FindChild("Sprite (icon_money_star)").gameObject.GetComponent<UISprite>().spriteName = itemname;
					m_UIGift.m_UIGiftMain.transform.FindChild("GiftBox_Info").FindChild("Sprite (icon_money_star)").gameObject.GetComponent<UISprite>().MakePixelPerfect();
					m_UIGift.m_UIGiftMain.transform.FindChild("GiftBox_Info").FindChild("Sprite (icon_money_star)").localScale *= 1.5f;
					
					m_UIGift.m_UIGiftMain.transform.FindChild("GiftBox_Info").FindChild("Label_Gift_Reward").gameObject.GetComponent<UILabel>().text = textname;


					break;
				}
			}
		}

		// These values come straight from the reply as strings. SetWaitRoom and SetShopRoom later
		// parse m_sCoInfo and m_sCaInfo with Convert.ToInt32.
		Character.GetInstance().m_stCharacterInfo.m_sCoInfo = data.pl_coin;
		Character.GetInstance().m_stCharacterInfo.m_sCaInfo = data.pl_cash;
		Character.GetInstance().m_stCharacterInfo.m_sStrInfo = data.pl_strength;
		Character.GetInstance().m_stCharacterInfo.m_sStrDate = data.pl_strengthdate;

		UpdateMoneyUI();
		UpdateWingUI();
	}

	public void RecvGiftError(string msg)
	{
		// Error text from the server is shown as it is, under the FriendsRewardError confirm type.
		m_PrevNoticConfirmType = m_NoticConfirmType;
		m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_FriendsRewardError;
		OpenNotice(3, msg);
	}

    /// <summary>
    /// Opens the invite screen. The invite list is requested only while m_bInviteList is false, and
    /// this method never sets that flag.
    /// </summary>
    public void SetInvite()
    {
        m_eStatus = eWaitRoomStatus.eWaitRoomStatus_Invite;
        m_UITopTitle.m_UITopMain.SetActive(false);


        m_UICenter.m_UICenterUIWaitRoom.m_UICenterUIWaitRoom.SetActive(false);
        m_UIWaitRoom.m_UIWaitRoomMain.SetActive(false);


        m_UITopTitle.m_UITopInvite.SetActive(true);
        m_UIInvite.m_UIInviteMain.SetActive(true);

		if(!m_bInviteList)
		{
			m_UINetworkWaiting.SetActive(true);
			
			// Both reward sprites are set to "none" so the sprites from a previous visit do not
			// show while the list loads.
			m_UIInvite.m_UIInviteMain.transform.FindChild("Invite_Info").FindChild("Sprite_Reward3").gameObject.GetComponent<UISprite>().spriteName = "none";
			m_UIInvite.m_UIInviteMain.transform.FindChild("Invite_Info").FindChild("Sprite_Reward4").gameObject.GetComponent<UISprite>().spriteName = "none";
			
			cGameNetwork.GetInstance().InviteList();
		}
    }


	/// <summary>
	/// Stores both rewards first, because SetInviteRoom reads these fields. It calls SetInviteRoom
	/// directly only when bKakaoLogined is false. Otherwise the social invite is started, with
	/// onInviteComplete and onInviteError as its callbacks.
	/// </summary>
	public void OnInviteBtn(string rewardname1, string rewardcode1, string rewardname2, string rewardcode2)
	{
		m_sInviteRewardName1 = rewardname1;
		m_sInviteRewardName2 = rewardname2;
		m_sInviteRewardCode1 = rewardcode1;
		m_sInviteRewardCode2 = rewardcode2;

		
		if (GlobalGameData.GetInstance().bKakaoLogined)
		{
			KakaoAPI.Instance.Invite(onInviteComplete, onInviteError);
		}

		else
		{
			SetInviteRoom();
		}
	}

	/// <summary>
	/// Shows the invite count as a label and as a slider ratio. For example, a count of 4 with a
	/// max of 10 gives 0.4. Both strings must be numeric, or Convert.ToInt32 throws.
	/// </summary>
	private void SetInviteCount(string sCount, string sMax)
	{
		string letter = cStringTable.GetInstance().GetUIStringByIndex(78) + sCount + cStringTable.GetInstance().GetUIStringByIndex(79); 

		int nCount = Convert.ToInt32(sCount);
		int nMax = Convert.ToInt32(sMax);

		m_UIInvite.m_UISliderInviteNum.value = (float)nCount / (float)nMax;

		m_UIInvite.m_UIInviteMain.transform.FindChild("Invite_Info").FindChild("Label_InviteNum").gameObject.GetComponent<UILabel>().text = letter;


	}

	/// <summary>
	/// Builds the reward labels from strings 64 and 65 and the sprite names from the stored codes.
	/// For example, code "3" gives the sprite name "baby3_1".
	/// </summary>
	private void SetInviteRoom()
	{
		m_UIInvite.m_UIInviteMain.transform.FindChild("Invite_Info").FindChild("Label_Reward3").gameObject.GetComponent<UILabel>().text = cStringTable.GetInstance().GetUIStringByIndex(64) + m_sInviteRewardName1;
		m_UIInvite.m_UIInviteMain.transform.FindChild("Invite_Info").FindChild("Label_Reward4").gameObject.GetComponent<UILabel>().text = cStringTable.GetInstance().GetUIStringByIndex(65) + m_sInviteRewardName2;
		m_UIInvite.m_UIInviteMain.transform.FindChild("Invite_Info").FindChild("Sprite_Reward3").gameObject.GetComponent<UISprite>().spriteName = "baby" + m_sInviteRewardCode1 + "_1";
		m_UIInvite.m_UIInviteMain.transform.FindChild("Invite_Info").FindChild("Sprite_Reward4").gameObject.GetComponent<UISprite>().spriteName = "baby" + m_sInviteRewardCode2 + "_1";
	}
}
