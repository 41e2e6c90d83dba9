/*
 * Holds a player's character state for the game: a table of bonus offsets, the equipped beak name,
 * and CharacterBase, which bundles score, account and profile strings, owned bird and pet lists,
 * item slots, scene objects and the start times and durations of timed effects. The constructor
 * allocates the collections inside m_stCharacterInfo and then calls Initialize, which resets the
 * string fields to "0" and leaves the collections alone. Score properties read and write
 * m_stGameScore directly, and TotalGameScore adds a global accumulated UI score on read. Setting
 * sBeakName needs cController to be assigned first, because the setter calls the controller before
 * storing the new name.
 */
using UnityEngine;
using System.Collections.Generic;

using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Every offset is an ObscuredFloat that starts at 0.0f, so the value is kept encoded in memory and
/// converts implicitly to and from float; fields with the m_n prefix hold floats like the rest.
/// </summary>
public class stIngameOffset{
	
	public ObscuredFloat m_nSafeAddFeather = 0.0f;
	public ObscuredFloat m_nSafeAddPoint = 0.0f;
	public ObscuredFloat m_fAddPoint = 0.0f;
	public ObscuredFloat m_fAddCoin = 0.0f;
	
	public ObscuredFloat m_fAddFeather = 0.0f;
	public ObscuredFloat m_fAddItemTime = 0.0f;
	public ObscuredFloat m_fAddAlphaTime = 0.0f;
	
	public ObscuredFloat m_nCatSafe = 0.0f;
	public ObscuredFloat m_nCatSafeBaby = 0.0f;
	public ObscuredFloat m_nSafeToGrow = 0.0f;
	public ObscuredFloat m_nFeatherAddCoin = 0.0f;
	public ObscuredFloat m_nFeather4Safe = 0.0f;
	public ObscuredFloat m_fGrowAddPoint = 0.0f;
	public ObscuredFloat m_nFastUpAndDown = 0.0f;
	public ObscuredFloat m_nFlowerAddCoin = 0.0f;
	public ObscuredFloat m_nTouchAddPoint = 0.0f;
	public ObscuredFloat m_nTouchAddCoin = 0.0f;
	public ObscuredFloat m_nLastDash = 0.0f;
	public ObscuredFloat m_fAddShieldPerTime = 0.0f;
	public ObscuredFloat m_fCollideBlockPerSafe = 0.0f;
	public ObscuredFloat m_fDecreasePerSpeed = 0.0f;
	public ObscuredFloat m_nDieToOther = 0.0f;
	public ObscuredFloat m_nDieToFever = 0.0f;
	public ObscuredFloat m_nStartRandomItem = 0.0f;
	public ObscuredFloat m_nSafeAllAddFeather = 0.0f;
	public ObscuredFloat m_nSafeAllAddPoint = 0.0f;
	public ObscuredFloat m_fMagnetItemAddPerArea = 0.0f;
	public ObscuredFloat m_fNoBabyAddPerCoin = 0.0f;
	public ObscuredFloat m_nDevilFever = 0.0f;
	public ObscuredFloat m_fMoveBlockDecreasePerSpeed = 0.0f;
	public ObscuredFloat m_nGhostBlockPass = 0.0f;
	public ObscuredFloat m_nRelayOneTime = 0.0f;
	public ObscuredFloat m_nRelayTo1Bird = 0.0f;
	public ObscuredFloat m_fAddMagnetPerArea = 0.0f;
	public ObscuredFloat m_fDecreaseCollidePerArea = 0.0f;
	public ObscuredFloat m_nStartDash = 0.0f;
	public ObscuredFloat m_fCollidePerSafe = 0.0f;
	public ObscuredFloat m_nCollideToGrow = 0.0f;
	public ObscuredFloat m_nColliedToAddFeather = 0.0f;
	public ObscuredFloat m_nCollideRandomItem = 0.0f;
	public ObscuredFloat m_fCollideAddPerPoint = 0.0f;
	public ObscuredFloat m_nCollideAddPoint = 0.0f;
	public ObscuredFloat m_nCollideSpeed = 0.0f;
	public ObscuredFloat m_nCollideCoin = 0.0f;
	public ObscuredFloat m_fDecreaseNightPerSpeed = 0.0f;
	public ObscuredFloat m_nFeverAddBaby = 0.0f;
	public ObscuredFloat m_fFeverAddPerSpeed = 0.0f;
	public ObscuredFloat m_fFeverAddPerTime = 0.0f;
	public ObscuredFloat m_fFeverStartSpeed = 0.0f;
	public ObscuredFloat m_fAddFeverAddPerPoint = 0.0f;
	public ObscuredFloat m_fAddFeverAddPerTime = 0.0f;
	public ObscuredFloat m_fUnderflyAddPerPoint = 0.0f;
	public ObscuredFloat m_fSunflowerAddPerPoint = 0.0f;
	public ObscuredFloat m_fSunflowerDecreasePerSpeed = 0.0f;
	public ObscuredFloat m_fFirePerPass = 0.0f;
	public ObscuredFloat m_nDieToSafeBaby = 0.0f;
	public ObscuredFloat m_nBabyFirePass = 0.0f;
	public ObscuredFloat m_nDieAllBabyFirePass = 0.0f;
	public ObscuredFloat m_nAllBabyDie2 = 0.0f;
	public ObscuredFloat m_nAllClearBabyCount = 0.0f;
	public ObscuredFloat m_nDevilAndClearPass = 0.0f;
	public ObscuredFloat m_fBuyItemDecreasePerCoin = 0.0f;
	public ObscuredFloat m_nAddWing = 0.0f;
	public ObscuredFloat m_nAddWingPerTime = 0.0f;
	public ObscuredFloat m_nAddAutoFlyPerTime = 0.0f;
}

