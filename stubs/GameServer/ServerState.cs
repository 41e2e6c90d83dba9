// Stand-in for the game's server (its state): members, players, their birds, pets, items and gift
// messages, kept in memory, with the bird codes of Resources/Documents/BirdList.json and the item
// table of Resources/Documents/ItemList.json, and the rules shared by the request handlers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LitJson;

namespace GameServer
{
    class MemberRecord
    {
        public int m_iSID;
        public string m_strID;
        public string m_strName = string.Empty;
        public string m_strImgUrl = string.Empty;
        public string m_strAuthKey = string.Empty;
        // Logged in with a Kakao access token: the client decrypts friends' names only then.
        public bool m_bKakao;
        public string m_strMsgBlocked = "N";
        public string m_strGiftBlocked = "N";
        public string m_strPushState = "Y";
        public string m_strPushKey = string.Empty;
        public long m_lLastLogin;
        public bool m_bDayFirstLogin;
        public List<string> m_listFriends = new List<string>();
        public List<string> m_listInvited = new List<string>();
        public PlayerRecord m_hPlayer;
    }

    class BirdRecord
    {
        public int m_iSID;
        public string m_strCode;
        public string m_strPetYN;
        public string m_strUniqueYN = "N";
        public string[] m_arrOptionSID = new string[3];
        public string[] m_arrOptionVal = new string[3];
        public int[] m_arrOptionUp = new int[3];
        public int m_iGrade;
        public int m_iLevel = 1;
    }

    class MessageRecord
    {
        public int m_iSID;
        public PlayerRecord m_hFrom;
        public string m_strType;
        public int m_iCount;
        public string m_strText;
        public long m_lDate;
    }

    class PlayerRecord
    {
        public int m_iSID;
        public MemberRecord m_hMember;
        public int m_iCoin = 3000;
        public int m_iStar = 10;
        public int m_iExp;
        public int m_iWings = Handlers.WING_MAX;
        public long m_lWingDate;
        public long m_lWeek;
        public int m_iScore, m_iScoreMax, m_iScoreLast, m_iMeter, m_iMeterMax, m_iMeterLast;
        public long m_lUpdateDate;
        public int m_iPlayCount;
        public List<BirdRecord> m_listBirds = new List<BirdRecord>();
        public int m_iBird, m_iPet1, m_iPet2, m_iRelay;
        public int m_iBirdNest = 5, m_iPetNest = 5, m_iPetSlot = 1;
        public Dictionary<string, int> m_dicItems = new Dictionary<string, int>();
        public string m_strToken = string.Empty;
        public int m_iNightMap;
        public int m_iTarget;
        public int[] m_arrTargetCount = new int[3];
        public long m_lAutoStart;
        public int m_iAutoCount, m_iAutoDone;
        public List<MessageRecord> m_listMessages = new List<MessageRecord>();
        public int m_iGiftCount;
        public Dictionary<int, long> m_dicFeatherNext = new Dictionary<int, long>();
        public long m_lMoonMeter, m_lTodayMeter, m_lMeterSum;
        public long m_lToday, m_lTodayClaimed, m_lDailyHatch, m_lBoastDay;
        public bool m_bMoonClaimed;
        public int m_iBoastCount, m_iCharges, m_iFriendsRewardTaken, m_iMileageCoin;
        public List<string> m_listCoupons = new List<string>();
    }

    partial class Handlers
    {
        public const int WING_MAX = 5;
        public const int WING_TIME = 480;
        public const int AUTOFLY_INTERVAL = 300;
        public const int SEND_WING_COOLDOWN = 3600;
        // Hours of the events on the clock the client compares them with (UTC+9).
        const int GOLDEN_START = 12, GOLDEN_END = 13, BURNING_START = 21, BURNING_END = 22;
        // The key the client decrypts names and image URLs with (Login.cs, UIWaitRoom.FriendsEventsCharge.cs).
        const string AES_KEY = "YOUR_AES256_KEY_PLACEHOLDER_32B!";

