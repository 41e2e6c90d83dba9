// Stand-in for the game's server (/protocol/game/ and /protocol.en?type=bird_list): one handler a
// request type, for the player's profile, runs and their results, night maps, ranking, birds and
// pets, hatching, items, auto-fly, wings, the moon event and error reports.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    partial class Handlers
    {
        const int HATCH_PRICE = 10;
        const int NIGHT_SKIP_STAR = 3;
        const int MILEAGE_METER = 10000;
        const int BOAST_MAX = 5;
        const long TODAY_METER_GOAL = 10000;
        const long MOON_METER_GOAL = 384400000;

        static string YN(bool b)
        {
            return b ? "1" : "0";
        }

        string ItemSID(PlayerRecord p, string strCode)
        {
            return (p.m_iSID * 10000 + ToInt(strCode)).ToString();
        }

        int AutoDue(PlayerRecord p)
        {
            return p.m_iAutoCount == 0 ? 0 : (int)Math.Min(p.m_iAutoCount, (Now() - p.m_lAutoStart) / AUTOFLY_INTERVAL);
        }

        string PlayerInfo(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            // The own name is read after a Kakao login by the result's rank change (RANK_KEY), and
            // for every session by last week's result (AES_KEY): the client names two keys for it.
            return OkResult(D("pl_sid", p.m_iSID, "pl_name", Encrypt(p.m_hMember.m_strName, p.m_hMember.m_bKakao ? RANK_KEY : AES_KEY), "pl_cash", p.m_iStar, "pl_coin", p.m_iCoin,
                "pl_level", Level(p.m_iExp), "pl_exp", p.m_iExp, "pl_strength", p.m_iWings, "pl_strengthdate", p.m_lWingDate,
                "pl_score", p.m_iScore, "pl_score_max", p.m_iScoreMax, "pl_score_last", p.m_iScoreLast, "pl_updatedate", p.m_lUpdateDate, "server_time", Now(),
                "pl_bird", p.m_iBird, "pl_pet1", PetSlot(p, 1), "pl_pet2", PetSlot(p, 2),
                "pl_bird_code", BirdCode(p, p.m_iBird), "pl_pet1_code", BirdCode(p, p.m_iPet1), "pl_pet2_code", BirdCode(p, p.m_iPet2),
                "pl_birdnest_size", p.m_iBirdNest, "pl_petnest_size", p.m_iPetNest,
                "pl_autofly_starttime", p.m_lAutoStart, "pl_autofly_progress", AutoDue(p), "pl_autofly_count", p.m_iAutoCount,
                "golden_time_start", GOLDEN_START, "golden_time_end", GOLDEN_END, "burning_time_start", BURNING_START, "burning_time_end", BURNING_END,
                "pl_strength_max", WING_MAX, "pl_strength_time", WING_TIME, "pl_nightmap", p.m_iNightMap,
                "pl_meter_mileage", p.m_lMeterSum % MILEAGE_METER, "pl_playcnt", p.m_iPlayCount, "lv_exp_prev", ExpPrev(p), "lv_exp_next", ExpNext(p),
                "pl_bird_target", Target(p), "br_beak", "1", "br_wing", "1", "autofly_interval", AUTOFLY_INTERVAL, "pl_relay", p.m_iRelay,
                "config_coupon", "1", "config_payment_bird_event", "0", "config_payment_event", "0", "config_hatch_price", HATCH_PRICE,
                "config_update_star", "0", "config_skyship_tutorial", "0",
                "item_list", p.m_dicItems.Select(kv => D("im_sid", ItemSID(p, kv.Key), "im_code_sid", kv.Key, "im_cnt", kv.Value, "im_random", "N")).ToList(),
                "event_list", LoginEvents(p.m_hMember)));
        }

        /// <summary>
        /// The login events of ServerHost.LoginEvents, once after a member's first login of the day.
        /// </summary>
        List<object> LoginEvents(MemberRecord m)
        {
            List<object> listEvents = new List<object>();
            string[] arrEvents = m.m_bDayFirstLogin && ServerHost.LoginEvents != null ? ServerHost.LoginEvents.Split(';', StringSplitOptions.RemoveEmptyEntries) : new string[0];
            for (int i = 0; i < arrEvents.Length; i++)
            {
                string[] arrEvent = (arrEvents[i] + "|||").Split('|');
                listEvents.Add(D("ev_sid", i + 1, "ev_item_code_sid", "0", "ev_item_cnt", "0", "ev_name", arrEvent[0], "ev_desc", arrEvent[1], "ev_imgurl", arrEvent[2], "ev_url", arrEvent[3]));
            }
            m.m_bDayFirstLogin = false;
            return listEvents;
        }

        /// <summary>
        /// A run costs one wing and hands out the token its result must bring back.
        /// </summary>
        string StartRun(PlayerRecord p)
        {
            if (p.m_iAutoCount > 0)
            {
                return Fail("AUTOFLY_RUNNING", "Stop the auto-fly first.");
            }
            if (p.m_iWings < 1)
            {
                return Fail("IDS_ERROR_NOT_ENOUGH_WING", "Not enough wings.");
            }
            UseWing(p);
            p.m_strToken = m_hRandom.Next(100000000, 999999999).ToString();
            p.m_lUpdateDate = Now();
            return null;
        }

        string StartGame(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            string strFail = StartRun(p);
            if (strFail != null)
            {
                return strFail;
            }
            Dictionary<string, string> dicTarget = Code(Target(p));
            return OkResult(D("pl_update_token", p.m_strToken, "pl_bird_target", Target(p),
                "pl_bird1_cnt", p.m_arrTargetCount[0], "pl_bird1_all", TargetNeed(p, 0), "pl_bird2_cnt", p.m_arrTargetCount[1], "pl_bird2_all", TargetNeed(p, 1),
                "pl_bird3_cnt", p.m_arrTargetCount[2], "pl_bird3_all", TargetNeed(p, 2),
                "pl_strength", p.m_iWings, "pl_strengthdate", p.m_lWingDate, "pl_updatedate", p.m_lUpdateDate,
                "br_code_pet_cond1", Get(dicTarget, "br_code_pet_cond1"), "br_code_pet_cond2", Get(dicTarget, "br_code_pet_cond2"), "br_code_pet_cond3", Get(dicTarget, "br_code_pet_cond3"),
                "is_goldentime", InHours(GOLDEN_START, GOLDEN_END), "is_burningtime", InHours(BURNING_START, BURNING_END)));
        }

        // The key the result's rank change decrypts the passed friend's name with (UIResult).
        const string RANK_KEY = "AES_KEY_PLACEHOLDER";

        /// <summary>
        /// Books a run that brings its start token: coins, exp, best scores, meters (every 10000 m
        /// pays 100 coins), the rescued pets counted toward the target bird, which joins as a
        /// unique pet when all are in, and the rank passed.
        /// </summary>
        string GameResult(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            if (p.m_strToken == string.Empty || Field(f, "m_nTokenTime") != p.m_strToken)
            {
                return Fail("INVALID_TOKEN", "This run could not be confirmed.");
            }
            p.m_strToken = string.Empty;

            int iScore = ToInt(Field(f, "m_nGameScore"));
            int iMeter = ToInt(Field(f, "m_nGameMeter"));
            int iOldLevel = Level(p.m_iExp);
            List<PlayerRecord> listBefore = Ranked(false);
            bool bWeekBest = iScore > p.m_iScore;
            bool bAllBest = iScore > p.m_iScoreMax;
            p.m_iScore = Math.Max(p.m_iScore, iScore);
            p.m_iScoreMax = Math.Max(p.m_iScoreMax, iScore);
            p.m_iMeter = Math.Max(p.m_iMeter, iMeter);
            p.m_iMeterMax = Math.Max(p.m_iMeterMax, iMeter);
            p.m_iExp += ToInt(Field(f, "m_nExp"));
            int iMileage = (int)((p.m_lMeterSum + iMeter) / MILEAGE_METER - p.m_lMeterSum / MILEAGE_METER) * 100;
            p.m_iCoin += ToInt(Field(f, "m_nCoin")) + iMileage;
            p.m_iMileageCoin += iMileage;
            p.m_lMeterSum += iMeter;
            p.m_lMoonMeter += iMeter;
            p.m_lTodayMeter += iMeter;
            p.m_iPlayCount++;
            p.m_lUpdateDate = Now();

            string strTarget = Target(p);
            int[] arrNeed = new int[3];
            for (int i = 0; i < 3; i++)
            {
                arrNeed[i] = TargetNeed(p, i);
                p.m_arrTargetCount[i] = Math.Min(arrNeed[i], p.m_arrTargetCount[i] + ToInt(Field(f, "m_nBird" + (i + 1) + "Cnt")));
            }
            int[] arrCount = (int[])p.m_arrTargetCount.Clone();
            if (strTarget != "0" && Enumerable.Range(0, 3).All(i => arrCount[i] >= arrNeed[i]))
            {
                NewBird(p, strTarget, "Y", 4).m_strUniqueYN = "Y";
                p.m_iTarget++;
                p.m_arrTargetCount = new int[3];
            }

            List<PlayerRecord> listAfter = Ranked(false);
            int iOldRank = listBefore.IndexOf(p) + 1;
            int iNewRank = listAfter.IndexOf(p) + 1;
            PlayerRecord hPassed = iNewRank < iOldRank ? listAfter[iNewRank] : null;

            return Ok(D(
                "RESULT_DATA", D("pl_level", Level(p.m_iExp), "pl_old_level", iOldLevel, "pl_all_exp", p.m_iExp, "pl_all_coin", p.m_iCoin,
                    "pl_week_best", YN(bWeekBest), "pl_all_best", YN(bAllBest), "pl_star", p.m_iStar,
                    "is_goldentime", InHours(GOLDEN_START, GOLDEN_END), "is_burningtime", InHours(BURNING_START, BURNING_END),
                    "lv_exp_prev", ExpPrev(p), "lv_exp_next", ExpNext(p)),
                "RANK_DATA", D("pl_rank", iOldRank, "pl_rank_change", hPassed == null ? 0 : iNewRank,
                    "pl_rank_mbsid", hPassed == null ? "0" : hPassed.m_hMember.m_iSID.ToString(), "pl_rank_mbname", hPassed == null ? string.Empty : FriendName(p, hPassed, RANK_KEY),
                    "pl_rank_mbscore", hPassed == null ? 0 : hPassed.m_iScore, "pl_rank_mbimg", hPassed == null ? string.Empty : Encrypt(hPassed.m_hMember.m_strImgUrl)),
                "BIRD_DATA", D("pl_bird_target", strTarget, "pl_bird1_cnt", arrCount[0], "pl_bird1_all", arrNeed[0], "pl_bird2_cnt", arrCount[1], "pl_bird2_all", arrNeed[1],
                    "pl_bird3_cnt", arrCount[2], "pl_bird3_all", arrNeed[2], "pl_bird_target_next", Target(p),
                    "pl_bird_nightmap_cond", Get(Code(strTarget), "br_code_nightmap"))));
        }

        /// <summary>
        /// Night map n opens once map n-1 is cleared; a night run costs a wing like a day run.
        /// </summary>
        string StartGameNightMap(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            int iMap = ToInt(Field(f, "m_nNightMapID"));
            if (iMap < 1 || iMap > p.m_iNightMap + 1)
            {
                return Fail("NIGHTMAP_LOCKED", "Clear the night map before this one first.");
            }
            string strFail = StartRun(p);
            if (strFail != null)
            {
                return strFail;
            }
            return OkResult(D("pl_coin", p.m_iCoin, "pl_update_token", p.m_strToken, "pl_updatedate", p.m_lUpdateDate,
                "pl_strength", p.m_iWings, "pl_strengthdate", p.m_lWingDate, "is_burningtime", InHours(BURNING_START, BURNING_END)));
        }

        /// <summary>
        /// Clears a night map: after a night run with its token, or at once (m_nImmediately "1")
        /// for NIGHT_SKIP_STAR stars. Pays 100 coins a map level and a star at the first clear.
        /// </summary>
        string GameResultNightMap(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            int iMap = ToInt(Field(f, "m_nNightMapID"));
            if (Field(f, "m_nImmediately") == "1")
            {
                if (iMap < 1 || iMap > p.m_iNightMap + 1)
                {
                    return Fail("NIGHTMAP_LOCKED", "Clear the night map before this one first.");
                }
                if (p.m_iStar < NIGHT_SKIP_STAR)
                {
                    return NotEnoughStar();
                }
                p.m_iStar -= NIGHT_SKIP_STAR;
            }
            else
            {
                if (p.m_strToken == string.Empty || Field(f, "m_nTokenTime") != p.m_strToken)
                {
                    return Fail("INVALID_TOKEN", "This run could not be confirmed.");
                }
                p.m_strToken = string.Empty;
            }

            int iCoin = 100 * iMap;
            int iStar = iMap > p.m_iNightMap ? 1 : 0;
            p.m_iNightMap = Math.Max(p.m_iNightMap, iMap);
            p.m_iCoin += iCoin;
            p.m_iStar += iStar;
            return OkResult(D("pl_all_coin", p.m_iCoin, "pl_all_cash", p.m_iStar, "pl_coin", iCoin, "pl_cash", iStar,
                "is_burningtime", InHours(BURNING_START, BURNING_END), "review_url", string.Empty, "review_desc", string.Empty, "review_evcode", string.Empty));
        }

        /// <summary>
        /// Every known player by this week's score (m_nRankType "2": last week's), rows from
        /// m_nLimitStart up to m_nLImitEnd (0: all), with the asking player's own rank.
        /// </summary>
        string Ranking(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            bool bLastWeek = Field(f, "m_nRankType") == "2";
            List<PlayerRecord> listRanked = Ranked(bLastWeek);
            int iStart = ToInt(Field(f, "m_nLimitStart"));
            int iEnd = ToInt(Field(f, "m_nLImitEnd"));
            long lNext;

            List<Dictionary<string, object>> listRows = listRanked.Select((x, i) => D("pl_rank", i + 1, "pl_sid", x.m_iSID, "mb_sid", x.m_hMember.m_iSID,
                    "mb_id", x.m_hMember.m_strID, "mb_img_url", RankText(x.m_hMember.m_strImgUrl, bLastWeek), "pl_name", RankText(x.m_hMember.m_strName, bLastWeek), "pl_level", Level(x.m_iExp),
                    "pl_bird", x.m_iBird, "pl_pet1", x.m_iPet1, "pl_pet2", x.m_iPet2, "pl_bird_code", BirdCode(x, x.m_iBird), "pl_pet1_code", BirdCode(x, x.m_iPet1), "pl_pet2_code", BirdCode(x, x.m_iPet2),
                    "pl_score", bLastWeek ? x.m_iScoreLast : x.m_iScore, "pl_score_max", x.m_iScoreMax, "pl_score_last", x.m_iScoreLast,
                    "pl_meter", x.m_iMeter, "pl_meter_max", x.m_iMeterMax, "pl_meter_last", x.m_iMeterLast, "pl_updatedate", x.m_lUpdateDate,
                    "br_beak", "1", "br_wing", "1", "mb_gift_blocked", x.m_hMember.m_strGiftBlocked, "mb_msg_blocked", x.m_hMember.m_strMsgBlocked,
                    "pl_gifttime", p.m_dicFeatherNext.TryGetValue(x.m_iSID, out lNext) ? lNext : 0, "pl_nightmap", x.m_iNightMap))
                .Skip(iStart).Take(iEnd > 0 ? iEnd - iStart : listRanked.Count).ToList();

            return Ok(D("RESULT_DATA", listRows,
                "MYRANK_DATA", D("pl_rank", listRanked.IndexOf(p) + 1, "pl_score", bLastWeek ? p.m_iScoreLast : p.m_iScore, "pl_meter_mileage", p.m_lMeterSum % MILEAGE_METER,
                    "pl_meter_sum", p.m_lMeterSum, "pl_meter_mileage_coin", p.m_iMileageCoin),
                "CHANGE_STAT", "0"));
        }

        // This week's rows are shown as they come (UIWaitRoom.UpdateScrollViewFriendsList,
        // OpenUserInfo, UIResult); last week's are decrypted (UIWaitRoom.SetLastWeekRanking).
        string RankText(string strText, bool bEncrypt)
        {
            return bEncrypt ? Encrypt(strText) : strText;
        }

        /// <summary>
        /// The bird code table itself, without the RESULT/DATA envelope.
        /// </summary>
        string AllBirdList()
        {
            string[] arrKeys = { "br_code_sid", "br_code_order", "br_code_name", "br_code_option", "br_code_pet_option1", "br_code_pet_option2", "br_code_pet_option3",
                "br_code_pet_option1_fix", "br_code_pet_option2_fix", "br_code_pet_option3_fix", "br_code_pet_cond1", "br_code_pet_cond2", "br_code_pet_cond3",
                "br_code_pet_cond_cnt1", "br_code_pet_cond_cnt2", "br_code_pet_cond_cnt3" };
            return LitJson.JsonMapper.ToJson(D("BIRD_DATA", m_listCodes.Select(c => arrKeys.ToDictionary(k => k, k => (object)Get(c, k))).ToList()));
        }

        // m_strPetYN "Y": the pets, "N": the birds, otherwise both.
        string BirdList(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            string strPetYN = Field(f, "m_strPetYN");
            return OkResult(p.m_listBirds.Where(b => (strPetYN != "Y" && strPetYN != "N") || b.m_strPetYN == strPetYN).Select(BirdData).ToList());
        }

        // Slot 0 takes a bird, slots 1 and 2 a pet or "0" to empty them; the pet already in that
        // slot comes out of it (the pet panel's Equip-off sends it again, UIWaitRoom.SelectBabyEquipOff).
        string EquipBird(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            string strSlot = Field(f, "m_nSlot");
            BirdRecord b = FindBird(p, Field(f, "m_nBirdSID"));
            if (strSlot == "0" && b != null && b.m_strPetYN == "N")
            {
                p.m_iBird = b.m_iSID;
            }
            else if ((strSlot == "1" || strSlot == "2") && ToInt(strSlot) <= p.m_iPetSlot && (Field(f, "m_nBirdSID") == "0" || (b != null && b.m_strPetYN == "Y")))
            {
                int iSID = b == null || (strSlot == "1" ? p.m_iPet1 : p.m_iPet2) == b.m_iSID ? 0 : b.m_iSID;
                p.m_iPet1 = strSlot == "1" ? iSID : p.m_iPet1 == iSID ? 0 : p.m_iPet1;
                p.m_iPet2 = strSlot == "2" ? iSID : p.m_iPet2 == iSID ? 0 : p.m_iPet2;
            }
            else
            {
                return Fail("BIRD_NOT_EXIST", "This bird cannot go into that slot.");
            }
            return OkResult(D("m_nSlot", strSlot, "m_nBirdSID", Field(f, "m_nBirdSID"), "pl_bird", p.m_iBird, "pl_pet1", PetSlot(p, 1), "pl_pet2", PetSlot(p, 2)));
        }

        // A pet slot not bought yet reads "-1" (UIWaitRoom.RecvBuyPetSlot), an empty one "0".
        static int PetSlot(PlayerRecord p, int iSlot)
        {
            return iSlot > p.m_iPetSlot ? -1 : iSlot == 1 ? p.m_iPet1 : p.m_iPet2;
        }

        // The player and the bird that the request names, or the refusal when either is missing.
        string BirdOf(Dictionary<string, string> f, string strMissing, out PlayerRecord p, out BirdRecord b)
        {
            p = PlayerOf(f);
            b = p == null ? null : FindBird(p, Field(f, "m_nBirdSID"));
            return p == null ? NoSession() : b == null ? Fail("BIRD_NOT_EXIST", strMissing) : null;
        }

        // Takes the price from the player, or refuses when stars or coins are short.
        static string Pay(PlayerRecord p, int iStar, int iCoin)
        {
            if (p.m_iStar < iStar)
            {
                return NotEnoughStar();
            }
            if (p.m_iCoin < iCoin)
            {
                return NotEnoughCoin();
            }
            p.m_iStar -= iStar;
            p.m_iCoin -= iCoin;
            return null;
        }

        // The star price of the bird book; 0: not for sale (UIWaitRoom.OpenSelectBirdBook).
        int PriceOf(Dictionary<string, string> dicCode)
        {
            return ToInt(Get(dicCode, "br_code_price"));
        }

        // The birds of the book and of the eggs: those with an option of their own (not the
        // chick of the night cage). The client reads each as row br_code_sid - 1 of its table.
        List<Dictionary<string, string>> Hatchable()
        {
            return m_listCodes.Where(c => Get(c, "br_code_option") != "0").ToList();
        }

        /// <summary>
        /// m_nOpton 0..2: an egg priced by item row 1000+n (n = 2 takes the stars of the hatch
        /// price) whose pet has at least grade n; 99: the free egg of the day of bird m_nBirdSID
        /// (a star instead when that bird has the day-star option 1031, 300 coins when it has the
        /// day-coin option 1032 or the pet nest is full); 100: the pet of code m_nBirdSID for its
        /// star price.
        /// </summary>
        string HatchEgg(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            int iOption = ToInt(Field(f, "m_nOpton"));
            bool bNestFull = p.m_listBirds.Count(b => b.m_strPetYN == "Y") >= p.m_iPetNest;
            List<Dictionary<string, string>> listEggs = Hatchable();
            string strCode = Get(listEggs[m_hRandom.Next(listEggs.Count)], "br_code_sid");
            int iGrade = m_hRandom.Next(0, 5);
            int iAddCoin = 0, iAddStar = 0;

            if (bNestFull && iOption != 99)
            {
                return Fail("IDS_ERROR_FULL_NEST", "The pet nest is full.");
            }
            if (iOption == 99)
            {
                if (p.m_lDailyHatch == Day(Now()))
                {
                    return Fail("ALREADY_HATCHED", "The next egg comes tomorrow.");
                }
                p.m_lDailyHatch = Day(Now());
                BirdRecord hDayBird = FindBird(p, Field(f, "m_nBirdSID"));
                iAddStar = hDayBird != null && hDayBird.m_arrOptionSID.Contains("1031") ? 1 : 0;
                iAddCoin = iAddStar == 0 && (bNestFull || (hDayBird != null && hDayBird.m_arrOptionSID.Contains("1032"))) ? 300 : 0;
            }
            else if (iOption == 100)
            {
                strCode = Field(f, "m_nBirdSID");
                if (Code(strCode) == null || PriceOf(Code(strCode)) == 0)
                {
                    return Fail("BIRD_NOT_EXIST", "This bird is not for sale.");
                }
                if (p.m_iStar < PriceOf(Code(strCode)))
                {
                    return NotEnoughStar();
                }
                p.m_iStar -= PriceOf(Code(strCode));
            }
            else
            {
                Dictionary<string, string> dicPrice = Item((1000 + iOption).ToString());
                int iStar = iOption == 2 ? HATCH_PRICE : ToInt(Get(dicPrice, "im_code_cash"));
                int iCoin = ToInt(Get(dicPrice, "im_code_coin"));
                string strRefusal = Pay(p, iStar, iCoin);
                if (strRefusal != null)
                {
                    return strRefusal;
                }
                iGrade = m_hRandom.Next(Math.Min(iOption, 4), 5);
            }

            p.m_iCoin += iAddCoin;
            p.m_iStar += iAddStar;
            BirdRecord hPet = iAddCoin + iAddStar > 0 ? new BirdRecord { m_strCode = "0" } : NewBird(p, strCode, "Y", iGrade);
            return OkResult(D("br_sid", hPet.m_iSID, "br_grade", hPet.m_iGrade, "br_level", hPet.m_iLevel, "pl_star", p.m_iStar, "pl_coin", p.m_iCoin,
                "add_coin", iAddCoin, "add_star", iAddStar, "br_code_sid", hPet.m_strCode,
                "br_code_pet_option1", hPet.m_arrOptionSID[0] ?? "0", "br_code_pet_option2", hPet.m_arrOptionSID[1] ?? "0", "br_code_pet_option3", hPet.m_arrOptionSID[2] ?? "0",
                "br_code_pet_option1_fix", hPet.m_arrOptionVal[0] ?? "0", "br_code_pet_option2_fix", hPet.m_arrOptionVal[1] ?? "0", "br_code_pet_option3_fix", hPet.m_arrOptionVal[2] ?? "0",
                "br_beak", "1", "br_wing", "1", "br_eye", "1"));
        }

        // A bird sells for the price its panel shows (UIWaitRoom.OpenSelectBirdOption): 300 coins
        // x level^2 x grade (grade 0 counts as 1), a pet for half; the bird in use cannot be sold.
        string SellBird(Dictionary<string, string> f)
        {
            PlayerRecord p;
            BirdRecord b;
            string strRefusal = BirdOf(f, "This bird does not exist.", out p, out b);
            if (strRefusal != null)
            {
                return strRefusal;
            }
            if (b.m_iSID == p.m_iBird)
            {
                return Fail("BIRD_EQUIPPED", "The bird in use cannot be sold.");
            }
            p.m_listBirds.Remove(b);
            p.m_iPet1 = p.m_iPet1 == b.m_iSID ? 0 : p.m_iPet1;
            p.m_iPet2 = p.m_iPet2 == b.m_iSID ? 0 : p.m_iPet2;
            p.m_iRelay = p.m_iRelay == b.m_iSID ? 0 : p.m_iRelay;
            p.m_iCoin += 300 * b.m_iLevel * b.m_iLevel * Math.Max(1, b.m_iGrade) / (b.m_strPetYN == "Y" ? 2 : 1);
            return OkResult(D("br_sid", b.m_iSID, "pl_coin", p.m_iCoin));
        }

        // Up to level 10, for 200 coins a level; each level raises the options by 10 %.
        string LevelUpBird(Dictionary<string, string> f)
        {
            PlayerRecord p;
            BirdRecord b;
            string strRefusal = BirdOf(f, "This bird does not exist.", out p, out b);
            if (strRefusal != null)
            {
                return strRefusal;
            }
            if (b.m_iLevel >= 10)
            {
                return Fail("MAX_LEVEL", "This bird is at its highest level.");
            }
            if (p.m_iCoin < b.m_iLevel * 200)
            {
                return NotEnoughCoin();
            }
            p.m_iCoin -= b.m_iLevel * 200;
            b.m_iLevel++;
            for (int i = 0; i < 3; i++)
            {
                b.m_arrOptionUp[i] += 10;
            }
            return OkResult(D("br_sid", b.m_iSID, "br_level", b.m_iLevel, "br_option1_up", b.m_arrOptionUp[0], "br_option2_up", b.m_arrOptionUp[1],
                "br_option3_up", b.m_arrOptionUp[2], "pl_coin", p.m_iCoin));
        }

        /// <summary>
        /// A pet grows into a bird for 1000 coins when the bird nest has room; a unique pet stays a
        /// pet and a new bird of its code joins.
        /// </summary>
        string GrowUpBird(Dictionary<string, string> f)
        {
            PlayerRecord p;
            BirdRecord b;
            string strRefusal = BirdOf(f, "This pet does not exist.", out p, out b);
            if (strRefusal != null || b.m_strPetYN != "Y")
            {
                return strRefusal ?? Fail("BIRD_NOT_EXIST", "This pet does not exist.");
            }
            if (p.m_listBirds.Count(x => x.m_strPetYN == "N") >= p.m_iBirdNest)
            {
                return Fail("IDS_ERROR_FULL_NEST", "The bird nest is full.");
            }
            if (p.m_iCoin < 1000)
            {
                return NotEnoughCoin();
            }
            p.m_iCoin -= 1000;
            BirdRecord hAdult = b;
            if (b.m_strUniqueYN == "Y")
            {
                hAdult = NewBird(p, b.m_strCode, "N", b.m_iGrade);
                hAdult.m_strUniqueYN = "Y";
            }
            else
            {
                b.m_strPetYN = "N";
                p.m_iPet1 = p.m_iPet1 == b.m_iSID ? 0 : p.m_iPet1;
                p.m_iPet2 = p.m_iPet2 == b.m_iSID ? 0 : p.m_iPet2;
            }
            Dictionary<string, object> dicData = BirdData(hAdult);
            dicData["pl_coin"] = p.m_iCoin.ToString();
            return OkResult(dicData);
        }

        // One more place in the pet nest (m_strPetYN "Y") or the bird nest, for 5 stars.
        string ExpandNest(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            if (p.m_iStar < 5)
            {
                return NotEnoughStar();
            }
            p.m_iStar -= 5;
            int iSize = Field(f, "m_strPetYN") == "Y" ? ++p.m_iPetNest : ++p.m_iBirdNest;
            return OkResult(D("pl_birdnest_size", iSize, "pl_star", p.m_iStar));
        }

        // Opens pet slot m_nSlot (1 or 2) for 10 stars.
        string BuyPetSlot(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            int iSlot = ToInt(Field(f, "m_nSlot"));
            if (iSlot < 1 || iSlot > 2 || iSlot <= p.m_iPetSlot)
            {
                return Fail("SLOT_ALREADY_OPEN", "This slot is already open.");
            }
            if (p.m_iStar < 10)
            {
                return NotEnoughStar();
            }
            p.m_iStar -= 10;
            p.m_iPetSlot = iSlot;
            return OkResult(D("pl_star", p.m_iStar, "pl_slot", p.m_iPetSlot));
        }

        /// <summary>
        /// The first call starts as many auto flights as the player has wings, one every
        /// AUTOFLY_INTERVAL seconds, each using a wing; every call reports the flights done since
        /// the last one. m_nImmediately "1" books the rest at once for 3 coins each.
        /// </summary>
        string StartAutoFly(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            bool bNow = Field(f, "m_nImmediately") == "1";
            if (p.m_iAutoCount == 0)
            {
                if (bNow || p.m_iWings < 1)
                {
                    return Fail("IDS_ERROR_NOT_ENOUGH_WING", "Not enough wings.");
                }
                p.m_iAutoCount = p.m_iWings;
                p.m_iAutoDone = 0;
                p.m_lAutoStart = Now();
            }
            int iDue = AutoDue(p);
            if (bNow)
            {
                if (p.m_iCoin < 3 * (p.m_iAutoCount - iDue))
                {
                    return NotEnoughCoin();
                }
                p.m_iCoin -= 3 * (p.m_iAutoCount - iDue);
                iDue = p.m_iAutoCount;
            }

            int iOldLevel = Level(p.m_iExp);
            List<Dictionary<string, object>> listResults = new List<Dictionary<string, object>>();
            for (; p.m_iAutoDone < iDue; p.m_iAutoDone++)
            {
                int iMeter = 1000 + 100 * Level(p.m_iExp);
                UseWing(p);
                p.m_iExp += iMeter / 10;
                p.m_iCoin += iMeter / 20;
                listResults.Add(D("pl_score", iMeter * 10, "pl_meter", iMeter, "pl_exp_rec", iMeter / 10, "pl_coin_rec", iMeter / 20, "pl_coin_bonus", 0));
            }

            return OkResult(D("pl_autofly_starttime", p.m_lAutoStart, "server_time", Now(), "pl_autofly_count", p.m_iAutoCount,
                "pl_autofly_progress", p.m_iAutoDone, "pl_autofly_complete", YN(p.m_iAutoDone == p.m_iAutoCount), "pl_autofly_interval", AUTOFLY_INTERVAL,
                "pl_strength", p.m_iWings, "pl_strengthdate", p.m_lWingDate, "pl_coin", p.m_iCoin, "pl_star", p.m_iStar,
                "lv_exp_prev", ExpPrev(p), "lv_exp_next", ExpNext(p), "pl_exp", p.m_iExp, "pl_level", Level(p.m_iExp),
                "pl_levelup", YN(Level(p.m_iExp) > iOldLevel), "AUTOFLY_RESULT", listResults));
        }

        string StopAutoFly(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            p.m_iAutoCount = 0;
            p.m_iAutoDone = 0;
            p.m_lAutoStart = 0;
            return OkResult("STOPPED");
        }

        // Boasting to a friend pays 100 coins, BOAST_MAX times a day.
        string BoastScore(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            if (FindPlayer(Field(f, "m_nFriendPlayerSID")) == null)
            {
                return Fail("PLAYER_NOT_EXIST", "The player does not exist.");
            }
            if (p.m_lBoastDay != Day(Now()))
            {
                p.m_lBoastDay = Day(Now());
                p.m_iBoastCount = 0;
            }
            int iReward = p.m_iBoastCount < BOAST_MAX ? 100 : 0;
            p.m_iBoastCount += iReward > 0 ? 1 : 0;
            p.m_iCoin += iReward;
            return OkResult(D("pl_coin", p.m_iCoin, "reward_coin", iReward, "reward_count", p.m_iBoastCount, "reward_count_max", BOAST_MAX));
        }

        /// <summary>
        /// Buys an item of the table at its coin and star price: play items (type 1) add to the
        /// player's count, coin (2) and wing (3) packs to the balances; im_cnt is the new count.
        /// Star packs (5) are bought in the store (charge).
        /// </summary>
        string BuyItem(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            string strCode = Field(f, "m_nItemCode");
            Dictionary<string, string> dicItem = Item(strCode);
            if (dicItem == null || Get(dicItem, "im_code_type") == "5")
            {
                return Fail("ITEM_NOT_EXIST", "This item is not sold here.");
            }
            int iCount = Math.Max(1, ToInt(Field(f, "m_nItemCnt")));
            int iStar = ToInt(Get(dicItem, "im_code_cash")) * iCount;
            int iCoin = ToInt(Get(dicItem, "im_code_coin")) * iCount;
            string strRefusal = Pay(p, iStar, iCoin);
            if (strRefusal != null)
            {
                return strRefusal;
            }

            string strType = Get(dicItem, "im_code_type");
            int iAmount = Math.Max(1, ToInt(Get(dicItem, "im_code_amount"))) * iCount;
            int iNewCount = 0;
            if (strType == "1")
            {
                p.m_dicItems[strCode] = (p.m_dicItems.ContainsKey(strCode) ? p.m_dicItems[strCode] : 0) + iAmount;
                iNewCount = p.m_dicItems[strCode];
            }
            else if (strType == "2")
            {
                p.m_iCoin += iAmount;
                iNewCount = iAmount;
            }
            else if (strType == "3")
            {
                p.m_iWings += iAmount;
                iNewCount = p.m_iWings;
            }
            return OkResult(D("im_sid", ItemSID(p, strCode), "im_code", strCode, "im_cnt", iNewCount, "pl_coin", p.m_iCoin, "pl_star", p.m_iStar, "im_random", "N"));
        }

        string UseItem(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            string strCode = Field(f, "m_nItemCode");
            if (!p.m_dicItems.ContainsKey(strCode) || p.m_dicItems[strCode] < 1)
            {
                return Fail("IDS_ERROR_NOT_ENOUGH_ITEM", "You have none of this item.");
            }
            p.m_dicItems[strCode]--;
            return OkResult(D("im_sid", ItemSID(p, strCode), "im_code_sid", strCode, "im_cnt", p.m_dicItems[strCode], "im_random", "N"));
        }

        /// <summary>
        /// The moon event: every player's meters add up toward the moon. "GET_TODAY" pays a star
        /// once a day after TODAY_METER_GOAL meters, "GET_MOON" 10 stars once the moon is reached.
        /// The list's names go plain: the moon panel shows them as they come (UIWaitRoom.SetEventMoon).
        /// </summary>
        string GetMoonMeter(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            List<PlayerRecord> listPlayers = m_listMembers.Where(m => m.m_hPlayer != null).Select(m => m.m_hPlayer).ToList();
            long lTotal = listPlayers.Sum(x => x.m_lMoonMeter);
            string strAction = Field(f, "m_strAction");
            if (strAction == "GET_TODAY")
            {
                if (p.m_lTodayClaimed == Day(Now()) || p.m_lTodayMeter < TODAY_METER_GOAL)
                {
                    return Fail("NOT_ENOUGH_METER", "Fly further today first.");
                }
                p.m_lTodayClaimed = Day(Now());
                p.m_iStar += 1;
            }
            else if (strAction == "GET_MOON")
            {
                if (p.m_bMoonClaimed || lTotal < MOON_METER_GOAL)
                {
                    return Fail("NOT_ENOUGH_METER", "The moon is not reached yet.");
                }
                p.m_bMoonClaimed = true;
                p.m_iStar += 10;
            }
            return OkResult(D("total_meter", lTotal, "today_meter", p.m_lTodayMeter, "pl_cash", p.m_iStar, "moon_meter_goal", MOON_METER_GOAL,
                "today_meter_goal", TODAY_METER_GOAL, "pl_meter_moon", p.m_lMoonMeter,
                "moon_list", listPlayers.OrderByDescending(x => x.m_lMoonMeter).Take(10)
                    .Select(x => D("pl_name", x.m_hMember.m_strName, "pl_meter_sum", x.m_lMoonMeter, "mine", x == p ? "Y" : "N")).ToList()));
        }

        // The relay bird takes over when the bird in use falls; "0" clears it.
        string SetRelay(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            BirdRecord b = FindBird(p, Field(f, "m_nBirdSID"));
            if (Field(f, "m_nBirdSID") != "0" && (b == null || b.m_strPetYN != "N"))
            {
                return Fail("BIRD_NOT_EXIST", "This bird does not exist.");
            }
            p.m_iRelay = b == null ? 0 : b.m_iSID;
            return OkResult(D("pl_relay", p.m_iRelay));
        }

        string ErrorReporting(Dictionary<string, string> f)
        {
            return OkResult(D("result", "1"));
        }

        // The items on sale: play items, coin, wing and star packs. FIRST_BUY counts the store
        // purchases made.
        string GetItemTable(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            return Ok(D("RESULT_DATA", m_listItems.Where(i => new[] { "1", "2", "3", "5" }.Contains(Get(i, "im_code_type"))).Select(i => D(
                    "im_code_sid", Get(i, "im_code_sid"), "im_type", Get(i, "im_code_type"), "im_code_string", Get(i, "im_code_string", string.Empty),
                    "im_code_coin", Get(i, "im_code_coin"), "im_code_cash", Get(i, "im_code_cash"), "im_code_dollar", Get(i, "im_code_dollar"),
                    "im_code_amount", Get(i, "im_code_amount"), "im_code_event", Get(i, "im_code_event"),
                    "im_code_use_android", Get(i, "im_code_use_android", "Y"), "im_code_use_ios", Get(i, "im_code_use_ios", "Y"))).ToList(),
                "FIRST_BUY", p.m_iCharges));
        }

        string CheckWing(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            return OkResult(D("pl_strength", p.m_iWings, "pl_strengthdate", p.m_lWingDate, "pl_strength_max", WING_MAX, "pl_strength_time", WING_TIME));
        }

        string PingPong(Dictionary<string, string> f)
        {
            return PlayerOf(f) == null ? NoSession() : OkResult(Now().ToString());
        }

        string BirdPrice(Dictionary<string, string> f)
        {
            if (Session(f) == null)
            {
                return NoSession();
            }
            return OkResult(Hatchable().Select(c => D("br_code_sid", Get(c, "br_code_sid"), "br_code_name", Get(c, "br_code_name", string.Empty),
                "br_code_star", PriceOf(c), "br_code_sale", "0")).ToList());
        }
    }
}
