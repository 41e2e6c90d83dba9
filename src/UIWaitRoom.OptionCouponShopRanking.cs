/*
 * Drives several wait-room screens: the auto-fly view that replaces the shop, the options panel
 * with its coupon-code entry, the item shop's counts, prices and purchase, and the rows of the
 * friends ranking list. Screen switches set m_eStatus and toggle whole panels on or off, then fill
 * their widgets from the Character and GlobalGameData singletons. The shop keeps one piece of
 * state across calls: SelectShopIcon stores the chosen slot in m_iShopSelectedSlotID, and
 * BuyShopItem reads it, so a slot must be selected before buying. Ranking rows are filled one at a
 * time from GlobalGameData.m_lRankingList by UpdateScrollViewFriendsList, which receives the row
 * object and its list index packed in an ArrayList.
 */
using UnityEngine;
using System.Collections;

using System;

public partial class UIWaitRoom
{
	/// <summary>
	/// Turns the shop screen into the auto-fly screen: hides the life bar, top money and both shop
	/// panels, shows the auto-fly panel, spawns the current bird's model inside it, then lets
	/// SetAutoFlyUI fill the rest.
	/// </summary>
	public void SetAutoFlyWaitShop()
	{
		m_eStatus = eWaitRoomStatus.eWaitRoomStatus_AutoFlyWaitShop;

		m_UILifeBar.m_UILifeBarMain.SetActive(false);

		m_UITopTitle.m_UITopMoney.SetActive(false);
		m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom.SetActive(false);
		m_UIShopRoom.m_UIShopMain.SetActive(false);
		
		m_UIAutoFly.m_UIAutoFlyMain.SetActive(true);
		
		
		// The bird info is looked up by the bird index written as a decimal string, so index 3 is
		// looked up with the key "3".
		int cur_Character = (int)Character.GetInstance().BirdIndex;		
		CBirdListInfoData sinfo = GlobalGameData.GetInstance().GetBirdInfoBYSID(cur_Character.ToString());		
		
		// The prefab path is built from the bird's br_code_sid; a code of 5 loads
		// "Bird/Character/Char_5" from a Resources folder.
		string birdName =  "Bird/Character/Char_"+sinfo.br_code_sid;
		GameObject birdPrefabObj = (GameObject)Resources.Load(birdName) as GameObject;
		GameObject ujplayerHero = (GameObject)GameObject.Instantiate(birdPrefabObj);
		// Parenting under the auto-fly panel makes the model appear and disappear with that panel;
		// the local position then places it 280 units left of the panel's centre and slightly in
		// front on z.
		ujplayerHero.transform.parent = m_UIAutoFly.m_UIAutoFlyMain.transform;
		ujplayerHero.transform.localPosition = new Vector3(-280,0,-2);
		ujplayerHero.transform.localScale =  new Vector3(1, 1, 1);
		ujplayerHero.layer = 29;
		
		
		// Runs after the model is placed, so the auto-fly UI is set up with the bird already in
		// the panel.
		SetAutoFlyUI();
		
	}

	/// <summary>
	/// Switches to the options screen and copies the stored music, effect and push flags into the
	/// three check boxes, so the boxes match GlobalGameData each time the panel opens.
	/// </summary>
	public void SetOption()
	{
		m_eStatus = eWaitRoomStatus.eWaitRoomStatus_Option;
		
		// UI 	   
		m_UITopTitle.m_UITopMain.SetActive(false);
		m_UICenter.m_UICenterUIWaitRoom.m_UICenterUIWaitRoom.SetActive(false);
		m_UIWaitRoom.m_UIWaitRoomMain.SetActive(false); 

		m_UITopTitle.m_UITopOption.SetActive(true); 
		m_UIOption.m_UIOptionMain.SetActive(true);  

		m_UIOption.m_UICheckBGM.value = GlobalGameData.GetInstance().m_bOptionMusic;
		m_UIOption.m_UICheckSound.value = GlobalGameData.GetInstance().m_bOptionEffect;
		m_UIOption.m_UICheckPush.value = GlobalGameData.GetInstance().m_bOptionPush;

		// With bKakaoLogined true the ID label shows m_sUniqueID; otherwise it shows m_sMemberID.
		if(GlobalGameData.GetInstance().bKakaoLogined == true)
			m_UIOption.m_UIAppID.text = Character.GetInstance ().m_stCharacterInfo.m_sUniqueID;			
		else
			m_UIOption.m_UIAppID.text = Character.GetInstance().m_stCharacterInfo.m_sMemberID;


		// The version label is UI string 90 followed directly by Server.STORE_VERSION, with no
		// separator added here.
		m_UIOption.m_UIAppVer.text = cStringTable.GetInstance ().GetUIStringByIndex (90) + Server.STORE_VERSION;

		//쿠폰
		if (Character.GetInstance ().m_stCharacterInfo.m_sCheckCoupon == "0") {
			// Only a coupon flag of "0" touches these two buttons, and only to hide them; for any
			// other value their active state is left as it was.
			m_UIOption.m_UIOptionMain.transform.FindChild ("Btn_Code").gameObject.SetActive (false);
			m_UIOption.m_UIOptionMain.transform.FindChild ("Btn_Ccommunity").gameObject.SetActive (false);
		} //end if
		//end
	}

