/*
 * Gathers the game's shared enums: checklist, notice and intro kinds, in-game states, shop and
 * play-item codes, bird option codes, layer object kinds and indices into the sound table. Several
 * enums fix explicit numbers that must agree with other enums: ItemKind is built from ITEMTYPE by
 * cast, eShopItemCode repeats the ITEMTYPE numbers, and the three sound enums share one index
 * range without overlap. Members with no written value count up from the previous one. Reordering
 * or inserting such a member changes the number of every member after it.
 */
using UnityEngine;
using System;

/// <summary>
/// Numbered from 0, so eCheckList_None is also what an unset field of this type holds.
/// </summary>
public enum eCheckList
{
	eCheckList_None,
	eCheckList_Version,
	eCheckList_Event,
	eCheckList_NewWeek,
	eCheckList_AutoFly,
	eCheckList_Tutorial,
}

/// <summary>
/// Implicit numbering from None = 0 in declaration order: SellPet is 1 and the last, UpdateStar, is
/// 41. Inserting a kind mid-list shifts every later number.
/// </summary>
public enum eNoticeConfirmType
{
	eNoticeConfirmType_None,
	eNoticeConfirmType_SellPet,			// 펫 팔기
	eNoticeConfirmType_SellBird,		// 새 팔기
	eNoticeConfirmType_LevelUpPet,		// 펫 레벨업
	eNoticeConfirmType_LevelUpBird,		// 새 레벨업
	eNoticeConfirmType_GrowUpBird,		// 진화시키기 (성장)
	eNoticeConfirmType_BuyPetSlot1,		// 펫 슬롯1 구매
	eNoticeConfirmType_BuyPetSlot2,		// 펫 슬롯2 구매
	eNoticeConfirmType_BuyBabyNest,		// 둥지(아기) 구매
	eNoticeConfirmType_BuyBirdNest,		// 둥지(성체) 구매
	eNoticeConfirmType_SpawnSell,		// 모두 팔기(스폰 화면)
	eNoticeConfirmType_MemberOut,		// 멤버 탈퇴
	eNoticeConfirmType_RecvGift,		// 선물 받기
	eNoticeConfirmType_SendWingError,	// 초대 불가
	eNoticeConfirmType_OpenLoginEvent,	// 출첵 오픈
	eNoticeConfirmType_BuyCoinItem,		// 동전 아이템 구매(다음 동전)	
	eNoticeConfirmType_BuyWingItem,		// 날개 구매	
	eNoticeConfirmType_NightErrorWaitRoom,
	eNoticeConfirmType_NightErrorResult,
	eNoticeConfirmType_BabySellError,
	eNoticeConfirmType_AutoFlyComplete,
	eNoticeConfirmType_FriendsRewardError,
	eNoticeConfirmType_FriendsReward,
	eNoticeConfirmType_OpenUpdateInfo,
	eNoticeConfirmType_AutoFlyError,
	eNoticeConfirmType_InviteGetError,
	eNoticeConfirmType_RequestInvite,
	eNoticeConfirmType_InviteError,
	eNoticeConfirmType_PurchaseWait,
	eNoticeConfirmType_PurchaseComplete,
	eNoticeConfirmType_PurchaseCancel,
	eNoticeConfirmType_FlyMoonError,
	eNoticeConfirmType_SendWingConfirm,
	eNoticeConfirmType_NightImmediately,
	eNoticeConfirmType_LevelUp,
	eNoticeConfirmType_NewBaby,			
	eNoticeConfirmType_PlayerInfoError,
	eNoticeConfirmType_AskBuyCoin,
	eNoticeConfirmType_AskBuyStar,
	eNoticeConfirmType_Review,
	eNoticeConfirmType_SelectBabySpawn,
	eNoticeConfirmType_UpdateStar,
}

/// <summary>
/// Starts at 1, so Confirm 1, OK 2, Close 3, Cancel 4, and a zero-initialized value names no
/// member.
/// </summary>
public enum eNoticeType
{
	eNoticeType_Confirm = 1,
	eNoticeType_OK,
	eNoticeType_Close,
	eNoticeType_Cancel,
}

public enum eIntroState
{
	/// <summary>
	/// Init is 0, so an unset eIntroState reads as Init. The two mission outcomes are 3 and 4.
	/// </summary>
	eIntroState_Init,
	eIntroState_Start,
	eIntroState_Appearance,
	eIntroState_MissionComplete,
	eIntroState_MissionFail,
}