        List<MemberRecord> m_listMembers = new List<MemberRecord>();
        List<Dictionary<string, string>> m_listCodes;
        List<Dictionary<string, string>> m_listItems;
        HashSet<string> m_setReceipts = new HashSet<string>();
        Dictionary<string, int> m_dicCoupons = new Dictionary<string, int> { { "WELCOME", 500 } };
        Random m_hRandom = new Random(1);
        int m_iNextSID = 1;
        AES256Cipher m_hAes = new AES256Cipher();

        public Handlers()
        {
            m_listCodes = ReadTable("BirdList.json", "BIRD_DATA") ?? new List<Dictionary<string, string>>
            {
                Row("br_code_sid", "1", "br_code_order", "1", "br_code_name", "Bird 1", "br_code_price", "5"),
                Row("br_code_sid", "2", "br_code_order", "2", "br_code_name", "Bird 2", "br_code_price", "10", "br_code_pet_cond1", "1", "br_code_pet_cond_cnt1", "3"),
                Row("br_code_sid", "3", "br_code_order", "3", "br_code_name", "Bird 3", "br_code_price", "15", "br_code_pet_cond1", "2", "br_code_pet_cond_cnt1", "3"),
            };
            m_listCodes = m_listCodes.OrderBy(c => ToInt(Get(c, "br_code_order"))).ToList();
            m_listItems = ReadTable("ItemList.json", "ITEM_DATA") ?? new List<Dictionary<string, string>>
            {
                Row("im_code_sid", "1000", "im_code_type", "0", "im_code_coin", "1000", "im_code_cash", "0"),
                Row("im_code_sid", "1001", "im_code_type", "0", "im_code_coin", "2000", "im_code_cash", "0"),
                Row("im_code_sid", "1002", "im_code_type", "0", "im_code_coin", "3000", "im_code_cash", "0"),
                Row("im_code_sid", "1100", "im_code_type", "1", "im_code_coin", "500", "im_code_amount", "1", "im_code_string", "item_1100"),
                Row("im_code_sid", "1101", "im_code_type", "1", "im_code_coin", "500", "im_code_amount", "1", "im_code_string", "item_1101"),
                Row("im_code_sid", "1102", "im_code_type", "1", "im_code_coin", "500", "im_code_amount", "1", "im_code_string", "item_1102"),
                Row("im_code_sid", "1103", "im_code_type", "1", "im_code_coin", "500", "im_code_amount", "1", "im_code_string", "item_1103"),
                Row("im_code_sid", "1104", "im_code_type", "1", "im_code_coin", "500", "im_code_amount", "1", "im_code_string", "item_1104"),
                Row("im_code_sid", "1105", "im_code_type", "1", "im_code_coin", "500", "im_code_amount", "1", "im_code_string", "item_1105"),
                Row("im_code_sid", "1110", "im_code_type", "0", "im_code_cash", "3"),
                Row("im_code_sid", "2001", "im_code_type", "2", "im_code_cash", "5", "im_code_amount", "5000", "im_code_string", "coin_5000"),
                Row("im_code_sid", "3001", "im_code_type", "3", "im_code_cash", "3", "im_code_amount", "5", "im_code_string", "wing_5"),
                Row("im_code_sid", "5001", "im_code_type", "5", "im_code_dollar", "0.99", "im_code_amount", "10", "im_code_string", "star_10"),
            };

            // The Kakao stand-in's friends who play the game (its appFriends) are members here, with
            // scores of this week and last week (their last login): id, name, score, best score,
            // meters, best meters, last week's score.
            foreach (object[] arrFriend in new[] { new object[] { "88000002", "Hana", 12000, 20000, 1200, 2000, 9000 }, new object[] { "88000003", "Dool", 7000, 15000, 700, 1500, 15000 } })
            {
                Register(new Dictionary<string, string> { { "m_strMemberID", (string)arrFriend[0] }, { "m_strMemberName", (string)arrFriend[1] } });
                PlayerRecord p = m_listMembers.Last().m_hPlayer;
                p.m_iScore = (int)arrFriend[2];
                p.m_iScoreMax = (int)arrFriend[3];
                p.m_iMeter = (int)arrFriend[4];
                p.m_iMeterMax = (int)arrFriend[5];
                p.m_iScoreLast = (int)arrFriend[6];
                p.m_hMember.m_lLastLogin = Now() - 7 * 86400;
            }
        }