	#region 쿠폰 입력
	/// <summary>
	/// Clears the code label before showing the input panel, so a code typed earlier is not shown
	/// again.
	/// </summary>
	public void CouponInpuCode()
	{
		m_UICodeInput.SetActive (true);
		m_UICodeInput.transform.FindChild("Code").FindChild("Input").FindChild("Label_Code").gameObject.GetComponent<UILabel>().text = string.Empty;
	}

	/// <summary>
	/// Takes the code from the UILabel text inside the input widget and sends it to CheckCoupon;
	/// the panel closes right after the request is sent, without waiting for a reply.
	/// </summary>
	public void CouponInpuCodeConfirm()
	{
		string sCode = m_UICodeInput.transform.FindChild("Code").FindChild("Input").FindChild("Label_Code").gameObject.GetComponent<UILabel>().text;
		cGameNetwork.GetInstance().CheckCoupon(sCode);
		m_UICodeInput.SetActive (false);
	}

	public void CouponInpuCodeCancel()
	{
		m_UICodeInput.SetActive (false);
	}

	/// <summary>
	/// sType "1" replaces m_sCoInfo and "2" replaces m_sCaInfo with sCount as given, not added to
	/// the old value; sType "1" with sCount "500" leaves coin info at "500". Any other type changes
	/// nothing, but the success notice (UI string 45) is still shown.
	/// </summary>
	public void RecvCouponGift(string sType, string sCount)
	{
		if (sType == "1") {
			Character.GetInstance ().m_stCharacterInfo.m_sCoInfo = sCount;
		} else if (sType == "2") {
			Character.GetInstance ().m_stCharacterInfo.m_sCaInfo = sCount;
		}

		OpenNotice (3, cStringTable.GetInstance ().GetUIStringByIndex (45));
	}

	/// <summary>
	/// Shows the given message in the same notice style (3) that the success path uses.
	/// </summary>
	public void RecvCouponGiftError(string msg)
	{
		OpenNotice (3, msg);
	}