/// <summary>
/// Because this is a struct held in a field of CharacterBase, writing m_stCharacterItem.sBeak
/// changes the stored value in place. Going through a property that returned the struct would only
/// change a copy.
/// </summary>
public struct stCharacterItem{
	private string m_sBeak;
	public string sBeak
	{
		get { return m_sBeak; }
		set { m_sBeak = value; }
	}
}

// 캐릭터에 관련된 공통 Data/Function Class
// <!--- Transform에 접근하는 것을 줄이기 위해 내부에서 GameObject를 따로 저장합니다. --->
// <!--- 필요하면 Get,Set Proprty 함수를 사용하여 외부에서 접근할 수 있습니다. --->
public class CharacterBase{
	
	private stCharacterGameScore m_stGameScore;
	/// <summary>
	/// Public, so other code reads and writes the account and profile values in place; the
	/// constructor and Initialize fill its members through this field.
	/// </summary>
	public stCharacterInfo m_stCharacterInfo;
	private stCharacterItem m_stCharacterItem;
	private cCharacterController m_CharacterController;
	
	public GameObject m_oCharacter;
	public GameObject m_oStoneCharacter;
	public GameObject m_oChickObject;

	private eCharacterState m_eState;
	
	/// <summary>
	/// Each start time pairs with the duration of the same effect below, and each is zero until
	/// something records a start.
	/// </summary>
	public ObscuredFloat m_fSpeedStartTime = 0.0f;
	public ObscuredFloat m_fGrowStartTime = 0.0f;
	public ObscuredFloat m_fLessStartTime = 0.0f;
	public ObscuredFloat m_fMagnetStartTime = 0.0f;
	public ObscuredFloat m_fAlphaStartTime = 0.0f;
	public ObscuredFloat m_fFeverStartTime	= 0.0f;
	public ObscuredFloat m_fStoneStartTime = 0.0f;
	public ObscuredFloat m_fBalloonStartTime = 0.0f;
	
	/// <summary>
	/// Default durations: speed, grow, magnet and less are 8; stone and balloon are 15; alpha is 2;
	/// fever is 20.
	/// </summary>
	public ObscuredFloat m_fSpeedTime = 8.0f;
	public ObscuredFloat m_fGrowTime = 8.0f;
	public ObscuredFloat m_fMagnetTime = 8.0f;
	public ObscuredFloat m_fStoneTime = 15.0f;
	public ObscuredFloat m_fBalloonTime = 15.0f;
	public ObscuredFloat m_fAlphaTime = 2.0f;
	public ObscuredFloat m_fFeverTime = 20.0f;
	public ObscuredFloat m_fLessTime = 8.0f;
	/// <summary>
	/// Normal scale is a uniform 0.35, and the grow scale is exactly double at 0.7.
	/// </summary>
	public Vector3 m_vScale = new Vector3(0.35f, 0.35f, 0.35f);
	public Vector3 m_vGrowScale = new Vector3(0.7f, 0.7f, 0.7f);
	
	public ObscuredFloat m_fBackupAlpha = 0.0f;

	/// <summary>
	/// Both indexes start at 1 rather than 0.
	/// </summary>
	private ObscuredInt m_iBirdIndex = 1;
	private ObscuredInt m_iNewBabyIndex = 1;
	