        /// <summary>
        /// The list under strList in Resources/Documents/strFile, every value as text; null when
        /// the file is not there.
        /// </summary>
        static List<Dictionary<string, string>> ReadTable(string strFile, string strList)
        {
            string strPath = new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() }
                .Select(d => Path.Combine(d, "Resources", "Documents", strFile)).FirstOrDefault(File.Exists);
            if (strPath == null)
            {
                return null;
            }

            JsonData hList = JsonMapper.ToObject(File.ReadAllText(strPath))[strList];
            List<Dictionary<string, string>> listRows = new List<Dictionary<string, string>>();
            for (int i = 0; i < hList.Count; i++)
            {
                listRows.Add(hList[i].Keys.ToDictionary(k => k, k => hList[i][k] == null ? string.Empty : hList[i][k].ToString()));
            }
            return listRows;
        }

        static Dictionary<string, string> Row(params string[] arrPairs)
        {
            Dictionary<string, string> dicRow = new Dictionary<string, string>();
            for (int i = 0; i < arrPairs.Length; i += 2)
            {
                dicRow[arrPairs[i]] = arrPairs[i + 1];
            }
            return dicRow;
        }

        static string Get(Dictionary<string, string> dicRow, string strKey, string strDefault = "0")
        {
            string strValue;
            return dicRow != null && dicRow.TryGetValue(strKey, out strValue) && strValue != string.Empty ? strValue : strDefault;
        }

        static int ToInt(string strValue)
        {
            int iValue;
            return int.TryParse(strValue, out iValue) ? iValue : 0;
        }

        Dictionary<string, string> Code(string strCode)
        {
            return m_listCodes.FirstOrDefault(c => Get(c, "br_code_sid") == strCode);
        }

        Dictionary<string, string> Item(string strCode)
        {
            return m_listItems.FirstOrDefault(i => Get(i, "im_code_sid") == strCode);
        }

        #region time
        // The server keeps time with the Player: its clock starts at the wall clock and moves with
        // the Player's frames (Time.realtimeSinceStartup) where they run ahead of the wall clock,
        // as the game's own clock (TimeManager) does, so waiting N frames ages both sides alike
        // (wings, auto flights).
        static readonly DateTimeOffset s_hWallStart = DateTimeOffset.UtcNow;
        static readonly float s_fFrameStart = UnityEngine.Time.realtimeSinceStartup;

        public static long Now()
        {
            double dPassed = Math.Max((DateTimeOffset.UtcNow - s_hWallStart).TotalSeconds, UnityEngine.Time.realtimeSinceStartup - s_fFrameStart);
            return s_hWallStart.ToUnixTimeSeconds() + (long)dPassed;
        }

        static long Day(long lTime)
        {
            return (lTime + 9 * 3600) / 86400;
        }

        // Weeks start on Monday; day 0 (1970-01-01) was a Thursday.
        static long Week(long lTime)
        {
            return (Day(lTime) + 3) / 7;
        }

        static string InHours(int iStart, int iEnd)
        {
            long lHour = (Now() + 9 * 3600) / 3600 % 24;
            return iStart <= lHour && lHour < iEnd ? "1" : "0";
        }
        #endregion

        #region player rules
        /// <summary>
        /// Moves the scores of a finished week to last week's, so every read sees the current week.
        /// </summary>
        static void RollWeek(PlayerRecord p)
        {
            long lWeek = Week(Now());
            if (p.m_lWeek != lWeek)
            {
                p.m_iScoreLast = p.m_lWeek == lWeek - 1 ? p.m_iScore : 0;
                p.m_iMeterLast = p.m_lWeek == lWeek - 1 ? p.m_iMeter : 0;
                p.m_iScore = 0;
                p.m_iMeter = 0;
                p.m_lWeek = lWeek;
            }
            if (p.m_lToday != Day(Now()))
            {
                p.m_lToday = Day(Now());
                p.m_lTodayMeter = 0;
            }
        }