	#endregion
	/// <summary>
	/// Refreshes the shop's per-slot labels and markers and the top coin and cash totals.
	/// Slot-to-item codes are fixed: 1 to 1100, 2 to 1101, 3 to 1102, 4 to 1104, 5 to 1105; slot 0
	/// has no owned count, so its label is blanked.
	/// </summary>
	void SetShopItemCount()
	{
		// Every label first gets "+0", so a slot whose list entry is null or holds a different
		// item code keeps showing "+0".
		for(int i = 0; i < 6; i++)
		{
			m_UIShopRoom.m_UIItemCountLabel[i].text = "+0";
		}

		m_UIShopRoom.m_UIItemCountLabel[0].text = string.Empty;

		
		//아이템 구매수 
		if(Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[1] != null && Character.GetInstance ().m_stCharacterInfo.m_PlayerItemList [1].im_code_sid == "1100") {
			m_UIShopRoom.m_UIItemCountLabel[1].text = "+" + (string)Character.GetInstance ().m_stCharacterInfo.m_PlayerItemList[1].im_cnt;
		}
		
		if(Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[2] != null && Character.GetInstance ().m_stCharacterInfo.m_PlayerItemList [2].im_code_sid == "1101") {
			m_UIShopRoom.m_UIItemCountLabel[2].text = "+" + (string)Character.GetInstance ().m_stCharacterInfo.m_PlayerItemList[2].im_cnt;
		}
		
		if(Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[3] != null && Character.GetInstance ().m_stCharacterInfo.m_PlayerItemList [3].im_code_sid == "1102") {
			m_UIShopRoom.m_UIItemCountLabel[3].text = "+" + (string)Character.GetInstance ().m_stCharacterInfo.m_PlayerItemList[3].im_cnt;
		}
		
		if(Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[4] != null && Character.GetInstance ().m_stCharacterInfo.m_PlayerItemList [4].im_code_sid == "1104") {
			m_UIShopRoom.m_UIItemCountLabel[4].text = "+" + (string)Character.GetInstance ().m_stCharacterInfo.m_PlayerItemList[4].im_cnt;
		}
		
		if(Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[5] != null && Character.GetInstance ().m_stCharacterInfo.m_PlayerItemList [5].im_code_sid == "1105") {
			m_UIShopRoom.m_UIItemCountLabel[5].text = "+" + (string)Character.GetInstance ().m_stCharacterInfo.m_PlayerItemList[5].im_cnt;
			
		}
		
		//아이템 보유갯수 
		m_UIShopRoom.m_UIItemRandomCheck[0].SetActive(false);	
		
		// 랜덤박스
		if(Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[1] != null && Character.GetInstance ().m_stCharacterInfo.m_PlayerRandomItemList [1].im_code_sid == "1100" && (string)Character.GetInstance ().m_stCharacterInfo.m_PlayerRandomItemList[1].im_cnt != "0") {
			m_UIShopRoom.m_UIItemRandomCheck[1].SetActive(true);	
		}
		
		if(Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[2] != null && Character.GetInstance ().m_stCharacterInfo.m_PlayerRandomItemList [2].im_code_sid == "1101" && (string)Character.GetInstance ().m_stCharacterInfo.m_PlayerRandomItemList[2].im_cnt != "0") {
			m_UIShopRoom.m_UIItemRandomCheck[2].SetActive(true);	
		}
		
		if(Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[3] != null && Character.GetInstance ().m_stCharacterInfo.m_PlayerRandomItemList [3].im_code_sid == "1102" && (string)Character.GetInstance ().m_stCharacterInfo.m_PlayerRandomItemList[3].im_cnt != "0") {
			m_UIShopRoom.m_UIItemRandomCheck[3].SetActive(true);	
		}
		
		if(Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[4] != null && Character.GetInstance ().m_stCharacterInfo.m_PlayerRandomItemList [4].im_code_sid == "1104" && (string)Character.GetInstance ().m_stCharacterInfo.m_PlayerRandomItemList[4].im_cnt != "0") {
			m_UIShopRoom.m_UIItemRandomCheck[4].SetActive(true);	
		}
		
		if(Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[5] != null && Character.GetInstance ().m_stCharacterInfo.m_PlayerRandomItemList [5].im_code_sid == "1105" && (string)Character.GetInstance ().m_stCharacterInfo.m_PlayerRandomItemList[5].im_cnt != "0") {
			m_UIShopRoom.m_UIItemRandomCheck[5].SetActive(true);	
		}

		// Convert.ToInt32 gives 0 for a null string and throws FormatException for text that is
		// not a whole number.
		int sCoInfo = System.Convert.ToInt32 (Character.GetInstance ().m_stCharacterInfo.m_sCoInfo);
		int sCaInfo = System.Convert.ToInt32 (Character.GetInstance ().m_stCharacterInfo.m_sCaInfo);

		// "{0:n0}" adds group separators with no decimals, so 1234567 is shown as "1,234,567"
		// under a culture that groups with commas.
		m_UITopTitle.m_UITopCoin.text = string.Format ("{0:n0}", sCoInfo);
		m_UITopTitle.m_UITopCash.text = string.Format ("{0:n0}", sCaInfo);

	}

