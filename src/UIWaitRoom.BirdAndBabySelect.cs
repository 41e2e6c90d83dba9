/*
 * Builds and switches the selection panels for the player's birds and babies, plus the bird book
 * detail view. The tab setters show or hide each tab's paired button and layer objects so the
 * chosen tab's button is hidden and its layer shown. They then store the chosen tab in a field and
 * call a list builder. SetSelectBirdList rebuilds the bird grid from Character's bird list and
 * writes the remaining nest count. The Open methods set m_eStatus, show one panel and hide the
 * center, shop, life bar and money views, and the Close methods bring views back.
 * OpenSelectBirdBook fills the book detail view from GlobalGameData, and a sharing path loads an
 * image and then posts it.
 */
using UnityEngine;

public partial class UIWaitRoom {
    #region Public Menuseet Functions
    /// <summary>
    /// Rebuilds the bird grid and nest counter. Old grid children are destroyed, then one list item
    /// is created per bird that passes the tab filter on br_unique_yn. SelectCount is subtracted
    /// from the slot size to give the counter. Example with slot size "10" and birds N, N, Y: All
    /// shows all three and the counter reads 10 - 2 = 8. Buy shows the two N birds and also reads
    /// 8. Safe counts the two N birds without showing them, shows only the Y bird, and reads 8.
    /// </summary>
    public void SetSelectBirdList(eBirdSelect eType, bool bReset) {
        int SelectCount = 0;
        GameObject uiMyCharacterObject = null;
        int Count = Character.GetInstance().m_stCharacterInfo.m_MyBirdList.Count;
        // If the prefab cannot be loaded the method returns before anything is cleared, so the old
        // list, counter and relay buttons stay as they were.
        uiMyCharacterObject = (GameObject)Resources.Load("Prefabs/Ui/List/MyCharacter_list_group");
        if(uiMyCharacterObject == null) {
            return;
        }
        //기존에 있던 리스트는 삭제 한다.
        for(int i = m_UIBirdSelect.m_UIBirdSelectGrid.transform.childCount-1; i >= 0; i--) {
            Transform child = m_UIBirdSelect.m_UIBirdSelectGrid.transform.GetChild(i);
            GameObject.Destroy(child.gameObject);
            child = null;
        }
        // Asks the NGUI grid to lay its children out again, so the items parented below are
        // positioned once the grid next updates.
        m_UIBirdSelect.m_UIBirdSelectGrid.GetComponent<UIGrid>().repositionNow = true;
        for(int i = 0; i < Count; i++) {
            CBirdListInfoData info = Character.GetInstance().m_stCharacterInfo.m_MyBirdList[i];
            // Buy skips birds flagged "Y". Safe counts "N" birds and skips them. All shows every
            // bird and counts the "N" ones.
            if(eType == eBirdSelect.eBirdSelect_Buy) {
                if(info.br_unique_yn == "Y") {
                    continue;
                }
                SelectCount++;
            } else if(eType == eBirdSelect.eBirdSelect_Safe) {
                if(info.br_unique_yn == "N") {
                    SelectCount++;
                    continue;
                }
            } else {
                if(info.br_unique_yn == "N") {
                    SelectCount++;
                }
            }

            GameObject uiMyCharacter = (GameObject)Object.Instantiate(uiMyCharacterObject);
            // Reparenting keeps the world transform, so the local scale and position are reset
            // afterwards to sit the item cleanly in the grid.
            uiMyCharacter.transform.parent = m_UIBirdSelect.m_UIBirdSelectGrid.transform;
            uiMyCharacter.transform.localScale = new Vector3(1f, 1f, 1f);
            uiMyCharacter.transform.localPosition = new Vector3(0f, 0f, 0f);
            // The item keeps its position in m_MyBirdList and the bird data itself, so later
            // handlers on the item can find the bird again.
            uiMyCharacter.GetComponent<cEnchantBaby>().m_iIndexInList = i;
            uiMyCharacter.GetComponent<cEnchantBaby>().m_BirdInfo = Character.GetInstance().m_stCharacterInfo.m_MyBirdList[i];
            CBirdListInfoData info2 = Character.GetInstance().m_stCharacterInfo.m_MyBirdList[i];
            uiMyCharacter.name = "Bird_" + info2.br_code_sid;
            int iTotalcount = 0;
            // Child objects are matched by name. iTotalcount counts matches of the five labelled
            // parts; Class_A matches do not add to it. The loop stops once the count reaches six.
            Transform[] myTransform = uiMyCharacter.gameObject.GetComponentsInChildren<Transform>();
            foreach(Transform names in myTransform) {
                if(names.name == "MyBird") {
                    iTotalcount+=1;
                    // The sprite name follows the same "Bird_" + sid pattern as the item's name.
                    // MakePixelPerfect resets the sprite to its native size before the 1.2 factor
                    // is applied, so a native scale of 1 becomes 1.2.
                    names.gameObject.GetComponent<UISprite>().spriteName = "Bird_" + info2.br_code_sid;
                    names.gameObject.GetComponent<UISprite>().MakePixelPerfect();
                    Vector3 updateScale = names.gameObject.transform.localScale;
                    updateScale *= 1.2f;
                    names.gameObject.transform.localScale = updateScale;
                } else if(names.name == "Label_Character_Name") {
                    iTotalcount+=1;

                    //이름
                    names.gameObject.GetComponent<UILabel>().text = GlobalGameData.GetInstance().GetBirdNameBYSID(info2.br_sid);
                } else if(names.name == "Label_Character_Lv") {
                    iTotalcount+=1;
                    names.gameObject.GetComponent<UILabel>().text = "Lv." + info2.br_level;
                } else if(names.name =="Sellect") {
                    iTotalcount+=1;
                    // The selection marker is shown only on the item whose br_sid equals the
                    // character's current BirdIndex written as a string.
                    if(Character.GetInstance().BirdIndex.ToString() == info2.br_sid) {
                        names.gameObject.SetActive(true);
                    } else {
                        names.gameObject.SetActive(false);
                    }
                } else if(names.name == "Icon_Relay") {
                    iTotalcount+=1;
                    // The relay icon is stored on the item so it can be switched on or off later
                    // without searching the children again.
                    uiMyCharacter.GetComponent<cEnchantBaby>().m_oRelay = names.gameObject;
                    if(Character.GetInstance().m_stCharacterInfo.m_sRelayBird == info2.br_sid) {
                        names.gameObject.SetActive(true);
                    } else {
                        names.gameObject.SetActive(false);
                    }
                } else if(names.name == "Class_A") {
                    // Grades "0" to "4" map to classes D, C, B, A and S. Any other value leaves
                    // the sprite name empty.
                    string gradeSpriteName = string.Empty;
                    if(info2.br_grade == "0") {
                        gradeSpriteName = "icon_class_d";
                    } else if(info2.br_grade == "1") {
                        gradeSpriteName = "icon_class_c";
                    } else if(info2.br_grade == "2") {
                        gradeSpriteName = "icon_class_b";
                    } else if(info2.br_grade == "3") {
                        gradeSpriteName = "icon_class_a";
                    } else if(info2.br_grade == "4") {
                        gradeSpriteName = "icon_class_s";
                    }
                    names.gameObject.GetComponent<UISprite>().spriteName = gradeSpriteName;
                }

                if(iTotalcount == 6) break;
            }
        }

        // FindChild throws if "Label_Nest_Counter" is missing. Convert.ToInt32 turns a null slot
        // size into 0 and throws on text that is not a number. The counter can go negative when
        // more birds are counted than there are slots.
        GameObject labelSelectCount = m_UIBirdSelect.m_UIBirdSelectMain.transform.FindChild("Label_Nest_Counter").gameObject;
        UILabel selectNestLabel = labelSelectCount.GetComponent<UILabel>();
        int MaxBirdCount = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sBirdSlotSize) - SelectCount;
        selectNestLabel.text = MaxBirdCount.ToString();