/// <summary>
/// Starts at 1, like eItemType and eCoinType below, so the default value 0 names no member and
/// Enemy3 is 3.
/// </summary>
public enum eEnemyType
{
	eEnemyType_Enemy1 = 1,
	eEnemyType_Enemy2,
	eEnemyType_Enemy3,
}

public enum eItemType
{
	/// <summary>
	/// Item1 to Item3 are 1 to 3. A zero value here is unnamed.
	/// </summary>
	eItemType_Item1 = 1,
	eItemType_Item2,
	eItemType_Item3,
}

public enum eCoinType
{
	/// <summary>
	/// Coin1 to Coin3 are 1 to 3. A zero value here is unnamed.
	/// </summary>
	eCoinType_Coin1 = 1,
	eCoinType_Coin2,
	eCoinType_Coin3,
}

/// <summary>
/// Every value is explicit, so declaration order does not affect the numbers. The 11xx codes equal
/// the ITEMTYPE numbers. Spawn codes 1000 to 1002 have no ITEMTYPE counterpart.
/// </summary>
public enum eShopItemCode
{
	eShopItemCode_Spawn1 = 1000,
	eShopItemCode_Spawn2 = 1001,
	eShopItemCode_Spawn3 = 1002,
	/// <summary>
	/// Declared before the rockets but numbered 1103, the slot-0 code ITEMTYPE's summary names.
	/// </summary>
	eShopItemCode_Random = 1103,
	eShopItemCode_Rocket10000 = 1100,
	eShopItemCode_Rocket20000 = 1101,
	eShopItemCode_Relay = 1102,
	eShopItemCode_BabyPlus = 1104,
	eShopItemCode_Shield = 1105,
}

/// <summary>
/// Ordinals 0 to 5 follow the shop slot order in ITEMTYPE's summary: Random 0 (code 1103),
/// Rocket10000 1 (1100), through Shield 5 (1105). These are positions, not codes. Casting
/// eShopItem_Shield to eShopItemCode gives 5, not 1105.
/// </summary>
public enum eShopItem
{	
	eShopItem_Random,
	eShopItem_Rocket10000,
	eShopItem_Rocket20000,
	eShopItem_Relay,
	eShopItem_BabyPlus,
	eShopItem_Shield,
}

public enum eChickState
{
	/// <summary>
	/// Cage is 0, so a chick state field starts as Cage until set.
	/// </summary>
	eChickState_Cage,
	eChickState_Open,
	eChickState_Free,
	eChickState_Follow,
	eChickState_Pet,
}

/// <summary>
/// Bit values, so states combine with | and are tested with &amp;. For example, Speed | Magnet is
/// 10. Without a [Flags] attribute, ToString of a combination that is not itself a member prints
/// the number.
/// </summary>
public enum eCharacterState
{
	eCharacterState_None,
	/// <summary>
	/// Normal is a bit of its own, so Normal together with Speed is 3, not Speed alone.
	/// </summary>
	eCharacterState_Normal = 1,
	eCharacterState_Speed = 2,
	eCharacterState_Grow = 4,
	eCharacterState_Magnet = 8,
	eCharacterState_Coin = 16,
	eCharacterState_Less = 32,
	eCharacterState_Alpha = 64,
	/// <summary>
	/// Int32.MaxValue sets every bit except the sign bit, so All contains each flag defined above.
	/// </summary>
	eCharacterState_All = Int32.MaxValue,
}

public enum eEventType
{
	/// <summary>
	/// BreakThrough is 0 and BirdRoad 5, with no gaps between.
	/// </summary>
	eEventType_BreakThrough,
	eEventType_FlyToTheMoon,
	eEventType_BurningTime,
	eEventType_GoldenTime,
	eEventType_Link,
	eEventType_BirdRoad,
}

public enum eObjectState
{
	eObjectState_Waiting,
	eObjectState_Normal,
	eObjectState_Twinkle,
}

public enum eItemPart
{
	eItemPart_Beak,
	eItemPart_Head,
	eItemPart_Body,
	eItemPart_Leg,
	eItemPart_Wing,
}

public enum eListType
{
	eListType_Friends,
	eListType_Invite,
	eListType_Boast,
	eListType_Gift,
}

public enum eIngameState
{
	/// <summary>
	/// None is 0, so a fresh field starts in None. Result is 8.
	/// </summary>
	eIngameState_None,
	eIngameState_Intro,
	eIngameState_Playing,
	eIngameState_Pause,
	eIngameState_Spawn,
	eIngameState_Mission,
	eIngameState_BlueRocket,
	eIngameState_RedRocket,
	eIngameState_Result,
}