        /// <summary>
        /// One wing comes back every WING_TIME seconds below the maximum.
        /// </summary>
        static void RefillWings(PlayerRecord p)
        {
            if (p.m_iWings >= WING_MAX)
            {
                return;
            }
            long lCount = (Now() - p.m_lWingDate) / WING_TIME;
            p.m_iWings = (int)Math.Min(WING_MAX, p.m_iWings + lCount);
            p.m_lWingDate = p.m_iWings >= WING_MAX ? Now() : p.m_lWingDate + lCount * WING_TIME;
        }

        static void UseWing(PlayerRecord p)
        {
            RefillWings(p);
            if (p.m_iWings >= WING_MAX)
            {
                p.m_lWingDate = Now();
            }
            p.m_iWings--;
        }

        // Level L spans exp (L-1)^2 * 1000 up to L^2 * 1000.
        static int Level(int iExp)
        {
            return (int)Math.Sqrt(iExp / 1000.0) + 1;
        }

        static string ExpPrev(PlayerRecord p)
        {
            return ((Level(p.m_iExp) - 1) * (Level(p.m_iExp) - 1) * 1000).ToString();
        }

        static string ExpNext(PlayerRecord p)
        {
            return (Level(p.m_iExp) * Level(p.m_iExp) * 1000).ToString();
        }

        BirdRecord NewBird(PlayerRecord p, string strCode, string strPetYN, int iGrade)
        {
            Dictionary<string, string> dicCode = Code(strCode);
            BirdRecord b = new BirdRecord { m_iSID = m_iNextSID++, m_strCode = strCode, m_strPetYN = strPetYN, m_iGrade = iGrade };
            for (int i = 0; i < 3; i++)
            {
                b.m_arrOptionSID[i] = Get(dicCode, "br_code_pet_option" + (i + 1));
                b.m_arrOptionVal[i] = Get(dicCode, "br_code_pet_option" + (i + 1) + "_fix");
            }
            p.m_listBirds.Add(b);
            return b;
        }

        BirdRecord FindBird(PlayerRecord p, string strSID)
        {
            return p.m_listBirds.FirstOrDefault(b => b.m_iSID.ToString() == strSID);
        }

        string BirdCode(PlayerRecord p, int iSID)
        {
            BirdRecord b = p.m_listBirds.FirstOrDefault(x => x.m_iSID == iSID);
            return b == null ? "0" : b.m_strCode;
        }

        /// <summary>
        /// The bird the player rescues next: the first code after the last one rescued whose pets
        /// it needs are listed (br_code_pet_cond1..3), starting again at the top.
        /// </summary>
        string Target(PlayerRecord p)
        {
            List<Dictionary<string, string>> listTargets = m_listCodes.Where(c => Enumerable.Range(1, 3).Any(i => Get(c, "br_code_pet_cond" + i) != "0")).ToList();
            return listTargets.Count == 0 ? "0" : Get(listTargets[p.m_iTarget % listTargets.Count], "br_code_sid");
        }

        int TargetNeed(PlayerRecord p, int i)
        {
            Dictionary<string, string> dicCode = Code(Target(p));
            return Get(dicCode, "br_code_pet_cond" + (i + 1)) == "0" ? 0 : ToInt(Get(dicCode, "br_code_pet_cond_cnt" + (i + 1)));
        }

        /// <summary>
        /// Ranks by this week's score (or last week's), then by player id.
        /// </summary>
        List<PlayerRecord> Ranked(bool bLastWeek)
        {
            List<PlayerRecord> listPlayers = m_listMembers.Select(m => m.m_hPlayer).Where(p => p != null).ToList();
            listPlayers.ForEach(RollWeek);
            return listPlayers.OrderByDescending(p => bLastWeek ? p.m_iScoreLast : p.m_iScore).ThenBy(p => p.m_iSID).ToList();
        }

