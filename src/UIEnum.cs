/*
 * Enums for wait-room screens, shop tabs, tutorial and spawn steps, and small structs bundling the
 * UI objects for baby selection, options, sounds and auto-fly panels. Enum members without
 * explicit values count up from the previous one.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public enum eWaitRoomStatus
{
	eWaitRoomStatus_Main = 0,
	eWaitRoomStatus_Shop,
	eWaitRoomStatus_Gift,
	eWaitRoomStatus_Invite,
	eWaitRoomStatus_Option,
	eWaitRoomStatus_BabySelect,
	eWaitRoomStatus_BirdBook,
	eWaitRoomStatus_Event,
	eWaitRoomStatus_Spawn,
	eWaitRoomStatus_AutoFlyWaitroom,
	eWaitRoomStatus_AutoFlyWaitShop,
	eWaitRoomStatus_Chargeroom,
    eWaitRoomStatus_NightMap,
    /// <summary>
    /// An alias equal to eWaitRoomStatus_Main (0), not a new state; a switch cannot list both as
    /// case labels.
    /// </summary>
    eWaitRoomStatus_WaitRoom = eWaitRoomStatus_Main,
}

public enum eShopSelect
{
    eShopSelect_Star = 0,
    eShopSelect_Coin,
	eShopSelect_Wing
}

/// <summary>
/// Numbered 0 through 9 in declaration order, so inserting a member shifts every later value.
/// </summary>
public enum eTutorialStep
{
	eTutorialStep_Ready = 0,
	eTutorialStep_Welcome,
	eTutorialStep_Touch,
	eTutorialStep_Flower,
	eTutorialStep_Feather,
	eTutorialStep_Baby,
	eTutorialStep_Fever,
    eTutorialStep_FeverPlay,
    eTutorialStep_Ending,
	eTutorialStep_Exit
};

/// <summary>
/// eSpawnStep_2_1 and eSpawnStep_2_2 are 1 and 2, making eSpawnStep_3 equal to 3.
/// </summary>
public enum eSpawnStep
{
	eSpawnStep_1 = 0,
	eSpawnStep_2_1,
	eSpawnStep_2_2,
	eSpawnStep_3,
};

public struct stBabySelect
{
	public GameObject m_UIBabySelectMain		;
	public GameObject m_UIBabySelectAllBtn		;
	public GameObject m_UIBabySelectAllLayer	;
	public GameObject m_UIBabySelectSafeBtn		;
	public GameObject m_UIBabySelectSafeLayer	;
	public GameObject m_UIBabySelectBuyBtn		;
	public GameObject m_UIBabySelectBuyLayer	;
}

public struct stBabyReward
{
	public GameObject m_UIBabyRewardMain;
	public UILabel m_UIBabyRewardName;
	public UILabel m_UIBabyRewardOption;
	public UISprite m_UIBabySprite;
}

public struct stBabyOption
{
	public bool m_bOptionType;
	public GameObject m_UIBabyOptionMain;
	public GameObject m_UIBabyEquipObject;
}

public struct stBirdOption
{
	public bool m_bOptionType;
	public GameObject m_UIBirdOptionMain;
	public GameObject m_UIOptionSpawnBtn;
}

/// <summary>
/// Embeds stAudioClip by value, so updating its clip through a copy leaves the stored entry
/// unchanged.
/// </summary>
public struct stSoundList
{	
	public string m_sFileName;
	public ObscuredInt m_iIndex;
	public stAudioClip m_stAudioClip;
}

public struct stBirdBookOption
{
	public GameObject m_UIBirdOptionMain;
}

public struct stBaseObjectInfo
{
	public string m_sName;
	public string m_sPath;
	public int m_iCount;
}

/// <summary>
/// Auto-fly panel references; m_UIAutoLifeWing is an array that is null in a default instance, and
/// m_UIAutoFlyTime1 is a UILabel rather than a GameObject.
/// </summary>
public struct stAutoFly
{
	public GameObject m_UIAutoFlyMain;
	public GameObject m_UIAutoLifeBar;
	public GameObject[] m_UIAutoLifeWing;
	public GameObject m_UIAutoPlayBtn;
	public GameObject m_UIRemainHealth;
	public GameObject m_UIRemainCount;	public GameObject m_UIAutoFlyTime;
    public GameObject m_UIAutoFlyTimeCount;
    public GameObject m_UIAutoTip;    public GameObject m_UIAutoPlayStopBtn;    public GameObject m_UIAutoPlayCloseBtn;    public GameObject m_UICompleteBtn;    public GameObject m_UICompleteGridMain;    public UIGrid m_UICompleteGrid;    public GameObject m_UIAutoPlayingTime;	public GameObject m_UIResult;
	public GameObject m_UIResult1;
	public GameObject m_UIAutoProgressBar;
    public UILabel m_UIAutoFlyTime1;
    public GameObject m_UIAutoFlyTitle;
}
