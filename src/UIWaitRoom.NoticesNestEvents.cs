using System;
using System.Collections;
using UnityEngine;

public partial class UIWaitRoom
{
    #region Notice

    /// <summary>
    /// iNoticeWindowType is an eNoticeType number: 1 shows Confirm and Cancel, 2 OK, 3 Close. The
    /// notice takes the place of the network waiting overlay, so the overlay is hidden.
    /// </summary>
    public void OpenNotice(int iNoticeWindowType, string sMessage)
    {
        eNoticeType eType = (eNoticeType)iNoticeWindowType;

        m_UINotice.m_UINoticeMain.SetActive(true);
        m_UINetworkWaiting.SetActive(false);

        switch (eType)
        {
            case eNoticeType.eNoticeType_Confirm:
                {
                    m_UINotice.m_UINoticeConfirmBtn.SetActive(true);
                    m_UINotice.m_UINoticeCancelBtn.SetActive(true);
                    m_UINotice.m_UINoticeOKBtn.SetActive(false);
                    m_UINotice.m_UINoticeCloseBtn.SetActive(false);
                }
                break;
            case eNoticeType.eNoticeType_OK:
                {
                    m_UINotice.m_UINoticeConfirmBtn.SetActive(false);
                    m_UINotice.m_UINoticeCancelBtn.SetActive(false);
                    m_UINotice.m_UINoticeOKBtn.SetActive(true);
                    m_UINotice.m_UINoticeCloseBtn.SetActive(false);
                }
                break;
            case eNoticeType.eNoticeType_Close:
                {
                    m_UINotice.m_UINoticeConfirmBtn.SetActive(false);
                    m_UINotice.m_UINoticeCancelBtn.SetActive(false);
                    m_UINotice.m_UINoticeOKBtn.SetActive(false);
                    m_UINotice.m_UINoticeCloseBtn.SetActive(true);
                }
                break;
        }

        m_UINotice.m_UIMessageLabel.text = sMessage;
    }

    /// <summary>
    /// The notice is hidden first, because a confirm may open the next notice. The confirm type
    /// is kept: RecvSell and SetShopList read it when the reply or the shop comes.
    /// </summary>
    public void OnClickedConfirmBtn()
    {
        m_UINotice.m_UINoticeMain.SetActive(false);

        switch (m_NoticConfirmType)
        {
            case eNoticeConfirmType.eNoticeConfirmType_SellPet:
            case eNoticeConfirmType.eNoticeConfirmType_SpawnSell:
                SelectBabySell("Y");
                break;
            case eNoticeConfirmType.eNoticeConfirmType_SellBird:
                SelectBabySell("N");
                break;
            case eNoticeConfirmType.eNoticeConfirmType_BuyPetSlot1:
                m_UINetworkWaiting.SetActive(true);
                cGameNetwork.GetInstance().BuyPetSlot(1);
                break;
            case eNoticeConfirmType.eNoticeConfirmType_BuyPetSlot2:
                m_UINetworkWaiting.SetActive(true);
                cGameNetwork.GetInstance().BuyPetSlot(2);
                break;
            case eNoticeConfirmType.eNoticeConfirmType_BuyBabyNest:
                m_UINetworkWaiting.SetActive(true);
                cGameNetwork.GetInstance().ExpandNest("Y");
                break;
            case eNoticeConfirmType.eNoticeConfirmType_BuyBirdNest:
                m_UINetworkWaiting.SetActive(true);
                cGameNetwork.GetInstance().ExpandNest("N");
                break;
            case eNoticeConfirmType.eNoticeConfirmType_MemberOut:
                SendMemberOutPacket();
                break;
            case eNoticeConfirmType.eNoticeConfirmType_RequestInvite:
                InviteConfirm();
                break;
            case eNoticeConfirmType.eNoticeConfirmType_SendWingConfirm:
                SendWingConfirm();
                break;
            case eNoticeConfirmType.eNoticeConfirmType_BuyCoinItem:
                BuyCoinItemConfirm();
                break;
            case eNoticeConfirmType.eNoticeConfirmType_BuyWingItem:
                BuyWingItemConfirm();
                break;
            case eNoticeConfirmType.eNoticeConfirmType_AskBuyStar:
                AskBuyStarNoticeConfirm();
                break;
            case eNoticeConfirmType.eNoticeConfirmType_AskBuyCoin:
                AskBuyCoinNoticeConfirm();
                break;
            case eNoticeConfirmType.eNoticeConfirmType_SelectBabySpawn:
                ConfirmSelectBabySpawn();
                break;
            case eNoticeConfirmType.eNoticeConfirmType_AutoFlyComplete:
                AutoFlyCompleteConfirm();
                break;
            case eNoticeConfirmType.eNoticeConfirmType_NightImmediately:
                m_UINetworkWaiting.SetActive(true);
                cGameNetwork.GetInstance().GameResult_NightMapImadiately();
                break;
        }
    }