public enum eLayerObjectType
{
	/// <summary>
	/// Implicit from None = 0. Coin1_1 to Coin1_3 are 1 to 3, Coin3 is 7, Feather 14, Block 22,
	/// Enemy 23 and ChangeGold 26.
	/// </summary>
	eLayerObjectType_None,
	eLayerObjectType_Coin1_1,
	eLayerObjectType_Coin1_2,
	eLayerObjectType_Coin1_3,
	eLayerObjectType_Coin2_1,
	eLayerObjectType_Coin2_2,
	eLayerObjectType_Coin2_3,
	eLayerObjectType_Coin3,	
	eLayerObjectType_Coin4,
	eLayerObjectType_Exp_Default,
	eLayerObjectType_Exp,
	eLayerObjectType_Exp_2L,
	eLayerObjectType_Exp_3L,
	eLayerObjectType_Exp_6L,	
	eLayerObjectType_Feather,
	eLayerObjectType_Flower,
	eLayerObjectType_Speed,	
	eLayerObjectType_Grow,
	eLayerObjectType_Less,
	eLayerObjectType_Magnet,
	eLayerObjectType_Gem1,
	eLayerObjectType_Gem2,
	eLayerObjectType_Block,
	eLayerObjectType_Enemy,	
	eLayerObjectType_ChangeExp,
	eLayerObjectType_ChangeSilver,
	eLayerObjectType_ChangeGold,
}