	/// <summary>
	/// Allocates the three bird and pet lists, the two six-slot item arrays and the event list,
	/// then calls Initialize. Initialize never reallocates these, so calling it again later keeps
	/// their contents.
	/// </summary>
	public CharacterBase	(){

		// Writes the struct field directly instead of sBeakName, because that setter calls
		// m_CharacterController, which has not been assigned yet during construction.
		m_stCharacterItem.sBeak   = "bird_beak1";

		m_stCharacterInfo.m_MyBirdList	= new List<CBirdListInfoData>();
		m_stCharacterInfo.m_MyPetList	= new List<CBirdListInfoData>();
		m_stCharacterInfo.m_MyAllBirdList	= new List<CBirdListInfoData>();
		
		m_stCharacterInfo.m_PlayerItemList	= new CPlayerItemInfoData[6];

		m_stCharacterInfo.m_PlayerRandomItemList	= new CPlayerItemInfoData[6];
		
		m_stCharacterInfo.m_EventList	= new List<stLoginEventInfo>();
		
		Initialize();
	}
	public ObscuredInt BirdIndex
	{
		get{ return m_iBirdIndex;	}
		set{ m_iBirdIndex	= value;	}
	}
	public ObscuredInt BabyIndex
	{
		get{ return m_iNewBabyIndex;	}
		set{ m_iNewBabyIndex	= value;	}
	}																					
	/// <summary>
	/// ChickCount, FeatherCount, GameScore and CoinScore all forward to fields of m_stGameScore, so
	/// they share one score record.
	/// </summary>
	public ObscuredInt ChickCount
	{
		get{ return m_stGameScore.m_iChickCount;  }
		set{ m_stGameScore.m_iChickCount = value; }
	}
	public ObscuredFloat FeatherCount
	{
		get{ return m_stGameScore.m_fFeatherCount;  }
		set{ m_stGameScore.m_fFeatherCount = value; }
	}

	// 닭 생성함수
	public virtual void	CreateChick	(){}

	public ObscuredInt GameScore
	{
		get{ return m_stGameScore.m_iScore;  }
		set{ m_stGameScore.m_iScore = value; }
	}
	public ObscuredInt TotalGameScore
	{
		// Adds the base score to fUIScoreAccumPos, truncated to an int. For example, a score of
		// 120 with an accumulated value of 35.8 gives 120 + 35 = 155.
		get{ return (int)GameScore + (int)(float)GlobalGameData.GetInstance().fUIScoreAccumPos;  }
		// Overwrites only the base score. Setting this to 155 and reading it back gives 155 plus
		// the current accumulated value, not 155.
		set{ m_stGameScore.m_iScore = value; }
	}
	public ObscuredInt CoinScore
	{
		get{ return m_stGameScore.m_iCoinScore;  }
		set{ m_stGameScore.m_iCoinScore = value; }
	}
	
	public eCharacterState eState
	{
		get{ return m_eState;	}
		set{ m_eState	= value;	}
	}
	
	/// <summary>
	/// The finalizer runs whenever the garbage collector chooses. It clears and drops the bird and
	/// pet lists and the controller, but it leaves the all-bird list and the event list untouched.
	/// </summary>
	~CharacterBase	(){
	
		m_stCharacterInfo.m_MyBirdList.Clear();
		m_stCharacterInfo.m_MyBirdList		= null;

		m_stCharacterInfo.m_MyPetList.Clear();
		m_stCharacterInfo.m_MyPetList		= null;

		m_CharacterController				= null;
	}
	
	public string sBeakName
	{
		get{ return m_stCharacterItem.sBeak;	 }
		// Sends the part, the old beak name and the new one to the controller, and only then
		// stores the new name, so the controller sees both values. This throws if cController is
		// still null.
		set{
			m_CharacterController.ChangeItem( eItemPart.eItemPart_Beak, m_stCharacterItem.sBeak, value );
			m_stCharacterItem.sBeak  = value;
		}
	}
	
	
	public cCharacterController cController{
		
		get{ return m_CharacterController;	}
		set{ m_CharacterController	= value;	}
	}
	
