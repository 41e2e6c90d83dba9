/*
 * Runs the egg-hatching screens of the wait room and its settings toggles, as part of UIWaitRoom.
 * A successful hatch reply reaches RecvHatchEgg, which stores the bird in tmepData and adds it to
 * the character's lists. SetSpawnStep2_2 then shows the egg chosen by m_iSpawnRate, and
 * SetSpawnStep3 fills the result panel from tmepData, so RecvHatchEgg must run before
 * SetSpawnStep3. CloseSpawnEgg3 or SellSpawnEgg leaves that panel. HatchMusicOption sets
 * m_iSpawnRate and the price label from how many hatch extras are on, and RecvHatchEggError rolls
 * the screens back on failure. The option handlers copy toggles into GlobalGameData or send a
 * message-block request, and SetMessageBlock shows the result on the player's own row.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public partial class UIWaitRoom
{
    /// <summary>
    /// When true, SetSpawnStep3 shows the next wait-room tutorial step, and CloseSpawnEgg3 returns
    /// to the shop room instead of the bird book or spawn step 1.
    /// </summary>
    public bool m_bTutorial;

    #region SpawnRoom-------------------------------------------------------------------------------------------------

    /// <summary>
    /// Moves the spawn panel from step 1 to step 2. It clears the models under MyCharacterPos and
    /// shows only the egg matching m_iSpawnRate (1, 2 or 3, set by HatchMusicOption). It then
    /// refreshes money and also turns on the SpawnStep3 child. Any other rate leaves all three egg
    /// objects as they were.
    /// </summary>
    private void SetSpawnStep2_2()
    {
        var pos = GameObject.Find("MyCharacterPos");

        var i = pos.transform.childCount;
        // Walks the children from the last index down to 0, so each GetChild(n) index stays in
        // range while the children are being destroyed.
        for (var n = i - 1; n >= 0; n--)
        {
            Object.Destroy(pos.transform.GetChild(n).gameObject);
        }

        m_UISpawn.m_UISpawn2.transform.FindChild("SpawnStep1").gameObject.SetActive(false);
        m_UISpawn.m_UISpawn2.transform.FindChild("SpawnStep2").gameObject.SetActive(true);

        if (m_iSpawnRate == 1)
        {
            m_UISpawn.m_UISpawn2.transform.FindChild("SpawnStep2").FindChild("SpwanStep2_Egg1").gameObject.SetActive(true);
            m_UISpawn.m_UISpawn2.transform.FindChild("SpawnStep2").FindChild("SpwanStep2_Egg2").gameObject.SetActive(false);
            m_UISpawn.m_UISpawn2.transform.FindChild("SpawnStep2").FindChild("SpwanStep2_Egg3").gameObject.SetActive(false);
        }
        else if (m_iSpawnRate == 2)
        {
            m_UISpawn.m_UISpawn2.transform.FindChild("SpawnStep2").FindChild("SpwanStep2_Egg1").gameObject.SetActive(false);
            m_UISpawn.m_UISpawn2.transform.FindChild("SpawnStep2").FindChild("SpwanStep2_Egg2").gameObject.SetActive(true);
            m_UISpawn.m_UISpawn2.transform.FindChild("SpawnStep2").FindChild("SpwanStep2_Egg3").gameObject.SetActive(false);
        }
        else if (m_iSpawnRate == 3)
        {
            m_UISpawn.m_UISpawn2.transform.FindChild("SpawnStep2").FindChild("SpwanStep2_Egg1").gameObject.SetActive(false);
            m_UISpawn.m_UISpawn2.transform.FindChild("SpawnStep2").FindChild("SpwanStep2_Egg2").gameObject.SetActive(false);
            m_UISpawn.m_UISpawn2.transform.FindChild("SpawnStep2").FindChild("SpwanStep2_Egg3").gameObject.SetActive(true);
        }

        UpdateMoneyUI();

        m_UISpawn.m_UISpawn2.transform.FindChild("SpawnStep3").gameObject.SetActive(true);
    }

    /// <summary>
    /// Fills the result panel for the bird in tmepData. It records the bird's sid in
    /// m_iCurOpenSelectBaby, which RecvDayHatchCoin and RecvDayHatchStar read later, and adds the
    /// sid to the new-pet list. It then sets the sprite, grade icon, name, option stats, message
    /// and description.
    /// </summary>
    private void SetSpawnStep3()
    {
        m_UISpawn.m_UISpawn2.SetActive(false);
        m_UISpawn.m_UISpawn3.SetActive(true);

        // Convert.ToInt32 throws if br_sid is not a number.
        var birdSid = Convert.ToInt32(tmepData.br_sid);
        m_iCurOpenSelectBaby = birdSid;

        // The sprite name is built from the bird code, so code 12 gives "baby12_1". When the atlas
        // has no such sprite, the lookup gives null and the name falls back to baby1_1.
        var picKind = "baby" + tmepData.br_code_sid + "_1";

        GlobalGameData.GetInstance().m_NewPetList.Add(tmepData.br_sid);

        var tempSp = m_UISpawn.m_UISpawn3.transform.FindChild("BirdBaby").FindChild("BirdBaby").GetComponent<UISprite>().atlas.GetSprite(picKind);
        if (tempSp == null)
        {
            picKind = "baby1_1";
        }

        var statText = string.Empty;
        var tempStr = string.Empty;

        // A slot whose sid is "0" adds nothing. A value of exactly 0 gives an empty value text.
        // Any other value is shown with two decimals and the unit, so 12.5 with unit "%" gives
        // "12.50%". An option with a unit gets " +" before the value, one without gets a plain
        // space, and each option ends with a newline.
        if (tmepData.br_option1_sid != "0")
        {
            var tempData1 = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID(tmepData.br_option1_sid);
            // The last argument is 0, 1 and 2 for the first, second and third slot.
            var tempFloat = cOptionCheck.GetInstance().CalcOptionValue(tmepData, tmepData.br_option1_sid, 0);

            if (tempFloat != 0f)
            {
                tempStr = string.Format("{0:F2}", tempFloat) + tempData1.br_option_unit;
            }
            else
            {
                tempStr = string.Empty;
            }

            if (tempData1.br_option_unit == string.Empty)
            {
                if (tempStr == "0")
                {
                    statText = tempData1.br_option_name_ko + "\n";
                }
                else
                {
                    statText = tempData1.br_option_name_ko + " " + tempStr + "\n";
                }
            }
            else
            {
                statText = tempData1.br_option_name_ko + " +" + tempStr + "\n";
            }
        }
        // Same formatting as the first slot, appended to statText so the options stack one per
        // line.
        if (tmepData.br_option2_sid != "0")
        {
            tempStr = string.Empty;

            var tempData1 = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID(tmepData.br_option2_sid);
            var tempFloat = cOptionCheck.GetInstance().CalcOptionValue(tmepData, tmepData.br_option2_sid, 1);
            if (tempFloat != 0f)
            {
                tempStr = string.Format("{0:F2}", tempFloat) + tempData1.br_option_unit;
            }
            else
            {
                tempStr = string.Empty;
            }

            if (tempData1.br_option_unit == string.Empty)
            {
                if (tempStr == "0")
                {
                    statText = statText + tempData1.br_option_name_ko + "\n";
                }
                else
                {
                    statText = statText + tempData1.br_option_name_ko + " " + tempStr + "\n";
                }
            }
            else
            {
                statText = statText + tempData1.br_option_name_ko + " +" + tempStr + "\n";
            }
        }
        if (tmepData.br_option3_sid != "0")
        {
            tempStr = string.Empty;

            var tempData1 = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID(tmepData.br_option3_sid);
            var tempFloat = cOptionCheck.GetInstance().CalcOptionValue(tmepData, tmepData.br_option3_sid, 2);
            if (tempFloat != 0f)
            {
                tempStr = string.Format("{0:F2}", tempFloat) + tempData1.br_option_unit;
            }
            else
            {
                tempStr = string.Empty;
            }

            if (tempData1.br_option_unit == string.Empty)
            {
                if (tempStr == "0")
                {
                    statText = statText + tempData1.br_option_name_ko + "\n";
                }
                else
                {
                    statText = statText + tempData1.br_option_name_ko + " " + tempStr + "\n";
                }
            }
            else
            {
                statText = statText + tempData1.br_option_name_ko + " +" + tempStr + "\n";
            }
        }

        m_UISpawn.m_UISpawn3.transform.FindChild("BirdBaby").FindChild("BirdBaby").GetComponent<UISprite>().spriteName = picKind;
        string gradeSpriteName;


        // Grade "0" to "4" maps to the class icons D, C, B, A and S. Any other grade clears the
        // sprite name.
        if (tmepData.br_grade == "0")
        {
            gradeSpriteName = "icon_class_d";
        }
        else if (tmepData.br_grade == "1")
        {
            gradeSpriteName = "icon_class_c";
        }
        else if (tmepData.br_grade == "2")
        {
            gradeSpriteName = "icon_class_b";
        }
        else if (tmepData.br_grade == "3")
        {
            gradeSpriteName = "icon_class_a";
        }
        else if (tmepData.br_grade == "4")
        {
            gradeSpriteName = "icon_class_s";
        }
        else
        {
            gradeSpriteName = string.Empty;
        }

        m_UISpawn.m_UISpawn3.transform.FindChild("Class_A").gameObject.GetComponent<UISprite>().spriteName = gradeSpriteName;

        var tempBirdName = GlobalGameData.GetInstance().GetPetNameBYSID(tmepData.br_sid);
        m_UISpawn.m_UISpawn3
            .transform.FindChild("BirdBaby")
            .FindChild("Label_Name")
            .GetComponent<UILabel>()
            .text = tempBirdName;

        m_UISpawn.m_UISpawn3
            .transform.FindChild("Label_Stat")
            .gameObject.GetComponent<UILabel>()
            .text = statText;

        //==========================================================
        var label = m_UISpawn.m_UISpawn3.transform.FindChild("Label_Message").GetComponent<UILabel>();
        // The message is string-table entry 16, then the bird name, then entry 17.
        label.text = cStringTable.GetInstance().GetUIStringByIndex(16);
        label.text += tempBirdName;
        label.text += cStringTable.GetInstance().GetUIStringByIndex(17);

        //========================================================
        var uiDesc = m_UISpawn.m_UISpawn3.transform.FindChild("Label_Message2").GetComponent<UILabel>();
        // The description is looked up by the bird's code sid, not by its own sid.
        uiDesc.text = GlobalGameData.GetInstance().GetBirdInfoDataBySID(tmepData.br_code_sid).br_desc;

        UpdateMoneyUI();

        // In tutorial mode the current tutorial step object is shown and the step index is
        // advanced, so each hatch result moves the tutorial on by one step.
        if (m_bTutorial)
        {
            m_stWaitRoomTutorial.m_UITutorialStep[m_iWaitRoomTutorialStep].SetActive(true);
            m_iWaitRoomTutorialStep += 1;
        }
    }

    /// <summary>
    /// Returns from the first spawn panel to the shop. It sets the status to shop and re-shows the
    /// shop, life bar, top money and center shop UI. It then rewrites the coin and cash totals from
    /// the character info with group separators, so 12345 shows as "12,345" under a culture that
    /// uses commas. Finally it clears MyCharacterPos, hides spawn panel 1 and refreshes the shop
    /// pet list and money.
    /// </summary>
    public void CloseSpawnEgg()
    {
        m_eStatus = eWaitRoomStatus.eWaitRoomStatus_Shop;

        //========================== 창트 
        m_UIShopRoom.m_UIShopMain.SetActive(true);

        //==========================  
        m_UILifeBar.m_UILifeBarMain.SetActive(true);

        //========================== Money
        m_UITopTitle.m_UITopMoney.SetActive(true);

        // Convert.ToInt32 throws if the stored coin or cash text is not a number.
        var money = Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sCoInfo);
        var cash = Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sCaInfo);

        m_UITopTitle.m_UITopCoin.text = money.ToString("n0");
        m_UITopTitle.m_UITopCash.text = cash.ToString("n0");

        m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom.SetActive(true);

        var pos = GameObject.Find("MyCharacterPos");

        var i = pos.transform.childCount;
        for (var n = i - 1; n >= 0; n--)
        {
            Object.Destroy(pos.transform.GetChild(n).gameObject);
        }

        //==========================
        m_UISpawn.m_UISpawn1.SetActive(false);

        SetShopPetList();
        UpdateMoneyUI();
    }

    /// <summary>
    /// Clears the MyCharacterPos models and switches from panel 2 to panel 3. Unlike SetSpawnStep3,
    /// it does not fill panel 3's sprites or labels.
    /// </summary>
    public void CloseSpawnEgg2()
    {
        var pos = GameObject.Find("MyCharacterPos");
        var i = pos.transform.childCount;
        for (var n = i - 1; n >= 0; n--)
        {
            Object.Destroy(pos.transform.GetChild(n).gameObject);
        }

        m_UISpawn.m_UISpawn2.SetActive(false);
        m_UISpawn.m_UISpawn3.SetActive(true);
    }

    /// <summary>
    /// Closes the result panel and picks where to go. In the tutorial it goes to the shop room.
    /// After a select-baby purchase it goes to the bird-select book, clearing that flag and the
    /// selected index so this branch is taken only once. Otherwise it goes back to spawn step 1 for
    /// another hatch.
    /// </summary>
    public void CloseSpawnEgg3()
    {
        m_eStatus = eWaitRoomStatus.eWaitRoomStatus_Shop;

        //==========================
        m_UISpawn.m_UISpawn3.SetActive(false);

        if (m_bTutorial)
        {
            SetShopRoom();
        }
        else if (m_bBuySelectBaby)
        {
            m_bBuySelectBaby = false;
            m_sSelectBirdIndex = null;

            m_UIBirdBook.m_UIBirdSelectMain.SetActive(true);
        }
        else
        {
            SetSpawnStep1();
        }
    }

    /// <summary>
    /// Hides the result panel and opens the sell dialog for the new bird. It saves the previous
    /// confirm type in m_PrevNoticConfirmType before setting SpawnSell, so the earlier type is
    /// still available after the sell confirm.
    /// </summary>
    public void SellSpawnEgg()
    {
        m_eStatus = eWaitRoomStatus.eWaitRoomStatus_Spawn;

        m_PrevNoticConfirmType = m_NoticConfirmType;
        m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_SpawnSell;

        m_UISpawn.m_UISpawn3.SetActive(false);

        OpenSellBaby("Y");
    }
    #endregion

    #region 소환쪽------------------------------------------------------------------------------------------------------------------------

    /// <summary>
    /// Builds the daily-hatch coin reward notice from string-table entries: 16, the bird's code
    /// name, 35, the coin amount, 14, 36 and 37. The bird is found through m_iCurOpenSelectBaby, so
    /// SetSpawnStep3 must already have set it for this bird. m_bDaySpawn is cleared before a type 3
    /// notice opens.
    /// </summary>
    public void RecvDayHatchCoin(string coin)
    {
        var pet = GlobalGameData.GetInstance().GetBirdInfoBYSID(m_iCurOpenSelectBaby.ToString());
        var name = GlobalGameData.GetInstance().GetBirdInfoDataBySID(pet.br_code_sid).br_code_name;

        var msg = string.Empty;

        msg += cStringTable.GetInstance().GetUIStringByIndex(16);
        msg += name;
        msg += cStringTable.GetInstance().GetUIStringByIndex(35);
        msg += coin;
        msg += cStringTable.GetInstance().GetUIStringByIndex(14);
        msg += cStringTable.GetInstance().GetUIStringByIndex(36);
        msg += cStringTable.GetInstance().GetUIStringByIndex(37);

        GlobalGameData.GetInstance().m_bDaySpawn = false;

        OpenNotice(3, msg);
    }

    /// <summary>
    /// Same as RecvDayHatchCoin, except it shows the star amount and uses entry 13 where the coin
    /// notice uses 14.
    /// </summary>
    public void RecvDayHatchStar(string star)
    {
        var pet = GlobalGameData.GetInstance().GetBirdInfoBYSID(m_iCurOpenSelectBaby.ToString());
        var name = GlobalGameData.GetInstance().GetBirdInfoDataBySID(pet.br_code_sid).br_code_name;

        var msg = string.Empty;

        msg += cStringTable.GetInstance().GetUIStringByIndex(16);
        msg += name;
        msg += cStringTable.GetInstance().GetUIStringByIndex(35);
        msg += star;
        msg += cStringTable.GetInstance().GetUIStringByIndex(13);
        msg += cStringTable.GetInstance().GetUIStringByIndex(36);
        msg += cStringTable.GetInstance().GetUIStringByIndex(37);

        GlobalGameData.GetInstance().m_bDaySpawn = false;

        OpenNotice(3, msg);
    }

    /// <summary>
    /// Handles a successful hatch reply. It keeps the new bird as tmepData for SetSpawnStep3, adds
    /// it to the pet list and the all-bird list, and sets m_bHatchEgg. It also hides the
    /// network-wait overlay and clears the daily-spawn flag.
    /// </summary>
    public void RecvHatchEgg(CBirdListInfoData data)
    {
        tmepData = null;
        tmepData = data;

        // The three up values are reset before the object is added to the lists. The same object
        // goes into both lists, so they see "0" as well.
        tmepData.br_option1_up = "0";
        tmepData.br_option2_up = "0";
        tmepData.br_option3_up = "0";

        Character.GetInstance().m_stCharacterInfo.m_MyPetList.Add(data);
        Character.GetInstance().m_stCharacterInfo.m_MyAllBirdList.Add(data);

        m_bHatchEgg = true;

        GetInstance().m_UINetworkWaiting.SetActive(false);
        GlobalGameData.GetInstance().m_bDaySpawn = false;
    }

    /// <summary>
    /// Handles a failed hatch. It clears the send flag and its timer and hides all three spawn
    /// panels; unless this was a daily spawn, it also brings the shop UI back. The shop pet list is
    /// refreshed at the end in every case.
    /// </summary>
    public void RecvHatchEggError(string msg, string errorcode)
    {
        m_bSendHatch = false;
        m_fSendHatch = 0;

        if (GlobalGameData.GetInstance().m_bDaySpawn)
        {
            m_UISpawn.m_UISpawn1.SetActive(false);
            m_UISpawn.m_UISpawn2.SetActive(false);
            m_UISpawn.m_UISpawn3.SetActive(false);
        }
        else
        {
            m_UISpawn.m_UISpawn1.SetActive(false);
            m_UISpawn.m_UISpawn2.SetActive(false);
            m_UISpawn.m_UISpawn3.SetActive(false);

            //=======================
            m_UIShopRoom.m_UIShopMain.SetActive(true);

            //========================== 
            m_UILifeBar.m_UILifeBarMain.SetActive(true);

            m_UITopTitle.m_UITopMoney.SetActive(true);

            m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom.SetActive(true);
        }

        // Star and coin shortages add entry 132 to the server message and open a type 1 notice
        // whose confirm type asks to buy stars or coins. In these two cases m_bDaySpawn and the
        // status are left as they are.
        if (errorcode == "IDS_ERROR_NOT_ENOUGH_STAR")
        {
            msg += cStringTable.GetInstance().GetUIStringByIndex(132);
            m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_AskBuyStar;

            OpenNotice(1, msg);
        }
        else if (errorcode == "IDS_ERROR_NOT_ENOUGH_COIN")
        {
            msg += cStringTable.GetInstance().GetUIStringByIndex(132);
            m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_AskBuyCoin;

            OpenNotice(1, msg);
        }
        else
        {
            // Any other error code clears the confirm type, resets the status to shop, clears the
            // daily flag and shows a plain type 3 notice.
            m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_None;

            m_eStatus = eWaitRoomStatus.eWaitRoomStatus_Shop;

            GlobalGameData.GetInstance().m_bDaySpawn = false;

            OpenNotice(3, msg);
        }

        SetShopPetList();
    }

    /// <summary>
    /// Treats a star shortage during nest expansion the same way RecvHatchEggError does. Any other
    /// code, including a coin shortage, gets a plain type 3 notice.
    /// </summary>
    public void RecvExpandNestError(string msg, string errorcode)
    {
        if (errorcode == "IDS_ERROR_NOT_ENOUGH_STAR")
        {
            msg += cStringTable.GetInstance().GetUIStringByIndex(132);
            m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_AskBuyStar;

            OpenNotice(1, msg);
        }
        else
        {
            OpenNotice(3, msg);
        }
    }

    /// <summary>
    /// Works only while m_bChangeBirdShop is set, and clears it at the end so the model is built
    /// once per change. This happens even when Shop_MyCharacter2 is not found.
    /// </summary>
    public void SetWaitShopRoomBird()
    {
        if (!m_bChangeBirdShop)
        {
            return;
        }

        CBirdListInfoData birdData = null;

        // BirdIndex 0 means the first entry of m_MyBirdList. Any other value is looked up as a
        // bird sid.
        var curBirdIndex = Character.GetInstance().BirdIndex;
        if (curBirdIndex == 0)
        {
            birdData = Character.GetInstance().m_stCharacterInfo.m_MyBirdList[0];
        }
        else
        {
            birdData = GlobalGameData.GetInstance().GetBirdInfoBYSID(curBirdIndex.ToString());
        }

        var tempObj = GameObject.Find("Shop_MyCharacter2");
        if (tempObj != null)
        {
            // Loads the prefab at Bird/Character/Char_ plus the code sid. It is parented to the
            // shop character node at z -0.5 and scale 3. The name and "Lv. n" labels are then
            // filled from the same bird.
            var birdPrefab = (GameObject)Resources.Load("Bird/Character/Char_" + birdData.br_code_sid);
            var birdInstance = (GameObject)Object.Instantiate(birdPrefab);
            birdInstance.transform.parent = tempObj.transform;
            birdInstance.transform.localPosition = new Vector3(0, 0, -0.5f);
            birdInstance.transform.localScale = new Vector3(3, 3, 3);
            birdInstance.layer = 29;

            GameObject.Find("MyCharacter_Name").GetComponent<UILabel>().text = GlobalGameData.GetInstance().GetBirdInfoDataBySID(birdData.br_code_sid).br_code_name;
            GameObject.Find("MyCharacter_Lv").GetComponent<UILabel>().text = "Lv. " + birdData.br_level;
        }

        m_bChangeBirdShop = false;
    }

    /// <summary>
    /// Chooses the bird and builds its model in the same way as SetWaitShopRoomBird. The model
    /// always goes under the wait-room character node, and SetWaitRoom runs after it. This method
    /// is gated and cleared by m_bChangeBird.
    /// </summary>
    public void SetWaitRoomBird()
    {
        if (!m_bChangeBird)
        {
            return;
        }

        CBirdListInfoData birdData = null;

        var curBirdIndex = Character.GetInstance().BirdIndex;
        if (curBirdIndex == 0)
        {
            birdData = Character.GetInstance().m_stCharacterInfo.m_MyBirdList[0];
        }
        else
        {
            birdData = GlobalGameData.GetInstance().GetBirdInfoBYSID(curBirdIndex.ToString());
        }

        var birdPrefab = (GameObject)Resources.Load("Bird/Character/Char_" + birdData.br_code_sid);
        var birdInstance = (GameObject)Object.Instantiate(birdPrefab);
        birdInstance.transform.parent = m_UICenter.m_UICenterUIWaitRoom.m_UICenterUIMyCharacter.transform;
        birdInstance.transform.localPosition = new Vector3(0, 0, -0.5f);
        birdInstance.transform.localScale = new Vector3(3, 3, 3);
        birdInstance.layer = 29;

        SetWaitRoom();

        m_bChangeBird = false;
    }

    #endregion

    #region 설정창------------------------------------------------------------------------------------

    // 메시지박스
    public void CloseMessageBox()
    {
        m_UIMessageBox.m_UIMessageBoxMain.SetActive(false);
    }

    public void GameOptionEffect(bool bEffect)
    {
        GlobalGameData.GetInstance().m_bOptionEffect = bEffect;
    }

    /// <summary>
    /// Stores the flag and also applies it to the scene's sound at once. The effect and push
    /// toggles only store their flag.
    /// </summary>
    public void GameOptionMusic(bool bMusic)
    {
        GlobalGameData.GetInstance().m_bOptionMusic = bMusic;
        SceneManager.GetInstance().SetSoundOption(bMusic);
    }
    public void GameOptionPush(bool bPush)
    {
        GlobalGameData.GetInstance().m_bOptionPush = bPush;
    }
    /// <summary>
    /// Turning the block on always sends the request. Turning it off sends the request only when
    /// info.m_sMsgBlock is not "Y". When it is "Y", entry 85 is shown as a notice and nothing is
    /// sent.
    /// </summary>
    public void GameMessageBlock(bool bBlock, stRankingInfo info)
    {
        var blockOption = "N";

        if (bBlock)
        {
            blockOption = "Y";
        }

        if (blockOption == "Y")
        {
            cGameNetwork.GetInstance().MessageBlock(blockOption);
        }
        else
        {
            if (info.m_sMsgBlock == "Y")
            {
                OpenNotice(3, cStringTable.GetInstance().GetUIStringByIndex(85));
            }
            else
            {
                cGameNetwork.GetInstance().MessageBlock(blockOption);
            }
        }
    }

    /// <summary>
    /// Finds the player's own row in the wait-room grid by comparing member IDs as strings, then
    /// swaps its Get_On1 and Get_Off2 indicators. "Y" shows Get_Off2; any other value shows
    /// Get_On1. The loop stops at the first match, and other members' rows are not changed.
    /// </summary>
    public void SetMessageBlock(string sBlock)
    {
        var tempCount = m_UIWaitRoom.m_UIWaitRoomGrid.transform.childCount;

        for (var i = 0; i < tempCount; i++)
        {
            var tempObj = m_UIWaitRoom.m_UIWaitRoomGrid.transform.GetChild(i).gameObject;
            var tempInfo = tempObj.GetComponent<WaitRoomFriends>().m_RankingInfo;
            if (sBlock == "Y")
            {
                if (tempInfo.m_sMemberID.ToString() == Character.GetInstance().m_stCharacterInfo.m_sMemberID.ToString())
                {
                    tempObj.gameObject.transform.FindChild("Get_On1").gameObject.SetActive(false);
                    tempObj.gameObject.transform.FindChild("Get_Off2").gameObject.SetActive(true);
                    break;
                }
            }
            else
            {
                if (tempInfo.m_sMemberID.ToString() == Character.GetInstance().m_stCharacterInfo.m_sMemberID.ToString())
                {
                    tempObj.gameObject.transform.FindChild("Get_On1").gameObject.SetActive(true);
                    tempObj.gameObject.transform.FindChild("Get_Off2").gameObject.SetActive(false);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Prices a hatch from the number of active extras. The count starts at 1 and adds one each for
    /// m_bHatchMusic and m_bHatchLight, giving 1 to 3. That count picks item 1000, 1001 or 1002 and
    /// sets m_iSpawnRate for SetSpawnStep2_2. It also shows which class icons can appear: S, A, B
    /// and C at 1, S, A and B at 2, and S and A at 3.
    /// </summary>
    public void HatchMusicOption(bool bMusic)
    {
        m_bHatchMusic = bMusic;

        var tempCount = 1;

        if (m_bHatchMusic)
        {
            tempCount += 1;
        }

        if (m_bHatchLight)
        {
            tempCount += 1;
        }

        var buyCash = 0;
        var buyCoin = 0;

        var temp_a = 0.0f;
        var temp_b = 0.0f;


        var temp_c = 0.0f;
        var temp_d = 0.0f;

        // Pets with sid "0" or "-1" are skipped. For a pet with option 1039 in any slot, the value
        // is val * per / 100, then raised by up percent. For example, val 10, per 100 and up 50
        // give 10, then 15. Only the first slot that holds 1039 is used.
        if (Character.GetInstance().m_stCharacterInfo.m_sPet1 != "0"
            && Character.GetInstance().m_stCharacterInfo.m_sPet1 != "-1")
        {
            var tempKind = cOptionCheck.GetInstance().IsExistOption(Character.GetInstance().m_stCharacterInfo.m_sPet1, "1039");

            if (tempKind > 0)
            {
                var t = GlobalGameData.GetInstance().GetAllInfoBYSID(Character.GetInstance().m_stCharacterInfo.m_sPet1);
                var t2 = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID("1039");

                if (t.br_option1_sid == "1039")
                {
                    temp_a = Convert.ToSingle(t.br_option1_val);
                    temp_b = Convert.ToSingle(t.br_option1_up);
                    temp_c = Convert.ToSingle(t2.br_option_per);

                    temp_a = (temp_a * temp_c) / 100;
                    temp_a += temp_a * (temp_b / 100);
                }
                else if (t.br_option2_sid == "1039")
                {
                    temp_a = Convert.ToSingle(t.br_option2_val);
                    temp_b = Convert.ToSingle(t.br_option2_up);
                    temp_c = Convert.ToSingle(t2.br_option_per);

                    temp_a = (temp_a * temp_c) / 100;
                    temp_a += temp_a * (temp_b / 100);
                }
                else if (t.br_option3_sid == "1039")
                {
                    temp_a = Convert.ToSingle(t.br_option3_val);
                    temp_b = Convert.ToSingle(t.br_option3_up);
                    temp_c = Convert.ToSingle(t2.br_option_per);

                    temp_a = (temp_a * temp_c) / 100;
                    temp_a += temp_a * (temp_b / 100);
                }
            }
        }
        // Same as for the first pet. When both pets carry option 1039, the second pet's value
        // replaces the first one rather than adding to it.
        if (Character.GetInstance().m_stCharacterInfo.m_sPet2 != "0"
            && Character.GetInstance().m_stCharacterInfo.m_sPet2 != "-1")
        {
            var tempKind = cOptionCheck.GetInstance().IsExistOption(Character.GetInstance().m_stCharacterInfo.m_sPet2, "1039");

            if (tempKind > 0)
            {
                var t = GlobalGameData.GetInstance().GetAllInfoBYSID(Character.GetInstance().m_stCharacterInfo.m_sPet2);
                var t2 = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID("1039");

                if (t.br_option1_sid == "1039")
                {
                    temp_a = Convert.ToSingle(t.br_option1_val);
                    temp_b = Convert.ToSingle(t.br_option1_up);
                    temp_c = Convert.ToSingle(t2.br_option_per);

                    temp_a = (temp_a * temp_c) / 100;
                    temp_a += temp_a * (temp_b / 100);
                }
                else if (t.br_option2_sid == "1039")
                {
                    temp_a = Convert.ToSingle(t.br_option2_val);
                    temp_b = Convert.ToSingle(t.br_option2_up);
                    temp_c = Convert.ToSingle(t2.br_option_per);

                    temp_a = (temp_a * temp_c) / 100;
                    temp_a += temp_a * (temp_b / 100);
                }
                else if (t.br_option3_sid == "1039")
                {
                    temp_a = Convert.ToSingle(t.br_option3_val);
                    temp_b = Convert.ToSingle(t.br_option3_up);
                    temp_c = Convert.ToSingle(t2.br_option_per);

                    temp_a = (temp_a * temp_c) / 100;
                    temp_a += temp_a * (temp_b / 100);
                }
            }
        }

        temp_d = temp_a;

        // Only counts 1 to 3 are possible, so one of these branches always sets the prices and
        // m_iSpawnRate.
        if (tempCount == 1)
        {
            buyCash = Convert.ToInt32(GlobalGameData.GetInstance().GetItemTableInfoBySID("1000").im_code_cash);
            buyCoin = Convert.ToInt32(GlobalGameData.GetInstance().GetItemTableInfoBySID("1000").im_code_coin);
            // The coin price is lowered by temp_d percent, and the fraction is cut off by the int
            // cast. For example, 1000 coins at 15 percent give 1000 - 150 = 850. temp_d holds the
            // option 1039 value from temp_a, or 0 when no equipped pet carries that option.
            buyCoin = buyCoin - (int)((buyCoin * temp_d) / 100);
            m_iSpawnRate = 1;

            m_UISpawn.m_UISpawnOn.transform.FindChild("Class_S").gameObject.SetActive(true);
            m_UISpawn.m_UISpawnOn.transform.FindChild("Class_A").gameObject.SetActive(true);
            m_UISpawn.m_UISpawnOn.transform.FindChild("Class_B").gameObject.SetActive(true);
            m_UISpawn.m_UISpawnOn.transform.FindChild("Class_C").gameObject.SetActive(true);
        }
        else if (tempCount == 2)
        {
            buyCash = Convert.ToInt32(GlobalGameData.GetInstance().GetItemTableInfoBySID("1001").im_code_cash);
            buyCoin = Convert.ToInt32(GlobalGameData.GetInstance().GetItemTableInfoBySID("1001").im_code_coin);
            buyCoin = buyCoin - (int)((buyCoin * temp_d) / 100);
            m_iSpawnRate = 2;

            m_UISpawn.m_UISpawnOn.transform.FindChild("Class_S").gameObject.SetActive(true);
            m_UISpawn.m_UISpawnOn.transform.FindChild("Class_A").gameObject.SetActive(true);
            m_UISpawn.m_UISpawnOn.transform.FindChild("Class_B").gameObject.SetActive(true);
            m_UISpawn.m_UISpawnOn.transform.FindChild("Class_C").gameObject.SetActive(false);
        }
        else if (tempCount == 3)
        {
            buyCash = Convert.ToInt32(GlobalGameData.GetInstance().GetItemTableInfoBySID("1002").im_code_cash);
            // At count 3 the cash figure shown comes from the character's m_sHatchPrice, not from
            // item 1002.
            buyCash = Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sHatchPrice);
            buyCoin = Convert.ToInt32(GlobalGameData.GetInstance().GetItemTableInfoBySID("1002").im_code_coin);
            buyCoin = buyCoin - (int)((buyCoin * temp_d) / 100);
            m_iSpawnRate = 3;

            m_UISpawn.m_UISpawnOn.transform.FindChild("Class_S").gameObject.SetActive(true);
            m_UISpawn.m_UISpawnOn.transform.FindChild("Class_A").gameObject.SetActive(true);
            m_UISpawn.m_UISpawnOn.transform.FindChild("Class_B").gameObject.SetActive(false);
            m_UISpawn.m_UISpawnOn.transform.FindChild("Class_C").gameObject.SetActive(false);
        }

        GlobalGameData.GetInstance().GetItemTableInfoBySID("1000");

        // The label reads: cash, entry 13, " + ", coin, entry 14, entry 15. For example, cash 5
        // and coin 850 give 5, entry 13, " + 850", entry 14, entry 15.
        if (m_UISpawn.m_UISpawn1 != null)
        {
            var tempLabel = m_UISpawn.m_UISpawn1.transform.FindChild("Label_Star").gameObject.GetComponent<UILabel>();

            tempLabel.text =
                    buyCash + cStringTable.GetInstance().GetUIStringByIndex(13)
                        + " + " + buyCoin + cStringTable.GetInstance().GetUIStringByIndex(14)
                        + cStringTable.GetInstance().GetUIStringByIndex(15);
        }
    }
}
    #endregion
