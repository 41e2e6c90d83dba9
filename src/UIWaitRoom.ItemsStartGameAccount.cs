/*
 * Partial UIWaitRoom handlers for the waiting room: shop purchases and item use, the item table,
 * auto-fly, wing (life) display, game start, relay bird selection, options and account logout or
 * withdrawal. Most work comes in pairs: a Send or Clicked method asks cGameNetwork, KakaoAPI or
 * XmlDatabase to act, and a matching Recv method copies the reply into shared singleton state
 * (Character's m_stCharacterInfo, GlobalGameData, SceneManager) and refreshes the UI. Several Recv
 * handlers hide m_UINetworkWaiting, which SetRelayBird shows before its request. Item codes
 * "1103", "1100", "1101", "1102", "1104" and "1105" map to slots 0 through 5 of both the normal
 * and the random item lists and of the shop effect arrays. Wing counts are kept as the string
 * m_sStrInfo and parsed with Convert.ToInt32 wherever they are read.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class UIWaitRoom {

    /// <summary>
    /// Applies a purchase reply: im_random "Y" updates m_PlayerRandomItemList, any other value
    /// updates m_PlayerItemList. The item code picks the slot ("1103"→0, "1100"→1, "1101"→2,
    /// "1102"→3, "1104"→4, "1105"→5). In most branches an empty slot gets a new
    /// CPlayerItemInfoData, and a filled slot only has its count and random flag overwritten. Coin
    /// and star totals are replaced by the server's values, the buy message is shown and shop
    /// counts are redrawn. An unknown code still updates the totals and shows the message.
    /// </summary>
    public void RecvBuyItem(CBuyItemInfoResultData data)
    {
        SceneManager.GetInstance().PlayEffectSound(33);
        m_UINetworkWaiting.SetActive(false);

        // "Y" marks a random item; every other value, including null, takes the normal-list
        // branch.
        if (data.im_random == "Y")
        {
            // Unlike the other random codes, slot 0 is written without a null check or a new
            // object, and no effect animation plays, so the slot must already exist.
            if (data.im_code == ("1103"))
            {
                // The counts are taken as absolute values from the server, not added to the local
                // count. For example, a reply with im_cnt 4 leaves the slot at 4 whatever it held
                // before.
                Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[0].im_cnt = data.im_cnt;
                Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[0].im_random = data.im_random;
            }
            else if (data.im_code == "1100")
            {
                // A null slot means the player has never owned this item, so a full record is
                // built from the reply; otherwise only the changed fields are copied onto the
                // existing object.
                if (Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[1] == null)
                {
                    CPlayerItemInfoData play = new CPlayerItemInfoData();
                    play.im_code_sid = data.im_code;
                    play.im_cnt = data.im_cnt;
                    play.im_random = data.im_random;
                    play.im_sid = data.im_sid;

                    Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[1] = play;
                }
                else
                {
                    Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[1].im_cnt = data.im_cnt;
                    Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[1].im_random = data.im_random;
                }

                // Stopping before playing restarts both effects from the start even when they are
                // still running from an earlier purchase.
                m_UIShopRoom.m_UIItemEffectLight[1].StopAnimation();
                m_UIShopRoom.m_UIItemEffectStar[1].StopAnimation();
                m_UIShopRoom.m_UIItemEffectLight[1].PlayAnimation();
                m_UIShopRoom.m_UIItemEffectStar[1].PlayAnimation();
            }
            else if(data.im_code == "1101")
            {
                if (Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[2] == null)
                {
                    CPlayerItemInfoData play = new CPlayerItemInfoData();
                    play.im_code_sid = data.im_code;
                    play.im_cnt = data.im_cnt;
                    play.im_random = data.im_random;
                    play.im_sid = data.im_sid;

                    Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[2] = play;
                }
                else
                {
                    Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[2].im_cnt = data.im_cnt;
                    Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[2].im_random = data.im_random;
                }

                m_UIShopRoom.m_UIItemEffectLight[2].StopAnimation();
                m_UIShopRoom.m_UIItemEffectStar[2].StopAnimation();
                m_UIShopRoom.m_UIItemEffectLight[2].PlayAnimation();
                m_UIShopRoom.m_UIItemEffectStar[2].PlayAnimation();
            }
            else if (data.im_code == "1102")
            {
                if (Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[3] == null)
                {
                    CPlayerItemInfoData play = new CPlayerItemInfoData();
                    play.im_code_sid = data.im_code;
                    play.im_cnt = data.im_cnt;
                    play.im_random = data.im_random;
                    play.im_sid = data.im_sid;

                    Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[3] = play;
                }
                else
                {
                    Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[3].im_cnt = data.im_cnt;
                    Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[3].im_random = data.im_random;
                }

                m_UIShopRoom.m_UIItemEffectLight[3].StopAnimation();
                m_UIShopRoom.m_UIItemEffectStar[3].StopAnimation();
                m_UIShopRoom.m_UIItemEffectLight[3].PlayAnimation();
                m_UIShopRoom.m_UIItemEffectStar[3].PlayAnimation();
            }
            else if (data.im_code == "1104")
            {
                if (Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[4] == null)
                {
                    CPlayerItemInfoData play = new CPlayerItemInfoData();
                    play.im_code_sid = data.im_code;
                    play.im_cnt = data.im_cnt;
                    play.im_random = data.im_random;
                    play.im_sid = data.im_sid;

                    Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[4] = play;
                }
                else
                {
                    Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[4].im_cnt = data.im_cnt;
                    Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[4].im_random = data.im_random;
                }

                m_UIShopRoom.m_UIItemEffectLight[4].StopAnimation();
                m_UIShopRoom.m_UIItemEffectStar[4].StopAnimation();
                m_UIShopRoom.m_UIItemEffectLight[4].PlayAnimation();
                m_UIShopRoom.m_UIItemEffectStar[4].PlayAnimation();
            }
            else if (data.im_code == "1105")
            {
                if (Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[5] == null)
                {
                    CPlayerItemInfoData play = new CPlayerItemInfoData();
                    play.im_code_sid = data.im_code;
                    play.im_cnt = data.im_cnt;
                    play.im_random = data.im_random;
                    play.im_sid = data.im_sid;

                    Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[5] = play;
                }
                else
                {
                    Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[5].im_cnt = data.im_cnt;
                    Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[5].im_random = data.im_random;
                }

                m_UIShopRoom.m_UIItemEffectLight[5].StopAnimation();
                m_UIShopRoom.m_UIItemEffectStar[5].StopAnimation();
                m_UIShopRoom.m_UIItemEffectLight[5].PlayAnimation();
                m_UIShopRoom.m_UIItemEffectStar[5].PlayAnimation();
            }
            // Totals are stored as the strings the server sent, so later readers parse them again.
            Character.GetInstance().m_stCharacterInfo.m_sCoInfo = data.pl_coin;
            Character.GetInstance().m_stCharacterInfo.m_sCaInfo = data.pl_star;
        }
        else
        {
            if (data.im_code == ("1103"))
            {
                if (Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[0] == null)
                {
                    CPlayerItemInfoData play = new CPlayerItemInfoData();
                    play.im_code_sid = data.im_code;
                    play.im_cnt = data.im_cnt;
                    play.im_random = data.im_random;
                    play.im_sid = data.im_sid;

                    Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[0] = play;
                }
                else
                {
                    Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[0].im_cnt = data.im_cnt;
                    Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[0].im_random = data.im_random;
                }

                m_UIShopRoom.m_UIItemEffectLight[0].StopAnimation();
                m_UIShopRoom.m_UIItemEffectStar[0].StopAnimation();
                m_UIShopRoom.m_UIItemEffectLight[0].PlayAnimation();
                m_UIShopRoom.m_UIItemEffectStar[0].PlayAnimation();
            }
            else if (data.im_code == "1100")
            {
                if (Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[1] == null)
                {
                    CPlayerItemInfoData play = new CPlayerItemInfoData();
                    play.im_code_sid = data.im_code;
                    play.im_cnt = data.im_cnt;
                    play.im_random = data.im_random;
                    play.im_sid = data.im_sid;

                    Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[1] = play;
                }
                else
                {
                    Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[1].im_cnt = data.im_cnt;
                    Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[1].im_random = data.im_random;
                }

                m_UIShopRoom.m_UIItemEffectLight[1].StopAnimation();
                m_UIShopRoom.m_UIItemEffectStar[1].StopAnimation();
                m_UIShopRoom.m_UIItemEffectLight[1].PlayAnimation();
                m_UIShopRoom.m_UIItemEffectStar[1].PlayAnimation();
            }
            else if (data.im_code == "1101")
            {
                if (Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[2] == null)
                {
                    CPlayerItemInfoData play = new CPlayerItemInfoData();
                    play.im_code_sid = data.im_code;
                    play.im_cnt = data.im_cnt;
                    play.im_random = data.im_random;
                    play.im_sid = data.im_sid;

                    Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[2] = play;
                }
                else
                {
                    Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[2].im_cnt = data.im_cnt;
                    Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[2].im_random = data.im_random;
                }

                m_UIShopRoom.m_UIItemEffectLight[2].StopAnimation();
                m_UIShopRoom.m_UIItemEffectStar[2].StopAnimation();
                m_UIShopRoom.m_UIItemEffectLight[2].PlayAnimation();
                m_UIShopRoom.m_UIItemEffectStar[2].PlayAnimation();
            }
            else if (data.im_code == "1102")
            {
                if (Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[3] == null)
                {
                    CPlayerItemInfoData play = new CPlayerItemInfoData();
                    play.im_code_sid = data.im_code;
                    play.im_cnt = data.im_cnt;
                    play.im_random = data.im_random;
                    play.im_sid = data.im_sid;

                    Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[3] = play;
                }
                else
                {
                    Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[3].im_cnt = data.im_cnt;
                    Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[3].im_random = data.im_random;
                }

                m_UIShopRoom.m_UIItemEffectLight[3].StopAnimation();
                m_UIShopRoom.m_UIItemEffectStar[3].StopAnimation();
                m_UIShopRoom.m_UIItemEffectLight[3].PlayAnimation();
                m_UIShopRoom.m_UIItemEffectStar[3].PlayAnimation();
            }
            else if (data.im_code == "1104")
            {
                if (Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[4] == null)
                {
                    CPlayerItemInfoData play = new CPlayerItemInfoData();
                    play.im_code_sid = data.im_code;
                    play.im_cnt = data.im_cnt;
                    play.im_random = data.im_random;
                    play.im_sid = data.im_sid;

                    Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[4] = play;
                }
                else
                {
                    Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[4].im_cnt = data.im_cnt;
                    Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[4].im_random = data.im_random;
                }

                m_UIShopRoom.m_UIItemEffectLight[4].StopAnimation();
                m_UIShopRoom.m_UIItemEffectStar[4].StopAnimation();
                m_UIShopRoom.m_UIItemEffectLight[4].PlayAnimation();
                m_UIShopRoom.m_UIItemEffectStar[4].PlayAnimation();
            }
            else if (data.im_code == "1105")
            {
                if (Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[5] == null)
                {
                    CPlayerItemInfoData play = new CPlayerItemInfoData();
                    play.im_code_sid = data.im_code;
                    play.im_cnt = data.im_cnt;
                    play.im_random = data.im_random;
                    play.im_sid = data.im_sid;

                    Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[5] = play;
                }
                else
                {
                    Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[5].im_cnt = data.im_cnt;
                    Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[5].im_random = data.im_random;
                }

                m_UIShopRoom.m_UIItemEffectLight[5].StopAnimation();
                m_UIShopRoom.m_UIItemEffectStar[5].StopAnimation();
                m_UIShopRoom.m_UIItemEffectLight[5].PlayAnimation();
                m_UIShopRoom.m_UIItemEffectStar[5].PlayAnimation();
            }

            Character.GetInstance().m_stCharacterInfo.m_sCoInfo = data.pl_coin;
            Character.GetInstance().m_stCharacterInfo.m_sCaInfo = data.pl_star;

            int iCaInfo = Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sCoInfo);
            int iCoInfo = Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sCaInfo);

        }

        // Runs for every reply whatever the code, after the lists and totals above are updated, so
        // SetShopItemCount sees the new counts.
        m_UIShopRoom.m_UIBuyMessage.SetActive(true);
        m_UIShopRoom.m_UIBuyMessage.GetComponent<cBuyMessage>().SetBuyMessage(true);
        
        SetShopItemCount();

    }

    /// <summary>
    /// Shows the invite count against the server's limit, hides the waiting overlay and then asks
    /// for the invite reward with type "0". An empty list shows "0".
    /// </summary>
    public void RecvInviteList(List<CInviteItemInfo> list, string limit)
    {
        SetInviteCount(list.Count.ToString(), limit);
        m_UINetworkWaiting.SetActive(false);

        SendGetInviteReward("0");

    }

    /// <summary>
    /// Leaves the shop selection. The friend-purchase flag is cleared and m_sUserInfoID reset to
    /// "0" first, so a later purchase does not go to the previous friend. The player then goes to
    /// the bird book if the shop was opened to buy a baby, otherwise back to the waiting room.
    /// </summary>
    public void CloseShopList()
    {
        GlobalGameData.GetInstance().m_bPurchaseFriend = false;
        GlobalGameData.GetInstance().m_sUserInfoID = "0";

        m_UIShopSelect.m_UIShopSelectMain.SetActive(false);

        if (m_bBuySelectBaby)
        {
            OpenBirdBook();
        }
        else
            SetWaitRoom();
    }

    /// <summary>
    /// Writes the server's remaining count for a used item into the random or normal list,
    /// depending on im_random. Only codes "1100", "1101", "1102", "1104" and "1105" are matched;
    /// any other code, including "1103", changes nothing. Unlike RecvBuyItem, there is no null
    /// check, so the target slot must already hold an item.
    /// </summary>
    public void RecvUseItem(CUseItemInfoResult item)
    {
        
        if (item.DATA.RESULT_DATA.im_code_sid == "1100")
        {
            if (item.DATA.RESULT_DATA.im_random == "Y")
                Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[1].im_cnt = item.DATA.RESULT_DATA.im_cnt;
            else
                Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[1].im_cnt = item.DATA.RESULT_DATA.im_cnt;
        }
        else if (item.DATA.RESULT_DATA.im_code_sid == "1101")
        {
            if (item.DATA.RESULT_DATA.im_random == "Y")
                Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[2].im_cnt = item.DATA.RESULT_DATA.im_cnt;
            else
                Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[2].im_cnt = item.DATA.RESULT_DATA.im_cnt;
        }
        else if (item.DATA.RESULT_DATA.im_code_sid == "1102")
        {
            if (item.DATA.RESULT_DATA.im_random == "Y")
                Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[3].im_cnt = item.DATA.RESULT_DATA.im_cnt;
            else
                Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[3].im_cnt = item.DATA.RESULT_DATA.im_cnt;
        }
        else if (item.DATA.RESULT_DATA.im_code_sid == "1104")
        {
            if (item.DATA.RESULT_DATA.im_random == "Y")
                Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[4].im_cnt = item.DATA.RESULT_DATA.im_cnt;
            else
                Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[4].im_cnt = item.DATA.RESULT_DATA.im_cnt;
        }
        else if (item.DATA.RESULT_DATA.im_code_sid == "1105")
        {
            if (item.DATA.RESULT_DATA.im_random == "Y")
                Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[5].im_cnt = item.DATA.RESULT_DATA.im_cnt;
            else
                Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[5].im_cnt = item.DATA.RESULT_DATA.im_cnt;
        }
    }

    /// <summary>
    /// Rebuilds the item tables from the server list by sorting each entry on im_type: "1" to play
    /// items, "2" to coin, "3" to wing and "5" to star. Entries with any other type are built and
    /// then dropped. For example, an entry with im_type "4" reaches no list. After the tables are
    /// rebuilt, the shop list is redrawn only when bShop is set, and the common background is
    /// closed on every call.
    /// </summary>
    public void RecvItemList(List<CItemTableInfo> list, bool bShop, bool bFirst)
    {
        // These lists, including m_ItemPlayList which the loop below fills, are cleared before
        // the table is applied.
        GlobalGameData.GetInstance().m_ItemAllList.Clear();
        GlobalGameData.GetInstance().m_ItemPlayList.Clear();
        GlobalGameData.GetInstance().m_ItemCoinList.Clear();
        GlobalGameData.GetInstance().m_ItemWingList.Clear();
        GlobalGameData.GetInstance().m_ItemStarList.Clear();

        for (int i = 0; i < list.Count; i++)
        {
            // A fresh cItemInfoData per entry keeps the cleared lists from sharing objects with
            // earlier tables; im_code_string is stored as im_code_name.
            cItemInfoData itemdata = new cItemInfoData();
            itemdata.im_code_sid = list[i].im_code_sid;
            itemdata.im_code_name = list[i].im_code_string;
            itemdata.im_code_type = list[i].im_type;
            itemdata.im_code_coin = list[i].im_code_coin;
            itemdata.im_code_cash = list[i].im_code_cash;
            itemdata.im_code_dollar = list[i].im_code_dollar;
            itemdata.im_code_amount = list[i].im_code_amount;
            itemdata.im_code_event = list[i].im_code_event;
            itemdata.im_code_use_android = list[i].im_code_use_android;
            itemdata.im_code_use_ios = list[i].im_code_use_ios;

            if (itemdata.im_code_type == "1")
                GlobalGameData.GetInstance().m_ItemPlayList.Add(itemdata);
            else if (itemdata.im_code_type == "2")
                GlobalGameData.GetInstance().m_ItemCoinList.Add(itemdata);
            else if (itemdata.im_code_type == "3")
                GlobalGameData.GetInstance().m_ItemWingList.Add(itemdata);
            else if (itemdata.im_code_type == "5")
                GlobalGameData.GetInstance().m_ItemStarList.Add(itemdata);
        }

        // Stored before SetSelectShopList runs, so the redraw can read the new value.
        m_bFirst = bFirst;

        if (bShop)
            SetSelectShopList(m_eCurShopType);


        CloseCommonBg();
    }

    /// <summary>
    /// Only forwards the request; the reply is handled elsewhere.
    /// </summary>
    public void SendStartAutoFly()
    {
        cGameNetwork.GetInstance().StartAutoFly();
    }
    /// <summary>
    /// Clears the previous run's AUTOFLY_RESULT and the on-screen log before asking to start, so
    /// old results do not mix with the new run. Both are skipped when no auto-fly data exists yet,
    /// and the request is sent either way.
    /// </summary>
    public void ClickedStartAutoFly()
    {
        if (Character.GetInstance().m_stCharacterInfo.m_AutoFlyData != null)
        {
            Character.GetInstance().m_stCharacterInfo.m_AutoFlyData.AUTOFLY_RESULT.Clear();
            m_sAutoFlyLog = string.Empty;
        }
        SendStartAutoFly();
    }

    /// <summary>
    /// The flag is cleared before the stop request goes out, so the stop does not wait on the
    /// server's reply.
    /// </summary>
    public void SendStopAutoFly()
    {
        bCheckAutoFly = false;
        cGameNetwork.GetInstance().StopAutoFly();
    }

    /// <summary>
    /// Fills the level slider with progress inside the current level: (now − prev) / (next − prev).
    /// For example, prev 100, next 200 and now 150 give 0.5. Progress below 0.06, such as now =
    /// prev giving 0, is raised to 0.06 so a sliver of the bar stays visible. All three values are
    /// strings parsed as doubles, so a non-numeric value throws.
    /// </summary>
    public void UpdateLevelUI()
    {
        double dExpNext = Convert.ToDouble(Character.GetInstance().m_stCharacterInfo.m_sExpNext);
        double dExpPrev = Convert.ToDouble(Character.GetInstance().m_stCharacterInfo.m_sExpPrev);
        double dNowPoint = Convert.ToDouble(Character.GetInstance().m_stCharacterInfo.m_sExInfo);

        double dResult = ((dNowPoint - dExpPrev) / (dExpNext - dExpPrev));
        float fMyPoint = (float)dResult;

        if (fMyPoint < 0.06f)
            fMyPoint = 0.06f;

        m_UIWaitRoom.m_UISliderMyLevel.value = fMyPoint;

        // The level label shows m_sLeInfo as it is, without parsing.
        m_UIWaitRoom.m_UILabelMyLevel.text = Character.GetInstance().m_stCharacterInfo.m_sLeInfo;

    }

    /// <summary>
    /// Restores the auto-fly start button and hides its alternate only while the room is in the
    /// plain waiting-room state; in any other state the buttons are left as they are.
    /// </summary>
    public void StopAutoBtn()
    {
        if (m_eStatus == eWaitRoomStatus.eWaitRoomStatus_WaitRoom)
        {
            m_UIWaitRoom.m_UIAutoBtn.SetActive(true);
            m_UIWaitRoom.m_UIAutoBtn2.SetActive(false);
        }
    }

    /// <summary>
    /// Redraws wing icons on the life bar and the auto-fly panel from m_sStrInfo. The life bar
    /// shows at most five icons plus a "+N" label for any wings beyond five. Icons are redrawn only
    /// while the bar is active, but the label updates whenever the bar exists. The auto-fly panel
    /// is touched only while it is active.
    /// </summary>
    public void UpdateWingUI()
    {
        if (m_UILifeBar.m_UILifeBarMain != null)
        {
            if (m_UILifeBar.m_UILifeBarMain.activeSelf)
            {
                int iWing = Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sStrInfo);
                // With three wings, icons 0–2 turn on and 3–4 off. With five or more, all five
                // icons turn on.
                if (iWing <= 5)
                {
                    for (int i = 0; i < iWing; i++)
                        m_UILifeBar.m_UILifeWing[i].SetActive(true);

                    for (int i = iWing; i < 5; i++)
                        m_UILifeBar.m_UILifeWing[i].SetActive(false);
                }
                else
                {
                    for (int i = 0; i < 5; i++)
                        m_UILifeBar.m_UILifeWing[i].SetActive(true);


                    for (int i = iWing; i < 5; i++)
                        m_UILifeBar.m_UILifeWing[i].SetActive(false);
                }
            }

            // The overflow label counts wings above five. For example, 7 wings gives "+2", and any
            // count of five or less gives "+0".
            int iAfterWing = Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sStrInfo);
            if (iAfterWing > 5)
            {
                iAfterWing = iAfterWing - 5;
                m_UILifeBar.m_UILifeBarMain.transform.FindChild("Num_Lift").gameObject.GetComponent<UILabel>().text = "+" + iAfterWing.ToString();
            }
            else
            {
                iAfterWing = 0;
                m_UILifeBar.m_UILifeBarMain.transform.FindChild("Num_Lift").gameObject.GetComponent<UILabel>().text = "+" + iAfterWing.ToString();
            }
        }

        if(m_UIAutoFly.m_UIAutoLifeBar != null && m_UIAutoFly.m_UIAutoLifeBar.activeSelf)
        {
            int iWing = Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sStrInfo);

            // The same fill as the life bar, except that five wings takes the else branch, which
            // also hides the life bar's timer.
            if (iWing < 5)
            {
                for (int i = 0; i < iWing; i++)
                    m_UIAutoFly.m_UIAutoLifeWing[i].SetActive(true);

                for (int i = iWing; i < 5; i++)
                    m_UIAutoFly.m_UIAutoLifeWing[i].SetActive(false);
            }
            else
            {
                for (int i = 0; i < 5; i++)
                    m_UIAutoFly.m_UIAutoLifeWing[i].SetActive(true);

                for (int i = iWing; i < 5; i++)
                    m_UIAutoFly.m_UIAutoLifeWing[i].SetActive(false);
                m_UILifeBar.m_UILifeTime.SetActive(false);
            }

            // Estimated time is wings × interval / 60 in integer math. For example, 7 wings at an
            // interval of 600 gives 70; any remainder is dropped.
            if (m_UIAutoFly.m_UIRemainCount.activeSelf)
            {
                m_UIAutoFly.m_UIRemainCount.GetComponent<UILabel>().text = Character.GetInstance().m_stCharacterInfo.m_sStrInfo;

                int iWingTime = Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sStrInfo);

                int iItemInterval = Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sAutoFlyInterval);

                iWingTime = (iWingTime * iItemInterval) / 60;



                m_UIAutoFly.m_UIAutoFlyTimeCount.GetComponent<UILabel>().text = iWingTime.ToString();
            }
        }
    }

    /// <summary>
    /// Only sends the start request; RecvStartGame handles the reply.
    /// </summary>
    public void SetStartGame()
    {
        cGameNetwork.GetInstance().StartGame();
    }

    /// <summary>
    /// Handles the start reply. If bwing is set, or the player has five or more wings, the wing
    /// timer is set and the next scene becomes the in-game scene at once. With 0–4 wings, the
    /// vanish animation at index iWing plays and no scene change is made here. A negative count
    /// does nothing after the overlay is hidden.
    /// </summary>
    public void RecvStartGame(bool bwing)
    {
        m_UINetworkWaiting.SetActive(false);

        int iWing = Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sStrInfo);
        if (bwing)
        {
            SceneManager.GetInstance().SetWingTime();
            SceneManager.GetInstance().NextScene = "Scene_Ingame";
        }
        else
        {
            if (iWing >= 0)
            {
                if (iWing >= 5)
                {
                    SceneManager.GetInstance().SetWingTime();
                    SceneManager.GetInstance().NextScene = "Scene_Ingame";
                }
                else
                {
                    // The wing count indexes the vanish array directly. For example, 3 wings plays
                    // the vanish effect on element 3.
                    m_UILifeBar.m_UILifeWingVanish[iWing].SetActive(true);
                    m_UILifeBar.m_UILifeWingVanish[iWing].GetComponent<cWingVanish>().PlayAnimation();
                }
            }
        }
    }

    /// <summary>
    /// Ends the start sequence: when the count is above zero, it hides the vanish effect and wing
    /// icon at index iWing, then sets the wing timer and the in-game scene. This is the scene
    /// change that RecvStartGame's vanish path does not make.
    /// </summary>
    public void StartGameWing()
    {
        int iWing = Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sStrInfo);
        if (iWing > 0)
        {
            m_UILifeBar.m_UILifeWingVanish[iWing].SetActive(false);
            m_UILifeBar.m_UILifeWing[iWing].SetActive(false);
        }

        GetInstance().m_UINetworkWaiting.SetActive(false);
        SceneManager.GetInstance().SetWingTime();
        SceneManager.GetInstance().NextScene = "Scene_Ingame";
    }

    /// <summary>
    /// Puts bird selection into relay mode by setting the global flag and swapping the relay button
    /// and character title for the relay title and cancel button. SetCancelRelay undoes exactly
    /// these changes.
    /// </summary>
    public void SetRelay()
    {
        GlobalGameData.GetInstance().m_bSelectRelay = true;

        m_UIBirdSelect.m_UIRelayBtn.SetActive(false);
        m_UIBirdSelect.m_UIRelayTitle.SetActive(true);
        m_UIBirdSelect.m_UIRelayCancelBtn.SetActive(true);
        m_UIBirdSelect.m_UICharacterTitle.SetActive(false);
    }

    public void SetCancelRelay()
    {
        GlobalGameData.GetInstance().m_bSelectRelay = false;

        m_UIBirdSelect.m_UIRelayBtn.SetActive(true);
        m_UIBirdSelect.m_UIRelayTitle.SetActive(false);
        m_UIBirdSelect.m_UIRelayCancelBtn.SetActive(false);
        m_UIBirdSelect.m_UICharacterTitle.SetActive(true);
    }

    /// <summary>
    /// Sends the chosen relay bird with the waiting overlay shown, then leaves relay mode locally
    /// without waiting for the reply. The UI changes match SetCancelRelay.
    /// </summary>
    public void SetRelayBird(string sBird)
    {
        m_UINetworkWaiting.SetActive(true);

        cGameNetwork.GetInstance().SetRelay(sBird);

        GlobalGameData.GetInstance().m_bSelectRelay = false;

        m_UIBirdSelect.m_UIRelayBtn.SetActive(true);
        m_UIBirdSelect.m_UIRelayTitle.SetActive(false);
        m_UIBirdSelect.m_UIRelayCancelBtn.SetActive(false);
        m_UIBirdSelect.m_UICharacterTitle.SetActive(true);
    }

    /// <summary>
    /// Applies the server's relay bird: stores it, then walks the bird grid and shows the relay
    /// mark only on the icon whose br_sid matches. "0" means no relay, so every mark is hidden and
    /// string 44 is shown instead of string 43. Children without cEnchantBaby are skipped.
    /// OpenNotice runs once for each icon that has the component.
    /// </summary>
    public void SetRelayIcon(string sRelay)
    {
        Character.GetInstance().m_stCharacterInfo.m_sRelayBird = sRelay;

        GetInstance().m_UINetworkWaiting.SetActive(false);

        for (int i = 0; i < m_UIBirdSelect.m_UIBirdSelectGrid.transform.childCount; ++i)
        {
            GameObject BirdIcon = m_UIBirdSelect.m_UIBirdSelectGrid.transform.GetChild(i).gameObject;

            cEnchantBaby enchantBaby = BirdIcon.GetComponent<cEnchantBaby>();
            if (enchantBaby == null)
                continue;

            if (sRelay == "0")
            { 
                enchantBaby.m_oRelay.SetActive(false);
                m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_None;
                OpenNotice(3, cStringTable.GetInstance().GetUIStringByIndex(44));
            }
            else
            {
                if (enchantBaby.m_BirdInfo.br_sid == sRelay)
                {
                    enchantBaby.m_oRelay.SetActive(true);
                }
                else
                    enchantBaby.m_oRelay.SetActive(false);

                m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_None;
                OpenNotice(3, cStringTable.GetInstance().GetUIStringByIndex(43));
            }

        }
    }

    /// <summary>
    /// Writes the current options to Option.xml under the path XmlDatabase resolves.
    /// </summary>
    public void SaveOption()
    {
        XmlDatabase.GetInstance().SaveOptionXML(XmlDatabase.GetInstance().GetOptionXmlDataPath("Option.xml"));
    }

    /// <summary>
    /// Shows the wing refill time text, but only in the waiting-room scene while the life bar
    /// exists and is active; it is ignored anywhere else. The timer object is activated when
    /// hidden, so this also brings back a timer that UpdateWingUI or CloseAddWingTime hid.
    /// </summary>
    public void SetAddWingTime(string sTime)
    {
        if (SceneManager.GetInstance().GetCurScene() == "Scene_WaitRoom")
        {
            if (m_UILifeBar.m_UILifeBarMain != null && m_UILifeBar.m_UILifeBarMain.activeSelf)
            {
                if (!m_UILifeBar.m_UILifeTime.activeSelf)
                    m_UILifeBar.m_UILifeTime.SetActive(true);

                m_UILifeBar.m_UILifeTime.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = sTime;
            }
        }
    }
    /// <summary>
    /// Hides the refill timer under the same scene and life-bar conditions as SetAddWingTime.
    /// </summary>
    public void CloseAddWingTime()
    {
        if (SceneManager.GetInstance().GetCurScene() == "Scene_WaitRoom")
        {
            if (m_UILifeBar.m_UILifeBarMain != null && m_UILifeBar.m_UILifeBarMain.activeSelf)
            {
                m_UILifeBar.m_UILifeTime.SetActive(false);
            }

        }
    }

    /// <summary>
    /// A Kakao session logs out through KakaoAPI, and RecvLogoutSuccess then clears local data and
    /// quits. Without one, only the local data is cleared, here, and the app keeps running.
    /// </summary>
    public void SetLogOut()
    {
        if (GlobalGameData.GetInstance().bKakaoLogined)
            KakaoAPI.Instance.Logout();
        else
            XmlDatabase.GetInstance().LogOutKakao();
    }

    public void RecvLogoutSuccess()
    {
        XmlDatabase.GetInstance().LogOutKakao();
        Application.Quit();
    }

    /// <summary>
    /// Puts the member ID on the clipboard and then sends the Kakao friends request.
    /// </summary>
    public void OptionCopy()
    {
        ClipboardHelperClass.clipBoard = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        cGameNetwork.GetInstance().SendKakaoFriends();
    }

    /// <summary>
    /// Only asks for confirmation: joins UI strings 50 and 51 on two lines and marks the pending
    /// confirm as MemberOut. Withdrawal itself is in SendMemberOutPacket.
    /// </summary>
    public void SendMemberOut()
    {

        string msg = cStringTable.GetInstance().GetUIStringByIndex(50) + "\n" + cStringTable.GetInstance().GetUIStringByIndex(51);
        m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_MemberOut;
        OpenNotice(1, msg);

    }

    /// <summary>
    /// A Kakao account unregisters through KakaoAPI, with OnUnregister as the callback that clears
    /// local data and quits. Otherwise only the local member data is removed and the app keeps
    /// running.
    /// </summary>
    private void SendMemberOutPacket()
    {
        if (GlobalGameData.GetInstance().bKakaoLogined)
            KakaoAPI.Instance.UnRegister(new OnLoadComplete(OnUnregister));
        else
            XmlDatabase.GetInstance().MemberOut();
    }

    public void OnUnregister(string strJSON)
    {
        XmlDatabase.GetInstance().MemberOut();
        Application.Quit();
    }

    /// <summary>
    /// Shows an auto-fly error. The current confirm type is saved in m_PrevNoticConfirmType before
    /// it is overwritten. A "not enough star" error adds string 132 to the message and opens notice
    /// type 1 with the AskBuyStar confirm. Every other error code shows the server message
    /// unchanged in notice type 3 with the AutoFlyError confirm.
    /// </summary>
    public void RecvAutoFlyError(string msg, string errorcode)
    {
        if (errorcode == "IDS_ERROR_NOT_ENOUGH_STAR")
        {
            m_PrevNoticConfirmType = m_NoticConfirmType;
            msg += cStringTable.GetInstance().GetUIStringByIndex(132);
            m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_AskBuyStar;

            OpenNotice(1, msg);
        }
        else
        {
            m_PrevNoticConfirmType = m_NoticConfirmType;
            m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_AutoFlyError;

            GetInstance().OpenNotice(3, msg);
        }
    }

    /// <summary>
    /// RecvInviteList calls this with "0" after every invite-list reply.
    /// </summary>
    public void SendGetInviteReward(string type)
    {
        cGameNetwork.GetInstance().FriendsReward(type);
    }
}