    public void NoticeOKBtn()
    {
        CloseNotice();
    }

    /// <summary>
    /// Cancel and Close end the notice without its action and give back the confirm type saved
    /// when it opened.
    /// </summary>
    public void CloseNotice()
    {
        m_UINotice.m_UINoticeMain.SetActive(false);

        if (m_NoticConfirmType == eNoticeConfirmType.eNoticeConfirmType_OpenLoginEvent)
        {
            CloseLoginEvent();
        }

        m_NoticConfirmType = m_PrevNoticConfirmType;
    }

    #endregion

    #region Refresh

    public void UpdateMoneyUI()
    {
        int iCoin = Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sCoInfo);
        int iCash = Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sCaInfo);

        m_UIWaitRoom.m_UILabelHaveCoin.text = string.Format("{0:n0}", iCoin);
        m_UIWaitRoom.m_UILabelHaveGem.text = string.Format("{0:n0}", iCash);

        m_UITopTitle.m_UITopCoin.text = string.Format("{0:n0}", iCoin);
        m_UITopTitle.m_UITopCash.text = string.Format("{0:n0}", iCash);
    }

    /// <summary>
    /// The shop's own pet list, two pets a row like the baby select list. NoBabyLabel stands in
    /// for the list while the player has no pet.
    /// </summary>
    public void SetShopPetList()
    {
        int iListCount = Character.GetInstance().m_stCharacterInfo.m_MyPetList.Count;

        m_UIShopRoom.m_UINobabyLabel.SetActive(iListCount == 0);

        GameObject Load = Resources.Load("Prefabs/Ui/List/BirdBaby_list_group") as GameObject;
        if (Load == null)
        {
            return;
        }

        GameObject GirdRoot = m_UIShopRoom.m_UIShopMain.transform.FindChild("BirdBaby_List").FindChild("List").FindChild("Grid").gameObject;

        for (int i = GirdRoot.transform.childCount - 1; i >= 0; i--)
        {
            GameObject.Destroy(GirdRoot.transform.GetChild(i).gameObject);
        }

        GameObject C_Obj = null;
        GameObject SelBaby = null;

        for (int i = 0; i < iListCount; i++)
        {
            CBirdListInfoData data = Character.GetInstance().m_stCharacterInfo.m_MyPetList[i];

            if (i % 2 == 0)
            {
                C_Obj = (GameObject)GameObject.Instantiate(Load);
                C_Obj.transform.parent = GirdRoot.transform;
                C_Obj.transform.localScale = new Vector3(1f, 1f, 1f);
                C_Obj.transform.localPosition = new Vector3(0f, 0f, 0f);

                SelBaby = C_Obj.transform.FindChild("Baby1").gameObject;
            }
            else
            {
                SelBaby = C_Obj.transform.FindChild("Baby2").gameObject;
            }

            // cShopRoomEnchantInvoke on the pet's button opens this pet from the parent.
            SelBaby.GetComponent<cEnchantBaby>().m_iIndexInList = i;
            SelBaby.GetComponent<cEnchantBaby>().m_BirdInfo = data;

            SelBaby.transform.FindChild("BirdBaby").GetComponent<UISprite>().spriteName = "baby" + data.br_code_sid + "_1";
            SelBaby.transform.FindChild("Label_BirdBaby_Lv").GetComponent<UILabel>().text = "Lv." + data.br_level;
        }

        if (iListCount % 2 == 1)
        {
            C_Obj.transform.FindChild("Baby2").gameObject.SetActive(false);
        }

        GirdRoot.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// Builds the first page of the friend ranking from m_oRankingObject; the scroll view fills
    /// later rows through UpdateScrollViewFriendsList, so m_iRankingAddCount ends at the next
    /// entry to draw.
    /// </summary>
    public void SetRankingList()
    {
        ClearRankingList();

        m_iRankingAddCount = 0;

        int iListCount = GlobalGameData.GetInstance().m_lRankingList.Count;

        cUIScrollViewController scrollViewCotroller = m_UIWaitRoom.m_UIWaitRoomMain.transform.FindChild("WaitRoom_FriendList").FindChild("List").gameObject.GetComponent<cUIScrollViewController>();
        scrollViewCotroller.Init(iListCount);

        for (int i = 0; i < scrollViewCotroller.m_iViewCount; i++)
        {
            if (i >= iListCount)
            {
                break;
            }

            GameObject obj = (GameObject)GameObject.Instantiate(m_oRankingObject);
            obj.transform.parent = m_UIWaitRoom.m_UIWaitRoomGrid.transform;
            obj.transform.localScale = new Vector3(1f, 1f, 1f);
            obj.transform.localPosition = new Vector3(0f, 0f, 0f);

            ArrayList arr = new ArrayList();
            arr.Add(obj);
            arr.Add(m_iRankingAddCount);
            UpdateScrollViewFriendsList(arr);

            m_iRankingAddCount++;
        }

        m_UIWaitRoom.m_UIWaitRoomGrid.GetComponent<UIGrid>().repositionNow = true;
    }

    public void CloseCommonBg()
    {
        // CommonBg is a scene slot that may be empty, as CommonBackground checks too.
        if (SceneManager.GetInstance().CommonBg != null)
        {
            SceneManager.GetInstance().CommonBg.SetActive(false);
        }
    }

    /// <summary>
    /// The equipped bird is kept as m_sBirdID; Initialize reads BirdIndex from it and SelectBabySell
    /// refuses to sell it.
    /// </summary>
    public void BirdSelectChange(string sBabySID)
    {
        Character.GetInstance().m_stCharacterInfo.m_sBirdID = sBabySID;
    }

    #endregion

    #region Replies

    /// <summary>
    /// The confirm type still tells which nest was bought; the new size redraws that list's free
    /// nest counter.
    /// </summary>
    public void RecvExpandNest(string sStar, string sBirdNestSize)
    {
        m_UINetworkWaiting.SetActive(false);

        Character.GetInstance().m_stCharacterInfo.m_sCaInfo = sStar;

        if (m_NoticConfirmType == eNoticeConfirmType.eNoticeConfirmType_BuyBabyNest)
        {
            Character.GetInstance().m_stCharacterInfo.m_sPetSlotSize = sBirdNestSize;
            SetSelectPetList(m_eBabySelect);
        }
        else
        {
            Character.GetInstance().m_stCharacterInfo.m_sBirdSlotSize = sBirdNestSize;
            SetSelectBirdList(m_eBirdSelect, false);
        }

        UpdateMoneyUI();
    }

    /// <summary>
    /// sSlot is the number of open pet slots. A locked slot holds "-1" and an open empty one "0".
    /// </summary>
    public void RecvBuyPetSlot(string sSlot, string sStar)
    {
        m_UINetworkWaiting.SetActive(false);

        Character.GetInstance().m_stCharacterInfo.m_sCaInfo = sStar;

        int iSlot = Convert.ToInt32(sSlot);
        if (iSlot >= 1 && Character.GetInstance().m_stCharacterInfo.m_sPet1 == "-1")
        {
            Character.GetInstance().m_stCharacterInfo.m_sPet1 = "0";
        }
        if (iSlot >= 2 && Character.GetInstance().m_stCharacterInfo.m_sPet2 == "-1")
        {
            Character.GetInstance().m_stCharacterInfo.m_sPet2 = "0";
        }

        SetBabySlot();
        UpdateMoneyUI();
    }

    /// <summary>
    /// A shortage of stars asks to buy stars, as for a nest.
    /// </summary>
    public void RecvBuyPetSlotError(string sErrorDesc, string sErrorCode)
    {
        RecvExpandNestError(sErrorDesc, sErrorCode);
    }

    /// <summary>
    /// Clears m_bSendGrowUp as RecvGrowUp does, so the grow-up can be asked again.
    /// </summary>
    public void RecvGrowUpError(string sErrorDesc, string sErrorCode)
    {
        m_bSendGrowUp = false;

        RecvLevelUpError(sErrorDesc, sErrorCode);
    }

    /// <summary>
    /// A shortage of coins asks to buy coins; a grow-up and an item purchase fail the same way.
    /// </summary>
    public void RecvLevelUpError(string sErrorDesc, string sErrorCode)
    {
        if (sErrorCode == "IDS_ERROR_NOT_ENOUGH_COIN")
        {
            sErrorDesc += cStringTable.GetInstance().GetUIStringByIndex(132);
            m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_AskBuyCoin;

            OpenNotice(1, sErrorDesc);
        }
        else
        {
            OpenNotice(3, sErrorDesc);
        }
    }

    public void RecvBuyItemError(string sErrorDesc, string sErrorCode)
    {
        RecvLevelUpError(sErrorDesc, sErrorCode);
    }

    /// <summary>
    /// Counterpart of PurchaseComplete for a cancelled or refused purchase: nothing is re-read.
    /// </summary>
    public void PurchaseCancel()
    {
        m_UINetworkWaiting.SetActive(false);
        m_PrevNoticConfirmType = m_NoticConfirmType;
        m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_PurchaseCancel;
        OpenNotice(3, cStringTable.GetInstance().GetUIStringByIndex(88));
    }

    /// <summary>
    /// The reply's totals replace the local stars and coins; the notice shows what this night
    /// brought.
    /// </summary>
    public void OpenNightImmediatelyResult(stEventMissionInfo info)
    {
        Character.GetInstance().m_stCharacterInfo.m_sCaInfo = info.m_AllCash;
        Character.GetInstance().m_stCharacterInfo.m_sCoInfo = info.m_AllCoin;

        m_PrevNoticConfirmType = m_NoticConfirmType;
        m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_None;
        OpenNotice(3, info.m_Cash + cStringTable.GetInstance().GetUIStringByIndex(13) + " + " + info.m_Coin + cStringTable.GetInstance().GetUIStringByIndex(14));

        UpdateMoneyUI();
    }

    public void RecvNightResultError(string sErrorDesc, string sErrorCode)
    {
        m_PrevNoticConfirmType = m_NoticConfirmType;
        m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_NightErrorWaitRoom;
        OpenNotice(3, sErrorDesc);
    }

    /// <summary>
    /// Claims the store-review reward like a gift message; RecvGift sees m_bSendReview and shows
    /// its own notice.
    /// </summary>
    public void SendReviewreward()
    {
        GlobalGameData.GetInstance().m_bGotoReview = false;
        m_bSendReview = true;

        CMessageListInfoResultData data = new CMessageListInfoResultData();
        data.ms_sid = GlobalGameData.GetInstance().m_sReviewCode;
        data.pl_sid = "0";
        cGameNetwork.GetInstance().RecvItem(data);
    }

    #endregion

    #region Actions

    /// <summary>
    /// Slot and nest purchases ask first. Their notice texts are the string-table rows with the
    /// confirm type's number: 6, 7 pet slot 1, 2; 8 baby nest; 9 bird nest.
    /// </summary>
    public void BuyPetSlot(int iSlot)
    {
        if (iSlot == 1)
        {
            OpenConfirmNotice(eNoticeConfirmType.eNoticeConfirmType_BuyPetSlot1, 6);
        }
        else
        {
            OpenConfirmNotice(eNoticeConfirmType.eNoticeConfirmType_BuyPetSlot2, 7);
        }
    }

    public void SendAddBabyNest()
    {
        OpenConfirmNotice(eNoticeConfirmType.eNoticeConfirmType_BuyBabyNest, 8);
    }

    public void SendAddBirdNest()
    {
        OpenConfirmNotice(eNoticeConfirmType.eNoticeConfirmType_BuyBirdNest, 9);
    }

    private void OpenConfirmNotice(eNoticeConfirmType eType, int iStringIndex)
    {
        m_PrevNoticConfirmType = m_NoticConfirmType;
        m_NoticConfirmType = eType;

        stStringTable noticeData = cStringTable.GetInstance().GetUIStringDataByIndex(iStringIndex);
        OpenNotice(noticeData.m_iButtonType, noticeData.m_sText);
    }

    /// <summary>
    /// Outside the tutorial this does nothing. Each step shows the next of the eight
    /// Tutorial_Step panels (SetSpawnStep3 shows one itself); past the last the tutorial ends.
    /// </summary>
    public void NextWiatRoomTutorial()
    {
        if (!m_bTutorial)
        {
            return;
        }

        for (int i = 0; i < m_stWaitRoomTutorial.m_UITutorialStep.Length; i++)
        {
            m_stWaitRoomTutorial.m_UITutorialStep[i].SetActive(false);
        }

        if (m_iWaitRoomTutorialStep >= m_stWaitRoomTutorial.m_UITutorialStep.Length)
        {
            m_bTutorial = false;
            m_stWaitRoomTutorial.m_UITutorialMain.SetActive(false);
            return;
        }

        m_stWaitRoomTutorial.m_UITutorialStep[m_iWaitRoomTutorialStep].SetActive(true);
        m_iWaitRoomTutorialStep += 1;
    }

    /// <summary>
    /// The tutorial starts in the shop room, where the egg button is.
    /// </summary>
    public void StartOptionTutorial()
    {
        m_UITopTitle.m_UITopOption.SetActive(false);
        m_UIOption.m_UIOptionMain.SetActive(false);

        m_bTutorial = true;
        m_iWaitRoomTutorialStep = 0;
        m_stWaitRoomTutorial.m_UITutorialMain.SetActive(true);

        SetShopRoom();
        NextWiatRoomTutorial();
    }

    public void OpenComunityUrl()
    {
        SceneManager.GetInstance().SendGotoCafe();
    }

    /// <summary>
    /// CloseBabyInfo and RecvSell show the center of the shop room again.
    /// </summary>
    public void CloseCenterShopRoom()
    {
        m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom.SetActive(false);
    }

    public void CloseEventMoon()
    {
        m_UIEventMoon.m_UIEventMoonMain.SetActive(false);
    }

    #endregion

    #region Event

    /// <summary>
    /// The night map chooser opens over the event list; SetWaitRoom closes both.
    /// </summary>
    public void OpenSelectEventMap()
    {
        m_eStatus = eWaitRoomStatus.eWaitRoomStatus_NightMap;
        m_UIEvent.m_UIEventSelectMap.SetActive(true);
    }

    /// <summary>
    /// Back from a night result (bOpenMission): straight from the wait room to the night maps.
    /// </summary>
    public void DirectOpenEventMap()
    {
        OpenEventList();
        OpenSelectEventMap();
    }

    /// <summary>
    /// The wait room's event button: the event list in place of the lobby; SetWaitRoom closes it.
    /// </summary>
    public void OpenEventList()
    {
        m_eStatus = eWaitRoomStatus.eWaitRoomStatus_Event;
        m_UITopTitle.m_UITopMain.SetActive(false);
        m_UICenter.m_UICenterUIWaitRoom.m_UICenterUIWaitRoom.SetActive(false);
        m_UIWaitRoom.m_UIWaitRoomMain.SetActive(false);

        m_UITopTitle.m_UITopEvent.SetActive(true);
        m_UIEvent.m_UIEventCategory.SetActive(true);
    }

    /// <summary>
    /// The entry's image is shown in the event window. cEventCategory.Start empties the entry's
    /// info and nothing fills it again, so the image (and a link's address) may be empty.
    /// </summary>
    public void OpenBurningTimeEvent(cEventCategory hOwner)
    {
        m_eStatus = eWaitRoomStatus.eWaitRoomStatus_Event;

        m_UIEventWindow.m_UIEventMain.gameObject.SetActive(true);
        m_UIEventWindow.m_UIEventMain.transform.FindChild("Btn_Close1").gameObject.SetActive(true);
        m_UIEventWindow.m_UIEventMain.transform.FindChild("Btn_View").gameObject.SetActive(false);
        LoadEventImage(hOwner.m_stEventInfo.m_sImgName ?? string.Empty);
    }

    public void OpenGoldenTimeEvent(cEventCategory hOwner)
    {
        OpenBurningTimeEvent(hOwner);
    }

    /// <summary>
    /// Like a login event with a link: the view button opens m_sEventURL through OpenEventLink.
    /// </summary>
    public void OpenLinkEvent(cEventCategory hOwner)
    {
        m_eStatus = eWaitRoomStatus.eWaitRoomStatus_Event;

        m_UIEventWindow.m_UIEventMain.gameObject.SetActive(true);
        m_UIEventWindow.m_UIEventMain.transform.FindChild("Btn_Close1").gameObject.SetActive(false);
        m_UIEventWindow.m_UIEventMain.transform.FindChild("Btn_View").gameObject.SetActive(true);
        GlobalGameData.GetInstance().m_sEventURL = hOwner.m_stEventInfo.m_sURL;
        LoadEventImage(hOwner.m_stEventInfo.m_sImgName ?? string.Empty);
    }

    /// <summary>
    /// sType is "INFO", "GET_TODAY" or "GET_MOON"; the reply comes to the OpenFlyToTheMoon methods.
    /// </summary>
    public void SendFlyToTheMoon(string sType)
    {
        m_UINetworkWaiting.SetActive(true);
        cGameNetwork.GetInstance().GetMoonMeter(sType);
    }

    public void OpenFlyToTheMoonBtn(CGetMoonMeterInfoResultData data, string sMeter)
    {
        m_UINetworkWaiting.SetActive(false);
        m_UIEventMoon.m_UIEventMoonMain.SetActive(true);

        SetEventMoon(data, sMeter);
    }

    /// <summary>
    /// A claimed reward comes with the new star total in pl_cash.
    /// </summary>
    public void OpenFlyToTheMoon(CGetMoonMeterInfoResultData data, string sFlyOption)
    {
        m_UINetworkWaiting.SetActive(false);
        m_UIEventMoon.m_UIEventMoonMain.SetActive(true);

        Character.GetInstance().m_stCharacterInfo.m_sCaInfo = data.pl_cash;

        SetEventMoon(data, sFlyOption);
        UpdateMoneyUI();
    }

    public void OpenFlyToTheMoonError(string sErrorDesc)
    {
        m_PrevNoticConfirmType = m_NoticConfirmType;
        m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_FlyMoonError;
        OpenNotice(3, sErrorDesc);
    }

    /// <summary>
    /// Distances are whole meters with group separators. The list rows are the fixed RankList1,
    /// RankList2, ... under the list grid.
    /// </summary>
    private void SetEventMoon(CGetMoonMeterInfoResultData data, string sMeter)
    {
        m_UIEventMoon.m_UIEventMoonDistance.text = string.Format("{0:n0}", Convert.ToInt64(data.moon_meter_goal));
        m_UIEventMoon.m_UIEventMoonCurDistance.text = string.Format("{0:n0}", Convert.ToInt64(data.total_meter));
        m_UIEventMoon.m_UIEventMoonTodayDistance.text = string.Format("{0:n0}", Convert.ToInt64(data.today_meter));
        m_UIEventMoon.m_UIEventMoonMyRecord.text = string.Format("{0:n0}", Convert.ToInt64(data.pl_meter_moon));
        m_UIEventMoon.m_UIEventMoonMain.transform.FindChild("Label_Meter").GetComponent<UILabel>().text = sMeter;

        for (int i = 0; i < data.moon_list.Count; i++)
        {
            Transform tempList = m_UIEventMoon.m_UIListMain.transform.FindChild("RankList" + (i + 1));
            tempList.FindChild("Label_Name").GetComponent<UILabel>().text = data.moon_list[i].pl_name;
            tempList.FindChild("Label_Meter").GetComponent<UILabel>().text = string.Format("{0:n0}", Convert.ToInt64(data.moon_list[i].pl_meter_sum));
        }

        m_UIEventMoon.m_UIListMain.GetComponent<UIGrid>().repositionNow = true;
    }

    #endregion
}
