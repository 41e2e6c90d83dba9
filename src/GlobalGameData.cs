/*
 * Holds the game's process-wide state in one lazily created instance: stage and scrolling-speed
 * values, per-run timing and bird-distance counters, pause and game-over flags, login, option and
 * UI flags, loaded table data, and pools of preloaded level objects. Play code reads and writes
 * the public fields directly, or the private ones through thin properties, and InitVariable puts
 * most per-session values back to their declared defaults. LoadBaseObject builds the pool from a
 * table and LoadBaseObjectBackup builds it from fixed counts. Either one parks prefab copies under
 * scene objects found by name and then deactivates the pool root, and both return at once if
 * m_oBaseObject is already set. The remaining methods are linear lookups over the item, bird,
 * option and sound tables and over Character's owned-bird and pet lists, and each returns the
 * first match, or null or an empty string on a miss.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
#region GlobalGameData Clsss
/// <summary>
/// Plain class with no base type, created with new by GetInstance rather than attached to a scene
/// object, so its state is not tied to any scene and lasts as long as the instance is referenced.
/// </summary>
public class GlobalGameData
{
	#region Server Parameters
	// Send
	public bool m_bSendAutoFly;

	// Recv
	#region GameStart Time
	public ObscuredFloat m_fBirdAddOffset = 0.0f; // 스피드 업 서브;
	public ObscuredFloat m_fBirdSubOffset = 0.0f; // 스피드 다운 서브;
	/// <summary>
	/// Not reset by InitVariable, unlike the speed fields around it, so it keeps whatever value was
	/// last assigned.
	/// </summary>
	public ObscuredFloat m_sTimeString;
	/// <summary>
	/// All five layer speeds and m_fGameLayerSpeed start at 0 and InitVariable returns them to 0,
	/// so anything reading them sees zero until a value is assigned.
	/// </summary>
	public ObscuredFloat m_fLayer1Speed = 0.0f; // Cloud Layer;
	public ObscuredFloat m_fLayer2Speed = 0.0f; // BackGround Layer;
	public ObscuredFloat m_fLayer3Speed = 0.0f; // Cloud Layer;
	public ObscuredFloat m_fLayer4Speed = 0.0f; // Ladder와 같은 개체;
	public ObscuredFloat m_fLayer5Speed = 0.0f; // 모든 개체에 대한 최 하단;
	public ObscuredFloat m_fGameLayerSpeed = 0.0f; // Static;
	public ObscuredFloat m_fNewObjectMinOffset = 3.0f; // 후가 전에 최소한 이동해야 하는 거리;
	public ObscuredFloat m_fNewObjectMaxOffset = 1.0f; // 후가 전에 최대한 이동해야 하는 거리;
	public bool m_bRecvPlayerInfo; // 서버로부터 해당 데이터 정보를 받았는지를 확인;
	/// <summary>
	/// AddLayerLevelData reads layer lists at m_iCurStage - 1, so stage 1 is list entry 0.
	/// LoadLayer3BaseObject overwrites this field while loading and restores it at the end.
	/// </summary>
	public ObscuredInt m_iCurStage = 1; // 1-Day;
	// 2-Flower;
	// 3-Forest; 
	// 4-Night; 
	// 5-Halloween;
	// 6-DevilFever; 
	// 게임이 Day인지 / Night인지 확인을 해주는 부분;
	public bool m_bReadyChangeStage; // 2스테이지로 변경 준비가 되었는지 확인 하는 곳;
	public bool m_bCollidedOnce; // 1.3배로 스피드 업....
	#endregion
	#endregion

	#region GamePlay Time
	/// <summary>
	/// ObscuredFloat and ObscuredInt come from the CodeStage Anti-Cheat library and convert
	/// implicitly to and from float and int. That is why plain literals are assigned here and casts
	/// such as (int)m_iCurStage appear below. This multiplier is exposed as GlobalSpeed and set
	/// back to 1.0 by InitVariable.
	/// </summary>
	private ObscuredFloat m_fGlobalSpeed = 1.0f; // The Overall Speed of the Game Play;
	private ObscuredFloat m_fGameAccumTime = 0.0f; // 게임이 시작해서 끝날때까지의 가속;
	/// <summary>
	/// Stored unscaled; the fDeltaTime getter returns it multiplied by m_fTimeScale.
	/// </summary>
	private ObscuredFloat m_fDeltaTime = 0.0f; 
	private ObscuredFloat m_fStartTime = 0.0f; // Start Game...;
	private bool m_bStartGame = false;
	/// <summary>
	/// Stored unscaled like m_fDeltaTime; the fSystemTime getter applies m_fTimeScale.
	/// </summary>
	private ObscuredFloat m_fSystemTime = 0.0f;
	#endregion
	#region Bird Speed
	private ObscuredInt m_iCurSpeedStep = 0; // n번째 Step을 의미;
	/// <summary>
	/// Not touched by InitVariable, so the last bird position survives a session reset.
	/// </summary>
	private Vector3 m_vBirdPos; // 비행기의 위치정보;
	private ObscuredFloat m_fBirdAccumPos = 0.0f; // 비행기가 시작하여 지금까지 움직이는 X 누적 이동한 거리;
	private ObscuredFloat m_fOldBirdAccumPos = 0.0f; // 비행기가 계산용 누적 이동거리에 시간 관련하여 보정되어서 전달되기 전...;
	#endregion

	#region GamePause
	/// <summary>
	/// Normally written through GamePause, whose setter also drives m_fTimeScale. InitVariable
	/// clears this flag directly and sets the scale back to 1 on its own, so the pair stays
	/// consistent.
	/// </summary>
	private bool m_bGamePause;
	#endregion

	#region GameOver Sequence
	private bool m_bGameOver;
	private ObscuredFloat m_fGameOver;
	#endregion
	private bool m_bOpenResult;
	#region Additional Fields...
	private bool m_bChangeBird;
	#endregion

	#region Game Speed
	private ObscuredFloat m_fUIBirdCurStageAccumPos = 0.0f;
	private ObscuredFloat m_fUIBirdAccumPos = 0.0f;
	private ObscuredFloat m_fUIScoreAccumPos = 0.0f;
	/// <summary>
	/// Multiplier applied by the fDeltaTime and fSystemTime getters. GamePause forces it to 0 or 1,
	/// so any other value set through fTimeScale lasts only until the next pause change.
	/// </summary>
	private ObscuredFloat m_fTimeScale = 1.0f; // Time Scale;
	#endregion

	#region About Level XML
	public GameObject m_LevelRoot;
	public List<cLevelXmlData> m_LevelXmlData = new List<cLevelXmlData>();
	public ObscuredInt m_iCurrStageLevelCount = 0;
	#endregion
    /// <summary>
    /// Root of the object pool. A non-null value makes LoadBaseObject and LoadBaseObjectBackup
    /// return early. Both loaders, LoadStage1Enemy and the layer5 part of LoadLayer3BaseObject
    /// parent their copies under it.
    /// </summary>
    public GameObject m_oBaseObject = null;
	public GameObject m_oBaseObject3 = null;
	/// <summary>
	/// Parent of the layer4 scenery copies made by LoadLayer3BaseObject, which deactivates it once
	/// they are created.
	/// </summary>
	public GameObject m_oBaseObject4 = null;
	public List<GameObject> m_LayerObjectList = new List<GameObject>();
	public List<stRankingInfo> m_lRankingList = new List<stRankingInfo>(); // Ranking List;
	public List<stRankingInfo> m_lLastWeekRankingList = new List<stRankingInfo>(); // Last Week Ranking List;
	
	#region Gift List
	public List<CMessageListInfoResultData> m_lGiftList = new List<CMessageListInfoResultData>(); // Gift List;
	#endregion

	#region Level Object Data List
	/// <summary>
	/// GetGameObject reads this with integer keys 0 up to Count - 1, so entries must use
	/// consecutive keys starting at 0.
	/// </summary>
	public Dictionary<int, stBaseObject> m_oLayerBaseObject = new Dictionary<int, stBaseObject>();
	/// <summary>
	/// Drives LoadBaseObject: each entry supplies a name, a resource folder and a number of copies
	/// to instantiate.
	/// </summary>
	public List<stBaseObjectInfo> m_oBaseObjectInfoList = new List<stBaseObjectInfo>();
	#endregion

	#region Layer Level Object List
	/// <summary>
	/// Filled by AddLayerLevelData. Layers 1 to 5 go to these five objects, layer 6 to the fever
	/// data, 7 to the night map data and 8 to the tutorial map data.
	/// </summary>
	public cLayerLevelData m_LayerLevel1Data = new cLayerLevelData();
	public cLayerLevelData m_LayerLevel2Data = new cLayerLevelData();
	public cLayerLevelData m_LayerLevel3Data = new cLayerLevelData();
	public cLayerLevelData m_LayerLevel4Data = new cLayerLevelData();
	public cLayerLevelData m_LayerLevel5Data = new cLayerLevelData();
	public cLayerLevelData m_LayerFeverLevelData = new cLayerLevelData();
	public cLayerLevelData m_LayerNightMapLevelData = new cLayerLevelData();
	public cLayerLevelData m_LayerTutorialMapLevelData = new cLayerLevelData();
	#endregion

	#region Item List; // 테이블에서 전체리스트에 대한 리스트;
	/// <summary>
	/// Has no initializer; GetItemTableInfoBySID reads ITEM_DATA from it, so it must be assigned
	/// before that call.
	/// </summary>
	public cItemInfoListData m_ItemTableList;
	#endregion

	#region Item Count; // 인게임 재화의 수량;
	public ObscuredInt m_iCoinSiverCount;
	public ObscuredInt m_iCoinGoldCount;
	public ObscuredInt m_iExpItemCount;
	public ObscuredInt m_iFeatherCount;
	public ObscuredInt m_iGem1Count;
	public ObscuredInt m_iGem2Count;
	public ObscuredInt m_iBlock1Count;
	public ObscuredInt m_iLayer3Count;
	/// <summary>
	/// Number of copies LoadLayer3BaseObject makes of each layer4 variant for each stage; zero or a
	/// negative value makes none.
	/// </summary>
	public ObscuredInt m_iLayer4Count;
	#endregion

	#region Item Type List;
	public List<cItemInfoData> m_ItemAllList = new List<cItemInfoData>();
	public List<cItemInfoData> m_ItemStarList = new List<cItemInfoData>();
	public List<cItemInfoData> m_ItemCoinList = new List<cItemInfoData>();
	public List<cItemInfoData> m_ItemWingList = new List<cItemInfoData>();
	/// <summary>
	/// The only list GetPlayItemTableInfoBySID searches.
	/// </summary>
	public List<cItemInfoData> m_ItemPlayList = new List<cItemInfoData>();
	#endregion

	public List<CBirdPriceInfoResultData> m_SelectBabyList = new List<CBirdPriceInfoResultData>();
	/// <summary>
	/// Searched by m_iIndex in GetSoundEffectByIndex and GetEffectAudioClipByIndex.
	/// </summary>
	public List<stSoundList> m_GameSoundList = new List<stSoundList>();
	#region Table Data...
	/// <summary>
	/// Has no initializer. Every table lookup below that reads BIRD_DATA needs it assigned first.
	/// </summary>
	public cBirdInfoListData m_BirdInfoList;
	/// <summary>
	/// Searched by GetBirdOptionDataByOptionSID through its BIRD_OPTION list.
	/// </summary>
	public cBirdOptionListData m_BirdOptionList;
	/// <summary>
	/// CheckNewListBySID tests membership here, and CheckNewListUniqueBySID does the same with the
	/// next list. Being lists, both may hold duplicates.
	/// </summary>
	public List<string> m_NewPetList = new List<string>();
	public List<string> m_NewPetListUnique = new List<string>();
	/// <summary>
	/// Both pool loaders index NIGHT_LIST with the player's night map id minus one, so entry 0
	/// belongs to id 1.
	/// </summary>
	public cNightInfoListData m_NightInfoList;
	#endregion
	public bool m_bOpenSelectBird;
	public bool m_bDaySpawn;

	#region Add FIelds...
	public bool m_bDevilsFeverOn;
	private bool m_bFeverTime;
	private Ingame m_Ingame;
	/// <summary>
	/// Starts at the intro state and is not reset by InitVariable.
	/// </summary>
	private eIngameState m_eIngameState = eIngameState.eIngameState_Intro;
	public bool m_bSendStartGame;
    #endregion

	#region NightMap Field
	private ObscuredInt m_iNightMapCount;
	private bool m_bNight;
	private bool m_bEndNightMap = false;
	private ObscuredInt m_iNightMapIndex = 0;
	/// <summary>
	/// Kept as text with default "0", and InitVariable restores that same value.
	/// </summary>
	private string m_sNightMapType = "0";
	#endregion

	#region Mission...
	private ObscuredInt m_iMissionBabyCount = 0;
	private bool m_bMissionComplete = false;
	private bool m_bMissionCheck = false;
	private bool m_bMissionChangeStage = false;
	private bool m_bOpenMission = false;
	#endregion

	public bool m_bLastDash;
	public bool m_bStopAddWing;

	#region Select Room
	public bool m_bSelectRelay;
	#endregion

	#region Setting Window
	/// <summary>
	/// InitVariable sets these option flags back to true, so any setting held only here is lost on
	/// every reset.
	/// </summary>
	public bool m_bOptionMusic = true;
	public bool m_bOptionEffect = true;
	public bool m_bOptionPush = true;
	public bool m_bOptionPushBackup = true;
	public bool m_bCheckMissionOnce = true;
	#endregion

	public stGameOption m_stGameOption;

	#region Add bool Field..
	/// <summary>
	/// All four are cleared by InitVariable. LoadBaseObject reads m_bGuestLogin to choose the
	/// prefab for its Default entry.
	/// </summary>
	private bool m_bKakaoLogin = false;
	private bool m_bKakaoLogined = false;
	private bool m_bGuestLogin = false;  // 게스트 로그인일 경우 true, 이외 false;
	private bool m_bTutorial = false;
	#endregion

	public bool m_bNewWeek = false; // 새로운 주간이 지났는지 확인;
	public bool m_bNightSuccess = false;
	public bool m_bNightFail = false;
	public bool m_bLoginEvent = false;
	public bool m_bOpenEvent = false; // 이벤트 열렸는지를 판단하기 위한 값;
	public string	m_sEventURL = string.Empty;
	public bool		m_bCheckListOnce = true;
	public CInviteListInfoData m_InviteList;
	public CFriendsRewardResultData m_FriendsReward;
	public bool m_bGoldenTime;
	public bool m_bBurningTime;
	public CVersionData m_VersionInfo;
	public bool m_bExistAgree = false;
	public bool m_bExistTutorial = false;
	public bool m_bOpenLoginEvent = true;
	public bool m_bSendGuestLogin = false;
	public ObscuredInt m_TempCurNightMapID = 0;

	#region Exit Data Field
	public bool		m_bOpenExit = false;
	#endregion

	#region Add...
	private bool m_bOptionTutorial = false; // 튜토리얼에으로 다시 시작하기;
	#endregion

    #region Add Fields...
	private bool m_bInitPurchase;
	private ObscuredFloat m_fAddItemSpeed = 0.0f; // 아이템에 의해서 추가되는 속도 정보;
	private ObscuredFloat m_fAddFeverSpeed = 0.0f; // 피버 타임에 의해서 추가되는 속도 정보;
	public ObscuredFloat m_fOffsetXpos = 0.0f; // 스테이지가 추가될 때 연산에 의해서 추가될 포지션;
	public bool m_bAddBirdPos = true;
	private bool m_bLevelup = false;
	private string m_sNewBaby = string.Empty;
	/// <summary>
	/// The three review strings are not reset by InitVariable.
	/// </summary>
	public  string m_sReviewDesc = string.Empty;
	public	string m_sReviewCode = string.Empty;
	public	string m_sReviewUrl = string.Empty;
	private bool m_bNewBaby = false;
	#endregion
	#region Add Fields...
	/// <summary>
	/// Not reset by InitVariable, so it keeps its value across session resets.
	/// </summary>
	public string m_sUserInfoID = "0"; // 고유값;
	public bool m_bSendKakaoLogin = false;
	public bool m_bRecvAutoFlyIng = false;
	public bool m_bStartNight = false;
	public bool m_bInitWaitRoom = false;
	#endregion
	#region GotoReview
	/// <summary>
	/// Not reset by InitVariable.
	/// </summary>
	public bool m_bGotoReview = false;
	#endregion

	#region Add Fields...
	/// <summary>
	/// No field in this group is reset by InitVariable, so they all keep their values across
	/// session resets.
	/// </summary>
	public bool m_bPurchaseFriend = false;
	public bool m_bUpdateStar = false;
	/// <summary>
	/// Plain float rather than ObscuredFloat, unlike most numeric fields in this class.
	/// </summary>
	public float m_fStartDashAccum = 0.0f;
	public bool m_bStartDash = false;
	public bool m_bPurchaseBirdList = false;
	public bool m_bOneCycle = false;
	#endregion

	private static GlobalGameData _instance = null;
	/// <summary>
	/// Creates the instance on the first call and returns that same object on every later call.
	/// Nothing in this class sets _instance back to null, so every field below is shared by all
	/// callers for the life of the process.
	/// </summary>
	public static GlobalGameData GetInstance()
	{
		if(_instance == null)
		{
			_instance = new GlobalGameData();
		}

		return _instance;
	}

	public eIngameState IngameState
	{
		get { return m_eIngameState; }
		set {m_eIngameState = value; }
	}

    /// <summary>
    /// Changes how fDeltaTime and fSystemTime are scaled. A later GamePause assignment overwrites
    /// it with 0 or 1.
    /// </summary>
    public ObscuredFloat fTimeScale
	{
		get { return m_fTimeScale; }
		set { m_fTimeScale = value; }
	}

	public string sNewBaby
	{
		get { return m_sNewBaby; }
		set { m_sNewBaby = value; }
	}

	public bool bNewBaby
	{
		get { return m_bNewBaby; }
		set { m_bNewBaby = value; }
	}

	public bool bLevelup
	{
		get { return m_bLevelup; }
		set { m_bLevelup = value; }
	}

	public ObscuredFloat fAddItemSpeed
	{
		get { return m_fAddItemSpeed; }
		set { m_fAddItemSpeed = value; }
	}

	public ObscuredFloat fAddFeverSpeed
	{
		get { return m_fAddFeverSpeed; }
		set { m_fAddFeverSpeed = value; }
	}

	public bool bInitPurchase
	{
		get { return m_bInitPurchase; }
		set { m_bInitPurchase = value; }
	}

	public bool bOptionTutorial
	{
		get { return m_bOptionTutorial; }
		set { m_bOptionTutorial = value; }
	}

	public bool bTutorial
	{
		get { return m_bTutorial; }
		set { m_bTutorial = value; }
	}

	public bool bGuestLogin
	{
		get { return m_bGuestLogin; }
		set { m_bGuestLogin = value; }
	}

	public bool bKakaoLogin
	{
		get { return m_bKakaoLogin; }
		set { m_bKakaoLogin = value; }
	}

	public bool bKakaoLogined
	{
		get { return m_bKakaoLogined; }
		set { m_bKakaoLogined = value; }
	}

	public bool bOpenMission
	{
		get { return m_bOpenMission; }
		set { m_bOpenMission = value; }
	}

	public bool bMissionChangeStage
	{
		get { return m_bMissionChangeStage; }
		set { m_bMissionChangeStage = value; }
	}

	public bool bMissionCheck
	{
		get { return m_bMissionCheck; }
		set { m_bMissionCheck = value; }
	}

	public bool bMissionComplete
	{
		get { return m_bMissionComplete; }
		set { m_bMissionComplete = value; }
	}

	public ObscuredInt iMissionBabyCount
	{
		get { return m_iMissionBabyCount; }
		set { m_iMissionBabyCount = value; }
	}

	public string sNightMapType
	{
		get { return m_sNightMapType; }
		set { m_sNightMapType = value; }
	}

	public bool bEndNightMap
	{
		get { return m_bEndNightMap; }
		set { m_bEndNightMap = value; }
	}

	public ObscuredInt iNightMapCount
	{
		get { return m_iNightMapCount; }
		set { m_iNightMapCount = value; }
	}

	public bool bNight
	{
		get { return m_bNight; }
		set { m_bNight = value; }
	}

	public ObscuredInt iNightMapIndex
	{
		get { return m_iNightMapIndex; }
		set { m_iNightMapIndex = value; }
	}

	public bool bFever
	{
		get { return m_bFeverTime; }
		set {m_bFeverTime = value; }
	}

	public ObscuredFloat fStartTime
	{
		get { return m_fStartTime; }
		set { m_fStartTime = value; }
	}

	public ObscuredFloat fGameAccumTime
	{
		get { return m_fGameAccumTime; }
		set { m_fGameAccumTime = value; }
	}
	/// <summary>
	/// The getter returns the stored delta times the time scale: a raw 0.02 reads as 0.02 at scale
	/// 1 and as 0 while paused at scale 0. The setter stores the raw value, so a value written
	/// while paused reads back as 0.
	/// </summary>
	public ObscuredFloat fDeltaTime
	{
		get { return m_fDeltaTime * m_fTimeScale; }
		set { m_fDeltaTime = value; }
	}

	/// <summary>
	/// Same rule as fDeltaTime: the raw value is stored and the getter multiplies it by
	/// m_fTimeScale, so it reads as 0 while paused.
	/// </summary>
	public ObscuredFloat fSystemTime
	{
		get { return m_fSystemTime * m_fTimeScale; }
		set { m_fSystemTime = value; }
	}
	public bool bStartGame
	{
		get { return m_bStartGame; }
		set { m_bStartGame = value; }
	}
	/// <summary>
	/// The setter also sets the time scale: true gives 0 and false gives 1. Unpausing therefore
	/// discards any custom scale; a scale of 0.5 set through fTimeScale becomes 1 after GamePause =
	/// false.
	/// </summary>
	public bool GamePause
	{
		get
		{
			return m_bGamePause;
		}

		set
		{
			m_bGamePause = value;
			
			if(m_bGamePause)
			{
				m_fTimeScale = 0.0f;
				m_bGamePause = true;
			}
			
			else
			{
				m_fTimeScale = 1.0f;
				m_bGamePause = false;
			}
		}
	}

	public Vector3 vBirdPos
	{
		get { return m_vBirdPos; }
		set { m_vBirdPos = value; }
	}

	public ObscuredInt iCurSpeedStep
	{
		get { return m_iCurSpeedStep; }
		set { m_iCurSpeedStep = value; }
	}
	public ObscuredFloat fBirdAccumPos
	{
		get { return m_fBirdAccumPos; }
		set { m_fBirdAccumPos = value; }
	}

	public ObscuredFloat fOldBirdAccumPos
	{
		get { return m_fOldBirdAccumPos; }
		set { m_fOldBirdAccumPos = value; }
	}

	public ObscuredFloat fUIBirdAccumPos
	{
		get { return m_fUIBirdAccumPos; }
		set { m_fUIBirdAccumPos = value; }
	}

	public ObscuredFloat fUIBirdCurStageAccumPos
	{
		get { return m_fUIBirdCurStageAccumPos; }
		set { m_fUIBirdCurStageAccumPos = value; }
	}

	public ObscuredFloat fUIScoreAccumPos
	{
		get { return m_fUIScoreAccumPos; }
		set { m_fUIScoreAccumPos = value; }
	}

	/// <summary>
	/// Read-only view of the same field that fGameAccumTime reads and writes.
	/// </summary>
	public ObscuredFloat GameAcuumTime
	{
		get { return m_fGameAccumTime; }
	}

	public ObscuredFloat GlobalSpeed
	{
		get { return m_fGlobalSpeed; }
		set { m_fGlobalSpeed = value; }
	}
	
	public bool bGameOver
	{
		get { return m_bGameOver; }
		set { m_bGameOver = value; }
	}
	public bool bChangeBird
	{
		get { return m_bChangeBird; }
		set { m_bChangeBird = value; }
	}

	public ObscuredFloat fGameOver
	{
		get { return m_fGameOver; }
		set { m_fGameOver = value; }
	}
	public bool bOpenResult
	{
		get { return m_bOpenResult; }
		set { m_bOpenResult = value; }
	}

	/// <summary>
	/// Both option-type flags start true, and InitVariable sets them back to true.
	/// </summary>
	public bool m_bOpenEnchantType = true; // 강화 타입에 대한 것;
	public bool m_bOpenBirdOptionType = true; // 강화 타입에 대한 것;
    #region Add Method
	/// <summary>
	/// Appends data to the stage list chosen by iLayer; an iLayer outside 1 to 8 changes nothing.
	/// For layers 1 to 6 it then reads entry m_iCurStage - 1, so the list must hold at least
	/// m_iCurStage entries after the append or the indexer throws ArgumentOutOfRangeException. With
	/// m_iCurStage 2, the first append to an empty list gives Count 1, and reading index 1 throws.
	/// </summary>
	public void AddLayerLevelData(cLayerStageBackXmlData data, int iLayer)
    {
		int iAddStep = 0;
        cLayerStageBackXmlData layerData = null;

	    switch(iLayer)
	    {
		case 1:
			m_LayerLevel1Data.m_LevelStageXmlList.Add(data);
			iAddStep = m_LayerLevel1Data.m_LevelStageXmlList.Count;
			// Stage n is entry n - 1, the same mapping for each of layers 1 to 6.
			layerData = m_LayerLevel1Data.m_LevelStageXmlList[(int)m_iCurStage - 1]; 
			break;

		case 2:
			m_LayerLevel2Data.m_LevelStageXmlList.Add(data);
			iAddStep = m_LayerLevel2Data.m_LevelStageXmlList.Count;
			layerData = m_LayerLevel2Data.m_LevelStageXmlList[(int)m_iCurStage - 1]; 
			break;

		case 3:
			m_LayerLevel3Data.m_LevelStageXmlList.Add(data);
			iAddStep = m_LayerLevel3Data.m_LevelStageXmlList.Count;
			layerData = m_LayerLevel3Data.m_LevelStageXmlList[(int)m_iCurStage - 1]; 
			break;

		case 4:
			m_LayerLevel4Data.m_LevelStageXmlList.Add(data);
			iAddStep = m_LayerLevel4Data.m_LevelStageXmlList.Count;
			layerData = m_LayerLevel4Data.m_LevelStageXmlList[(int)m_iCurStage - 1]; 
			break;

		case 5:
			m_LayerLevel5Data.m_LevelStageXmlList.Add(data);
			iAddStep = m_LayerLevel5Data.m_LevelStageXmlList.Count;
			layerData = m_LayerLevel5Data.m_LevelStageXmlList[(int)m_iCurStage - 1]; 
			break;

		case 6:
			m_LayerFeverLevelData.m_LevelStageXmlList.Add(data);
			iAddStep = m_LayerFeverLevelData.m_LevelStageXmlList.Count;
			layerData = m_LayerFeverLevelData.m_LevelStageXmlList[(int)m_iCurStage - 1]; 
			break;

		case 7:
			m_LayerNightMapLevelData.m_LevelStageXmlList.Add(data);
			iAddStep = m_LayerNightMapLevelData.m_LevelStageXmlList.Count;
			// Night map and tutorial data always read entry 0, which exists once the append above
			// has run, whatever m_iCurStage is.
			layerData = m_LayerNightMapLevelData.m_LevelStageXmlList[0]; 
			break;

		case 8:
			m_LayerTutorialMapLevelData.m_LevelStageXmlList.Add(data);
			iAddStep = m_LayerTutorialMapLevelData.m_LevelStageXmlList.Count;
			layerData = m_LayerTutorialMapLevelData.m_LevelStageXmlList[0]; 
			break;
	    }
    }
	#endregion

	#region GetGameObject
	/// <summary>
	/// Scans m_oLayerBaseObject by key from 0 up to Count - 1. It returns the m_oGameObject of the
	/// first entry whose m_sName equals name, or null if none does. A gap in the keys makes the
	/// dictionary indexer throw KeyNotFoundException; keys {0, 2} with Count 2 fail when key 1 is
	/// read.
	/// </summary>
	public GameObject GetGameObject(string name)
	{
		GameObject ownerGameobject = null;
		
		for(int i = 0; i < m_oLayerBaseObject.Count; i++)
		{
			if(m_oLayerBaseObject[i].m_sName == name)
			{
				ownerGameobject = m_oLayerBaseObject[i].m_oGameObject;
				break;
			}
		}

		if(ownerGameobject == null)
		{
			return null;
		}

		return ownerGameobject;
	}
	#endregion

	/// <summary>
	/// Builds the pool from m_oBaseObjectInfoList. For each entry it instantiates m_iCount copies,
	/// gives each a layer object type taken from its name, parents it under m_oBaseObject at local
	/// height 1000 and names it after the entry. An entry with m_iCount 0 or less produces nothing.
	/// The early return means only the first call in a process does any work, unless m_oBaseObject
	/// is cleared elsewhere.
	/// </summary>
	public void LoadBaseObject()
	{
		int index = 0;
		CGameObject o = null;
		if(m_oBaseObject != null)
		{
			return;
		}

		
		// GameObject.Find returns only active objects, so BaseObject must be active when this
		// runs. The root is used below without a null check, and it is deactivated at the end.
		m_oBaseObject = GameObject.Find("BaseObject");
		m_oBaseObject4 = GameObject.Find("BaseObject4");


		for(int iListCount = 0; iListCount < m_oBaseObjectInfoList.Count; iListCount++)
		{
			stBaseObjectInfo data = m_oBaseObjectInfoList[iListCount];
			for(int i = 0; i < data.m_iCount; i++)
			{
				string strPath = string.Empty;
				// The entry named Default takes its Exp prefab from the player's state instead of
				// from m_sPath.
				if(data.m_sName == "Default")
				{
					// 게스트일 경우;
					if(GetInstance().m_bGuestLogin == true)
					{
						// Guests always get the Exp1 prefab, because the path is built as Exp plus
						// the text of 1.
						o = cFileController.GetInstance().Instantiate(
							(int)eLoadType.eLoadType_Resources, "LevelData/Coin/Exp" + 1.ToString());
					}

					else
					{
						cNightInfoData oNightData;
						// Convert.ToInt32 turns a null m_sNightMap into 0 and throws
						// FormatException on non-numeric text. Ids below 1 fall back to Exp1. Id
						// 3, for example, reads NIGHT_LIST[2] and appends its nm_flower to the
						// path.
						int iNightID = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sNightMap);
						if(iNightID < 1)
						{
							o = cFileController.GetInstance().Instantiate(
								(int)eLoadType.eLoadType_Resources, "LevelData/Coin/Exp" + 1.ToString());
						}

						else
						{
							oNightData = GetInstance().m_NightInfoList.NIGHT_LIST[iNightID - 1];
							o = cFileController.GetInstance().Instantiate(
								(int)eLoadType.eLoadType_Resources, "LevelData/Coin/Exp" + oNightData.nm_flower);
						}
					}

					// After the type is chosen, this name is replaced by data.m_sName, so the copy
					// ends up named Default.
					o.m_hObject.name = "Exp";
				}
				
				else
				{
					// Other entries load from LevelData, their folder and their name; folder Coin
					// and name Coin3 give LevelData/Coin/Coin3.
					strPath = "LevelData/" + data.m_sPath + "/" + data.m_sName;
					o = cFileController.GetInstance().Instantiate(
						(int)eLoadType.eLoadType_Resources, strPath);
				}
				
				// Matching uses Contains, so the order of the tests matters. Default, Exp2L, Exp3L
				// and Exp6L are tested before the bare Exp test, which would otherwise catch them
				// all. A name containing Coin1_1 also matches names such as Coin1_10. A name
				// matching none of the tests keeps whatever type Instantiate gave it, unless its
				// folder contains Enemy.
				if(data.m_sName.Contains("Coin1_1"))
				{
					o.m_eType = eLayerObjectType.eLayerObjectType_Coin1_1;
				}

				else if(data.m_sName.Contains("Coin1_2"))
				{
					o.m_eType = eLayerObjectType.eLayerObjectType_Coin1_2;
				}

				else if(data.m_sName.Contains("Coin1_3"))
				{
					o.m_eType = eLayerObjectType.eLayerObjectType_Coin1_3;
				}

				else if(data.m_sName.Contains("Coin2_1"))
				{
					o.m_eType = eLayerObjectType.eLayerObjectType_Coin2_1;
				}

				else if(data.m_sName.Contains("Coin2_2"))
				{
					o.m_eType = eLayerObjectType.eLayerObjectType_Coin2_2;
				}

				else if(data.m_sName.Contains("Coin2_3"))
				{
					o.m_eType = eLayerObjectType.eLayerObjectType_Coin2_3;
				}

				else if(data.m_sName.Contains("Coin3"))
				{
					o.m_eType = eLayerObjectType.eLayerObjectType_Coin3;
				}

				else if(data.m_sName.Contains("Coin4"))
				{
					o.m_eType = eLayerObjectType.eLayerObjectType_Coin4;
				}

				else if(data.m_sName.Contains("Default"))
				{
					// Reached by the Default entry: its copies come from an Exp prefab but get
					// this separate type.
					o.m_eType = eLayerObjectType.eLayerObjectType_Exp_Default;
				}

				else if(data.m_sName.Contains("Exp2L"))
				{
					o.m_eType = eLayerObjectType.eLayerObjectType_Exp_2L;
				}

				else if(data.m_sName.Contains("Exp3L"))
				{
					o.m_eType = eLayerObjectType.eLayerObjectType_Exp_3L;
				}

				else if(data.m_sName.Contains("Exp6L"))
				{
					o.m_eType = eLayerObjectType.eLayerObjectType_Exp_6L;
				}

				else if(data.m_sName.Contains("Exp"))
				{
					o.m_eType = eLayerObjectType.eLayerObjectType_Exp;
				}

				else if(data.m_sName.Contains("Feather"))
				{
					o.m_eType = eLayerObjectType.eLayerObjectType_Feather;
				}

				else if(data.m_sName.Contains("Flower"))
				{
					o.m_eType = eLayerObjectType.eLayerObjectType_Flower;
				}

				else if(data.m_sName.Contains("Speed"))
				{
					o.m_eType = eLayerObjectType.eLayerObjectType_Speed;
				}

				else if(data.m_sName.Contains("Grow"))
				{
					o.m_eType = eLayerObjectType.eLayerObjectType_Grow;
				}

				else if(data.m_sName.Contains("Less"))
				{
					o.m_eType = eLayerObjectType.eLayerObjectType_Less;
				}

				else if(data.m_sName.Contains("Magnet"))
				{
					o.m_eType = eLayerObjectType.eLayerObjectType_Magnet;
				}

				else if(data.m_sPath.Contains("Enemy"))
				{
					o.m_eType = eLayerObjectType.eLayerObjectType_Block;
				}

				// Every copy goes under the pool root at local y 1000. Its scale is left as the
				// prefab's, whereas LoadBaseObjectBackup sets scales explicitly.
				o.m_hObject.transform.parent = m_oBaseObject.transform;
				o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
				o.m_hObject.name = data.m_sName;
			}	

		}

		// Deactivating the root hides every pooled copy at once. The root's non-null reference is
		// what later calls test in order to skip reloading.
		m_oBaseObject.SetActive(false);
	}

	/// <summary>
	/// Returns per-session values to the defaults given in their declarations, writing fields
	/// directly so no property side effects run. It does not touch the loaded tables, the lists,
	/// the pools, item counts, m_vBirdPos, m_eIngameState, m_sTimeString, m_sUserInfoID, the review
	/// strings or the final group of purchase and dash fields. Option and login flags are reset as
	/// well, so settings and login state held only here do not survive a call.
	/// </summary>
	public void InitVariable()
	{

		m_bSendAutoFly = false;
		m_bRecvPlayerInfo = false;
		m_fBirdAddOffset = 0.0f;
		m_fBirdSubOffset = 0.0f;
		m_fLayer1Speed = 0.0f;
		m_fLayer2Speed = 0.0f;
		m_fLayer3Speed = 0.0f;
		m_fLayer4Speed = 0.0f;
		m_fLayer5Speed = 0.0f;
		m_fGameLayerSpeed = 0.0f;
		m_fNewObjectMinOffset = 3.0f;
		m_fNewObjectMaxOffset = 1.0f;
		// Matches the declared initial stage, which AddLayerLevelData maps to list entry 0.
		m_iCurStage = 1;
		m_bReadyChangeStage = false;
		m_bCollidedOnce = false;
		
		m_fGlobalSpeed = 1.0f;
		m_fGameAccumTime = 0.0f;
		m_fDeltaTime = 0.0f;
		m_fStartTime = 0.0f;
		m_bStartGame = false;
		m_fSystemTime = 0.0f;
		m_iCurSpeedStep = 0;
		m_fBirdAccumPos = 0.0f;
		m_fOldBirdAccumPos = 0.0f;
		// Written directly rather than through GamePause; the time scale is set back to 1 a few
		// lines below, matching the unpaused state.
		m_bGamePause = false;
		m_fUIBirdCurStageAccumPos = 0.0f;
		m_fUIBirdAccumPos = 0.0f;
		m_fUIScoreAccumPos = 0.0f;
		m_fTimeScale = 1.0f;
		m_bGameOver = false;
		m_fGameOver = 0.0f;
		m_bOpenResult = false;
		m_bChangeBird = false;

		m_bDevilsFeverOn = false;
		m_bFeverTime = false;
		m_iCurrStageLevelCount = 0;
		m_bSendStartGame = false;
		m_bOpenEnchantType = true;
		m_bOpenBirdOptionType = true;
		m_bOpenSelectBird = false;
		m_bDaySpawn = false;
		m_bNight = false;
		m_iNightMapCount = 0;
		m_bEndNightMap = false;
		m_iNightMapIndex = 0;
		m_sNightMapType = "0";
		m_iMissionBabyCount = 0;
		m_bMissionComplete = false;
		m_bMissionCheck = false;
		m_bMissionChangeStage = false;
		m_bOpenMission = false;
		m_bLastDash = false;
		m_bStopAddWing = false;
		m_bSelectRelay = false;
		
		m_bOptionMusic = true;
		m_bOptionEffect = true;
		m_bOptionPush = true;
		m_bOptionPushBackup = true;
		m_bCheckMissionOnce = true;
		
		m_bKakaoLogin = false;
		m_bKakaoLogined = false;
		m_bGuestLogin = false;
		m_bTutorial = false;
		m_bNewWeek = false;
		m_bNightSuccess = false;
		m_bNightFail = false;
		m_bLoginEvent = false;
		m_bOpenEvent = false;
		
		m_bGoldenTime = false;
		m_bBurningTime = false;
		m_sEventURL = string.Empty;
		m_bCheckListOnce = true;
		m_bExistAgree = false;
		m_bExistTutorial = false;
		
		m_bOpenLoginEvent = true;
		m_bSendGuestLogin = false;
		m_TempCurNightMapID = 0;
		m_bOpenExit = false;
		m_bOptionTutorial = false;
		
		m_bInitPurchase = false;
		m_fAddItemSpeed = 0.0f;
		m_fAddFeverSpeed = 0.0f;
		m_fOffsetXpos = 0.0f;
		m_bAddBirdPos = true;
		m_bLevelup = false;
		m_sNewBaby = string.Empty;
		m_bNewBaby = false;
		
		m_bSendKakaoLogin = false;
		m_bRecvAutoFlyIng = false;
		m_bStartNight = false;
		m_bInitWaitRoom = false;
	}

	/// <summary>
	/// Fills the same pool from fixed prefab paths and counts instead of m_oBaseObjectInfoList. It
	/// sets scales explicitly: 200 by 200 by 1 for coins, items and common enemies, and 150 by 150
	/// by 1 for Exp2L, Exp3L and Exp6L. Like LoadBaseObject, it returns at once when m_oBaseObject
	/// is set. It then calls LoadStage1Enemy and LoadLayer3BaseObject, which rely on the roots
	/// found here, before deactivating the pool root.
	/// </summary>
	public void LoadBaseObjectBackup()
	{
		int index = 0;
		CGameObject o = null;
		if(m_oBaseObject != null)
		{
			return;
		}

		
		m_oBaseObject = GameObject.Find("BaseObject");
		m_oBaseObject4 = GameObject.Find("BaseObject4");
		//=======================================================================================================================;
		// Layer1;
		//=======================================================================================================================;


		// Coin1;
		for(index = 0; index < 14; index++)
		{
			// Coin paths are built by concatenation: Coin1_ plus the text of 1 gives
			// LevelData/Coin/Coin1_1. This group makes fourteen such copies.
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Coin/Coin1_" + 1.ToString());
			o.m_eType = eLayerObjectType.eLayerObjectType_Coin1_1;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			o.m_hObject.name = "Coin1_1";
		}
		
		for(index = 0; index < 22; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Coin/Coin2_" + 1.ToString());

			o.m_eType = eLayerObjectType.eLayerObjectType_Coin2_1;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			o.m_hObject.name = "Coin2_1";
		}
		
		for(index = 0; index < 9; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Coin/Coin2_" + 2.ToString());
			o.m_eType = eLayerObjectType.eLayerObjectType_Coin2_2;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			o.m_hObject.name = "Coin2_2";
		}
		
		for(index = 0; index < 10; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Coin/Coin2_" + 3.ToString());
			o.m_eType = eLayerObjectType.eLayerObjectType_Coin2_3;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			o.m_hObject.name = "Coin2_3";
		}

		for(index = 0; index < 10; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Coin/Coin3");
			o.m_eType = eLayerObjectType.eLayerObjectType_Coin3;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			o.m_hObject.name = "Coin3";
		}

		for(index = 0; index < 17; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Coin/Coin4");
			o.m_eType = eLayerObjectType.eLayerObjectType_Coin4;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			o.m_hObject.name = "Coin4";
		}

		// Exp Time;
		cNightInfoData oNightData;
		// The night id is read once, before the 54 Exp copies, and follows the same rule as
		// LoadBaseObject: below 1 uses Exp1, otherwise NIGHT_LIST[id - 1].nm_flower is appended.
		// Unlike LoadBaseObject, guests get no separate path here.
		int iNightID = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sNightMap);
		for(index = 0; index < 54; index++)
		{
			if(iNightID < 1)
			{
				o = cFileController.GetInstance().Instantiate(
					(int)eLoadType.eLoadType_Resources, "LevelData/Coin/Exp" + 1.ToString());
			}
			else
			{
				oNightData = GetInstance().m_NightInfoList.NIGHT_LIST[iNightID - 1];
				o = cFileController.GetInstance().Instantiate(
					(int)eLoadType.eLoadType_Resources, "LevelData/Coin/Exp" + oNightData.nm_flower);
			}

			o.m_eType = eLayerObjectType.eLayerObjectType_Exp;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			o.m_hObject.name = "Exp";
		}

		for(index = 0; index < 3; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Coin/Exp2L");
			o.m_eType = eLayerObjectType.eLayerObjectType_Exp_2L;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			// The three Exp variants with L in their names use the smaller 150 scale; every other
			// copy in this method uses 200.
			o.m_hObject.transform.localScale = new Vector3(150.0f, 150.0f, 1.0f);
			o.m_hObject.name = "Exp2L";
		}

		for(index = 0; index < 10; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Coin/Exp3L");
			o.m_eType = eLayerObjectType.eLayerObjectType_Exp_3L;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(150.0f, 150.0f, 1.0f);
			o.m_hObject.name = "Exp3L";
		}
		for(index = 0; index < 8; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Coin/Exp6L");
			o.m_eType = eLayerObjectType.eLayerObjectType_Exp_6L;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(150.0f, 150.0f, 1.0f);
			o.m_hObject.name = "Exp6L";
		}


		//=======================================================================================================================;
		// Layer2;
		//=======================================================================================================================;

		// Item Loader;
		for(index = 0; index < 7; index++)
		{
			// Item copies come from LevelData/Item, in counts ranging from one Grow copy to thirty
			// Flower copies.
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Item/Feather");
			o.m_eType = eLayerObjectType.eLayerObjectType_Feather;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			o.m_hObject.name = "Feather";
		}

		for(index = 0; index < 30; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Item/Flower");
			o.m_eType = eLayerObjectType.eLayerObjectType_Flower;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			o.m_hObject.name = "Flower";
		}

		for(index = 0; index < 2; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Item/Speed");
			o.m_eType = eLayerObjectType.eLayerObjectType_Speed;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			o.m_hObject.name = "Speed";
		}

		for(index = 0; index < 1; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Item/Grow");
			o.m_eType = eLayerObjectType.eLayerObjectType_Grow;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			o.m_hObject.name = "Grow";
		}

		for(index = 0; index < 2; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Item/Less");
			o.m_eType = eLayerObjectType.eLayerObjectType_Less;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			o.m_hObject.name = "Less";
		}

		for(index = 0; index < 2; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Item/Magnet");
			o.m_eType = eLayerObjectType.eLayerObjectType_Magnet;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			o.m_hObject.name = "Magnet";
		}

		// 모딜 루프에서 사용되는 오브젝트 중 재사용되는 오브젝트만 로딩;
		for(index = 0; index < 4; index++)
		{
			// Every common enemy copy is typed as a block, whatever its prefab.
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Enemy/Common/Enemy_Bomb");
			o.m_eType = eLayerObjectType.eLayerObjectType_Block;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			o.m_hObject.name = "Enemy_Bomb";
		}

		for(index = 0; index < 12; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Enemy/Common/Enemy_Bonfire");
			o.m_eType = eLayerObjectType.eLayerObjectType_Block;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			o.m_hObject.name = "Enemy_Bonfire";
		}

		for(index = 0; index < 6; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Enemy/Common/Enemy_Cat");
			o.m_eType = eLayerObjectType.eLayerObjectType_Block;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			o.m_hObject.name = "Enemy_Cat";
		}

		for(index = 0; index < 1; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Enemy/Common/Enemy_ClockGear");
			o.m_eType = eLayerObjectType.eLayerObjectType_Block;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			o.m_hObject.name = "Enemy_ClockGear";
		}

		for(index = 0; index < 1; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Enemy/Common/Enemy_ClockHands_Big");
			o.m_eType = eLayerObjectType.eLayerObjectType_Block;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			o.m_hObject.name = "Enemy_ClockHands_Big";
		}

		for(index = 0; index < 1; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Enemy/Common/Enemy_ClockHands_Small");
			o.m_eType = eLayerObjectType.eLayerObjectType_Block;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			o.m_hObject.name = "Enemy_ClockHands_Small";
		}

        for(index = 0; index < 8; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Enemy/Common/Enemy_ClockTime");
			o.m_eType = eLayerObjectType.eLayerObjectType_Block;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			o.m_hObject.name = "Enemy_ClockTime";
		}

		for(index = 0; index < 3; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Enemy/Common/Enemy_Ghost");
			o.m_eType = eLayerObjectType.eLayerObjectType_Block;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			o.m_hObject.name = "Enemy_Ghost";
		}

		// Must run after the pool root has been found, because it parents every block under
		// m_oBaseObject without a check.
		LoadStage1Enemy();

		// 3번째 스테이지의 기본 오브젝트 로드(Spawn 방식);
		LoadLayer3BaseObject();
			

		m_oBaseObject.SetActive(false);
	}

	// 1 Stage의 블럭을 로드;
	public void LoadStage1Enemy()
	{
		// Adds 171 block copies from 19 prefabs in LevelData/Enemy/Block and Block_Ani. All are
		// typed as blocks, parked at local y 1000 and scaled 130 on every axis. The method has no
		// guard of its own, so each call adds another full set, and it requires m_oBaseObject to
		// be set.
		int index = 0;
		CGameObject o = null;
		for(index = 0; index < 8; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Enemy/Block/Hx4_darkgreen_soil");
			o.m_eType = eLayerObjectType.eLayerObjectType_Block;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			// Scale 130 applies to z as well, unlike the 200 by 200 by 1 used for coins and items.
			o.m_hObject.transform.localScale = new Vector3(130.0f, 130.0f, 130.0f);
			o.m_hObject.name = "Hx4_darkgreen_soil";
		}

		for(index = 0; index < 30; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Enemy/Block/Hx4_gray_skull");
			o.m_eType = eLayerObjectType.eLayerObjectType_Block;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(130.0f, 130.0f, 130.0f);
			o.m_hObject.name = "Hx4_gray_skull";
		}

		for(index = 0; index < 5; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Enemy/Block/Hx4_lightgreen_soil");
			o.m_eType = eLayerObjectType.eLayerObjectType_Block;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(130.0f, 130.0f, 130.0f);
			o.m_hObject.name = "Hx4_lightgreen_soil";
		}

		for(index = 0; index < 6; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Enemy/Block_Ani/Hx4_gray_skull_ani");
			o.m_eType = eLayerObjectType.eLayerObjectType_Block;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(130.0f, 130.0f, 130.0f);
			o.m_hObject.name = "Hx4_gray_skull_ani";
		}

		for(index = 0; index < 4; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Enemy/Block_Ani/Hx4_lightgreen_soil_ani");
			o.m_eType = eLayerObjectType.eLayerObjectType_Block;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(130.0f, 130.0f, 130.0f);
			o.m_hObject.name = "Hx4_lightgreen_soil_ani";
		}

		for(index = 0; index < 20; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Enemy/Block/Hx4_orange_pumpkin");
			o.m_eType = eLayerObjectType.eLayerObjectType_Block;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(130.0f, 130.0f, 130.0f);
			o.m_hObject.name = "Hx4_orange_pumpkin";
		}

		for(index = 0; index < 4; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Enemy/Block_Ani/Hx4_orange_pumpkin_ani");
			o.m_eType = eLayerObjectType.eLayerObjectType_Block;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(130.0f, 130.0f, 130.0f);
			o.m_hObject.name = "Hx4_orange_pumpkin_ani";
		}

		for(index = 0; index < 8; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Enemy/Block/Hx4_yellow_pumpkin");
			o.m_eType = eLayerObjectType.eLayerObjectType_Block;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(130.0f, 130.0f, 130.0f);
			o.m_hObject.name = "Hx4_yellow_pumpkin";
		}

		for(index = 0; index < 8; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Enemy/Block/Sx1_darkgreen_soil");
			o.m_eType = eLayerObjectType.eLayerObjectType_Block;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(130.0f, 130.0f, 130.0f);
			o.m_hObject.name = "Sx1_darkgreen_soil";
		}

		for(index = 0; index < 28; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Enemy/Block/Sx1_gray_skull");
			o.m_eType = eLayerObjectType.eLayerObjectType_Block;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(130.0f, 130.0f, 130.0f);
			o.m_hObject.name = "Sx1_gray_skull";
		}

		for(index = 0; index < 5; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Enemy/Block/Sx1_lightgreen_soil");
			o.m_eType = eLayerObjectType.eLayerObjectType_Block;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(130.0f, 130.0f, 130.0f);
			o.m_hObject.name = "Sx1_lightgreen_soil";
		}

		for(index = 0; index < 11; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Enemy/Block/Sx1_orange_pumpkin");
			o.m_eType = eLayerObjectType.eLayerObjectType_Block;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(130.0f, 130.0f, 130.0f);
			o.m_hObject.name = "Sx1_orange_pumpkin";
		}

		for(index = 0; index < 8; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Enemy/Block/Sx1_yellow_pumpkin");
			o.m_eType = eLayerObjectType.eLayerObjectType_Block;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(130.0f, 130.0f, 130.0f);
			o.m_hObject.name = "Sx1_yellow_pumpkin";
		}

        for(index = 0; index < 5; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Enemy/Block/Vx4_darkgreen_soil");
			o.m_eType = eLayerObjectType.eLayerObjectType_Block;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(130.0f, 130.0f, 130.0f);
			o.m_hObject.name = "Vx4_darkgreen_soil";
		}

		for(index = 0; index < 1; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Enemy/Block_Ani/Vx4_darkgreen_soil_ani");
			o.m_eType = eLayerObjectType.eLayerObjectType_Block;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(130.0f, 130.0f, 130.0f);
			o.m_hObject.name = "Vx4_darkgreen_soil_ani";
		}

		for(index = 0; index < 13; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Enemy/Block/Vx4_gray_skull");
			o.m_eType = eLayerObjectType.eLayerObjectType_Block;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(130.0f, 130.0f, 130.0f);
			o.m_hObject.name = "Vx4_gray_skull";
		}

		for(index = 0; index < 2; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Enemy/Block/Vx4_lightgreen_soil");
			o.m_eType = eLayerObjectType.eLayerObjectType_Block;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(130.0f, 130.0f, 130.0f);
			o.m_hObject.name = "Vx4_lightgreen_soil";
		}

		for(index = 0; index < 1; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Enemy/Block_Ani/Vx4_lightgreen_soil_ani");
			o.m_eType = eLayerObjectType.eLayerObjectType_Block;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(130.0f, 130.0f, 130.0f);
			o.m_hObject.name = "Vx4_lightgreen_soil_ani";
		}

		for(index = 0; index < 4; index++)
		{
			o = cFileController.GetInstance().Instantiate(
				(int)eLoadType.eLoadType_Resources, "LevelData/Enemy/Block/Vx4_orange_pumpkin");
			o.m_eType = eLayerObjectType.eLayerObjectType_Block;
			o.m_hObject.transform.parent = m_oBaseObject.transform;
			o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
			o.m_hObject.transform.localScale = new Vector3(130.0f, 130.0f, 130.0f);
			o.m_hObject.name = "Vx4_orange_pumpkin";
		}
	}

	/// <summary>
	/// Preloads scenery for stages 1 to 5. Layer4 variants go under m_oBaseObject4, m_iLayer4Count
	/// copies of each; layer5 variants go under m_oBaseObject, five copies of each. With
	/// m_iLayer4Count 3, layer4 gives 3 x 2 x 4 + 3 x 3 = 33 copies, and layer5 always gives 45:
	/// twenty from Village, ten each from Forest and Village_Night, and five from Halloween.
	/// </summary>
	public void LoadLayer3BaseObject()
	{
		int index = 0;
		CGameObject o = null;
		// The caller's stage is saved here and written back at the very end. If an Instantiate
		// call throws before then, the field keeps whichever stage number was last set.
		int tempStage = (int)GetInstance().m_iCurStage;
		if(m_oBaseObject4 == null)
		{
			// Looks BaseObject4 up by name only when it is not already set; the lookup sees active
			// objects only.
			m_oBaseObject4 = GameObject.Find("BaseObject4");
		}

		#region 1 Stage -Day
		// Each block sets the stage number before loading that stage's folder: 1 Sky, 2 Village, 3
		// Forest, 4 Village_Night, 5 Halloween.
		GetInstance().m_iCurStage = 1;
		

		for(index = 0; index < 2; index++)
		{
			// Two variants, layer4_1 and layer4_2, each created m_iLayer4Count times.
			for(int i = 0; i < (int)m_iLayer4Count; i++)
			{
				o = cFileController.GetInstance().Instantiate(
					(int)eLoadType.eLoadType_Resources, "LevelData/Stage/Sky/layer4_" + (index+1));

				o.m_eType = eLayerObjectType.eLayerObjectType_None;
				o.m_hObject.transform.parent = m_oBaseObject4.transform;
				o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
				o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			}
		}
		#endregion
		
		#region 2  Stage Day;
		GetInstance().m_iCurStage = 2;
		
		for(index = 0; index < 2; index++)
		{
			for(int i = 0; i < (int)m_iLayer4Count; i++)
			{
				o = cFileController.GetInstance().Instantiate(
					(int)eLoadType.eLoadType_Resources, "LevelData/Stage/Village/layer4_" + (index+1));

				o.m_eType = eLayerObjectType.eLayerObjectType_None;
				o.m_hObject.transform.parent = m_oBaseObject4.transform;
				o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
				o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			}
		}
		#endregion
		
		#region 3 Stage Day
		GetInstance().m_iCurStage = 3;
		
		for(index = 0; index < 2; index++)
		{
			for(int i = 0; i < (int)m_iLayer4Count; i++)
			{
				o = cFileController.GetInstance().Instantiate(
					(int)eLoadType.eLoadType_Resources, "LevelData/Stage/Forest/layer4_" + (index+1));

				o.m_eType = eLayerObjectType.eLayerObjectType_None;
				o.m_hObject.transform.parent = m_oBaseObject4.transform;
				o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
				o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			}
		}
		#endregion

		#region 4 Stage Day
		GetInstance().m_iCurStage = 4;
		
		for(index = 0; index < 2; index++)
		{
			for(int i = 0; i < (int)m_iLayer4Count; i++)
			{
				o = cFileController.GetInstance().Instantiate(
					(int)eLoadType.eLoadType_Resources, "LevelData/Stage/Village_Night/layer4_" + (index+1));

				o.m_eType = eLayerObjectType.eLayerObjectType_None;
				o.m_hObject.transform.parent = m_oBaseObject4.transform;
				o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
				o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			}
			
		}
		#endregion


		#region 5 Stage
		GetInstance().m_iCurStage = 5;
		
		// Halloween has three layer4 variants, while the other stages have two.
		for(index = 0; index < 3; index++)
		{
			for(int i = 0; i < (int)m_iLayer4Count; i++)
			{
				o = cFileController.GetInstance().Instantiate(
					(int)eLoadType.eLoadType_Resources, "LevelData/Stage/Halloween/layer4_" + (index+1));

				o.m_eType = eLayerObjectType.eLayerObjectType_None;
				o.m_hObject.transform.parent = m_oBaseObject4.transform;
				o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
				o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			}
		}
		#endregion
		
		#region 2 Stage
		// The layer5 groups do not change m_iCurStage, so it stays at 5 until it is restored.
		// Village layer5 is loaded by two identical loops, giving twenty Village copies in all.
		for(index = 0; index < 2; index++)
		{
			for(int i = 0; i < 5; i++)
			{
				o = cFileController.GetInstance().Instantiate(
					(int)eLoadType.eLoadType_Resources, "LevelData/Stage/Village/layer5_" + (index+1));

				o.m_eType = eLayerObjectType.eLayerObjectType_None;
				// Layer5 copies sit under the main pool root, so they are hidden only when the
				// caller deactivates m_oBaseObject.
				o.m_hObject.transform.parent = m_oBaseObject.transform;
				o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
				o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			}
		}

		for(index = 0; index < 2; index++)
		{
			for(int i = 0; i < 5; i++)
			{
				o = cFileController.GetInstance().Instantiate(
					(int)eLoadType.eLoadType_Resources, "LevelData/Stage/Village/layer5_" + (index+1));

				o.m_eType = eLayerObjectType.eLayerObjectType_None;
				o.m_hObject.transform.parent = m_oBaseObject.transform;
				o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
				o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			}
		}
		#endregion;
		
		#region 3 Stage
		for(index = 0; index < 2; index++)
		{
			for(int i = 0; i < 5; i++)
			{
				o = cFileController.GetInstance().Instantiate(
					(int)eLoadType.eLoadType_Resources, "LevelData/Stage/Forest/layer5_" + (index+1));
	
				o.m_eType = eLayerObjectType.eLayerObjectType_None;
				o.m_hObject.transform.parent = m_oBaseObject.transform;
				o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
				o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			}
		}
		#endregion


		#region 4 Stage Day
		for(index = 0; index < 2; index++)
		{
			for(int i = 0; i < 5; i++)
			{
				o = cFileController.GetInstance().Instantiate(
					(int)eLoadType.eLoadType_Resources, "LevelData/Stage/Village_Night/layer5_" + (index+1));
	
				o.m_eType = eLayerObjectType.eLayerObjectType_None;
				o.m_hObject.transform.parent = m_oBaseObject.transform;
				o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
				o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			}
		}
		#endregion
		
		#region 5 Stage Day
		// Only layer5_1 is loaded for Halloween.
		for(index = 0; index < 1; index++)
		{
			for(int i = 0; i < 5; i++)
			{
				o = cFileController.GetInstance().Instantiate(
					(int)eLoadType.eLoadType_Resources, "LevelData/Stage/Halloween/layer5_" + (index+1));
	
				o.m_eType = eLayerObjectType.eLayerObjectType_None;
				o.m_hObject.transform.parent = m_oBaseObject.transform;
				o.m_hObject.transform.localPosition = new Vector3(0.0f, 1000.0f, 0.0f);
				o.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
			}
		}
		#endregion;

		// 최초 비활성화;
		m_oBaseObject4.SetActive(false);
		// Restores the stage saved on entry, so the caller sees m_iCurStage unchanged.
		GetInstance().m_iCurStage = tempStage;
	}

	// ItemTableList에서 해당하는 데이터만 리턴;
	#region GetItemTableInfoBySID
	public cItemInfoData GetItemTableInfoBySID(string sSID)
	{
		// Returns the first ITEM_DATA entry whose im_code_sid equals sSID, or null if none does;
		// if codes repeat, the earliest entry wins.
		for(int i = 0; i <m_ItemTableList.ITEM_DATA.Count; i++)
		{
			if(m_ItemTableList.ITEM_DATA[i].im_code_sid == sSID)
			{
				return m_ItemTableList.ITEM_DATA[i];
			}
		}

		return null;
	}
	#endregion

	#region GetPlayItemTableInfoBySID
	/// <summary>
	/// Same search over m_ItemPlayList only, so an item absent from that list is not found even if
	/// the full table has it.
	/// </summary>
	public cItemInfoData GetPlayItemTableInfoBySID(string sSID)
	{
		for(int i = 0; i < m_ItemPlayList.Count; i++)
		{
			if(m_ItemPlayList[i].im_code_sid == sSID)
			{	
				return m_ItemPlayList[i];
			}
		}

		return null;
	}
	#endregion

	// 아이템 테이블 리스트에서 조건에 맞는 데이터를 찾아서 리턴;
	#region GetBirdInfoDataBySID
	public cBirdInfoData GetBirdInfoDataBySID(string sSID)
	{
		// Matches br_code_sid and returns the table entry; GetBirdInfoByCodeSID performs the same
		// search.
		for(int i = 0;i <  m_BirdInfoList.BIRD_DATA.Count; i++)
		{
			if((string)m_BirdInfoList.BIRD_DATA[i].br_code_sid == sSID)
			{
				return m_BirdInfoList.BIRD_DATA[i];
			}
		}
		
		return null;
	}
	#endregion

	#region GetPetOrderIDBYSID
	/// <summary>
	/// Maps a table code to its br_code_order, or to an empty string; GetPetSIDBYOrderID maps the
	/// other way.
	/// </summary>
	public string GetPetOrderIDBYSID(string sid)
	{
		for(int i = 0; i < m_BirdInfoList.BIRD_DATA.Count; i++)
		{
			if((string)m_BirdInfoList.BIRD_DATA[i].br_code_sid == sid)
			{	
				return (string)m_BirdInfoList.BIRD_DATA[i].br_code_order;
			}
		}

		return string.Empty;
	}
	#endregion

	#region GetBirdIndexBySID
	/// <summary>
	/// Finds the owned bird whose br_sid matches and returns its br_code_sid, the key the table
	/// lookups use. Returns an empty string if m_MyBirdList has no such bird.
	/// </summary>
	public string GetBirdIndexBySID(string sid)
	{
		for(int i = 0 ;i < Character.GetInstance().m_stCharacterInfo.m_MyBirdList.Count; i++)
		{
			if(Character.GetInstance().m_stCharacterInfo.m_MyBirdList[i].br_sid == sid)
			{
                CBirdListInfoData oData = Character.GetInstance().m_stCharacterInfo.m_MyBirdList[i];
				return oData.br_code_sid;
			}
		}

		return string.Empty;
	}
	#endregion

	#region GetPetNameBYSID
	/// <summary>
	/// Works in two steps: it finds the owned pet by br_sid, then the table entry with that pet's
	/// br_code_sid, and returns its br_code_name. If the pet exists but the table has no entry for
	/// its code, the outer scan continues to later pets and ends with an empty string unless
	/// another pet has the same br_sid.
	/// </summary>
	public string GetPetNameBYSID(string sid)
	{
		for(int i = 0 ;i < Character.GetInstance().m_stCharacterInfo.m_MyPetList.Count; i++)
		{
			CBirdListInfoData oData = Character.GetInstance().m_stCharacterInfo.m_MyPetList[i];
			if(oData.br_sid == sid)
			{
					for(int j = 0; j < m_BirdInfoList.BIRD_DATA.Count; j++)
					{
						if((string)m_BirdInfoList.BIRD_DATA[j].br_code_sid == oData.br_code_sid)
						{
							return (string)m_BirdInfoList.BIRD_DATA[j].br_code_name;
						}
					}
			}
		}

		return string.Empty;
    }
    #endregion

	#region GetBirdNameBYSID
	/// <summary>
	/// Same two-step lookup as GetPetNameBYSID, but over the owned bird list instead of the pet
	/// list.
	/// </summary>
	public string GetBirdNameBYSID(string sid)
	{
		for(int i = 0 ;i < Character.GetInstance().m_stCharacterInfo.m_MyBirdList.Count; i++)
		{
			CBirdListInfoData oData = Character.GetInstance().m_stCharacterInfo.m_MyBirdList[i];
			if(oData.br_sid == sid)
			{
					for(int j = 0; j < m_BirdInfoList.BIRD_DATA.Count; j++)
					{
						if((string)m_BirdInfoList.BIRD_DATA[j].br_code_sid == oData.br_code_sid)
						{
							return (string)m_BirdInfoList.BIRD_DATA[j].br_code_name;
						}
					}
			}
		}

		return string.Empty;
    }
    #endregion

	#region GetBirdNameBYCodeID
	/// <summary>
	/// Table-only lookup: a code goes straight to its br_code_name, or to an empty string on a
	/// miss.
	/// </summary>
	public string GetBirdNameBYCodeID(string codeid)
	{
		for(int j = 0; j < m_BirdInfoList.BIRD_DATA.Count; j++)
		{
			if((string)m_BirdInfoList.BIRD_DATA[j].br_code_sid == codeid)
			{
				return (string)m_BirdInfoList.BIRD_DATA[j].br_code_name;
			}
		}

		return string.Empty;
	}
	#endregion


	#region GetPetSIDBYOrderID
	/// <summary>
	/// The sid argument is compared with br_code_order, and the matching br_code_sid is returned.
	/// When orders are unique, GetPetSIDBYOrderID(GetPetOrderIDBYSID(x)) gives back x.
	/// </summary>
	public string GetPetSIDBYOrderID(string sid)
	{
		for(int i = 0; i < m_BirdInfoList.BIRD_DATA.Count; i++)
		{
			if((string)m_BirdInfoList.BIRD_DATA[i].br_code_order == sid)
			{
				return (string)m_BirdInfoList.BIRD_DATA[i].br_code_sid;
			}
		}

		return string.Empty;
    }
    #endregion

	#region GetPetInfoBYCodeID
	/// <summary>
	/// Only type Y searches; for any other type the loop matches nothing and null is returned. With
	/// Y, pets whose br_unique_yn is N are skipped, and the first remaining pet whose br_code_sid
	/// equals codeid is returned.
	/// </summary>
	public CBirdListInfoData GetPetInfoBYCodeID(string type, string codeid)
	{
		for(int i = 0 ;i < Character.GetInstance().m_stCharacterInfo.m_MyPetList.Count; i++)
		{
			if(type == "Y")
			{
				if(Character.GetInstance().m_stCharacterInfo.m_MyPetList[i].br_unique_yn == "N")
				{
					continue;
				}

				if(Character.GetInstance().m_stCharacterInfo.m_MyPetList[i].br_code_sid == codeid)
				{
					return Character.GetInstance().m_stCharacterInfo.m_MyPetList[i];
				}
			}
		}

		return null;
    }
    #endregion

	#region GetPetInfoBYSID
	/// <summary>
	/// Returns the first owned pet whose br_sid matches, or null.
	/// </summary>
	public CBirdListInfoData GetPetInfoBYSID(string sid)
	{
		for(int i = 0 ;i < Character.GetInstance().m_stCharacterInfo.m_MyPetList.Count; i++)
		{
			if(Character.GetInstance().m_stCharacterInfo.m_MyPetList[i].br_sid == sid)
			{
				return Character.GetInstance().m_stCharacterInfo.m_MyPetList[i];
			}
		}

		return null;
    }
    #endregion

	#region RemovePetInfoBYSID
	/// <summary>
	/// Removes the first pet whose br_sid matches and then stops, so later duplicates stay and the
	/// scan never runs on over the shortened list. A miss leaves the list unchanged.
	/// </summary>
	public void RemovePetInfoBYSID(string sid)
	{
		for(int i = 0 ;i < Character.GetInstance().m_stCharacterInfo.m_MyPetList.Count; i++)
		{
			if(Character.GetInstance().m_stCharacterInfo.m_MyPetList[i].br_sid == sid)
			{
				Character.GetInstance().m_stCharacterInfo.m_MyPetList.Remove(Character.GetInstance().m_stCharacterInfo.m_MyPetList[i]);
				break;
			}
		}
	}
	#endregion

	#region RemoveAllInfoBYSID
	/// <summary>
	/// Same single removal as RemovePetInfoBYSID, but only from m_MyAllBirdList; m_MyPetList and
	/// m_MyBirdList are left as they are.
	/// </summary>
	public void RemoveAllInfoBYSID(string sid)
	{
		for(int i = 0 ;i < Character.GetInstance().m_stCharacterInfo.m_MyAllBirdList.Count; i++)
		{
			if(Character.GetInstance().m_stCharacterInfo.m_MyAllBirdList[i].br_sid == sid)
			{
				Character.GetInstance().m_stCharacterInfo.m_MyAllBirdList.Remove(Character.GetInstance().m_stCharacterInfo.m_MyAllBirdList[i]);
				break;
			}
		}
	}
	#endregion

	#region GetAllInfoBYSID
	/// <summary>
	/// Returns the first entry of m_MyAllBirdList whose br_sid matches, or null.
	/// </summary>
	public CBirdListInfoData GetAllInfoBYSID(string sid)
	{
		for(int i = 0 ;i < Character.GetInstance().m_stCharacterInfo.m_MyAllBirdList.Count; i++)
		{
			CBirdListInfoData oData = Character.GetInstance().m_stCharacterInfo.m_MyAllBirdList[i];
			if(oData.br_sid == sid)
			{
				return Character.GetInstance().m_stCharacterInfo.m_MyAllBirdList[i];
			}
		}

		return null;
    }
    #endregion

	#region GetBirdInfoBYSID
	/// <summary>
	/// Searches the player's owned birds by instance id, unlike GetBirdInfoBySID, which searches
	/// the table.
	/// </summary>
	public CBirdListInfoData GetBirdInfoBYSID(string sid)
	{
		for(int i = 0 ;i < Character.GetInstance().m_stCharacterInfo.m_MyBirdList.Count; i++)
		{
			CBirdListInfoData oData = Character.GetInstance().m_stCharacterInfo.m_MyBirdList[i];
			if(oData.br_sid == sid)
			{
				return oData;
			}
		}

		return null;
    }
    #endregion

    #region GetBirdOptionDataByOptionSID
	/// <summary>
	/// Returns the first option entry whose br_option_code equals optionid, or null.
	/// </summary>
	public cBirdOptionData GetBirdOptionDataByOptionSID(string optionid)
	{
		for(int i = 0 ;i < m_BirdOptionList.BIRD_OPTION.Count; i++)
		{
			if(m_BirdOptionList.BIRD_OPTION[i].br_option_code == optionid)
			{
				return m_BirdOptionList.BIRD_OPTION[i];
			}
		}

		return null;
    }
    #endregion

	#region GetBirdInfoBySID
	/// <summary>
	/// Matches the table's br_code_order, not br_code_sid, so it expects an order value;
	/// GetBirdInfoByCodeSID is the lookup by code.
	/// </summary>
	public cBirdInfoData GetBirdInfoBySID(string sid)
	{
		for(int i = 0 ;i < m_BirdInfoList.BIRD_DATA.Count; i++)
		{
			cBirdInfoData oData = m_BirdInfoList.BIRD_DATA[i];
			if((string)oData.br_code_order == sid)
			{
				return m_BirdInfoList.BIRD_DATA[i];
			}
		}

		return null;
    }
    #endregion

	#region GetBirdInfoByCodeSID
	/// <summary>
	/// Returns the first table entry whose br_code_sid equals sid, or null.
	/// </summary>
	public cBirdInfoData GetBirdInfoByCodeSID(string sid)
	{
		for(int i = 0 ;i < m_BirdInfoList.BIRD_DATA.Count; i++)
		{
			cBirdInfoData oData = m_BirdInfoList.BIRD_DATA[i];
			if((string)oData.br_code_sid == sid)
			{
				return m_BirdInfoList.BIRD_DATA[i];
			}
		}

		return null;
    }
    #endregion

	#region GetSoundEffectByIndex
	/// <summary>
	/// Returns the first sound entry whose m_iIndex equals iIndex. On a miss it returns the
	/// stSoundList constructed before the scan, never null, so callers cannot detect a miss by a
	/// null check.
	/// </summary>
	public stSoundList GetSoundEffectByIndex(int iIndex)
	{
		stSoundList oData = new stSoundList();
		for(int i = 0; i < m_GameSoundList.Count; i++)
		{
			if((int)m_GameSoundList[i].m_iIndex == iIndex)	
			{	
				oData = m_GameSoundList[i];
				break;
			}
		}

		return oData;
	}
	#endregion

	#region GetEffectAudioClipByIndex
	/// <summary>
	/// Starts from a new AudioClip, so a miss returns that clip rather than null; a hit returns the
	/// matched entry's m_AudioClip.
	/// </summary>
	public AudioClip GetEffectAudioClipByIndex(int iIndex)
	{
		AudioClip oClip = new AudioClip();
		for(int i = 0; i < m_GameSoundList.Count; i++)
		{
			if((int)m_GameSoundList[i].m_iIndex == iIndex)	
			{	
				stSoundList oData = m_GameSoundList[i];
				oClip = oData.m_stAudioClip.m_AudioClip;
				break;
			}
		}

		return oClip;
	}
	#endregion

	#region CheckNewListBySID
	/// <summary>
	/// Membership test over m_NewPetList that returns true at the first equal string.
	/// </summary>
	public bool CheckNewListBySID(string sid)
	{
		for(int i = 0; i < m_NewPetList.Count; i++)
		{
			if(sid == m_NewPetList[i])
			{
				return true;
			}
		}
		return false;
    }
    #endregion

	#region CheckNewListUniqueBySID
	/// <summary>
	/// Same membership test over m_NewPetListUnique.
	/// </summary>
	public bool CheckNewListUniqueBySID(string sid)
	{
		for(int i = 0; i < m_NewPetListUnique.Count; i++)
		{
				if(sid == m_NewPetListUnique[i])
				{
					return true;
				}
		}
		return false;
    }
    #endregion
}
#endregion
