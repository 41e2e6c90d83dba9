/// <summary>
/// Flag values that cOptionCheck writes into the in-game offsets.
/// </summary>
public static class DEFINE
{
    /// <summary>
    /// Plain ints, not a bool or enum, so they can be stored in the same int offset fields and
    /// compared with == like any other amount.
    /// </summary>
    public const int OFF = 0;
    public const int ON = 1;
}

/// <summary>
/// Option ids of the bird/pet option table, under the names cOptionCheck tests. They are ints, so
/// OPTIONID.X.ToString() is the id text ("1018") that the birds' br_option*_sid hold. Each one is
/// the eBirdOptionCode entry whose in-game offset its branch writes (Y: pet, N: bird).
/// </summary>
public static class OPTIONID
{
    /// <summary>
    /// Pairs follow one pattern: the name without a suffix takes the pet (Y) entry and the name
    /// ending in 2, DOUBLE, UP or NIGHT takes the bird (N) entry of the same effect name. For
    /// example, NIGHT_BER_ADD is Y0To5AddPerPoint and NIGHT_BER_ADD2 is N0To8AddPerPoint.
    /// </summary>
    public const int NIGHT_BER_ADD = (int)eBirdOptionCode.eBirdOptionCode_Y0To5AddPerPoint;
    public const int NIGHT_BER_ADD2 = (int)eBirdOptionCode.eBirdOptionCode_N0To8AddPerPoint;
    /// <summary>
    /// Each value is a const taken from the enum entry, so renumbering eBirdOptionCode changes
    /// these ids too. Code built against the old value keeps it until it is rebuilt, since consts
    /// are baked in at compile time.
    /// </summary>
    public const int SAFE_LIFE_FEATHER = (int)eBirdOptionCode.eBirdOptionCode_N4FeatherSafe;
    public const int SAFE_GROW_BONUS = (int)eBirdOptionCode.eBirdOptionCode_NGrowAddPerPoint;
    public const int SAFE_PROTECT_GROW = (int)eBirdOptionCode.eBirdOptionCode_NCatSafe;
    public const int SAFE_PROTECT_BABY = (int)eBirdOptionCode.eBirdOptionCode_YCatSafeBaby;
    public const int SAFE_TO_GROW = (int)eBirdOptionCode.eBirdOptionCode_YSafeToGrow;
    public const int SAFE_OBJECT_LIFE = (int)eBirdOptionCode.eBirdOptionCode_YSafeAddFeather;
    /// <summary>
    /// This is the same value as OptionUtil.OptionID.eOptionID_LongAlpha, since both cast
    /// YSafeToShield. A test on either name matches the same bird or pet option.
    /// </summary>
    public const int MAX_BIRD_TIME_ADD1 = (int)eBirdOptionCode.eBirdOptionCode_YSafeToShield;
    /// <summary>
    /// Shares YSafeToAddPerAllCoin with eOptionID_PlusTouchCoin, so both names stand for one id.
    /// </summary>
    public const int NIGHT_GETCOIN_ADD = (int)eBirdOptionCode.eBirdOptionCode_YSafeToAddPerAllCoin;
    /// <summary>
    /// Shares YSafeAddPoint with eOptionID_PlusSafePoint; BABYDIE_GETCOINAD below likewise shares
    /// YSafeAddCoin with eOptionID_AddCoin.
    /// </summary>
    public const int BIRD_DIE_FINAL_GET_BER = (int)eBirdOptionCode.eBirdOptionCode_YSafeAddPoint;
    public const int BABYDIE_GETCOINAD = (int)eBirdOptionCode.eBirdOptionCode_YSafeAddCoin;
    public const int FASTUP_ON = (int)eBirdOptionCode.eBirdOptionCode_NFastUpAndDown;
    public const int FASTUP_ADDPLUS = (int)eBirdOptionCode.eBirdOptionCode_YFeatherAddCoin;
    public const int GETFEATHERADD = (int)eBirdOptionCode.eBirdOptionCode_YFeatherPerAdd;
    public const int GETFEATHERADDNIGHT = (int)eBirdOptionCode.eBirdOptionCode_NFeatherPerAdd;
    /// <summary>
    /// GETBERPLUS and eOptionID_ComboAddPoint are one id (YAlwaysAddPerPoint). GETBERPLUSUP is the
    /// bird entry of the same effect.
    /// </summary>
    public const int GETBERPLUS = (int)eBirdOptionCode.eBirdOptionCode_YAlwaysAddPerPoint;
    public const int GETBERPLUSUP = (int)eBirdOptionCode.eBirdOptionCode_NAlwaysAddPerPoint;
    public const int GETFLOWERCOINPLUSUP = (int)eBirdOptionCode.eBirdOptionCode_NFlowerAddCoin;
    /// <summary>
    /// GETFLOWERCOINPLUS (pet) equals eOptionID_ComboAddCoin. Here the suffixed name,
    /// GETFLOWERCOINPLUSUP on the line above, is the bird entry, so the pair is listed in reverse
    /// order.
    /// </summary>
    public const int GETFLOWERCOINPLUS = (int)eBirdOptionCode.eBirdOptionCode_YFlowerAddCoin;
    public const int WING_USE_PER_CHANGE = (int)eBirdOptionCode.eBirdOptionCode_NWingAddPerTime;
    public const int TOUCHADDBER = (int)eBirdOptionCode.eBirdOptionCode_NTouchAddPoint;
    public const int TOUCHADDCOIN = (int)eBirdOptionCode.eBirdOptionCode_NTouchAddCoin;
    public const int INGAME_DASH = (int)eBirdOptionCode.eBirdOptionCode_NLastDash;
    public const int ALPHATIME_ADD = (int)eBirdOptionCode.eBirdOptionCode_YAddShieldPerTime;
    public const int ALPHATIME_ADD2 = (int)eBirdOptionCode.eBirdOptionCode_NAddShieldPerTime;
    public const int SAFE_RATIO_UP = (int)eBirdOptionCode.eBirdOptionCode_YCollideBlockPerSafe;
    public const int SAFE_RATIO_UPDOUBLE = (int)eBirdOptionCode.eBirdOptionCode_NCollideBlockPerSafe;
    /// <summary>
    /// FeverLayerObject subtracts m_fDecreasePerSpeed as a percent of the base speed. With a base
    /// of 10 and a value of 15, the scroll speed loses 1.5.
    /// </summary>
    public const int UP_DOWN_SPEED_DOWN = (int)eBirdOptionCode.eBirdOptionCode_YDecreasePerSpeed;
    public const int UP_DOWN_SPEED_DOWNDOUBLE = (int)eBirdOptionCode.eBirdOptionCode_NDecreasePerSpeed;
    public const int DIE_NO_OTHER_BIRD = (int)eBirdOptionCode.eBirdOptionCode_YDieToOther;
    public const int FEVER_TIME_DIE = (int)eBirdOptionCode.eBirdOptionCode_YDieToFever;
    public const int ITEM_RUMBLE = (int)eBirdOptionCode.eBirdOptionCode_NStartToRandomItem;
    public const int SAFE_PROTECT_GETFEATHER = (int)eBirdOptionCode.eBirdOptionCode_NSafeAllAddFeather;
    public const int SAFE_PROTECT_BERADDPLUS = (int)eBirdOptionCode.eBirdOptionCode_NSafeAllAddPoint;
    public const int NEEDGETGETCOINPLUS = (int)eBirdOptionCode.eBirdOptionCode_NNoBabyAddPerCoin;
    public const int BUYITEM_COINDOWN = (int)eBirdOptionCode.eBirdOptionCode_YBuyItemDecreasePerCoin;
    public const int BUYITEM_COINDOWN2 = (int)eBirdOptionCode.eBirdOptionCode_NBuyItemDecreasePerCoin;
    /// <summary>
    /// Same id as eOptionID_AddMagnetPerArea, both from YAddItemPerArea, even though the enum
    /// member's name speaks of magnets.
    /// </summary>
    public const int NIGHT_ITEM_RATIO = (int)eBirdOptionCode.eBirdOptionCode_YAddItemPerArea;
    public const int ITEM_BOTH_ADD = (int)eBirdOptionCode.eBirdOptionCode_YUseItemAddPerTime;
    public const int ITEM_BOTH_ADD2 = (int)eBirdOptionCode.eBirdOptionCode_NUseItemAddPerTime;
    public const int MORE_SNEEZE = (int)eBirdOptionCode.eBirdOptionCode_NDevilsFever;
    public const int GPSREBAIRD = (int)eBirdOptionCode.eBirdOptionCode_YMoveBlockDecreasePerSpeed;
    public const int GPSREBAIRD2 = (int)eBirdOptionCode.eBirdOptionCode_NMoveBlockDecreasePerSpeed;
    public const int GPS_FINDGHOST = (int)eBirdOptionCode.eBirdOptionCode_YGhostBlockPass;
    /// <summary>
    /// GPSREBAIRD_ON and GPSREBAIRD_TO1BIRD are both bird entries with no pet partner, unlike
    /// GPSREBAIRD and GPSREBAIRD2 above.
    /// </summary>
    public const int GPSREBAIRD_ON = (int)eBirdOptionCode.eBirdOptionCode_NRelayOneTime;
    public const int GPSREBAIRD_TO1BIRD = (int)eBirdOptionCode.eBirdOptionCode_NRelayTo1Bird;
    public const int NEW_AUTOWING_USE_PER_CHANGE = (int)eBirdOptionCode.eBirdOptionCode_NAutoFlyDecreasePerTime;
    public const int NIGHT_MAGNET_RATIO_UP = (int)eBirdOptionCode.eBirdOptionCode_NAddMagnetPerArea;
    public const int NIGHT_BATTERYCOLLIDE_RATIO_UP = (int)eBirdOptionCode.eBirdOptionCode_NDecreaseCollidePerArea;
    public const int BATTERYMAX_DASH_UP = (int)eBirdOptionCode.eBirdOptionCode_NStartDash;
    public const int COLLIDESAFE_RATIO_UP = (int)eBirdOptionCode.eBirdOptionCode_YCollidePerSafe;
    public const int COLLIDESAFE_RATIO_UPDOUBLE = (int)eBirdOptionCode.eBirdOptionCode_NCollidePerSafe;
    public const int SAFE_COLLIDE_BABYGROW = (int)eBirdOptionCode.eBirdOptionCode_YCollideToGrow;
    public const int COLLIDE_FEATHER = (int)eBirdOptionCode.eBirdOptionCode_YCollideAddFeather;
    /// <summary>
    /// The pair is listed in reverse order: COLLIDE_RANDOM2 is the bird (N) entry and
    /// COLLIDE_RANDOM on the next line is the pet (Y) entry, which keeps the suffix rule.
    /// </summary>
    public const int COLLIDE_RANDOM2 = (int)eBirdOptionCode.eBirdOptionCode_NCollideToRandomItem;
    public const int COLLIDE_RANDOM = (int)eBirdOptionCode.eBirdOptionCode_YCollideToRandomItem;
    public const int COLLIDE_BER = (int)eBirdOptionCode.eBirdOptionCode_NCollideAddPerPoint;
    public const int COLLIDE_BERADD = (int)eBirdOptionCode.eBirdOptionCode_YCollideAddPoint;
    public const int COLLIDEFAILED_UP_DOWN = (int)eBirdOptionCode.eBirdOptionCode_YCollideToSpeed;
    public const int COLLIDEFAILED_UP_DOWN2 = (int)eBirdOptionCode.eBirdOptionCode_NCollideToSpeed;
    public const int COLLIDEFAIL_GETCOIN = (int)eBirdOptionCode.eBirdOptionCode_YCollideAddCoin;
    public const int COLLIDEFAIL_GETCOIN2 = (int)eBirdOptionCode.eBirdOptionCode_NCollideAddCoin;
    public const int COLLIDEFAIL_COINADD = (int)eBirdOptionCode.eBirdOptionCode_YAddPerCoin;
    public const int COLLIDEFAIL_COINADD2 = (int)eBirdOptionCode.eBirdOptionCode_NAddPerCoin;
    public const int NIGH_SPEEDDOWN = (int)eBirdOptionCode.eBirdOptionCode_NNightDecreasePerSpeed;
    public const int FEVER_BABYUP = (int)eBirdOptionCode.eBirdOptionCode_NFeverAddBaby;
    /// <summary>
    /// FeverLayerObject adds m_fFeverAddPerSpeed percent of the base speed while fever scrolls.
    /// With a base of 10 and a value of 20, the speed rises by 2, before item and fever bonuses are
    /// added.
    /// </summary>
    public const int FEVER_SPEEDUP = (int)eBirdOptionCode.eBirdOptionCode_YFeverAddPerSpeed;
    public const int FEVER_SPEEDUP2 = (int)eBirdOptionCode.eBirdOptionCode_NFeverAddPerSpeed;
    public const int FEVERTIME_UP = (int)eBirdOptionCode.eBirdOptionCode_YFeverAddTime;
    public const int FEVERTIME_MOVESPEED = (int)eBirdOptionCode.eBirdOptionCode_NFeverStartSpeed;
    public const int FEVERTIME_INCREBER = (int)eBirdOptionCode.eBirdOptionCode_YFeverAddPerPoint;
    public const int FEVERTIME_TIMEUP = (int)eBirdOptionCode.eBirdOptionCode_YFeverAddPerTime;
    public const int BABYDIE_GETPLUS = (int)eBirdOptionCode.eBirdOptionCode_NUnderflyAddPerPoint;
    public const int BABYDIE_SPEEDUP = (int)eBirdOptionCode.eBirdOptionCode_YSunflowerAddPerPoint;
    public const int BABYDIE_SPEEDUP2 = (int)eBirdOptionCode.eBirdOptionCode_NSunflowerAddPerPoint;
    public const int ALLDIE_SPEEDDOWN = (int)eBirdOptionCode.eBirdOptionCode_NSunflowerDecreasePerSpeed;
    public const int DEVIL_BLOCK = (int)eBirdOptionCode.eBirdOptionCode_YFirePerPass;
    public const int DIE_SAFEBABY = (int)eBirdOptionCode.eBirdOptionCode_YDieToSafeBaby;
    public const int ALLBABYDIE_FIREDOWN = (int)eBirdOptionCode.eBirdOptionCode_NBabyFirePass;
    public const int ONEBABYDIE_FIREDOWN = (int)eBirdOptionCode.eBirdOptionCode_YDieAllBabyFirePass;
    public const int REBIRD_WING = (int)eBirdOptionCode.eBirdOptionCode_NAddWing;
    public const int ALLBABYDIE_FEATHERLIFE = (int)eBirdOptionCode.eBirdOptionCode_YAllBabyDie2;
    public const int ALLDIE_LAST_SURVIVE = (int)eBirdOptionCode.eBirdOptionCode_YAllClearBabyCount;
    /// <summary>
    /// The last constant; every constant in this class is taken from an eBirdOptionCode entry, none
    /// is a bare number.
    /// </summary>
    public const int DEVIL_BLOCK_PASS = (int)eBirdOptionCode.eBirdOptionCode_NDevilAndClearPass;
}