	/// <summary>
	/// Highlights only the back slot and description of iIndex, shows that item's discounted coin
	/// price, and stores the slot for BuyShopItem. iIndex must be 0 to 5: any other value hides
	/// every slot, leaves sItemPrice empty, and Convert.ToInt32 then throws.
	/// </summary>
	public void SelectShopIcon(int iIndex)
	{
		for (int i = 0; i < 6; i++)
		{
			if(i == iIndex)
			{
				m_UIShopRoom.m_UIItemBackSlot[i].SetActive(true);
				m_UIShopRoom.m_UIItemDesc[i].SetActive(true);
			}
			else
			{
				m_UIShopRoom.m_UIItemBackSlot[i].SetActive(false);
				m_UIShopRoom.m_UIItemDesc[i].SetActive(false);
			}
		}



		string sItemName = string.Empty;
		string sItemDesc = string.Empty;
		string sItemPrice = string.Empty;
		string sItemPriceType = string.Empty;

		// 아이템 판매 리스트 설정 
		if (iIndex == 0)
		{
			// Slot 0 reads item 1103 from the play-item table; slots 1 to 5 below follow the same
			// mapping that BuyShopItem uses.
			cItemInfoData info = GlobalGameData.GetInstance().GetPlayItemTableInfoBySID(1103.ToString());
			sItemPriceType = 1103.ToString();
			sItemDesc = info.im_code_desc;
			sItemName = info.im_code_name;
			sItemPrice = info.im_code_coin;
		}
		else if (iIndex == 1)
		{
			cItemInfoData info = GlobalGameData.GetInstance().GetPlayItemTableInfoBySID(1100.ToString());
			sItemPriceType = 1103.ToString();
			sItemDesc = info.im_code_desc;
			sItemName = info.im_code_name;
			sItemPrice = info.im_code_coin;
		}
		else if (iIndex == 2)
		{
			cItemInfoData info = GlobalGameData.GetInstance().GetPlayItemTableInfoBySID(1101.ToString());
			sItemPriceType = 1103.ToString();
			sItemDesc = info.im_code_desc;
			sItemName = info.im_code_name;
			sItemPrice = info.im_code_coin;
		}
		else if (iIndex == 3)
		{
			cItemInfoData info = GlobalGameData.GetInstance().GetPlayItemTableInfoBySID(1102.ToString());
			sItemPriceType = 1103.ToString();
			sItemDesc = info.im_code_desc;
			sItemName = info.im_code_name;
			sItemPrice = info.im_code_coin;
		}
		else if (iIndex == 4)
		{
			cItemInfoData info = GlobalGameData.GetInstance().GetPlayItemTableInfoBySID(1104.ToString());
			sItemPriceType = 1103.ToString();
			sItemDesc = info.im_code_desc;
			sItemName = info.im_code_name;
			sItemPrice = info.im_code_coin;
		}
		else if (iIndex == 5)
		{
			cItemInfoData info = GlobalGameData.GetInstance().GetPlayItemTableInfoBySID(1105.ToString());
			sItemPriceType = 1103.ToString();
			sItemDesc = info.im_code_desc;
			sItemName = info.im_code_name;
			sItemPrice = info.im_code_coin;
		}

		int iPrice = System.Convert.ToInt32(sItemPrice);
		// Takes m_fBuyItemDecreasePerCoin as a percent off and truncates the discount toward zero:
		// price 1000 with 15 gives 1000 - 150 = 850, and price 999 with 12.5 gives 999 -
		// (int)124.875 = 875.
		iPrice -= (int)(iPrice * (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fBuyItemDecreasePerCoin/100.0f); 
		m_UIShopRoom.m_UIShopCoin.text = iPrice.ToString();

		// BuyShopItem buys whatever slot is stored here, so this is what links the displayed price
		// to the purchase.
		m_UIShopRoom.m_iShopSelectedSlotID = iIndex;

	}
	
	/// <summary>
	/// Maps the stored slot back to its item code and sends the purchase request. An ID outside 0
	/// to 5 leaves sIndex empty, and the empty string is still sent.
	/// </summary>
	public void BuyShopItem()
	{
		// 아이템 구매 코드 여기 
		string sIndex = string.Empty;
		if (m_UIShopRoom.m_iShopSelectedSlotID == 0)
		{
			sIndex = 1103.ToString();
		}
		else if (m_UIShopRoom.m_iShopSelectedSlotID == 1)
		{
			sIndex = 1100.ToString();
		}
		else if (m_UIShopRoom.m_iShopSelectedSlotID == 2)
		{
			sIndex = 1101.ToString();
		}
		else if (m_UIShopRoom.m_iShopSelectedSlotID == 3)
		{
			sIndex = 1102.ToString();
		}
		else if (m_UIShopRoom.m_iShopSelectedSlotID == 4)
		{
			sIndex = 1104.ToString();
		}
		else if (m_UIShopRoom.m_iShopSelectedSlotID == 5)
		{
			sIndex = 1105.ToString();
		}

		// The waiting overlay is shown before the request goes out; nothing in this method hides
		// it again.
		GetInstance().m_UINetworkWaiting.SetActive(true);
		cGameNetwork.GetInstance().BuyItem(sIndex);
	}

	
	// 랭킹 갱신
	public void UpdateRanking()
	{
		
		// Shows the wait-room panel, rebuilds the ranking list, and then opens the event map if a
		// mission open was requested.
		m_UIWaitRoom.m_UIWaitRoomMain.SetActive(true);

		SetRankingList ();
		
		if (GlobalGameData.GetInstance().bOpenMission)
		{
			// The flag is cleared before DirectOpenEventMap, so one request opens the map only
			// once.
			GlobalGameData.GetInstance().bOpenMission = false;
			DirectOpenEventMap();
		}

	}
	
	/// <summary>
	/// Destroys every row under the ranking grid and asks the UIGrid to lay itself out again.
	/// </summary>
	private void ClearRankingList()
	{
		Transform parent = null;
		parent = m_UIWaitRoom.m_UIWaitRoomGrid.transform;
		
		if (parent == null) {
			return;		
		}//end if
		// Object.Destroy only removes objects at the end of the frame, so childCount and
		// GetChild(i) stay stable while this loop runs.
		for (int i= parent.transform.childCount - 1; i >= 0; i--) {			
			UnityEngine.Object.Destroy (parent.transform.GetChild (i).gameObject);			
		}//end forloop
		
		parent.gameObject.GetComponent<UIGrid> ().repositionNow = true;
		
	}//end ClearRankingList
	
	
	
	/// <summary>
	/// Fills one ranking row. arr[0] must be the row GameObject and arr[1] a boxed int index into
	/// m_lRankingList; an index at or past the list's end returns false and leaves the row
	/// untouched, otherwise the row is filled and true is returned.
	/// </summary>
	public bool UpdateScrollViewFriendsList(ArrayList arr)
	{
		
		GameObject obj = (GameObject)arr [0];
		int aNum = (int)arr [1];
		
		if (aNum >= GlobalGameData.GetInstance ().m_lRankingList.Count) {
			return false;
		}
		
		// The row's WaitRoomFriends component keeps the whole ranking entry, not just the fields
		// copied into the labels below.
		obj.GetComponent<WaitRoomFriends> ().m_RankingInfo = GlobalGameData.GetInstance ().m_lRankingList [aNum];
		
		//이름 
		obj.gameObject.transform.FindChild ("name").GetComponent<UILabel> ().text = GlobalGameData.GetInstance ().m_lRankingList [aNum].m_sName;
		//점수
		int sScore = System.Convert.ToInt32 (GlobalGameData.GetInstance ().m_lRankingList [aNum].m_sScore);			
		string sLabel = string.Format ("{0:n0}", sScore);
		
		obj.gameObject.transform.FindChild ("Score").GetComponent<UILabel> ().text = sLabel;
		
		// The photo is requested from the entry's URL at 64 by 64.
		obj.gameObject.transform.FindChild ("UserPhoto").gameObject.GetComponent<ImageLoader> ().ReLoadImage (GlobalGameData.GetInstance ().m_lRankingList [aNum].m_sUrl, string.Empty, 64, 64, true);
		
		int iRankNum = System.Convert.ToInt32 (GlobalGameData.GetInstance ().m_lRankingList [aNum].m_sRanking);
		
		// Rank style depends on the number: ranks below 4 use a sprite named "num" plus the rank
		// (rank 2 uses "num2"), 4 to 99 use the rank_num2 label, and 100 and up use rank_num3;
		// each branch shows one of the three and hides the other two.
		if (iRankNum < 4) {
			obj.gameObject.transform.FindChild ("rank_num1").gameObject.SetActive (true);
			obj.gameObject.transform.FindChild ("rank_num1").gameObject.GetComponent<UISprite> ().spriteName = "num" + iRankNum;
			obj.gameObject.transform.FindChild ("rank_num2").gameObject.SetActive (false);
			obj.gameObject.transform.FindChild ("rank_num3").gameObject.SetActive (false);
		} else {
			obj.gameObject.transform.FindChild ("rank_num1").gameObject.SetActive (false);
			
			if (iRankNum < 100) {
				obj.gameObject.transform.FindChild ("rank_num2").gameObject.SetActive (true);
				obj.gameObject.transform.FindChild ("rank_num2").gameObject.GetComponent<UILabel> ().text = GlobalGameData.GetInstance ().m_lRankingList [aNum].m_sRanking;
				obj.gameObject.transform.FindChild ("rank_num3").gameObject.SetActive (false);
			} else {
				obj.gameObject.transform.FindChild ("rank_num2").gameObject.SetActive (false);
				obj.gameObject.transform.FindChild ("rank_num3").gameObject.SetActive (true);
				obj.gameObject.transform.FindChild ("rank_num3").gameObject.GetComponent<UILabel> ().text = GlobalGameData.GetInstance ().m_lRankingList [aNum].m_sRanking;
			}// end else
		}//end else
		
		
		// 쿠폰 리스트			
		if (Character.GetInstance ().m_stCharacterInfo.m_sCheckCoupon == "1") {
			
			// With the coupon flag at "1", exactly one of the five Get_ markers is shown. A
			// message or gift block shows Get_Off2 on your own row and Get_Off on others. Without
			// a block, your own row shows Get_On1, and other rows show Get_Off1 with a countdown
			// while a send time is pending, or Get_On when none is.
			if (GlobalGameData.GetInstance ().m_lRankingList [aNum].m_sMsgBlock == "Y" || GlobalGameData.GetInstance ().m_lRankingList [aNum].m_sGiftBlock == "Y") {
				if (GlobalGameData.GetInstance ().m_lRankingList [aNum].m_sMemberID.ToString () == Character.GetInstance ().m_stCharacterInfo.m_sMemberID.ToString ()) {
					obj.gameObject.transform.FindChild ("Get_Off").gameObject.SetActive (false);
					obj.gameObject.transform.FindChild ("Get_Off1").gameObject.SetActive (false);
					obj.gameObject.transform.FindChild ("Get_On").gameObject.SetActive (false);
					obj.gameObject.transform.FindChild ("Get_On1").gameObject.SetActive (false);
					obj.gameObject.transform.FindChild ("Get_Off2").gameObject.SetActive (true);
				} else {
					obj.gameObject.transform.FindChild ("Get_Off").gameObject.SetActive (true);
					obj.gameObject.transform.FindChild ("Get_Off1").gameObject.SetActive (false);
					obj.gameObject.transform.FindChild ("Get_On").gameObject.SetActive (false);
					obj.gameObject.transform.FindChild ("Get_On1").gameObject.SetActive (false);
					obj.gameObject.transform.FindChild ("Get_Off2").gameObject.SetActive (false);
				}
			} else {
				if (GlobalGameData.GetInstance ().m_lRankingList [aNum].m_sMemberID.ToString () == Character.GetInstance ().m_stCharacterInfo.m_sMemberID.ToString ()) {
					obj.gameObject.transform.FindChild ("Get_Off").gameObject.SetActive (false);
					obj.gameObject.transform.FindChild ("Get_Off1").gameObject.SetActive (false);
					obj.gameObject.transform.FindChild ("Get_On").gameObject.SetActive (false);
					obj.gameObject.transform.FindChild ("Get_On1").gameObject.SetActive (true);
					obj.gameObject.transform.FindChild ("Get_Off2").gameObject.SetActive (false);
				} else {
					// A null send time and a send time of "0" both count as no wait, so the row
					// shows Get_On.
					if (GlobalGameData.GetInstance ().m_lRankingList [aNum].m_sSendWingAlbeTime != null && GlobalGameData.GetInstance ().m_lRankingList [aNum].m_sSendWingAlbeTime != "0") {
						obj.gameObject.transform.FindChild ("Get_Off").gameObject.SetActive (false);
						obj.gameObject.transform.FindChild ("Get_Off1").gameObject.SetActive (true);
						obj.gameObject.transform.FindChild ("Get_On").gameObject.SetActive (false);
						obj.gameObject.transform.FindChild ("Get_On1").gameObject.SetActive (false);
						obj.gameObject.transform.FindChild ("Get_Off2").gameObject.SetActive (false);
						
						// The countdown gets the raw time string and the Get_Off1 label to write
						// into.
						obj.GetComponent<WaitRoomFriends> ().StartNextTime (GlobalGameData.GetInstance ().m_lRankingList [aNum].m_sSendWingAlbeTime, obj.transform.FindChild ("Get_Off1").gameObject.GetComponent<UILabel> ());
					} else {
						obj.gameObject.transform.FindChild ("Get_Off").gameObject.SetActive (false);
						obj.gameObject.transform.FindChild ("Get_Off1").gameObject.SetActive (false);
						obj.gameObject.transform.FindChild ("Get_On").gameObject.SetActive (true);
						obj.gameObject.transform.FindChild ("Get_On1").gameObject.SetActive (false);
						obj.gameObject.transform.FindChild ("Get_Off2").gameObject.SetActive (false);
					}
				}//end else
			}
		} else {
			// With any coupon flag other than "1", all five markers are hidden.
			obj.gameObject.transform.FindChild ("Get_Off").gameObject.SetActive (false);
			obj.gameObject.transform.FindChild ("Get_Off1").gameObject.SetActive (false);
			obj.gameObject.transform.FindChild ("Get_On").gameObject.SetActive (false);
			obj.gameObject.transform.FindChild ("Get_On1").gameObject.SetActive (false);
			obj.gameObject.transform.FindChild ("Get_Off2").gameObject.SetActive (false);
		}//end if
		
		string sBirdName = string.Empty;
		//내것일때 
		if (GlobalGameData.GetInstance ().m_lRankingList [aNum].m_sMemberID.ToString () == Character.GetInstance ().m_stCharacterInfo.m_sMemberID.ToString ()) {
			// Your own row uses the character's current bird index instead of the one stored in
			// the ranking entry, so a recent bird change shows even before the ranking data is
			// refreshed.
			sBirdName = "Bird_" + Character.GetInstance ().m_stCharacterInfo.m_sBirdIndex;
		} else {
			sBirdName = "Bird_" + GlobalGameData.GetInstance ().m_lRankingList [aNum].m_sBirdIndex;
		}

		obj.gameObject.transform.FindChild ("MyCharacter").GetComponent<UISprite> ().spriteName = sBirdName;
		// The scale is read after MakePixelPerfect and multiplied by 0.8, so a scale of (1,1,1)
		// becomes (0.8,0.8,0.8).
		obj.gameObject.transform.FindChild ("MyCharacter").GetComponent<UISprite> ().MakePixelPerfect ();
		Vector3 scale = obj.gameObject.transform.FindChild ("MyCharacter").transform.localScale;
		
		scale = scale * 0.8f;
		
		obj.gameObject.transform.FindChild ("MyCharacter").transform.localScale = scale;
		
		// 펫 		
		if (GlobalGameData.GetInstance ().m_lRankingList [aNum].m_sPet1Index != "0") {
			
			// A pet index of "0" means no pet and hides the slot; otherwise the sprite is "baby"
			// plus the index plus "_1", so pet 7 uses "baby7_1", and the scale is set back to 1.
			string sPetName = "baby" + GlobalGameData.GetInstance ().m_lRankingList [aNum].m_sPet1Index + "_1";
			obj.gameObject.transform.FindChild ("Bird_Baby1").gameObject.SetActive (true);
			obj.gameObject.transform.FindChild ("Bird_Baby1").GetComponent<UISprite> ().spriteName = sPetName;
			obj.gameObject.transform.FindChild ("Bird_Baby1").localScale = new Vector3 (1, 1, 1);
		} else {
			obj.gameObject.transform.FindChild ("Bird_Baby1").gameObject.SetActive (false);
		}//end if
		
		
		// The second pet goes into the object named Bird_Baby, while the first pet uses
		// Bird_Baby1.
		if (GlobalGameData.GetInstance ().m_lRankingList [aNum].m_sPet2Index != "0") {
			string sPetName = "baby" + GlobalGameData.GetInstance ().m_lRankingList [aNum].m_sPet2Index + "_1";
			obj.gameObject.transform.FindChild ("Bird_Baby").gameObject.SetActive (true);
			obj.gameObject.transform.FindChild ("Bird_Baby").GetComponent<UISprite> ().spriteName = sPetName;
			obj.gameObject.transform.FindChild ("Bird_Baby").localScale = new Vector3 (1, 1, 1);
		} else {
			obj.gameObject.transform.FindChild ("Bird_Baby").gameObject.SetActive (false);
		}//end if 		
		return true;
	}	
}