        // 릴레이
        bool bSelectRelay = GlobalGameData.GetInstance().m_bSelectRelay;
        // In relay mode the relay title and cancel button replace the relay button and the
        // character title. Otherwise the normal pair is shown.
        if(bSelectRelay) {
            m_UIBirdSelect.m_UIRelayBtn.SetActive(false);
            m_UIBirdSelect.m_UIRelayTitle.SetActive(true);
            m_UIBirdSelect.m_UIRelayCancelBtn.SetActive(true);
            m_UIBirdSelect.m_UICharacterTitle.SetActive(false);
        } else {
            m_UIBirdSelect.m_UIRelayBtn.SetActive(true);
            m_UIBirdSelect.m_UIRelayTitle.SetActive(false);
            m_UIBirdSelect.m_UIRelayCancelBtn.SetActive(false);
            m_UIBirdSelect.m_UICharacterTitle.SetActive(true);
        }
    }

    /// <summary>
    /// Returns a fixed sprite scale for a bird id string, grouped by the existing letter comments.
    /// Any id not listed keeps the default of (100, 100, 1). For example, "16" gives (80, 120, 1)
    /// and "25" gives (125, 110, 1).
    /// </summary>
    private Vector3 GetRankBirdScale(string sbirdname) {
        Vector3 updateScale = new Vector3(100f, 100f, 1f);
        switch(sbirdname) {
            case "16":
            updateScale = new Vector3(80f, 120f, 1f);
            break;

            //A
            case "1":
            case "2":
            case "3":
            case "4":
            case "7":
            case "10":
            case "13":
            case "19":
            case "21":
            case "26":
            updateScale = new Vector3(100f, 110f, 1f);
            break;

            //B
            case "5":
            case "8":
            case "11":
            case "12":
            case "23":
            updateScale = new Vector3(100f, 120f, 1f);
            break;

            //C,S
            case "6":
            case "9":
            case "14":
            case "15":
            case "17":
            case "18":
            case "20":
            case "22":
            case "24":
            case "27":
            case "28":
            case "29":
            case "33":
            case "34":
            case "37":
            updateScale = new Vector3(120f, 115f, 1f);
            break;
            //D
            case "25":
            case "30":
            case "31":
            updateScale = new Vector3(125f, 110f, 1f);
            break;
        }
        return updateScale;
    }

    /// <summary>
    /// Opens the baby panel from the shop side. It remembers the slot in m_iSlotID, hides the life
    /// bar, money and shop views, and opens on the All tab.
    /// </summary>
    public void OpenBabySelect(int iSlot) {
        m_iSlotID = iSlot;
        m_eStatus = eWaitRoomStatus.eWaitRoomStatus_BabySelect;
        m_UIBabySelect.m_UIBabySelectMain.SetActive(true);

        m_UILifeBar.m_UILifeBarMain.SetActive(false);
        m_UITopTitle.m_UITopMoney.SetActive(false);

        m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom.SetActive(false);
        m_UIShopRoom.m_UIShopMain.SetActive(false);
        // 모두
        SetBabySelect(eBabySelect.eBabySelect_All);
    }

    /// <summary>
    /// Same as OpenBabySelect, but opened from the waiting room. It hides the waiting room views
    /// and the whole top title instead of the shop views.
    /// </summary>
    public void OpenBabyWaitroomSelect(int iSlot) {
        m_iSlotID = iSlot;
        m_eStatus = eWaitRoomStatus.eWaitRoomStatus_BabySelect;
        m_UIBabySelect.m_UIBabySelectMain.SetActive(true);

        m_UILifeBar.m_UILifeBarMain.SetActive(false);
        m_UITopTitle.m_UITopMoney.SetActive(false);

        m_UICenter.m_UICenterUIWaitRoom.m_UICenterUIWaitRoom.SetActive(false);
        m_UIWaitRoom.m_UIWaitRoomMain.SetActive(false);

        m_UITopTitle.m_UITopMain.SetActive(false);
        // 모두
        SetBabySelect(eBabySelect.eBabySelect_All);
    }

    /// <summary>
    /// Clears m_bBuySelectBaby before showing the book. m_bOpenBookType decides which selection
    /// panel is hidden, and CloseBirdBook reads the same flag to show that panel again.
    /// </summary>
    public void OpenBirdBook() {
        m_bBuySelectBaby = false;

        m_eStatus = eWaitRoomStatus.eWaitRoomStatus_BirdBook;
        m_UIBirdBook.m_UIBirdSelectMain.SetActive(true);
        m_UITopTitle.m_UITopMoney.SetActive(false);
        m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom.SetActive(false);
        m_UIShopRoom.m_UIShopMain.SetActive(false);
        m_UILifeBar.m_UILifeBarMain.SetActive(false);
        if(m_bOpenBookType) {
            // 펫 도감
            m_UIBirdSelect.m_UIBirdSelectMain.SetActive(false);
        } else {
            // 각성 도감
            m_UIBabySelect.m_UIBabySelectMain.SetActive(false);
        }
        m_UIShopRoom.m_UIShopMain.SetActive(false);

        m_UIBirdBook.m_UIBirdSelectMain.SetActive(true);
        SetSelectBirdBook();
    }
    /// <summary>
    /// Shows the network waiting indicator before asking the network singleton for bird prices.
    /// </summary>
    public void SendBirdPrice() {
        m_UINetworkWaiting.SetActive(true);
        cGameNetwork.GetInstance().BirdPrice();
    }

    /// <summary>
    /// The image loader is looked up once on the "KakaoStory" object and then cached.
    /// GameObject.Find returns null when no active object has that name, and the GetComponent call
    /// would then throw.
    /// </summary>
    public void PostKakaoStory_BirdInfo() {
        if(m_hImageLoader == null) {
            m_hImageLoader = GameObject.Find("KakaoStory").GetComponent<ImageLoader>();
        }

        // 이미지 로드
        m_hImageLoader.SetCompleteEvent(
                new OnLoadImageComplete(OnLoadBirdImgInfo) );
        m_hImageLoader.SetImagePath("http://www.gamepublisher.example/uploads/game_thumb.jpg",
                "", 300, 300, false);
        m_hImageLoader.LoadImage();
    }

    private void OnLoadBirdImgInfo() {
        // Posts the cached file of the loaded image with fixed text and item id, and passes the
        // two handlers below for success and failure.
        string cachedPath = m_hImageLoader.GetCacheFilePath();
        KakaoNativeExtension.Instance.PostToKakaoStory(
                "Hello~ http://www.naver.com/ ",
                cachedPath,
                "itemid=03",
                new KakaoResponseHandler.delegatePostStoryComplete(onPostStoryComplete),
                new KakaoResponseHandler.delegatePostStoryError(onPostStoryError)
        );
    }

    // 스토리 포스팅이 정상적으로 된 경우
    private void onPostStoryComplete() {
        KakaoNativeExtension.Instance.ShowAlertMessage("Complete post story!");
    }

    /// <summary>
    /// Only the message text is shown to the player; status is not used.
    /// </summary>
    private void onPostStoryError(string status, string message) {
        KakaoNativeExtension.Instance.ShowAlertMessage(message);
    }

    /// <summary>
    /// Same panel switching as OpenBirdBook, but m_bBuySelectBaby is left as it is.
    /// </summary>
    public void OpenBirdBookDirect() {
        m_UIBirdBook.m_UIBirdSelectMain.SetActive(true);
        m_UITopTitle.m_UITopMoney.SetActive(false);
        m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom.SetActive(false);
        m_UIShopRoom.m_UIShopMain.SetActive(false);
        m_UILifeBar.m_UILifeBarMain.SetActive(false);
        m_eStatus = eWaitRoomStatus.eWaitRoomStatus_BirdBook;

        if(m_bOpenBookType) {
            // 펫 도감
            m_UIBirdSelect.m_UIBirdSelectMain.SetActive(false);
        } else {
            // 각성 도감
            m_UIBabySelect.m_UIBabySelectMain.SetActive(false);
        }

        m_UIShopRoom.m_UIShopMain.SetActive(false);
        m_UIBirdBook.m_UIBirdSelectMain.SetActive(true);
        SetSelectBirdBook();
    }

    /// <summary>
    /// Fills the book detail view for entry iIndex of m_SelectBabyList. br_code_sid is parsed as an
    /// int and used one-based, so sid "1" reads BIRD_DATA[0]. A sid that is not a number throws,
    /// and a sid out of range throws.
    /// </summary>
    public void OpenSelectBirdBook(int iIndex) {
        CBirdPriceInfoResultData PriceInfo = GlobalGameData.GetInstance().m_SelectBabyList[iIndex];
        int iBabyIndex = System.Convert.ToInt32(PriceInfo.br_code_sid);
        cBirdInfoData info = GlobalGameData.GetInstance().m_BirdInfoList.BIRD_DATA[iBabyIndex-1];

        if(m_sSelectBirdIndex != null) {
            m_sSelectBirdIndex = null;
        }
        m_sSelectBirdIndex = PriceInfo;
        // 이름 가져오기.
        m_sSelectBirdIndex.br_code_name = (string)info.br_code_name;

        string BabyName = "Bird_" + (string)info.br_code_sid;
        m_UIBirdBook.m_UIBirdSelectMain.transform.FindChild("BookCharacterInfo").FindChild("MyBird").gameObject.GetComponent<UISprite>().spriteName = BabyName;
        m_UIBirdBook.m_UIBirdSelectMain.transform.FindChild("BookCharacterInfo").FindChild("MyBird").gameObject.GetComponent<UISprite>().MakePixelPerfect();
        Vector3 updateScale = m_UIBirdBook.m_UIBirdSelectMain.transform.FindChild("BookCharacterInfo").FindChild("MyBird").localScale;
        // MakePixelPerfect has just reset the sprite to its native size, so the book shows the
        // bird at 1.5 times that size.
        updateScale *= 1.5f;
        m_UIBirdBook.m_UIBirdSelectMain.transform.FindChild("BookCharacterInfo").FindChild("MyBird").localScale = updateScale;

        m_UIBirdBook.m_UIBirdSelectMain.transform.FindChild("BookCharacterInfo").FindChild("Label_Name").gameObject.GetComponent<UILabel>().text = (string)info.br_code_name;
        UILabel Message2 = m_UIBirdBook.m_UIBirdSelectMain.transform.FindChild("BookCharacterInfo").FindChild("Label_Message2").gameObject.GetComponent<UILabel>();
        cBirdInfoData birdInfo = GlobalGameData.GetInstance().GetBirdInfoDataBySID((string)info.br_code_sid);
        Message2.text = (string)birdInfo.br_desc;
        // 각성전, 각성후
        string SpriteNameBefore = "baby" + (string)info.br_code_sid + "_1";
        // The atlas returns null when it has no sprite by that name. In that case the picture
        // falls back to "baby1_1" so the sprite is never left unnamed.
        var sprite = m_UIBirdBook.m_UIBirdSelectMain.transform.FindChild("BookCharacterInfo").FindChild("Bird_Baby1").GetComponent<UISprite>().atlas.GetSprite(SpriteNameBefore);
        if(sprite == null) {
            SpriteNameBefore = "baby1_1";
        }
        m_UIBirdBook.m_UIBirdSelectMain.transform.FindChild("BookCharacterInfo").FindChild("Bird_Baby1").GetComponent<UISprite>().spriteName = SpriteNameBefore;

        // A star price of "0" clears the price label and hides the buy button. Any other price is
        // shown with UI string 13 appended and the buy button shown.
        if(PriceInfo.br_code_star == "0") {
            m_UIBirdBook.m_UIBirdSelectMain.transform.FindChild("BookCharacterInfo").FindChild("Label_Price").gameObject.GetComponent<UILabel>().text = string.Empty;
            m_UIBirdBook.m_UIBirdSelectMain.transform.FindChild("BookCharacterInfo").FindChild("Btn_Buy").gameObject.SetActive(false);
        } else {
            string BirdPrice = PriceInfo.br_code_star + cStringTable.GetInstance().GetUIStringByIndex(13);
            m_UIBirdBook.m_UIBirdSelectMain.transform.FindChild("BookCharacterInfo").FindChild("Label_Price").gameObject.GetComponent<UILabel>().text = BirdPrice;
            m_UIBirdBook.m_UIBirdSelectMain.transform.FindChild("BookCharacterInfo").FindChild("Btn_Buy").gameObject.SetActive(true);
        }

        // 옵션 부분. 펫 or 각성 상태 숫자
        string OptionInfo = string.Empty;
        // An option id of "0" means no option, so the label is cleared. Any other id is looked up
        // and its Korean name is shown.
        if((string)birdInfo.br_code_option != "0") {
            cBirdOptionData OptionData = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID((string)birdInfo.br_code_option);
            OptionInfo = OptionData.br_option_name_ko;
        } else {
            OptionInfo = string.Empty;
        }
        m_UIBirdBook.m_UIBirdSelectMain.transform.FindChild("BookCharacterInfo").FindChild("Status").FindChild("Status2").gameObject.GetComponent<UILabel>().text = OptionInfo;

        // Same rule for the pet option, which fills Status1 while the main option above fills
        // Status2.
        if((string)birdInfo.br_code_pet_option1 != "0") {
            cBirdOptionData OptionData = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID((string)birdInfo.br_code_pet_option1);
            OptionInfo = OptionData.br_option_name_ko;
        } else {
            OptionInfo = string.Empty;
        }
        m_UIBirdBook.m_UIBirdSelectMain.transform.FindChild("BookCharacterInfo").FindChild("Status").FindChild("Status1").gameObject.GetComponent<UILabel>().text = OptionInfo;
    }

    /// <summary>
    /// Restores whatever opened the book. When m_bOpenBookType is set, a direct opening returns to
    /// the shop and otherwise to the bird panel. When it is not set, the baby panel returns. It
    /// also resets the pending notice confirm type.
    /// </summary>
    public void CloseBirdBook() {
        m_UIBirdBook.m_UIBirdSelectMain.SetActive(false);
        if(m_bOpenBookType) {
            // 펫
            if(m_bDirectOpenBirdBook) {
                SetShopRoom();
            } else {
                // 펫 도감
                m_UIBirdSelect.m_UIBirdSelectMain.SetActive(true);
            }
        } else {
            //각성
            m_UIBabySelect.m_UIBabySelectMain.SetActive(true);
        }
        m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_None;
    }
    public void CloseBirdBookOption() {

    }

    /// <summary>
    /// Opens the bird panel from the shop side on the All tab. It uses the same BabySelect status
    /// value as the baby panel.
    /// </summary>
    public void OpenBirdSelect() {
        m_eStatus = eWaitRoomStatus.eWaitRoomStatus_BabySelect;
        m_UIBirdSelect.m_UIBirdSelectMain.SetActive(true);

        m_UILifeBar.m_UILifeBarMain.SetActive(false);
        m_UITopTitle.m_UITopMoney.SetActive(false);

        m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom.SetActive(false);
        m_UIShopRoom.m_UIShopMain.SetActive(false);
        // 모두
        SetBirdSelect(eBirdSelect.eBirdSelect_All, true);
    }

    /// <summary>
    /// Waiting room version of OpenBirdSelect. It hides the top title and the waiting room views
    /// instead of the shop views.
    /// </summary>
    public void OpenWaitroomBirdSelect() {
        m_eStatus = eWaitRoomStatus.eWaitRoomStatus_BabySelect;
        m_UIBirdSelect.m_UIBirdSelectMain.SetActive(true);

        m_UITopTitle.m_UITopMain.SetActive(false);

        m_UICenter.m_UICenterUIWaitRoom.m_UICenterUIWaitRoom.SetActive(false);
        m_UIWaitRoom.m_UIWaitRoomMain.SetActive(false);

        m_UILifeBar.m_UILifeBarMain.SetActive(false);
        // 모두
        SetBirdSelect(eBirdSelect.eBirdSelect_All, true);
    }
    public void CloseSelectBaby() {
        m_UIBabySelect.m_UIBabySelectMain.SetActive(false);
    }

    public void CloseSelectBird() {
        // Relay mode is switched off here, so the next SetSelectBirdList shows the normal buttons.
        GlobalGameData.GetInstance().m_bSelectRelay = false;
        if(GlobalGameData.GetInstance().m_bOpenBirdOptionType) {
            m_UIBirdSelect.m_UIBirdSelectMain.SetActive(false);
            m_UIBabySelect.m_UIBabySelectMain.SetActive(false);
        } else {
            m_UIBirdSelect.m_UIBirdSelectMain.SetActive(false);
            m_UIBabySelect.m_UIBabySelectMain.SetActive(false);
        }

        // Updates the level label of the selected bird once the panels are closed.
        RefreshShopMyBird();
    }

    /// <summary>
    /// GameObject.Find only finds active objects, so both center views are switched on for the
    /// lookup of "MyCharacter_Lv" and switched off again afterwards. The label gets the level of
    /// the bird matching Character.BirdIndex.
    /// </summary>
    private void RefreshShopMyBird() {
        m_UICenter.m_UICenterUIWaitRoom.m_UICenterUIWaitRoom.SetActive(true);
        m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom.SetActive(true);

        int BirdIndex = (int)Character.GetInstance().BirdIndex;
        CBirdListInfoData info = GlobalGameData.GetInstance().GetBirdInfoBYSID(BirdIndex.ToString());
        GameObject.Find("MyCharacter_Lv").GetComponent<UILabel>().text = "Lv. " + info.br_level;

        m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom.SetActive(false);
        m_UICenter.m_UICenterUIWaitRoom.m_UICenterUIWaitRoom.SetActive(false);
    }

    /// <summary>
    /// Switches the baby tabs and stores the tab, then usually rebuilds the pet list. If only
    /// m_bNewBaby is set, the rebuild is skipped. If m_bLevelUp is set, or neither flag is set, the
    /// list is rebuilt. Both flags are cleared in every case.
    /// </summary>
    public void SetBabySelect(eBabySelect eType) {
        switch(eType) {
            // 모두
        case eBabySelect.eBabySelect_All:
            m_UIBabySelect.m_UIBabySelectAllBtn.SetActive(false);
            m_UIBabySelect.m_UIBabySelectAllLayer.SetActive(true);

            m_UIBabySelect.m_UIBabySelectSafeBtn.SetActive(true);
            m_UIBabySelect.m_UIBabySelectSafeLayer.SetActive(false);

            m_UIBabySelect.m_UIBabySelectBuyBtn.SetActive(true);
            m_UIBabySelect.m_UIBabySelectBuyLayer.SetActive(false);

            break;
            // 각성
        case eBabySelect.eBabySelect_Safe:
        m_UIBabySelect.m_UIBabySelectAllBtn.SetActive(true);
        m_UIBabySelect.m_UIBabySelectAllLayer.SetActive(false);

        m_UIBabySelect.m_UIBabySelectSafeBtn.SetActive(false);
        m_UIBabySelect.m_UIBabySelectSafeLayer.SetActive(true);

            m_UIBabySelect.m_UIBabySelectBuyBtn.SetActive(true);
            m_UIBabySelect.m_UIBabySelectBuyLayer.SetActive(false);
            break;
            // 펫
        case eBabySelect.eBabySelect_Buy:
        m_UIBabySelect.m_UIBabySelectAllBtn.SetActive(true);
        m_UIBabySelect.m_UIBabySelectAllLayer.SetActive(false);

        m_UIBabySelect.m_UIBabySelectSafeBtn.SetActive(true);
        m_UIBabySelect.m_UIBabySelectSafeLayer.SetActive(false);

        m_UIBabySelect.m_UIBabySelectBuyBtn.SetActive(false);
        m_UIBabySelect.m_UIBabySelectBuyLayer.SetActive(true);

            break;
        }
        m_eBabySelect = eType;
        if(m_bNewBaby || m_bLevelUp) {
            //새로 받았을경우면 뷰페이지는 갱신하지 않는다.
            if(m_bLevelUp) {
                SetSelectPetList(eType);
            }
            m_bNewBaby = false;
            m_bLevelUp = false;
        } else {
            m_bNewBaby = false;
            m_bLevelUp = false;
            SetSelectPetList(eType);
        }
    }

    /// <summary>
    /// Same tab switching and stored tab as SetBabySelect, but the pet list is not rebuilt and the
    /// new baby and level up flags are left untouched.
    /// </summary>
    public void SetBabySelectonly(eBabySelect eType) {
        switch(eType) {
            // 모두
        case eBabySelect.eBabySelect_All:
            m_UIBabySelect.m_UIBabySelectAllBtn.SetActive(false);
            m_UIBabySelect.m_UIBabySelectAllLayer.SetActive(true);

            m_UIBabySelect.m_UIBabySelectSafeBtn.SetActive(true);
            m_UIBabySelect.m_UIBabySelectSafeLayer.SetActive(false);

            m_UIBabySelect.m_UIBabySelectBuyBtn.SetActive(true);
            m_UIBabySelect.m_UIBabySelectBuyLayer.SetActive(false);

            break;
            // 각성
        case eBabySelect.eBabySelect_Safe:
        m_UIBabySelect.m_UIBabySelectAllBtn.SetActive(true);
        m_UIBabySelect.m_UIBabySelectAllLayer.SetActive(false);

        m_UIBabySelect.m_UIBabySelectSafeBtn.SetActive(false);
        m_UIBabySelect.m_UIBabySelectSafeLayer.SetActive(true);

            m_UIBabySelect.m_UIBabySelectBuyBtn.SetActive(true);
            m_UIBabySelect.m_UIBabySelectBuyLayer.SetActive(false);
            break;
            // 펫
        case eBabySelect.eBabySelect_Buy:
        m_UIBabySelect.m_UIBabySelectAllBtn.SetActive(true);
        m_UIBabySelect.m_UIBabySelectAllLayer.SetActive(false);

        m_UIBabySelect.m_UIBabySelectSafeBtn.SetActive(true);
        m_UIBabySelect.m_UIBabySelectSafeLayer.SetActive(false);

        m_UIBabySelect.m_UIBabySelectBuyBtn.SetActive(false);
        m_UIBabySelect.m_UIBabySelectBuyLayer.SetActive(true);

            break;
        }
        m_eBabySelect = eType;
    }

    /// <summary>
    /// Switches the shop tabs for stars, coins and wings in the same button and layer pattern,
    /// stores the type in m_eCurShopType and rebuilds the shop list.
    /// </summary>
    public void SetShopSelect(eShopSelect eType) {
        switch(eType) {
            // 깃털
        case eShopSelect.eShopSelect_Star:
            m_UIShopSelect.m_UIShopSelectStarBtn.SetActive(false);
            m_UIShopSelect.m_UIShopSelectStarLayer.SetActive(true);

            m_UIShopSelect.m_UIShopSelectCoinBtn.SetActive(true);
            m_UIShopSelect.m_UIShopSelectCoinLayer.SetActive(false);

            m_UIShopSelect.m_UIShopSelectWingBtn.SetActive(true);
            m_UIShopSelect.m_UIShopSelectWingLayer.SetActive(false);
            break;
            // 동전
        case eShopSelect.eShopSelect_Coin:
            m_UIShopSelect.m_UIShopSelectStarBtn.SetActive(true);
            m_UIShopSelect.m_UIShopSelectStarLayer.SetActive(false);

            m_UIShopSelect.m_UIShopSelectCoinBtn.SetActive(false);
            m_UIShopSelect.m_UIShopSelectCoinLayer.SetActive(true);

            m_UIShopSelect.m_UIShopSelectWingBtn.SetActive(true);
            m_UIShopSelect.m_UIShopSelectWingLayer.SetActive(false);
            break;
            // 날개
        case eShopSelect.eShopSelect_Wing:
            m_UIShopSelect.m_UIShopSelectStarBtn.SetActive(true);
            m_UIShopSelect.m_UIShopSelectStarLayer.SetActive(false);

            m_UIShopSelect.m_UIShopSelectCoinBtn.SetActive(true);
            m_UIShopSelect.m_UIShopSelectCoinLayer.SetActive(false);

            m_UIShopSelect.m_UIShopSelectWingBtn.SetActive(false);
            m_UIShopSelect.m_UIShopSelectWingLayer.SetActive(true);
            break;
        }

        m_eCurShopType = eType;
        SetSelectShopList(eType);
    }

    /// <summary>
    /// Switches the bird tabs, stores the tab in m_eBirdSelect, and rebuilds the grid through
    /// SetSelectBirdList with the same type and bReset.
    /// </summary>
    public void SetBirdSelect(eBirdSelect eType, bool bReset) {
        switch(eType) {
            // 모두
        case eBirdSelect.eBirdSelect_All:
            m_UIBirdSelect.m_UIBirdSelectAllBtn.SetActive(false);
            m_UIBirdSelect.m_UIBirdSelectAllLayer.SetActive(true);

            m_UIBirdSelect.m_UIBirdSelectSafeBtn.SetActive(true);
            m_UIBirdSelect.m_UIBirdSelectSafeLayer.SetActive(false);

            m_UIBirdSelect.m_UIBirdSelectBuyBtn.SetActive(true);
            m_UIBirdSelect.m_UIBirdSelectBuyLayer.SetActive(false);

            break;
            // 초급둥이
        case eBirdSelect.eBirdSelect_Safe:
        m_UIBirdSelect.m_UIBirdSelectAllBtn.SetActive(true);
        m_UIBirdSelect.m_UIBirdSelectAllLayer.SetActive(false);

        m_UIBirdSelect.m_UIBirdSelectSafeBtn.SetActive(false);
        m_UIBirdSelect.m_UIBirdSelectSafeLayer.SetActive(true);

            m_UIBirdSelect.m_UIBirdSelectBuyBtn.SetActive(true);
            m_UIBirdSelect.m_UIBirdSelectBuyLayer.SetActive(false);
            break;
            // 영웅둥이
        case eBirdSelect.eBirdSelect_Buy:
        m_UIBirdSelect.m_UIBirdSelectAllBtn.SetActive(true);
        m_UIBirdSelect.m_UIBirdSelectAllLayer.SetActive(false);

        m_UIBirdSelect.m_UIBirdSelectSafeBtn.SetActive(true);
        m_UIBirdSelect.m_UIBirdSelectSafeLayer.SetActive(false);

        m_UIBirdSelect.m_UIBirdSelectBuyBtn.SetActive(false);
        m_UIBirdSelect.m_UIBirdSelectBuyLayer.SetActive(true);

            break;
        }

        m_eBirdSelect = eType;
        SetSelectBirdList(eType, bReset);
    }

    #endregion
}