/// <summary>
/// Codes 1000 to 1029 are written out. From NDaySpawnGift on, each member is one more than the one
/// before it.
/// </summary>
public enum eBirdOptionCode
{
	eBirdOptionCode_Y0To5AddPerPoint = 1000,
	eBirdOptionCode_N0To8AddPerPoint = 1001,
	eBirdOptionCode_N4FeatherSafe = 1002,
	eBirdOptionCode_NGrowAddPerPoint = 1003,
	eBirdOptionCode_NCatSafe = 1004,
	eBirdOptionCode_YCatSafeBaby = 1005,
	eBirdOptionCode_YSafeToGrow = 1006,            
	eBirdOptionCode_YSafeAddFeather = 1007,        
	eBirdOptionCode_YSafeNextSafe = 1008,          
	eBirdOptionCode_YSafeToRandomItem = 1009,      
	eBirdOptionCode_YSafeToShield = 1010,          
	eBirdOptionCode_YSafeToSmall = 1011,           
	eBirdOptionCode_YSafeToAddPerAllCoin = 1012,   
	eBirdOptionCode_YSafeToMagnet = 1013,          
	eBirdOptionCode_YSafeAddPoint = 1014,          
	eBirdOptionCode_YSafeToSpeed = 1015,           
	eBirdOptionCode_YSafeAddCoin = 1016,           
	eBirdOptionCode_NFastUpAndDown = 1017,         
	eBirdOptionCode_YFeatherAddCoin = 1018,        
	eBirdOptionCode_YFeatherPerAdd = 1019,         
	eBirdOptionCode_NFeatherPerAdd = 1020,         
	eBirdOptionCode_YAlwaysAddPerPoint = 1021,     
	eBirdOptionCode_NAlwaysAddPerPoint = 1022,     
	eBirdOptionCode_NFlowerAddCoin = 1023,         
	eBirdOptionCode_YFlowerAddCoin = 1024,         
	eBirdOptionCode_NWingAddPerTime = 1025,        
	eBirdOptionCode_NTouchAddPoint = 1026,         
	eBirdOptionCode_NTouchAddCoin = 1027,          
	eBirdOptionCode_NLastDash = 1028,              
	eBirdOptionCode_NDaySpawnEgg = 1029,           
	/// <summary>
	/// Implicit numbering resumes here at 1030. Inserting or removing any member below renumbers
	/// every member that follows.
	/// </summary>
	eBirdOptionCode_NDaySpawnGift,
	eBirdOptionCode_NDaySpawnStar,
	eBirdOptionCode_NDaySpawnCoin,
	eBirdOptionCode_YAddShieldPerTime,	
	eBirdOptionCode_NAddShieldPerTime,    	
	eBirdOptionCode_YCollideBlockPerSafe,  
	eBirdOptionCode_NCollideBlockPerSafe,  
	eBirdOptionCode_YDecreasePerSpeed,     
	eBirdOptionCode_NDecreasePerSpeed,     
	eBirdOptionCode_YDecreasePerSpawnMoney,
	eBirdOptionCode_YDieToOther,     
	eBirdOptionCode_YDieToFever,     
	eBirdOptionCode_NStartToRandomItem,
	eBirdOptionCode_NSafeAllAddFeather,
	eBirdOptionCode_NSafeAllAddPoint,  
	eBirdOptionCode_YAllBabyDie,      
	eBirdOptionCode_NNoBabyAddPerCoin,        
	eBirdOptionCode_YBuyItemDecreasePerCoin,  
	eBirdOptionCode_NBuyItemDecreasePerCoin,  
	eBirdOptionCode_YAddItemPerArea,           
	eBirdOptionCode_YUseItemAddPerTime,       
	eBirdOptionCode_NUseItemAddPerTime,       
	eBirdOptionCode_NDevilsFever,             
	eBirdOptionCode_YMoveBlockDecreasePerSpeed,
	eBirdOptionCode_NMoveBlockDecreasePerSpeed,
	eBirdOptionCode_YGhostBlockPass,           
	eBirdOptionCode_NRelayOneTime,             
	eBirdOptionCode_NRelayTo1Bird,             
	eBirdOptionCode_NAutoFlyDecreasePerTime,   
	eBirdOptionCode_NAutoFlyAddPerCoin,        
	eBirdOptionCode_NAddMagnetPerArea,         
	eBirdOptionCode_NDecreaseCollidePerArea,   
	eBirdOptionCode_NStartDash,                
	eBirdOptionCode_YCollidePerSafe,           
	eBirdOptionCode_NCollidePerSafe,           
	eBirdOptionCode_YCollideToGrow,            
	eBirdOptionCode_YCollideAddFeather,        
	eBirdOptionCode_NCollideToRandomItem,      
	eBirdOptionCode_YCollideToRandomItem,      
	eBirdOptionCode_NCollideAddPerPoint,       
	eBirdOptionCode_YCollideAddPoint,          
	eBirdOptionCode_YCollideToSpeed,           
	eBirdOptionCode_NCollideToSpeed,           
	eBirdOptionCode_YCollideAddCoin,           
	eBirdOptionCode_NCollideAddCoin,           
	eBirdOptionCode_YAddPerCoin,               
	eBirdOptionCode_NAddPerCoin,
	eBirdOptionCode_NNightDecreasePerSpeed,
	eBirdOptionCode_NFeverAddBaby,
	eBirdOptionCode_YFeverAddPerSpeed,
	eBirdOptionCode_NFeverAddPerSpeed,
	eBirdOptionCode_YFeverAddTime,
	eBirdOptionCode_NFeverStartSpeed,
	eBirdOptionCode_YFeverAddPerPoint,
	eBirdOptionCode_YFeverAddPerTime,
	eBirdOptionCode_NUnderflyAddPerPoint,                                  
	eBirdOptionCode_YSunflowerAddPerPoint,
	eBirdOptionCode_NSunflowerAddPerPoint,
	eBirdOptionCode_NSunflowerDecreasePerSpeed,
	eBirdOptionCode_YAddPerLucky,        
	eBirdOptionCode_NAddPerLucky,        
	eBirdOptionCode_YFirePerPass,                                    
	eBirdOptionCode_YDieToSafeBaby,      
	eBirdOptionCode_NBabyFirePass,       
	eBirdOptionCode_YDieAllBabyFirePass, 
	eBirdOptionCode_NAddWing,            
	eBirdOptionCode_YAllBabyDie2,        
	eBirdOptionCode_YAllClearBabyCount,  
	eBirdOptionCode_NDevilAndClearPass,
	/// <summary>
	/// NDaySpawnGift2 is 1099 and NDaySpawnGift3 is 1100, the last code in the list.
	/// </summary>
	eBirdOptionCode_NDaySpawnGift2,
	eBirdOptionCode_NDaySpawnGift3,
}

public enum eBirdSelect
{	
	/// <summary>
	/// The same three members in the same order as eBabySelect, so All 0, Safe 1, Buy 2 in both.
	/// </summary>
	eBirdSelect_All,
	eBirdSelect_Safe,
	eBirdSelect_Buy,
}

public enum eBabySelect
{	
	eBabySelect_All,
	eBabySelect_Safe,
	eBabySelect_Buy,
}

