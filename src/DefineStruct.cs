/*
 * Plain data structs grouping scene object references, records whose fields are all strings, and
 * score counters held in ObscuredInt and ObscuredFloat. None has methods, and each is a value
 * type, so assigning one or reading it out of a List or array yields a copy, and field changes
 * made on that copy stay there unless it is stored back. Reference-typed fields such as
 * GameObject, arrays and lists are shared between copies rather than duplicated.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using SimpleJSON;
/// <summary>
/// 에셋번들 - 게임 오브젝트
/// </summary>
public struct stGameObject
{
	/// <summary>
	/// Couples a GameObject with a float lifetime; a default instance holds 0 and a null object, so
	/// callers must check m_oGameObject before use.
	/// </summary>
	public float m_fLiveTime ;
	public GameObject m_oGameObject;
}

public struct stBaseObject
{
	/// <summary>
	/// Pairs a string name with an object reference; nothing here enforces unique names.
	/// </summary>
	public string m_sName;
	public GameObject m_oGameObject;
}

//치킨 오브젝트 데이터
public struct stChickData
{
	/// <summary>
	/// Keeps a chick object and its cChickController together so both are passed as one value.
	/// </summary>
	public GameObject m_oChickObject;
	public cChickController m_ChickController;
}

public struct stLevelObjectData
{
	/// <summary>
	/// ObscuredInt converts implicitly to and from int, so these index fields read and assign like
	/// plain ints while the form stored in memory differs.
	/// </summary>
	public ObscuredInt m_iListIndex;
	public string m_sName;
	public string m_sPath;
	public ObscuredInt m_iIndex;
	eCoinType m_eCoinType;
	public Vector3 m_vPos;
	public Vector3 m_vScale;
}

public struct stEventMoon
{
	public GameObject m_UIEventMoonMain;
	public UILabel m_UIEventMoonDistance;
	public UILabel m_UIEventMoonCurDistance;
	public UILabel m_UIEventMoonTodayDistance;
	public UILabel m_UIEventMoonMyRecord;
	public GameObject m_UIListMain;
}

public struct stFriends
{
	/// <summary>
	/// messageBlocked is the only non-string field; a default instance has null strings and false.
	/// </summary>
	public string nickname			;
	public string userid			;
	public string profileImageUrl	;
	public string hashedTalkUserId	;
	public bool messageBlocked		;
}

public struct stGameOption
{
	public string m_sMusic	;
	public string m_sEffect	;
	public string m_sPush	;
}

public struct stRankingInfo
{
	/// <summary>
	/// Every field is a string, including rank, score and distance values; parse them before
	/// comparing, since ordinal string comparison puts "10" before "9".
	/// </summary>
	public string m_sID					;
	public string m_sRanking			;
	public string m_sSID				;
	public string m_sMemberID			;
	public string m_sUrl				;
	public string m_sName				;
	public string m_sLevel				;
	public string m_sBird				;
	public string m_sPet1				;
	public string m_sPet2				;
	public string m_sScore				;
	public string m_sScoreMax			;
	public string m_sScoreLast			;
	public string m_sMeter				;
	public string m_sMeterMax			;
	public string m_sMeterLast			;
	public string m_sUpdateDate			;
	public string m_sBirdIndex			;
	public string m_sPet1Index			;
	public string m_sPet2Index			;
	public string m_sGiftBlock			;
	public string m_sMsgBlock			;
	public string m_sNight				;
	public string m_sSendWingAlbeTime	;
    public string m_sSendBoast          ;
}

public struct stLoginEventInfo
{
	public string m_sSID					;
	public string m_sItemCodeSID			;
	public string m_sItemCount				;
	public string m_sItemType				;
	public string m_sCondition				;
	public string m_sName					;
	public string m_sDesc					;
	public string m_sStartDate				;
	public string m_sUse					;
	public string m_sAuto					;
	public string m_sUrl					;
    public string m_sImgUrl                 ;
	/// <summary>
	/// m_sParam1 to m_sParam7 and m_sParamType carry no fixed meaning within this struct itself.
	/// </summary>
	public string m_sParam1					;
    public string m_sParam2                 ;
    public string m_sParam3                 ;
    public string m_sParam4                 ;
    public string m_sParam5                 ;
    public string m_sParam6                 ;
    public string m_sParam7                 ;
    public string m_sParamType              ;
}

public struct stCharacterGameScore
{
	/// <summary>
	/// Integer counters use ObscuredInt while the feather count is an ObscuredFloat, so mixing them
	/// in arithmetic produces a float result.
	/// </summary>
	public ObscuredInt m_iTotalScore		;
	public ObscuredInt m_iScore				;
	public ObscuredInt m_iCoinScore			;
	public ObscuredInt m_iChickCount		;
	public ObscuredFloat m_fFeatherCount	;
	public ObscuredInt m_iExp				;
}

public struct stEventInfo
{
	public string m_sURL		;
	public string m_sImgName	;
}

public struct stChangeInfo
{
	public string m_MyRank			;
	public string m_Change			;
	public string m_OtherID			;
	public string m_OtherName		;
	public string m_OtherScore		;
}
public struct stEventMissionInfo
{	
	public string m_Burning			;
	public string m_AllCash			;
	public string m_AllCoin			;
	public string m_Cash			;
	public string m_Coin			;
	public string m_sReviewUrl		;
    public string m_sReviewDesc     ;
    public string m_sReviewCode     ;
}

public struct stNightInfo
{
	public string m_sNightIndex			;
	public string m_sNightTitle			;
	public string m_sAbleLevel			;
	public string m_sStar				;
	public string m_sExp				;
	public string m_sCoin				;	
	public string m_sCondition			;
	/// <summary>
	/// Despite its prefix this holds a UISprite reference, which every copy of the struct shares.
	/// </summary>
	public UISprite m_sCompleteSprite	;
}

public struct stCharacterInfo
{
	/// <summary>
	/// Mostly string fields, with bool flags, an ObscuredInt relay count, item arrays, bird lists,
	/// auto-fly data and event entries; because it is a struct, passing it by value copies every
	/// field on each call.
	/// </summary>
	public string		m_sSID						;
	public string		m_sUniqueID					;
	public string		m_sMemberID					;
	public string		m_sGroupID					;
	public string		m_sPassword					;
	public string		m_sHash						;
	public string		m_sServerTime				;
	public string		m_sAuthKey					;
	public string		m_sResultToken				;
	public string		m_sSystemTime				;
	public string		m_sImgUrl					;
	public string		m_sCheckCoupon				;
	public string		m_sBirdEvent				;
	public string		m_sCheckEvent				;
	public string		m_sHatchPrice				;
	public string		m_sUpdateStar				;
	public string		m_sSkyShipTutorial			;
	public string		m_sPlayerName				;
	public string		m_sCaInfo					;
	public string		m_sCoInfo					;
	public string		m_sLeInfo					;
	public string		m_sExInfo					;
	public string		m_sStrInfo					;
	public string		m_sStrDate					;
	public string		m_sScore					;
	public string		m_sScore_Max				;
	public string		m_sScore_Last				;
	public string		m_sUpdateDate				;
	public string		m_sBirdID					;
	public string		m_sPet1						;
	public string		m_sPet2						;
	public string		m_sBirdSlotSize				;
	public string		m_sPetSlotSize				;
	public string		m_sBirdIndex				;
	public string		m_sPet1Index				;
	public string		m_sPet2Index				;
	public string		m_sNightMap					;
	public string		m_sExpPrev					;
	public string		m_sExpNext					;
	public string		m_sStrengthMax				;
	public string		m_sStrengthTime				;
	public bool			m_bAniSpeed					;
	public string		m_sItem10000				;
	public string		m_sItem20000				;
	public string		m_sItemRelay				;
	public string		m_sItemBabyPlus				;
	public string		m_sItemShield				;
	public string		m_sAutoFlyStartTime			;
	public string		m_sAutoFlyProgress			;
	public string		m_sAutoFlyCount				;
	public string		m_sAutoFlyInterval			;
	public string		m_sGoldenTimeStart			;
	public string		m_sGoldenTimeEnd			;
	public string		m_sBurningTimeStart			;
	public string		m_sBurningTimeEnd			;
	/// <summary>
	/// These arrays and the lists below are references, so a copy of stCharacterInfo still adds to
	/// or edits the same collections; in a default instance they are null.
	/// </summary>
	public CPlayerItemInfoData[]	m_PlayerItemList		;
	public CPlayerItemInfoData[]	m_PlayerRandomItemList	;
	public string		m_sTargetBirdID				;
	public string		m_sTargetPetCount1			;
	public string		m_sTargetPetAllCount1			;
	public string		m_sTargetPetCount2			;
	public string		m_sTargetPetAllCount2			;
	public string		m_sTargetPetCount3			;
	public string		m_sTargetPetAllCount3			;
	public string		m_sNeedPetID1				;
	public string		m_sNeedPetID2				;
	public string		m_sNeedPetID3				;
	public string		m_sTargetBird1Cnt			;
	public string		m_sTargetBird2Cnt			;
	public string		m_sTargetBird3Cnt			;
	public bool			m_bShieldOn					;
	public string		m_bRocketOn					;
	public string		m_sRelayBird				;
	public ObscuredInt	m_iRelayCount				;
	public bool			m_bChangeSpeed				;
	public stIngameOffset m_stIngameOffset			;
	public bool			m_bRandomItem10000			;
	public bool			m_bRandomItem20000			;
	public bool			m_bRandomItemRelay			;
	public bool			m_bRandomItemBabyPlus		;
	public bool			m_bRandomItemShield			;
	public bool			m_bItem10000				;
	public bool			m_bItem20000				;
	public bool			m_bItemRelay				;
	public bool			m_bItemBabyPlus				;
	public bool			m_bItemShield				;
	public List<CBirdListInfoData>			m_MyAllBirdList				;
	public List<CBirdListInfoData>			m_MyBirdList				;
	public List<CBirdListInfoData>			m_MyPetList					;
	public CStartAutoFlyInfoResultData		m_AutoFlyData				;
	/// <summary>
	/// Holds stLoginEventInfo by value, so editing an element means reading it out, changing it and
	/// writing it back through the indexer.
	/// </summary>
	public List<stLoginEventInfo>			m_EventList;
	public bool			m_bStone;
	public bool			m_bBalloon;
    public bool         m_bColliedSpeed;
    public bool         m_bColliedGrow;
}

public struct stAudioClip
{
	/// <summary>
	/// Pairs a clip name with the loaded AudioClip; the struct keeps the two in step only if they
	/// are assigned together.
	/// </summary>
	public string m_sAudioClipName;
	public AudioClip m_AudioClip;
}