        string Encrypt(string strPlain, string strKey = AES_KEY)
        {
            return strPlain == string.Empty ? string.Empty : m_hAes.AES_encrypt(strPlain, strKey);
        }

        // A friend's name as p's client reads it where it decrypts with strKey: encrypted to a
        // Kakao session, plain to a guest.
        string FriendName(PlayerRecord p, PlayerRecord hFriend, string strKey)
        {
            return p.m_hMember.m_bKakao ? Encrypt(hFriend.m_hMember.m_strName, strKey) : hFriend.m_hMember.m_strName;
        }
        #endregion

        #region replies
        /// <summary>
        /// A dictionary from name/value pairs. int and long values become text, as the client
        /// reads every value as a string; other values are kept.
        /// </summary>
        public static Dictionary<string, object> D(params object[] arrPairs)
        {
            Dictionary<string, object> dicData = new Dictionary<string, object>();
            for (int i = 0; i < arrPairs.Length; i += 2)
            {
                object hValue = arrPairs[i + 1];
                dicData[(string)arrPairs[i]] = hValue is int || hValue is long ? hValue.ToString() : hValue;
            }
            return dicData;
        }

        public static string Ok(Dictionary<string, object> dicData)
        {
            return JsonMapper.ToJson(D("RESULT", "SUCCESS", "DATA", dicData));
        }

        public static string OkResult(object hResultData)
        {
            return Ok(D("RESULT_DATA", hResultData));
        }

        public static string Fail(string strCode, string strDesc)
        {
            return JsonMapper.ToJson(D("RESULT", "FAIL", "DATA", D("ERROR_CODE", strCode, "ERROR_DESC", strDesc)));
        }

        static string NoSession()
        {
            return Fail("INVALID_SESSION", "Please log in again.");
        }

        static string NotEnoughCoin()
        {
            return Fail("IDS_ERROR_NOT_ENOUGH_COIN", "Not enough coins.");
        }

        static string NotEnoughStar()
        {
            return Fail("IDS_ERROR_NOT_ENOUGH_STAR", "Not enough stars.");
        }

        Dictionary<string, object> BirdData(BirdRecord b)
        {
            return D("br_sid", b.m_iSID, "br_code_sid", b.m_strCode, "br_pet_yn", b.m_strPetYN, "br_unique_yn", b.m_strUniqueYN,
                "br_option1_sid", b.m_arrOptionSID[0], "br_option2_sid", b.m_arrOptionSID[1], "br_option3_sid", b.m_arrOptionSID[2],
                "br_option1_val", b.m_arrOptionVal[0], "br_option2_val", b.m_arrOptionVal[1], "br_option3_val", b.m_arrOptionVal[2],
                "br_option1_up", b.m_arrOptionUp[0], "br_option2_up", b.m_arrOptionUp[1], "br_option3_up", b.m_arrOptionUp[2],
                "br_eye", "1", "br_beak", "1", "br_wing", "1", "br_grade", b.m_iGrade, "br_level", b.m_iLevel, "br_new", "N");
        }
        #endregion

        /// <summary>
        /// The member and player of a request's session (m_nMemberSID with the auth key handed out
        /// at login), or null.
        /// </summary>
        MemberRecord Session(Dictionary<string, string> f)
        {
            MemberRecord m = m_listMembers.FirstOrDefault(x => x.m_iSID.ToString() == Field(f, "m_nMemberSID"));
            return m != null && m.m_strAuthKey != string.Empty && m.m_strAuthKey == Field(f, "m_strAuth_key") ? m : null;
        }

        PlayerRecord PlayerOf(Dictionary<string, string> f)
        {
            MemberRecord m = Session(f);
            if (m == null || m.m_hPlayer == null)
            {
                return null;
            }
            RollWeek(m.m_hPlayer);
            RefillWings(m.m_hPlayer);
            return m.m_hPlayer;
        }

        static string Field(Dictionary<string, string> f, string strName)
        {
            string strValue;
            return f.TryGetValue(strName, out strValue) ? strValue : string.Empty;
        }
    }
}