/// <summary>
/// Holds only the nested OptionID enum, so it is written as OptionUtil.OptionID.X; no instance of
/// the class is needed to use it.
/// </summary>
public class OptionUtil
{
    /// <summary>
    /// Pet option ids that Character checks when a pet is saved or lost. Those the option table
    /// names are joined to it; the ones it does not name take ids from 1201, above its last entry.
    /// </summary>
    public enum OptionID
    {
        /// <summary>
        /// Members joined to the table cast the table entry, so (int)eOptionID_CageOpen is the
        /// option id of YSafeNextSafe. Comparing against an id string therefore needs the int cast
        /// before ToString, or the member name is printed instead.
        /// </summary>
        eOptionID_CageOpen = (int)eBirdOptionCode.eBirdOptionCode_YSafeNextSafe,
        eOptionID_GoldenBird = (int)eBirdOptionCode.eBirdOptionCode_YSafeToRandomItem,
        /// <summary>
        /// Equal to OPTIONID.MAX_BIRD_TIME_ADD1, so Character and cOptionCheck can refer to the
        /// same option under different names.
        /// </summary>
        eOptionID_LongAlpha = (int)eBirdOptionCode.eBirdOptionCode_YSafeToShield,
        eOptionID_SlowRandomItem = (int)eBirdOptionCode.eBirdOptionCode_YSafeToSmall,
        eOptionID_PlusTouchCoin = (int)eBirdOptionCode.eBirdOptionCode_YSafeToAddPerAllCoin,
        eOptionID_PullMagnetItem = (int)eBirdOptionCode.eBirdOptionCode_YSafeToMagnet,
        eOptionID_PlusSafePoint = (int)eBirdOptionCode.eBirdOptionCode_YSafeAddPoint,
        eOptionID_SpeedItem = (int)eBirdOptionCode.eBirdOptionCode_YSafeToSpeed,
        eOptionID_AddCoin = (int)eBirdOptionCode.eBirdOptionCode_YSafeAddCoin,
        eOptionID_ComboAddPoint = (int)eBirdOptionCode.eBirdOptionCode_YAlwaysAddPerPoint,
        eOptionID_ComboAddCoin = (int)eBirdOptionCode.eBirdOptionCode_YFlowerAddCoin,
        eOptionID_AddMagnetPerArea = (int)eBirdOptionCode.eBirdOptionCode_YAddItemPerArea,
        /// <summary>
        /// The explicit values keep these ids fixed even if members above are added or moved. A new
        /// id the table does not name would go after 1208.
        /// </summary>
        eOptionID_PlusSafeMove = 1201,
        eOptionID_PlusSafeDownMove = 1202,
        eOptionID_MagnetItem = 1203,
        eOptionID_BarrierScore = 1204,
        eOptionID_SafeForBarrier = 1205,
        eOptionID_BarrierZero = 1206,
        eOptionID_BarrierZeroReset = 1207,
        /// <summary>
        /// The last member ends with a trailing comma, which C# allows, so another member can be
        /// appended without editing this line.
        /// </summary>
        eOptionID_BirdCopy = 1208,
    }
}
