/*
 * Structs bundling references to the GameObjects and widgets (labels, sprites, toggles, sliders)
 * of each screen and popup, so one value can carry a whole panel. Some nest others: stCenter holds
 * stCenterWaitroom and stCenterShoproom by value. Every reference field, including arrays, starts
 * null in a default instance and is shared, not duplicated, when the struct is copied.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

//세이프지역 UI
public struct stLifeBar
{
	public GameObject m_UILifeBarMain;
	/// <summary>
	/// The two wing arrays are separate references and nothing here makes them the same length, so
	/// code indexing both with one counter depends on how each was filled.
	/// </summary>
	public GameObject[] m_UILifeWing;
	public GameObject[] m_UILifeWingVanish;
	public GameObject m_UILifeTime;
}

//고객센터 UI
public struct stCenter
{
	public GameObject m_UICenterUIMain;
	/// <summary>
	/// Nested structs are stored inline, so writing
	/// center.m_UICenterUIWaitRoom.m_UICenterUIMyCharacter works on a local variable but not on a
	/// copy returned by a property or List indexer.
	/// </summary>
	public stCenterWaitroom m_UICenterUIWaitRoom;
	public stCenterShoproom m_UICenterUIShopRoom;
}

//대기실 UI
public struct stCenterWaitroom
{
	public GameObject m_UICenterUIWaitRoom;
	public GameObject m_UICenterUIMyCharacter;
}

//샵 UI
public struct stCenterShoproom
{
	/// <summary>
	/// Two slots, each with a root object and three step objects, plus level and name labels per
	/// slot and the player's own level and name labels.
	/// </summary>
	public GameObject m_UICenterUIShopRoom;
	public GameObject m_UICenterUIShopBirdBabySlot1;
	public GameObject m_UICenterUIShopBirdBabySlot1Step1;
	public GameObject m_UICenterUIShopBirdBabySlot1Step2;
	public GameObject m_UICenterUIShopBirdBabySlot1Step3;

	public GameObject m_UICenterUIShopBirdBabySlot2;
	public GameObject m_UICenterUIShopBirdBabySlot2Step1;
	public GameObject m_UICenterUIShopBirdBabySlot2Step2;
	public GameObject m_UICenterUIShopBirdBabySlot2Step3;

	public UILabel m_UILabelCenterUISlot1Level;
	public UILabel m_UILabelCenterUISlot2Level;
	public UILabel m_UILabelCenterUISlot1Name;
	public UILabel m_UILabelCenterUISlot2Name;
	public UILabel m_UILabelCenterUIMyLevel;
	public UILabel m_UILabelCenterUIMyName;

	public GameObject m_UICenterUIBubble;
	public cShopSpeechBubble m_UILabelUIShopBubble;
}

public struct stOption
{
	public GameObject m_UIOptionMain;
	public UIToggle m_UICheckBGM;
	public UIToggle m_UICheckSound;
	public UIToggle m_UICheckPush;
	public UILabel m_UIAppID;
	public UILabel m_UIAppVer;
}

//쪽지함 UI
public struct stGiftBox
{
	public GameObject m_UIGiftMain;
	public GameObject m_UIGiftGrid;
	public UISlider m_UISliderGift;
	public UILabel m_UILabelGiftNum;
}

//팝업창 UI
public struct stNotice
{
	public GameObject m_UINoticeMain;
	public GameObject m_UINoticeConfirmBtn;
	public GameObject m_UINoticeCancelBtn;
	public GameObject m_UINoticeOKBtn;
	public GameObject m_UINoticeCloseBtn;
	public UILabel m_UIMessageLabel;
}

//결과화면 팝업창 UI
public struct stResultNotice
{
	/// <summary>
	/// Same members as stNotice but a distinct type, so a value of one can't be assigned to the
	/// other without copying fields.
	/// </summary>
	public GameObject m_UINoticeMain;
	public GameObject m_UINoticeConfirmBtn;
	public GameObject m_UINoticeCancelBtn;
	public GameObject m_UINoticeOKBtn;
	public GameObject m_UINoticeCloseBtn;
	public UILabel m_UIMessageLabel;
}

//초대하기 UI
public struct stInvite
{
	/// <summary>
	/// Separate sliders for invite and play counts, with one label for the invite count.
	/// </summary>
	public GameObject m_UIInviteMain;
	public GameObject m_UIInviteGrid;
	public UISlider m_UISliderInviteNum;
	public UISlider m_UISliderPlayNum;
	public UILabel m_UIInviteNum;
}

//이벤트 창 UI
public struct stEvent
{
	public GameObject m_UIEventCategory;
	public GameObject m_UIEventList;
	public GameObject m_UIEventSelectMap;
}

//이벤트 창 UI
public struct stEventWindow
{
	public GameObject m_UIEventMain;
	public GameObject m_UIImageLoader;
}

//베이비 스폰 UI
public struct stSpawn
{
	/// <summary>
	/// Three spawn screen roots plus an on/off object pair.
	/// </summary>
	public GameObject m_UISpawn1;

	public GameObject m_UISpawnOn;
	public GameObject m_UISpawnOff;

	public GameObject m_UISpawn2;
	public GameObject m_UISpawn3;
}

//튜토리얼 UI
public struct stTutorial
{
	public GameObject m_UITutorialMain;
	public UILabel m_UIMent;
	public GameObject m_UINextBtn;
}

//대기실 튜토리얼 UI
public struct stWaitRoomTutorial
{
	public GameObject m_UITutorialMain;
	/// <summary>
	/// An array reference that stays null until assigned.
	/// </summary>
	public GameObject[] m_UITutorialStep;
}

//공용 메세지 UI
public struct stMessageBox
{
	public GameObject m_UIMessageBoxMain;
}

//공용 결과화면 메세지 UI
public struct stResultMessageBox
{
	public GameObject m_UIMessageBoxMain;
}

//이벤트 확률 획득표시 UI
public struct stRewardMessage
{
	public GameObject m_UIRewardMain;
	public UILabel m_UIMessage1_1;
	public UILabel m_UIMessage1_2;
	public UILabel m_UIMessage2;
	public UILabel m_UITitle;
}

//툴팁 UI
public struct stToolTip
{
	public GameObject m_UIToolTipMain;
	public UILabel m_UIToolTipName;
	public UILabel m_UIToolTipOption1;
	public UILabel m_UIToolTipOption2;
	public UILabel m_UIToolTipOption3;
	public UISprite m_UIToolTipSprite;
}

//다른 유저 상세정보 UI
public struct stUserInfo
{
	public GameObject m_UIUserInfoMain;
	public UILabel m_UIUserInfoTitle;
	public UISprite m_UIUserInfoBird;
	public GameObject m_UIMyCharacter;
	public GameObject m_UIBaby1;
	public GameObject m_UIBaby2;
	public UISprite m_UIUserInfoBaby1;
	public UISprite m_UIUserInfoBaby2;
	public UILabel m_UIUserInfoLevel;
	public UILabel m_UIUserInfoNight;
	public UISprite m_UIUserInfoNightIcon;
	public UILabel m_UIUserInfoName;
	public UILabel m_UIUserInfoRank;
	public ImageLoader m_UIUserInfoPhotoUrl;
	/// <summary>
	/// The four ranking labels are separate fields rather than an array, so adding another means
	/// adding a field.
	/// </summary>
	public UILabel m_UIUserInfoRanking1;
	public UILabel m_UIUserInfoRanking2;
	public UILabel m_UIUserInfoRanking3;
	public UILabel m_UIUserInfoRanking4;
	public GameObject m_UIUserInfoSendStarBtn;
	public GameObject m_UIUserInfoConfirmBtn;
}

public struct stBirdBook
{
	public GameObject m_UIBirdSelectMain;
	public GameObject m_UIBirdSelectGrid;
}

//베이비/새 선택 UI
public struct stBirdSelect
{
	/// <summary>
	/// Extends the all/safe/buy button-layer pairs of stBabySelect with a grid, relay buttons and
	/// titles.
	/// </summary>
	public GameObject m_UIBirdSelectMain		;
	public GameObject m_UIBirdSelectAllBtn		;
	public GameObject m_UIBirdSelectAllLayer	;
	public GameObject m_UIBirdSelectSafeBtn		;
	public GameObject m_UIBirdSelectSafeLayer	;
	public GameObject m_UIBirdSelectBuyBtn		;
	public GameObject m_UIBirdSelectBuyLayer	;
	public GameObject m_UIBirdSelectGrid		;
	public GameObject m_UIRelayBtn				;
	public GameObject m_UIRelayCancelBtn		;
	public GameObject m_UIRelayTitle			;
	public GameObject m_UICharacterTitle		;
}

/// <summary>
/// Button and layer pairs for star, coin and wing, matching the three eShopSelect members, plus a
/// list root and a first-purchase object.
/// </summary>
public struct stShopSelect
{
	public GameObject m_UIShopSelectMain;
	public GameObject m_UIShopSelectStarBtn;
	public GameObject m_UIShopSelectStarLayer;
	public GameObject m_UIShopSelectCoinBtn;
	public GameObject m_UIShopSelectCoinLayer;
	public GameObject m_UIShopSelectWingBtn;
	public GameObject m_UIShopSelectWingLayer;
	public GameObject m_UIShopSelectListMain;
	public GameObject m_UIShopSelectFirstPurchase;
}

//인게임 아이템 UI
public struct stIngameItem
{
	public GameObject m_UIItemOnMain;
	public GameObject m_UIItemOffMain;
	public GameObject[] m_UIItemButton;
	public GameObject m_UIItemShieldIcon;
	public GameObject m_UIIngameCoin;
}

//캐릭터 교환
public struct stCharacterChange
{
	/// <summary>
	/// Title, description and coin labels alongside two separate option objects for the exchange
	/// popup.
	/// </summary>
	public GameObject m_UICharChangeMain;
	public UILabel m_UICharChangeTitle;
	public UILabel m_UICharChangeDesc;
	public UILabel m_UICharChangeCoin;
	public GameObject m_UICharChangeSafe;
	public GameObject m_UICharChangeMoney;
}
