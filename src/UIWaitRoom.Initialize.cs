/*
 * Builds the wait-room screen's cached view state by resolving scene GameObjects and UI components
 * by name into the class's grouping fields, hiding the secondary windows, then starting the data
 * requests that fill them. Lookups use GameObject.Find, which returns only active objects, so each
 * object is fetched before it or a parent is switched off, and that find-then-hide order runs
 * through the whole method. Flags on the GlobalGameData and Character singletons carry state
 * between calls. m_bStartNight decides whether ranking and bird data are requested again or
 * rebuilt from held data, and m_bInitWaitRoom, set last, lets later calls skip the bird list
 * request.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class UIWaitRoom {
    /// <summary>
    /// Needs the wait-room scene objects to be active when it runs. A name that GameObject.Find
    /// cannot see gives null, and the next member access throws NullReferenceException, which stops
    /// the remaining setup, including the network requests at the end.
    /// </summary>
    public void Initialize() {
		// Mode flags and m_eStatus are reset on every call, so a second Initialize starts from the
		// main status whatever state was left earlier.
		m_bInviteList = false;
		m_bChangeBird = true;
		m_bChangeBirdShop = true;
		m_eStatus = eWaitRoomStatus.eWaitRoomStatus_Main;

		// The guest flag is cleared unconditionally each time this screen is initialized.
		GlobalGameData.GetInstance().bGuestLogin = false;

		//친구오브젝트 로딩.
		m_oRankingObject = (GameObject)Resources.Load("Prefabs/Ui/List/WaitRoom_FriendList");
		// Resources.Load returns null when no asset exists at the path, and the cast keeps that
		// null; nothing in this method checks either result.
		m_oInviteObject = (GameObject)Resources.Load("Prefabs/Ui/List/Invite_FriendList");

		// Convert.ToInt32 on a string gives 0 for null and throws FormatException for non-numeric
		// text, so the stored bird ID must be a plain integer string.
		Character.GetInstance().BirdIndex = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sBirdID);

		//UI의 탑메뉴를 구한다. 
		m_UITopTitle = new stTitleBar();
		// GameObject.Find searches the whole scene by name and returns an active match; all
		// top-bar pieces are looked up before any of them is hidden.
		m_UITopTitle.m_UITopTitleMain = GameObject.Find("UI Root_TopBar");
		//탑 메뉴
		m_UITopTitle.m_UITopMain = GameObject.Find("Top_Menu");
		m_UITopTitle.m_UITopGift = GameObject.Find("TitleBar_GiftBox");
		// The gift, invite, setting and event bars are each hidden right after their own lookup.
		m_UITopTitle.m_UITopGift.SetActive(false);
		m_UITopTitle.m_UITopShopBtn = GameObject.Find("Btn_Menu_Shop");
		m_UITopTitle.m_UITopGiftBtn = GameObject.Find("Btn_Menu_GiftBox");

		m_UITopTitle.m_UITopInvite = GameObject.Find("TitleBar_Invite");
		m_UITopTitle.m_UITopInvite.SetActive(false);
		m_UITopTitle.m_UITopOption = GameObject.Find("TitleBar_Setting");
		m_UITopTitle.m_UITopOption.SetActive(false);
		m_UITopTitle.m_UITopEvent = GameObject.Find("TitleBar_Event");
		m_UITopTitle.m_UITopEvent.SetActive(false);
		m_UITopTitle.m_UITopMoney = GameObject.Find("TitleBar_Money");
		m_UITopTitle.m_UITopCoin = GameObject.Find("TopBar_Heve_Coin").GetComponent<UILabel>();
		m_UITopTitle.m_UITopCash = GameObject.Find("TopBar_Heve_Gem").GetComponent<UILabel>();
		// Hidden only after the coin and gem labels above are resolved, so those lookups still
		// succeed if the labels sit under this bar.
		m_UITopTitle.m_UITopMoney.SetActive(false);

		m_UILifeBar.m_UILifeBarMain = GameObject.Find("LifeBar");
		// Five wing slots. The loop fills indices 0..4 from children with a 1-based suffix; for
		// example, i = 0 reads LifeWing/LifeWing1 and LifeWing/Effect_LifeVanish1.
		m_UILifeBar.m_UILifeWing = new GameObject[5];
		m_UILifeBar.m_UILifeWingVanish = new GameObject[5];

		for(int i =0; i < 5; i++){
			// FindChild walks one level at a time, and a missing level returns null, so the
			// chained call then throws.
			m_UILifeBar.m_UILifeWing[i] = m_UILifeBar.m_UILifeBarMain.transform.FindChild("LifeWing").FindChild("LifeWing" + (i+1)).gameObject;
			m_UILifeBar.m_UILifeWingVanish[i] = m_UILifeBar.m_UILifeBarMain.transform.FindChild("LifeWing").FindChild("Effect_LifeVanish" + (i+1)).gameObject;
			// Only the vanish effects start hidden; the plain wing objects keep their scene state.
			m_UILifeBar.m_UILifeWingVanish[i].SetActive(false);
		}
		m_UILifeBar.m_UILifeTime = GameObject.Find("LifeTime");
		// LifeTime is hidden after lookup, so any later access must go through this stored
		// reference.
		m_UILifeBar.m_UILifeTime.SetActive(false);

		//대기실 정보를 구한다.B
		m_UIWaitRoom = new stWaitRoom();
		// Children of the main window are reached through its transform instead of
		// GameObject.Find, which ties each lookup to this window even though names such as
		// List/Grid repeat under several windows.
		m_UIWaitRoom.m_UIWaitRoomMain = GameObject.Find("Window_WaitRoom");
		m_UIWaitRoom.m_UIWaitRoomGrid = m_UIWaitRoom.m_UIWaitRoomMain.transform.FindChild("WaitRoom_FriendList").FindChild("List").FindChild("Grid").gameObject;

		m_UIWaitRoom.m_UILabelHaveCoin = m_UIWaitRoom.m_UIWaitRoomMain.transform.FindChild("WaitRoom_Right").FindChild("WaitRoom_Coin").FindChild("Heve_Coin").GetComponent<UILabel>();
		m_UIWaitRoom.m_UILabelHaveGem = m_UIWaitRoom.m_UIWaitRoomMain.transform.FindChild("WaitRoom_Right").FindChild("WaitRoom_Gem").FindChild("Heve_Gem").GetComponent<UILabel>();
		m_UIWaitRoom.m_UILabelInveiteDesc = GameObject.Find("Waitroom_LabelInvite").GetComponent<UILabel>();
		m_UIWaitRoom.m_UIAutoBtn = m_UIWaitRoom.m_UIWaitRoomMain.transform.FindChild("WaitRoom_Right").FindChild("Btn_Auto").gameObject;
		m_UIWaitRoom.m_UIAutoBtn2 = m_UIWaitRoom.m_UIWaitRoomMain.transform.FindChild("WaitRoom_Right").FindChild("Btn_Auto1").gameObject;
		m_UIWaitRoom.m_UIEventBtn = m_UIWaitRoom.m_UIWaitRoomMain.transform.FindChild("WaitRoom_Right").FindChild("Btn_Event").FindChild("BtnPumpkin_ani").gameObject;
		m_UIWaitRoom.m_UIEventBtn2 = m_UIWaitRoom.m_UIWaitRoomMain.transform.FindChild("WaitRoom_Right").FindChild("Btn_Event").FindChild("BtnPumpkin").gameObject;
		m_UIWaitRoom.m_UIEventIcon = m_UIWaitRoom.m_UIWaitRoomMain.transform.FindChild("WaitRoom_Right").FindChild("Btn_Shop").FindChild("Event01").gameObject;
		// Only the animated event button is hidden; its static sibling BtnPumpkin and the shop's
		// Event01 icon keep their scene state.
		m_UIWaitRoom.m_UIEventBtn.SetActive(false);

		//상점.
		m_UIShopRoom = new stShopRoom();
		m_UIShopRoom.m_UIShopMain = GameObject.Find("Window_WaitRoom_Shop");
		m_UIShopRoom.m_UINobabyLabel = GameObject.Find("NoBabyLabel");
		m_UIShopRoom.m_UIShopCoin = GameObject.Find("Shop_Coin").GetComponent<UILabel>();
		// Six item slots are found globally as Items1..Items6 (i + 1). Each slot's back panel,
		// random-check mark and description start hidden, and its count label reads "+0", because
		// "+" + 0 concatenates to that string.
		for(int i = 0; i < 6; i++) {
			GameObject _gameObject = GameObject.Find( "Items" + (i+1) );
			m_UIShopRoom.m_UIItemBackSlot[i] = _gameObject.transform.FindChild("ItemSlot_back1").gameObject;
			m_UIShopRoom.m_UIItemBackSlot[i].SetActive(false);
			m_UIShopRoom.m_UIItemRandomCheck[i] = _gameObject.transform.FindChild("RandomCheck").gameObject;
			m_UIShopRoom.m_UIItemRandomCheck[i].SetActive(false);
			m_UIShopRoom.m_UIItemCountLabel[i] = _gameObject.transform.FindChild("Label_Num").gameObject.GetComponent<UILabel>();
			m_UIShopRoom.m_UIItemCountLabel[i].text = "+" + 0;
			m_UIShopRoom.m_UIItemEffectLight[i] = _gameObject.transform.FindChild("EffectLight").gameObject.GetComponent<UISpriteAnimationEx>();
			m_UIShopRoom.m_UIItemEffectStar[i] = _gameObject.transform.FindChild("EffectStar").gameObject.GetComponent<UISpriteAnimationEx>();

			// Descriptions live under the shop window's WaitRoomShop_Right rather than under the
			// Items object, indexed Item_Explain1..6 in the same way.
			m_UIShopRoom.m_UIItemDesc[i] = m_UIShopRoom.m_UIShopMain.transform.FindChild("WaitRoomShop_Right").FindChild("Item_Explain" + (i+1)).gameObject;
			m_UIShopRoom.m_UIItemDesc[i].SetActive(false);
		}
		// The buy message is taken from the shop window's own hierarchy, separate from the object
		// named Panel_Message that is fetched globally further down.
		m_UIShopRoom.m_UIBuyMessage = m_UIShopRoom.m_UIShopMain.transform.FindChild("WaitRoom_Items").FindChild("Panel_Message").gameObject;
		m_UIShopRoom.m_UIBuyMessage.SetActive(false);
		m_UIShopRoom.m_iShopSelectedSlotID = 0;
		// The whole shop window is deactivated only after all of its children have been resolved.
		// From here on, GameObject.Find cannot return anything inside it.
		m_UIShopRoom.m_UIShopMain.SetActive(false);


		//친구초대.
		m_UIInvite = new stInvite();
		m_UIInvite.m_UIInviteMain = GameObject.Find("Window_Invite");
		// The invite and gift windows both contain FriendList/List/Grid, so each grid is reached
		// from its own window root.
		m_UIInvite.m_UIInviteGrid = m_UIInvite.m_UIInviteMain.transform.FindChild("FriendList").FindChild("List").FindChild("Grid").gameObject;
		m_UIInvite.m_UISliderInviteNum = GameObject.Find("ProgressBar_InviteNum").GetComponent<UISlider>();
		m_UIInvite.m_UISliderPlayNum = GameObject.Find("ProgressBar_PlayNum").GetComponent<UISlider>();
		m_UIInvite.m_UIInviteMain.SetActive(false);

		//선물상자
		m_UIGift = new stGiftBox();
		m_UIGift.m_UIGiftMain = GameObject.Find("Window_GiftBox");
		m_UIGift.m_UIGiftGrid = m_UIGift.m_UIGiftMain.transform.FindChild("FriendList").FindChild("List").FindChild("Grid").gameObject;
		m_UIGift.m_UILabelGiftNum = GameObject.Find("Gift_num").GetComponent<UILabel>();
		m_UIGift.m_UISliderGift = GameObject.Find("ProgressBar_Gift_Reward").GetComponent<UISlider>();
		m_UIGift.m_UIGiftMain.SetActive(false);

		//설정.
		m_UIOption = new stOption();
		m_UIOption.m_UIOptionMain = GameObject.Find("Window_Setting");
		m_UIOption.m_UICheckBGM = GameObject.Find("BGM_Checkbox").GetComponent<UIToggle>();
		m_UIOption.m_UICheckSound = GameObject.Find("Sound_Checkbox").GetComponent<UIToggle>();
		m_UIOption.m_UICheckPush = GameObject.Find("Push_Checkbox").GetComponent<UIToggle>();
		m_UIOption.m_UIAppID = GameObject.Find("App_ID").GetComponent<UILabel>();
		m_UIOption.m_UIAppVer = GameObject.Find("App_Ver").GetComponent<UILabel>();
		m_UIOption.m_UIOptionMain.SetActive(false);


		//센터UI정보.
		m_UICenter = new stCenter();
		// m_UICenter holds two nested groups, one for the wait room and one for the shop, and each
		// is filled field by field.
		m_UICenter.m_UICenterUIWaitRoom.m_UICenterUIWaitRoom = GameObject.Find("WaitRoom_MyCharacter");
		m_UICenter.m_UICenterUIWaitRoom.m_UICenterUIMyCharacter = m_UICenter.m_UICenterUIWaitRoom.m_UICenterUIWaitRoom.transform.FindChild("Shop_MyCharacter1").gameObject;

		// 상점UI.-------------------------------------------------------------
		m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom = GameObject.Find("WaitRoom_MyCharacter_Shop");
		//상점 캐릭터들.
		m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot1 = GameObject.Find("BirdBaby_Slot1"); 
		// Each baby slot has three step children, Slot1_1..Slot1_3 and Slot2_1..Slot2_3, read from
		// that slot's transform.
		m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot1Step1 = m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot1.transform.FindChild("Slot1_1").gameObject;
		m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot1Step2 = m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot1.transform.FindChild("Slot1_2").gameObject;
		m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot1Step3 = m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot1.transform.FindChild("Slot1_3").gameObject;

		m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot2 = GameObject.Find("BirdBaby_Slot2"); 
		m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot2Step1 = m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot2.transform.FindChild("Slot2_1").gameObject;
		m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot2Step2 = m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot2.transform.FindChild("Slot2_2").gameObject;
		m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot2Step3 = m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot2.transform.FindChild("Slot2_3").gameObject;

		// These level and name labels are found globally while their slots are still active; the
		// slots are switched off only further down.
		m_UICenter.m_UICenterUIShopRoom.m_UILabelCenterUISlot1Level = GameObject.Find("BirdBaby_Lv1").GetComponent<UILabel>();
		m_UICenter.m_UICenterUIShopRoom.m_UILabelCenterUISlot2Level = GameObject.Find("BirdBaby_Lv2").GetComponent<UILabel>();
		m_UICenter.m_UICenterUIShopRoom.m_UILabelCenterUISlot1Name = GameObject.Find("BirdBaby_Name1").GetComponent<UILabel>();
		m_UICenter.m_UICenterUIShopRoom.m_UILabelCenterUISlot2Name = GameObject.Find("BirdBaby_Name2").GetComponent<UILabel>();
		m_UICenter.m_UICenterUIShopRoom.m_UILabelCenterUIMyLevel = GameObject.Find("MyCharacter_Lv").GetComponent<UILabel>();
		m_UICenter.m_UICenterUIShopRoom.m_UILabelCenterUIMyName = GameObject.Find("MyCharacter_Name").GetComponent<UILabel>();

		m_UICenter.m_UICenterUIShopRoom.m_UICenterUIBubble = GameObject.Find("Bird_SpeechBuble");
		// The cShopSpeechBubble component comes from MyCharacter_Slot, an object separate from the
		// Bird_SpeechBuble GameObject stored just above.
		m_UICenter.m_UICenterUIShopRoom.m_UILabelUIShopBubble = GameObject.Find("MyCharacter_Slot").GetComponent<cShopSpeechBubble>();

		// The level bar and baby objects sit in the center wait-room character subtree but are
		// stored on m_UIWaitRoom, so both groups reference objects from that one subtree.
		GameObject _levelObject = m_UICenter.m_UICenterUIWaitRoom.m_UICenterUIWaitRoom.transform.FindChild("ProgressBar_Level").gameObject;
		m_UIWaitRoom.m_UISliderMyLevel = _levelObject.GetComponent<UISlider>();
		m_UIWaitRoom.m_UILabelMyLevel = _levelObject.transform.FindChild("MyLevel").FindChild("Label_Num").gameObject.GetComponent<UILabel>();
		m_UIWaitRoom.m_UIBaby1 = m_UICenter.m_UICenterUIWaitRoom.m_UICenterUIWaitRoom.transform.FindChild("Shop_Bird_baby").gameObject;
		m_UIWaitRoom.m_UIBaby2 = m_UICenter.m_UICenterUIWaitRoom.m_UICenterUIWaitRoom.transform.FindChild("Shop_Bird_baby1").gameObject;

		// 상점.-------------------------------------------------------------

		//아기새 선택창.
		m_UIBabySelect.m_UIBabySelectMain = GameObject.Find("BirdBaby_Sellect");
		// Each of the three tabs is stored as a button object plus a separate object named with a
		// _Press suffix; the character and charge selectors below follow the same pattern.
		m_UIBabySelect.m_UIBabySelectAllBtn = GameObject.Find("Tab_BirdBaby1");
		m_UIBabySelect.m_UIBabySelectAllLayer = GameObject.Find("Tab_BirdBaby1_Press");

		m_UIBabySelect.m_UIBabySelectSafeBtn = GameObject.Find("Tab_BirdBaby2");
		m_UIBabySelect.m_UIBabySelectSafeLayer = GameObject.Find("Tab_BirdBaby2_Press");

		m_UIBabySelect.m_UIBabySelectBuyBtn = GameObject.Find("Tab_BirdBaby3");
		m_UIBabySelect.m_UIBabySelectBuyLayer = GameObject.Find("Tab_BirdBaby3_Press");
		// The baby selector is hidden only after all three of its tabs have been found.
		m_UIBabySelect.m_UIBabySelectMain.SetActive(false);
		//캐릭터 선택창.
		m_UIBirdSelect.m_UIBirdSelectMain = GameObject.Find("MyCharacter_Sellect");

		m_UIBirdSelect.m_UIBirdSelectAllBtn = GameObject.Find("Tab_Character1");
		m_UIBirdSelect.m_UIBirdSelectAllLayer = GameObject.Find("Tab_Character1_Press");

		m_UIBirdSelect.m_UIBirdSelectSafeBtn = GameObject.Find("Tab_Character2");
		m_UIBirdSelect.m_UIBirdSelectSafeLayer = GameObject.Find("Tab_Character2_Press");

		m_UIBirdSelect.m_UIBirdSelectBuyBtn = GameObject.Find("Tab_Character3");
		m_UIBirdSelect.m_UIBirdSelectBuyLayer = GameObject.Find("Tab_Character3_Press");
		m_UIBirdSelect.m_UIBirdSelectGrid = m_UIBirdSelect.m_UIBirdSelectMain.transform.FindChild("List").FindChild("Grid").gameObject;

		m_UIBirdSelect.m_UIRelayBtn =m_UIBirdSelect.m_UIBirdSelectMain.transform.FindChild("Btn_Select1").gameObject;
		m_UIBirdSelect.m_UIRelayCancelBtn =m_UIBirdSelect.m_UIBirdSelectMain.transform.FindChild("Btn_Select2").gameObject;
		m_UIBirdSelect.m_UIRelayTitle =m_UIBirdSelect.m_UIBirdSelectMain.transform.FindChild("RelayTitle").gameObject;
		m_UIBirdSelect.m_UICharacterTitle =m_UIBirdSelect.m_UIBirdSelectMain.transform.FindChild("CharacterTitle").gameObject;

		m_UIBirdSelect.m_UIBirdSelectMain.SetActive(false);

		// Both baby slots and then their shop container are hidden last, after every label and
		// step child under them has been resolved.
		m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot1.SetActive(false);
		m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot2.SetActive(false);
		m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom.SetActive(false);

		//캐릭터 도감창.
		m_UIBirdBook.m_UIBirdSelectMain = GameObject.Find("Character_Book1");
		// The book grid is three levels below the book window, and each name must match exactly.
		m_UIBirdBook.m_UIBirdSelectGrid = m_UIBirdBook.m_UIBirdSelectMain.transform.FindChild("BookList").FindChild("List").FindChild("Grid").gameObject;

		m_UIBirdBook.m_UIBirdSelectMain.SetActive(false);

		m_UIShopSelect.m_UIShopSelectMain = GameObject.Find("ChargeMoney");

		m_UIShopSelect.m_UIShopSelectStarBtn = GameObject.Find("Tab_Charge1");
		m_UIShopSelect.m_UIShopSelectStarLayer = GameObject.Find("Tab_Charge1_Press");

		m_UIShopSelect.m_UIShopSelectCoinBtn = GameObject.Find("Tab_Charge2");
		m_UIShopSelect.m_UIShopSelectCoinLayer = GameObject.Find("Tab_Charge2_Press");

		m_UIShopSelect.m_UIShopSelectWingBtn = GameObject.Find("Tab_Charge3");
		m_UIShopSelect.m_UIShopSelectWingLayer = GameObject.Find("Tab_Charge3_Press");
		GameObject _listObject = m_UIShopSelect.m_UIShopSelectMain.transform.FindChild("List").gameObject;
		m_UIShopSelect.m_UIShopSelectListMain = _listObject.transform.FindChild("Grid").gameObject;

		// Calling .gameObject on a GameObject returns the same object, so this is a plain
		// GameObject.Find result.
		m_UIShopSelect.m_UIShopSelectFirstPurchase = GameObject.Find("FirstBuy").gameObject;
		
		// Both references are already held, so hiding the charge window before FirstBuy does not
		// affect any lookup.
		m_UIShopSelect.m_UIShopSelectMain.SetActive(false);
		m_UIShopSelect.m_UIShopSelectFirstPurchase.SetActive(false);

		//스폰창.
		m_UISpawn.m_UISpawn1 = GameObject.Find("Panel_Spawn1");
		m_UISpawn.m_UISpawnOn = m_UISpawn.m_UISpawn1.transform.FindChild("ClassGroupOn").gameObject;
		m_UISpawn.m_UISpawnOff = m_UISpawn.m_UISpawn1.transform.FindChild("ClassGroupOff").gameObject;
		// Spawn panel 1 is hidden after its On and Off class groups are fetched; panels 2 and 3
		// have no child lookups.
		m_UISpawn.m_UISpawn1.SetActive(false);

		m_UISpawn.m_UISpawn2 = GameObject.Find("Panel_Spawn2");
		m_UISpawn.m_UISpawn2.SetActive(false);

		m_UISpawn.m_UISpawn3 = GameObject.Find("Panel_Spawn3");
		m_UISpawn.m_UISpawn3.SetActive(false);

		//아기새 옵션창.
		m_UIBabyInfo.m_UIBabyOptionMain = GameObject.Find("Panel_BirdBabyInfo");
		m_UIBabyInfo.m_UIBabyEquipObject = m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Btn_EquipMenu").gameObject;
		m_UIBabyInfo.m_UIBabyEquipObject.SetActive(false);

		m_UIBabyInfo.m_UIBabyOptionMain.SetActive(false);

		//캐릭터 옵션창.
		m_UIBirdInfo.m_UIBirdOptionMain = GameObject.Find("Panel_CharacterInfo");
		// Unlike the baby panel's equip button, the spawn button is not hidden here; only its
		// parent panel is.
		m_UIBirdInfo.m_UIOptionSpawnBtn = m_UIBirdInfo.m_UIBirdOptionMain.transform.FindChild("Btn_Spawn").gameObject;
		
		m_UIBirdInfo.m_UIBirdOptionMain.SetActive(false);

		//메세지박스.
		m_UIMessageBox = new stMessageBox();
		// By now the shop window and its own Panel_Message are inactive, so GameObject.Find can
		// match only an active object of that name elsewhere in the scene, and that object becomes
		// the general message box.
		m_UIMessageBox.m_UIMessageBoxMain = GameObject.Find("Panel_Message");
		m_UIMessageBox.m_UIMessageBoxMain.SetActive(false);

		m_UINetworkWaiting = GameObject.Find("Panel_NetworkWaiting");
		m_UINetworkWaiting.SetActive(false);

		m_UIWeekResult = GameObject.Find("Week_Result");
		m_UIWeekResult.SetActive(false);

		//공지창.
		m_UINotice.m_UINoticeMain = GameObject.Find("Panel_Notice");
		m_UINotice.m_UINoticeConfirmBtn = GameObject.Find("Btn_NoticeConfirm");
		m_UINotice.m_UINoticeCancelBtn = GameObject.Find("Btn_NoticeCancel");
		m_UINotice.m_UINoticeOKBtn = GameObject.Find("Btn_NoticeOk");
		m_UINotice.m_UINoticeCloseBtn = GameObject.Find("Btn_NoticeClose");
		m_UINotice.m_UIMessageLabel = GameObject.Find("Label_NoticeMessage").GetComponent<UILabel>();
		m_UINotice.m_UINoticeMain.SetActive(false);

		//이벤트.
		m_UIEvent = new stEvent();
		// Window_EventList stays active until the loop below has located its Grid child.
		m_UIEvent.m_UIEventCategory = GameObject.Find("Window_EventList");
		m_UIRewardMessage = new stRewardMessage();
		m_UIRewardMessage.m_UIRewardMain = GameObject.Find("Panel_RewardMessage");
		m_UIRewardMessage.m_UITitle = m_UIRewardMessage.m_UIRewardMain.transform.FindChild("Label_Title").gameObject.GetComponent<UILabel>();
		m_UIRewardMessage.m_UIMessage1_1 = m_UIRewardMessage.m_UIRewardMain.transform.FindChild("Label_Message1_1").gameObject.GetComponent<UILabel>();
		m_UIRewardMessage.m_UIMessage1_2 = m_UIRewardMessage.m_UIRewardMain.transform.FindChild("Label_Message1_2").gameObject.GetComponent<UILabel>();
		m_UIRewardMessage.m_UIMessage2 = m_UIRewardMessage.m_UIRewardMain.transform.FindChild("Label_Message2").gameObject.GetComponent<UILabel>();
		m_UIRewardMessage.m_UIRewardMain.SetActive(false);

		// GetComponentsInChildren without includeInactive lists the root and its active
		// descendants only, and the first one named Grid is used. The category is hidden inside
		// the loop just before break, so if no active Grid exists, m_UIEventList stays unset and
		// the window stays visible.
		foreach (Transform child in m_UIEvent.m_UIEventCategory.GetComponentsInChildren<Transform>()) {
			if (child.name == "Grid") {
				m_UIEvent.m_UIEventList = child.gameObject;
				m_UIEvent.m_UIEventCategory.SetActive(false);
				break;
			}
		} 
		m_UIEvent.m_UIEventSelectMap = GameObject.Find("Panel_Event_Night");
		m_UIEvent.m_UIEventSelectMap.SetActive(false);

		//이벤트창.
		m_UIEventWindow = new stEventWindow();
		m_UIEventWindow.m_UIEventMain = GameObject.Find("Window_Event");
		m_UIEventWindow.m_UIImageLoader = m_UIEventWindow.m_UIEventMain.transform.FindChild("List").FindChild("Grid").FindChild("Event").gameObject;
		m_UIEventWindow.m_UIEventMain.SetActive(false);

		//캐릭터 체인지
		m_UICharacterChange = new stCharacterChange();
		m_UICharacterChange.m_UICharChangeMain = GameObject.Find("Panel_CharacterChange");
		m_UICharacterChange.m_UICharChangeTitle = m_UICharacterChange.m_UICharChangeMain.transform.FindChild("Label_Name").gameObject.GetComponent<UILabel>();
		m_UICharacterChange.m_UICharChangeDesc = m_UICharacterChange.m_UICharChangeMain.transform.FindChild("Label_Message2").gameObject.GetComponent<UILabel>();
		m_UICharacterChange.m_UICharChangeCoin = m_UICharacterChange.m_UICharChangeMain.transform.FindChild("Label_Coin").gameObject.GetComponent<UILabel>();
		m_UICharacterChange.m_UICharChangeSafe = m_UICharacterChange.m_UICharChangeMain.transform.FindChild("CharacterChange1").gameObject;
		m_UICharacterChange.m_UICharChangeMoney = m_UICharacterChange.m_UICharChangeMain.transform.FindChild("CharacterChange2").gameObject;
		m_UICharacterChange.m_UICharChangeMain.SetActive(false);

		//월드 이벤트창.
		m_UIEventMoon = new stEventMoon();
		m_UIEventMoon.m_UIEventMoonMain = GameObject.Find("Panel_Event_Moon");
		// The moon panel's record labels are split: three under Panel_AllRecord and one directly
		// under the panel.
		GameObject _objectEventMoon = m_UIEventMoon.m_UIEventMoonMain.transform.FindChild("Panel_AllRecord").gameObject;
		m_UIEventMoon.m_UIEventMoonDistance = _objectEventMoon.transform.FindChild("Label_AllRecord1").gameObject.GetComponent<UILabel>();
		m_UIEventMoon.m_UIEventMoonCurDistance = _objectEventMoon.transform.FindChild("Label_AllRecord2").gameObject.GetComponent<UILabel>();
		m_UIEventMoon.m_UIEventMoonTodayDistance = _objectEventMoon.transform.FindChild("Label_AllRecord3").gameObject.GetComponent<UILabel>();
		m_UIEventMoon.m_UIEventMoonMyRecord = m_UIEventMoon.m_UIEventMoonMain.transform.FindChild("Label_MyRecord1").gameObject.GetComponent<UILabel>();
		// RankList is looked up globally rather than from the moon panel, so it must be active
		// here, and whichever active object has that name is used.
		GameObject _objectEventMoonParent = GameObject.Find("RankList");
		GameObject _objectEventMoonList = _objectEventMoonParent.transform.FindChild("List").gameObject;
		m_UIEventMoon.m_UIListMain = _objectEventMoonList.transform.FindChild("Grid").gameObject;
		m_UIEventMoon.m_UIEventMoonMain.SetActive(false);

		//오토 플라잉.
		m_UIAutoFly = new stAutoFly();
		m_UIAutoFly.m_UIAutoFlyMain = GameObject.Find("AutoPlay");
		m_UIAutoFly.m_UIAutoLifeBar = m_UIAutoFly.m_UIAutoFlyMain.transform.FindChild("AutoLifeBar").gameObject;
		// This uses the same five-wing layout as the main life bar, but reads
		// AutoLifeBar/LifeWing1..5 directly, without the extra LifeWing level.
		m_UIAutoFly.m_UIAutoLifeWing = new GameObject[5];
		for(int i =0; i < 5; i++){
			m_UIAutoFly.m_UIAutoLifeWing[i] = m_UIAutoFly.m_UIAutoLifeBar.transform.FindChild("LifeWing" + (i+1)).gameObject;
		}
		m_UIAutoFly.m_UIAutoPlayBtn = m_UIAutoFly.m_UIAutoFlyMain.transform.FindChild("Btn_AutoPlay").gameObject;
		m_UIAutoFly.m_UIRemainHealth = m_UIAutoFly.m_UIAutoFlyMain.transform.FindChild("Label_Stamina").gameObject;
		m_UIAutoFly.m_UIRemainCount = m_UIAutoFly.m_UIAutoFlyMain.transform.FindChild("Label_StaminaCount").gameObject;

		m_UIAutoFly.m_UIAutoFlyTime = m_UIAutoFly.m_UIAutoFlyMain.transform.FindChild("Label_Time").gameObject;
		m_UIAutoFly.m_UIAutoFlyTimeCount = m_UIAutoFly.m_UIAutoFlyMain.transform.FindChild("Label_TimeCount").gameObject;
		m_UIAutoFly.m_UIAutoFlyTime1 = m_UIAutoFly.m_UIAutoFlyMain.transform.FindChild("Label_Time1").GetComponent<UILabel>();
		m_UIAutoFly.m_UIAutoTip = m_UIAutoFly.m_UIAutoFlyMain.transform.FindChild("Label_Tip").gameObject;
		m_UIAutoFly.m_UIAutoPlayCloseBtn = m_UIAutoFly.m_UIAutoFlyMain.transform.FindChild("Btn_AutoPlay_Hide").gameObject;
		m_UIAutoFly.m_UIAutoPlayStopBtn = m_UIAutoFly.m_UIAutoFlyMain.transform.FindChild("Btn_AutoPlay_Stop").gameObject;
		m_UIAutoFly.m_UICompleteBtn = m_UIAutoFly.m_UIAutoFlyMain.transform.FindChild("Btn_Complete").gameObject;

		// The completion log container sits four levels deep under the auto-play root.
		m_UIAutoFly.m_UICompleteGridMain = m_UIAutoFly.m_UIAutoFlyMain.transform.FindChild("Label_AutoPlay").FindChild("SubPanel").FindChild("Table").FindChild("Log").gameObject;


		m_UIAutoFly.m_UIAutoPlayingTime = m_UIAutoFly.m_UIAutoFlyMain.transform.FindChild("Label_Play").gameObject;
		m_UIAutoFly.m_UIResult = m_UIAutoFly.m_UIAutoFlyMain.transform.FindChild("Label_Result").gameObject;
		m_UIAutoFly.m_UIResult1 = m_UIAutoFly.m_UIAutoFlyMain.transform.FindChild("Label_Result1").gameObject;

		m_UIAutoFly.m_UIAutoProgressBar = m_UIAutoFly.m_UIAutoFlyMain.transform.FindChild("ProgressBar_AutoPlay").gameObject;
		m_UIAutoFly.m_UIAutoFlyMain.SetActive(false);

		//유저정보.
		m_stUserInfo = new stUserInfo();
		m_stUserInfo.m_UIUserInfoMain = GameObject.Find("Panel_UserInfo");
		// All profile fields are read relative to the user-info panel, through its Info and Score
		// children.
		m_stUserInfo.m_UIUserInfoTitle = m_stUserInfo.m_UIUserInfoMain.transform.FindChild("Info").FindChild("Label_title").GetComponent<UILabel>();
		m_stUserInfo.m_UIUserInfoLevel = m_stUserInfo.m_UIUserInfoMain.transform.FindChild("Info").FindChild("Label_Character_Lv").GetComponent<UILabel>();
		m_stUserInfo.m_UIUserInfoNight = m_stUserInfo.m_UIUserInfoMain.transform.FindChild("Info").FindChild("Label_Mission").GetComponent<UILabel>();
		m_stUserInfo.m_UIUserInfoName = m_stUserInfo.m_UIUserInfoMain.transform.FindChild("Info").FindChild("Label_Name").GetComponent<UILabel>();
		m_stUserInfo.m_UIUserInfoRank = m_stUserInfo.m_UIUserInfoMain.transform.FindChild("Info").FindChild("Label_Rank").GetComponent<UILabel>();
		// MyCharacter is read twice, once as its UISprite and once as the GameObject itself.
		m_stUserInfo.m_UIUserInfoBird = m_stUserInfo.m_UIUserInfoMain.transform.FindChild("Info").FindChild("MyCharacter").GetComponent<UISprite>();
		m_stUserInfo.m_UIMyCharacter = m_stUserInfo.m_UIUserInfoMain.transform.FindChild("Info").FindChild("MyCharacter").gameObject;
		m_stUserInfo.m_UIBaby1 = m_stUserInfo.m_UIUserInfoMain.transform.FindChild("Info").FindChild("BirdBaby").gameObject;
		m_stUserInfo.m_UIBaby2 = m_stUserInfo.m_UIUserInfoMain.transform.FindChild("Info").FindChild("BirdBaby1").gameObject;
		m_stUserInfo.m_UIUserInfoPhotoUrl = m_stUserInfo.m_UIUserInfoMain.transform.FindChild("Info").FindChild("UserPhoto").GetComponent<ImageLoader>();

		m_stUserInfo.m_UIUserInfoRanking1 = m_stUserInfo.m_UIUserInfoMain.transform.FindChild("Score").FindChild("Score1").GetComponent<UILabel>();
		m_stUserInfo.m_UIUserInfoRanking2 = m_stUserInfo.m_UIUserInfoMain.transform.FindChild("Score").FindChild("Score2").GetComponent<UILabel>();
		m_stUserInfo.m_UIUserInfoRanking3 = m_stUserInfo.m_UIUserInfoMain.transform.FindChild("Score").FindChild("Score3").GetComponent<UILabel>();
		m_stUserInfo.m_UIUserInfoRanking4 = m_stUserInfo.m_UIUserInfoMain.transform.FindChild("Score").FindChild("Score4").GetComponent<UILabel>();
		m_stUserInfo.m_UIUserInfoNightIcon = m_stUserInfo.m_UIUserInfoMain.transform.FindChild("Score").FindChild("MyLevelIcon").GetComponent<UISprite>();

		m_stUserInfo.m_UIUserInfoSendStarBtn = m_stUserInfo.m_UIUserInfoMain.transform.FindChild("Btn_Gift").gameObject;
		m_stUserInfo.m_UIUserInfoConfirmBtn = m_stUserInfo.m_UIUserInfoMain.transform.FindChild("Btn_Confirm").gameObject;
		m_stUserInfo.m_UIUserInfoMain.SetActive(false);

		m_UICodeInput = GameObject.Find("Panel_Coupon");
		m_UICodeInput.SetActive(false);
		
		m_stWaitRoomTutorial = new stWaitRoomTutorial();
		// Eight tutorial steps. Unlike the other loops, the name uses i directly, giving
		// Tutorial_Step0..Tutorial_Step7, and every step starts hidden before the tutorial panel
		// itself.
		m_stWaitRoomTutorial.m_UITutorialStep = new GameObject[8];
		m_stWaitRoomTutorial.m_UITutorialMain = GameObject.Find("Panel_Tutorial");
		for(int i = 0; i< 8; i++){
			m_stWaitRoomTutorial.m_UITutorialStep[i] = m_stWaitRoomTutorial.m_UITutorialMain.transform.FindChild("Tutorial_Step" + i).gameObject;
			m_stWaitRoomTutorial.m_UITutorialStep[i].SetActive(false);
		}
		m_stWaitRoomTutorial.m_UITutorialMain.SetActive(false);

		//대기실 정보 받아오기.
		m_UINetworkWaiting.SetActive(true);
		// m_bStartNight picks the data path. When it is false, a ranking request is sent, and bird
		// data is either requested with BirdList("A") or rebuilt by SetWaitRoomBird. When it is
		// true, the ranking list is cleared and rebuilt from data already held, with no ranking
		// request.
		if(!GlobalGameData.GetInstance().m_bStartNight){
			cGameNetwork.GetInstance().Ranking();

			// The local rebuild happens only on a repeat visit with no new baby. For example, a
			// first call with m_bInitWaitRoom false leads to BirdList("A"); a later call with
			// bNewBaby false leads to SetWaitRoomBird; a later call with bNewBaby true leads to
			// BirdList("A") again.
			if(GlobalGameData.GetInstance().m_bInitWaitRoom){
				if(GlobalGameData.GetInstance().bNewBaby)
					cGameNetwork.GetInstance().BirdList("A");
				else
					SetWaitRoomBird();
			}else{
				cGameNetwork.GetInstance().BirdList("A");
			}
		}else{
			//딜레이를 피하기위해 임시진행.
			ClearRankingList();
			// This branch depends on ranking data still held from before, since it sends no
			// request of its own.
			UpdateRanking();
		}
		//아이탬 리스트 임시로 계속호출하는것.
		GlobalGameData.GetInstance().m_bStartNight = false;
		// m_bStartNight was cleared just above, after the branch, so the next Initialize takes the
		// network path unless something sets the flag again. The play list is emptied before the
		// item table request on every call.
		GlobalGameData.GetInstance().m_ItemPlayList.Clear();
		cGameNetwork.GetInstance().GetItemTable("1");
		// The waiting panel was shown before the requests above and is turned off again within
		// this same call.
		m_UINetworkWaiting.SetActive(false);
		// After bNight is cleared, m_sAutoFlyCount is compared as a string. Any value other than
		// the exact text "0", including null or "00", starts SendStartAutoFly.
		GlobalGameData.GetInstance().bNight = false;

		//재도전시 할수있는 오토프라이트가 있는지 체크.
		if(Character.GetInstance().m_stCharacterInfo.m_sAutoFlyCount != "0")
			SendStartAutoFly();

		//초기화
		m_bAddBabyList = true;
		// These two flags are set after the requests above have been issued.
		m_bSendReview = false;

		// Set last, so an exception earlier leaves it false and the next entry requests the bird
		// list again. Only a call that reaches this line enables the SetWaitRoomBird path.
		GlobalGameData.GetInstance().m_bInitWaitRoom = true;
	}

}