/// <summary>
/// Indices into the sound table (Resources/Documents/SoundList). The table's other indices are
/// played by number: 2 block hit, 4 block break, 5 block hit under the magnet, 6 fire, 18 feather,
/// 33 item bought, 36 baby reward, 37 level up and score count, 38 rank change, 39 result,
/// 40 and 41 hatch steps.
/// </summary>
public enum EFFECT_OPTION_TYPE
{
	EFFECT_COLLIDE1 = 0,            // 큰 동전 (Coin3, Coin4)
	EFFECT_COLLIDE2 = 1,            // Coin2
	EFFECT_COLLIDE3 = 3,            // Coin1
	EFFECT_GET_FLOWER = 7,
	EFFECT_GET_SUNFLOWER = 8,
	EFFECT_ITEM_COMMON = 9,
	EFFECT_ITEM_MAGNET = 10,
	EFFECT_ITEM_GROW = 11,
	EFFECT_ITEM_SLOW = 12,
	EFFECT_ROCKET = 13,
	EFFECT_BREAK_SHIELD = 14,
	EFFECT_FEVERON = 15,
	EFFECT_FEVEROFF = 16,
	EFFECT_BREAK_EGG = 17,
	/// <summary>
	/// Index 18 is skipped between BREAK_EGG and CAGE_OPEN. eGameSound_FeatherPickUp holds that
	/// number.
	/// </summary>
	EFFECT_CAGE_OPEN = 19,
	EFFECT_OPTION_TYPE_GETBABY = 20,
	EFFECT_USE_REVIVE = 21,
}

/// <summary>
/// Its numbers fit around EFFECT_OPTION_TYPE's: 22 and 23 come after that enum's last value 21, and
/// FeatherPickUp takes its unused 18. The values are explicit, so listing order does not matter.
/// </summary>
public enum eGameSound
{
	eGameSound_BirdFlap = 22,
	eGameSound_CoinPickUp = 23,
	eGameSound_FeatherPickUp = 18,
}

public enum SoundEffect_Ingame
{
	/// <summary>
	/// 24 to 26 follow eGameSound's 23, so no number is used twice across the three sound enums.
	/// </summary>
	SE_RELAY_CHANGE = 24,
	SE_MISSIONSUCCESS = 25,
	SE_MISSIONFAIL = 26,
}

/// <summary>
/// Item code ids (im_code_sid) of the play items, in the shop's slots: 1100 slot 1, 1101 slot 2,
/// 1102 slot 3, 1104 slot 4, 1105 slot 5 (1103, slot 0, and 1110, the star relay, go by number).
/// </summary>
public enum ITEMTYPE
{
	ITEMTYPE_ROCKET1 = 1100,        // 10000m 로켓
	ITEMTYPE_ROCKET2 = 1101,        // 20000m 로켓
	/// <summary>
	/// 1103 has no member here, so ROCKET2 (1101) is followed by RELAY (1102) and then BABYPLUS
	/// (1104).
	/// </summary>
	ITEMTYPE_RELAY = 1102,
	ITEMTYPE_BABYPLUS = 1104,
	ITEMTYPE_SHIELD = 1105,
}

public enum ItemKind
{
	/// <summary>
	/// Each member is its ITEMTYPE counterpart cast to int, so eRELAY is 1102, and renumbering
	/// ITEMTYPE renumbers the matching member here.
	/// </summary>
	eGOLDENROCKET_10000 = (int)ITEMTYPE.ITEMTYPE_ROCKET1,
	eGOLDENROCKET_20000 = (int)ITEMTYPE.ITEMTYPE_ROCKET2,
	eRELAY = (int)ITEMTYPE.ITEMTYPE_RELAY,
	eBABYPLUS = (int)ITEMTYPE.ITEMTYPE_BABYPLUS,
	eSHIELD = (int)ITEMTYPE.ITEMTYPE_SHIELD,
}

/// <summary>
/// Night mission types (nm_type) that count rescued babies, as Ingame.CheckMissionComplete reads
/// them: 3 all babies, 4 babies of code nm_cond1, 5 no bird "51" up to the distance, 6 chain length.
/// </summary>
public enum NightMissionType
{
	/// <summary>
	/// Values 3 to 6 match the nm_type numbers listed above. Other nm_type numbers, and the default
	/// 0, cast to unnamed values.
	/// </summary>
	NightMissionType_CompensationBird = 3,
	NightMissionType_CompensationBird1 = 4,
	NightMissionType_CompensationBird2 = 5,
	NightMissionType_CompensationBird3 = 6,
}

/// <summary>
/// Button sets of the notice window, the eNoticeType numbers: 1 confirm and cancel, 3 one button.
/// </summary>
public enum eNoticeWindowType
{
	/// <summary>
	/// Confirm 1 equals eNoticeType_Confirm and JustConfirm 3 equals eNoticeType_Close, so a cast
	/// to eNoticeType yields those members.
	/// </summary>
	eNoticeWindowType_Confirm = 1,
	eNoticeWindowType_JustConfirm = 3,
}