	/// <summary>
	/// Resets the listed string fields to "0" and the relay count to 0. It does not touch the
	/// lists, item arrays, scores, effect timers or the beak name, so it does not reset the whole
	/// character.
	/// </summary>
	public void Initialize	(){
		
		m_stCharacterInfo.m_sSID	   					   = "0";	
		m_stCharacterInfo.m_sUniqueID	 				   = "0";
		m_stCharacterInfo.m_sMemberID	 				   = "0";	
		m_stCharacterInfo.m_sGroupID	 				   = "0";	
		m_stCharacterInfo.m_sPassword	 				   = "0";	
		m_stCharacterInfo.m_sHash	   					   = "0";	
		m_stCharacterInfo.m_sServerTime 	 				   = "0";	
		m_stCharacterInfo.m_sAuthKey	   					   = "0";	
		m_stCharacterInfo.m_sResultToken 	 				   = "0";	
		m_stCharacterInfo.m_sSystemTime 	 				   = "0";	
		m_stCharacterInfo.m_sImgUrl	   					   = "0";	
		m_stCharacterInfo.m_sCheckCoupon	 				   = "0";	
		m_stCharacterInfo.m_sPlayerName	 				   = "0";	
		m_stCharacterInfo.m_sCaInfo	   					   = "0";	
		m_stCharacterInfo.m_sCoInfo	   					   = "0";	
		m_stCharacterInfo.m_sLeInfo	   					   = "0";	
		m_stCharacterInfo.m_sExInfo	   					   = "0";	
		m_stCharacterInfo.m_sStrInfo	   					   = "0";	
		m_stCharacterInfo.m_sStrDate	 				   = "0";	
		m_stCharacterInfo.m_sScore	   					   = "0";	
		m_stCharacterInfo.m_sScore_Max	 				   = "0";	
		m_stCharacterInfo.m_sScore_Last	 				   = "0";	
		m_stCharacterInfo.m_sUpdateDate	 				   = "0";	
		m_stCharacterInfo.m_sBirdID	   					   = "0";	
		m_stCharacterInfo.m_sPet1	  					   = "0";	
		m_stCharacterInfo.m_sPet2	   					   = "0";	
		m_stCharacterInfo.m_sBirdSlotSize   			 	   = "0";	
		m_stCharacterInfo.m_sPetSlotSize	 			   = "0";	
		m_stCharacterInfo.m_sBirdIndex  	 			   = "0";	
		m_stCharacterInfo.m_sPet1Index  	 			   = "0";	
		m_stCharacterInfo.m_sPet2Index  	 			   = "0";	
		m_stCharacterInfo.m_sNightMap  					   = "0";	
		m_stCharacterInfo.m_sExpPrev  					   = "0";	
		m_stCharacterInfo.m_sExpNext  					   = "0";	
		m_stCharacterInfo.m_sStrengthMax  				   = "0";	
		m_stCharacterInfo.m_sStrengthTime  				   = "0";	
		m_stCharacterInfo.m_sItem10000  				   = "0";	
		m_stCharacterInfo.m_sItem20000  				   = "0";	
		m_stCharacterInfo.m_sItemRelay  				   = "0";	
		m_stCharacterInfo.m_sItemBabyPlus  				   = "0";	
		m_stCharacterInfo.m_sItemShield  				   = "0";	
		
		// The auto-fly, golden-time and burning-time values are also kept as strings and reset to
		// "0" like the profile fields above.
		m_stCharacterInfo.m_sAutoFlyStartTime			   = "0";	
		m_stCharacterInfo.m_sAutoFlyProgress			   = "0";	
		m_stCharacterInfo.m_sAutoFlyCount			   = "0";	
		m_stCharacterInfo.m_sAutoFlyInterval			   = "0";	
		m_stCharacterInfo.m_sGoldenTimeStart			   = "0";	
		m_stCharacterInfo.m_sGoldenTimeEnd			   = "0";	
		m_stCharacterInfo.m_sBurningTimeStart			   = "0";	
		m_stCharacterInfo.m_sBurningTimeEnd			   = "0";	

		// The target and needed bird and pet fields are reset the same way, each to the string
		// "0".
		m_stCharacterInfo.m_sTargetBirdID	= "0";
		m_stCharacterInfo.m_sTargetPetCount1= "0";
		m_stCharacterInfo.m_sTargetPetAllCount1= "0";
		m_stCharacterInfo.m_sTargetPetCount2= "0";
		m_stCharacterInfo.m_sTargetPetAllCount2= "0";
		m_stCharacterInfo.m_sTargetPetCount3= "0";
		m_stCharacterInfo.m_sTargetPetAllCount3= "0";
		m_stCharacterInfo.m_sNeedPetID1		= "0";
		m_stCharacterInfo.m_sNeedPetID2		= "0";
		m_stCharacterInfo.m_sNeedPetID3		= "0";
		m_stCharacterInfo.m_sTargetBird1Cnt	= "0";
		m_stCharacterInfo.m_sTargetBird2Cnt	= "0";
		m_stCharacterInfo.m_sTargetBird3Cnt	= "0";
		
		m_stCharacterInfo.m_sRelayBird 		= "0";
		// The relay count is the only numeric field reset here; the relay bird just above is a
		// string like the others.
		m_stCharacterInfo.m_iRelayCount 		= 0;
	}
}
