// Stand-in for the game's server (/protocol/user/): one handler a request type, for membership,
// login, push settings, friends, invites, coupons, wing gifts, gift messages and store charges.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
    partial class Handlers
    {
        /// <summary>
        /// Every type= that Server.cs sends, each to its handler.
        /// </summary>
        public string Answer(string strType, Dictionary<string, string> f)
        {
            switch (strType)
            {
                case "login": return Login(f);
                case "logout": return Logout(f);
                case "register": return Register(f);
                case "unregister": return UnRegister(f);
                case "setpushkey": return SetPushKey(f);
                case "setpushstate": return SetPushState(f);
                case "setfriendinfo": return SetFriendInfo(f);
                case "invitefriend": return InviteFriend(f);
                case "invitelist": return InviteList(f);
                case "messageblock": return MessageBlock(f);
                case "checkcoupon": return CheckCoupon(f);
                case "sendfeather": return SendFeather(f);
                case "RecvItem": return RecvItem(f);
                case "messagelist": return MessageList(f);
                case "friendsreward": return FriendsReward(f);
                case "charge": return Charge(f);
                case "playerinfo": return PlayerInfo(f);
                case "startgame": return StartGame(f);
                case "gameresult": return GameResult(f);
                case "startgame_nightmap": return StartGameNightMap(f);
                case "gameresult_nightmap": return GameResultNightMap(f);
                case "ranking": return Ranking(f);
                case "bird_list": return AllBirdList();
                case "birdlist": return BirdList(f);
                case "equipbird": return EquipBird(f);
                case "hatchegg": return HatchEgg(f);
                case "sellbird": return SellBird(f);
                case "levelupbird": return LevelUpBird(f);
                case "growupbird": return GrowUpBird(f);
                case "expandnest": return ExpandNest(f);
                case "buypetslot": return BuyPetSlot(f);
                case "startautofly": return StartAutoFly(f);
                case "stopautofly": return StopAutoFly(f);
                case "boastscore": return BoastScore(f);
                case "buyitem": return BuyItem(f);
                case "useitem": return UseItem(f);
                case "getmoonmeter": return GetMoonMeter(f);
                case "setrelay": return SetRelay(f);
                case "errorreporting": return ErrorReporting(f);
                case "getitemtable": return GetItemTable(f);
                case "checkwing": return CheckWing(f);
                case "pingpong": return PingPong(f);
                case "birdprice": return BirdPrice(f);
            }
            return Fail("UNKNOWN_TYPE", "Unknown request type: " + strType);
        }

        string Login(Dictionary<string, string> f)
        {
            MemberRecord m = m_listMembers.FirstOrDefault(x => x.m_strID == Field(f, "m_strMemberID"));
            if (m == null)
            {
                return Fail("MEMBER_NOT_EXIST", "The member does not exist.");
            }
            if (Field(f, "m_strNick") != string.Empty)
            {
                m.m_strName = Field(f, "m_strNick");
            }
            if (Field(f, "m_strProfileURL") != string.Empty)
            {
                m.m_strImgUrl = Field(f, "m_strProfileURL");
            }

            long lNow = Now();
            string strNewWeek = m.m_lLastLogin != 0 && Week(m.m_lLastLogin) < Week(lNow) ? "Y" : "N";
            string strNewDay = m.m_lLastLogin != 0 && Day(m.m_lLastLogin) < Day(lNow) ? "Y" : "N";
            m.m_bDayFirstLogin = Day(m.m_lLastLogin) < Day(lNow);
            m.m_lLastLogin = lNow;
            m.m_strAuthKey = Guid.NewGuid().ToString("N");
            m.m_bKakao = Field(f, "m_strAccessToken") != string.Empty;

            return Ok(D("MEMBER_DATA", D("mb_sid", m.m_iSID, "mb_state_code", "1", "mb_id", m.m_strID, "mb_name", Encrypt(m.m_strName),
                    "mb_msg_blocked", m.m_strMsgBlocked, "mb_gift_blocked", m.m_strGiftBlocked, "sever_time", lNow,
                    "new_week_start", strNewWeek, "new_day_start", strNewDay, "auth_key", m.m_strAuthKey,
                    "mb_push_state", m.m_strPushState, "mb_img_url", Encrypt(m.m_strImgUrl)),
                "VERSION_DATA", D("vr_version", global::Server.APP_VERSION, "vr_name", global::Server.STORE_VERSION, "vr_desc", string.Empty, "vr_update", "N", "vr_url", string.Empty)));
        }

        string Logout(Dictionary<string, string> f)
        {
            MemberRecord m = Session(f);
            if (m == null)
            {
                return NoSession();
            }
            m.m_strAuthKey = string.Empty;
            return Ok(D());
        }

        /// <summary>
        /// A new member with its player, the first bird of the code table, an empty slot for each
        /// play item and welcome gifts (coins, stars, a wing). An empty member id gets a new one.
        /// </summary>
        string Register(Dictionary<string, string> f)
        {
            string strID = Field(f, "m_strMemberID");
            if (strID == string.Empty)
            {
                strID = Guid.NewGuid().ToString("N").Substring(0, 16);
            }
            if (m_listMembers.Any(x => x.m_strID == strID))
            {
                return Fail("MEMBER_ALREADY_EXIST", "The member already exists.");
            }

            MemberRecord m = new MemberRecord { m_iSID = m_iNextSID++, m_strID = strID, m_strName = Field(f, "m_strMemberName"), m_strImgUrl = Field(f, "m_strProfileImg") };
            m.m_strMsgBlocked = Field(f, "m_strMsgBlocked") == "Y" ? "Y" : "N";
            PlayerRecord p = new PlayerRecord { m_iSID = m_iNextSID++, m_hMember = m, m_lWingDate = Now(), m_lWeek = Week(Now()), m_lToday = Day(Now()) };
            p.m_iBird = NewBird(p, Get(m_listCodes[0], "br_code_sid"), "N", 0).m_iSID;
            foreach (Dictionary<string, string> dicItem in m_listItems.Where(i => Get(i, "im_code_type") == "1"))
            {
                p.m_dicItems[Get(dicItem, "im_code_sid")] = 0;
            }
            p.m_listMessages.Add(new MessageRecord { m_iSID = m_iNextSID++, m_strType = "1", m_iCount = 500, m_strText = "Welcome!", m_lDate = Now() });
            p.m_listMessages.Add(new MessageRecord { m_iSID = m_iNextSID++, m_strType = "2", m_iCount = 3, m_strText = "Three stars to start with.", m_lDate = Now() });
            p.m_listMessages.Add(new MessageRecord { m_iSID = m_iNextSID++, m_strType = "3", m_iCount = 1, m_strText = "A wing to start with.", m_lDate = Now() });
            m.m_hPlayer = p;
            m_listMembers.Add(m);

            // mb_sid goes as a JSON number (CRegisterData.mb_sid is an int); D turns only int and
            // long into text.
            return Ok(D("REGISTER_DATA", D("mb_sid", (ulong)m.m_iSID, "mb_id", strID)));
        }

        string UnRegister(Dictionary<string, string> f)
        {
            MemberRecord m = Session(f);
            if (m == null)
            {
                return NoSession();
            }
            m_listMembers.Remove(m);
            return OkResult(D("mb_logindate", m.m_lLastLogin));
        }

        string SetPushKey(Dictionary<string, string> f)
        {
            MemberRecord m = Session(f);
            if (m == null)
            {
                return NoSession();
            }
            m.m_strPushKey = Field(f, "m_strPushKey");
            return OkResult(D("result", "1"));
        }

        string SetPushState(Dictionary<string, string> f)
        {
            MemberRecord m = Session(f);
            if (m == null)
            {
                return NoSession();
            }
            m.m_strPushState = Field(f, "m_strPushYN") == "N" ? "N" : "Y";
            return OkResult(D("mb_push_state", m.m_strPushState));
        }

        /// <summary>
        /// Ids of a JSON list like [{"id":"a"},{"id":"b"}]; an empty field gives none.
        /// </summary>
        static List<string> Ids(string strJSON)
        {
            List<string> listIds = new List<string>();
            JsonData hList = strJSON.Trim() == string.Empty ? null : JsonMapper.ToObject(strJSON);
            for (int i = 0; hList != null && hList.IsArray && i < hList.Count; i++)
            {
                listIds.Add(hList[i]["id"].ToString());
            }
            return listIds;
        }

        string SetFriendInfo(Dictionary<string, string> f)
        {
            MemberRecord m = Session(f);
            if (m == null)
            {
                return NoSession();
            }
            List<string> listFriends = Ids(Field(f, "m_strFriendList"));
            int iAdd = listFriends.Except(m.m_listFriends).Count();
            int iDel = m.m_listFriends.Except(listFriends).Count();
            m.m_listFriends = listFriends;
            return OkResult(D("add_cnt", iAdd, "del_cnt", iDel));
        }

        // Invite rewards: the two last birds of the code table, as unique pets.
        Dictionary<string, string> InviteBird(int i)
        {
            return m_listCodes[Math.Max(0, m_listCodes.Count - 2 + i)];
        }

        /// <summary>
        /// Records the new invites. Reaching 5 invites gives coins, 10 stars, 20 and 30 a unique
        /// pet; item_count then carries the new balance, as the client takes it.
        /// </summary>
        string InviteFriend(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            MemberRecord m = p.m_hMember;
            int iBefore = m.m_listInvited.Count;
            m.m_listInvited.AddRange(Ids(Field(f, "m_strInviteList")).Distinct().Where(id => !m.m_listInvited.Contains(id)));
            int iCount = m.m_listInvited.Count;
            Func<int, bool> Reached = iMark => iBefore < iMark && iCount >= iMark;

            string strType = "0";
            int iItemCount = 0;
            BirdRecord b = null;
            if (Reached(5))
            {
                p.m_iCoin += 1000;
                strType = "1";
                iItemCount = p.m_iCoin;
            }
            if (Reached(10))
            {
                p.m_iStar += 5;
                strType = "2";
                iItemCount = p.m_iStar;
            }
            for (int i = 0; i < 2; i++)
            {
                if (Reached(20 + 10 * i))
                {
                    b = NewBird(p, Get(InviteBird(i), "br_code_sid"), "Y", 4);
                    b.m_strUniqueYN = "Y";
                    strType = "3";
                    iItemCount = 1;
                }
            }

            return OkResult(D("invite_count", iCount, "insert_count", iCount - iBefore, "item_type", strType, "item_count", iItemCount,
                "br_sid", b == null ? "0" : b.m_iSID.ToString(), "br_code", b == null ? "0" : b.m_strCode,
                "br_option1_sid", b == null ? "0" : b.m_arrOptionSID[0], "br_option2_sid", b == null ? "0" : b.m_arrOptionSID[1], "br_option3_sid", b == null ? "0" : b.m_arrOptionSID[2],
                "br_option1_val", b == null ? "0" : b.m_arrOptionVal[0], "br_option2_val", b == null ? "0" : b.m_arrOptionVal[1], "br_option3_val", b == null ? "0" : b.m_arrOptionVal[2],
                "br_pet_yn", b == null ? "N" : "Y", "br_grade", b == null ? "0" : b.m_iGrade.ToString()));
        }

        string InviteList(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            return Ok(D("RESULT_DATA", p.m_hMember.m_listInvited.Select(id => D("iv_id", id)).ToList(), "LIMIT", "30",
                "bird1_code", Get(InviteBird(0), "br_code_sid"), "bird1_name", Get(InviteBird(0), "br_code_name"),
                "bird2_code", Get(InviteBird(1), "br_code_sid"), "bird2_name", Get(InviteBird(1), "br_code_name")));
        }

        string MessageBlock(Dictionary<string, string> f)
        {
            MemberRecord m = Session(f);
            if (m == null)
            {
                return NoSession();
            }
            m.m_strMsgBlocked = Field(f, "m_strMessageBlock") == "Y" ? "Y" : "N";
            return OkResult(D("RESULT", m.m_strMsgBlocked));
        }

        /// <summary>
        /// A known coupon gives its coins once a player; item_cnt is the new coin balance.
        /// </summary>
        string CheckCoupon(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            string strCoupon = Field(f, "m_strCoupon").Trim().ToUpperInvariant();
            if (!m_dicCoupons.ContainsKey(strCoupon))
            {
                return Fail("COUPON_NOT_EXIST", "This coupon does not exist.");
            }
            if (p.m_listCoupons.Contains(strCoupon))
            {
                return Fail("COUPON_ALREADY_USED", "This coupon has already been used.");
            }
            p.m_listCoupons.Add(strCoupon);
            p.m_iCoin += m_dicCoupons[strCoupon];
            return OkResult(D("item_type", "1", "item_cnt", p.m_iCoin));
        }

        PlayerRecord FindPlayer(string strPlayerSID)
        {
            MemberRecord m = m_listMembers.FirstOrDefault(x => x.m_hPlayer != null && x.m_hPlayer.m_iSID.ToString() == strPlayerSID);
            return m == null ? null : m.m_hPlayer;
        }

        /// <summary>
        /// Sends one wing to another player as a gift message, once an hour for each friend. Type
        /// 999 (after a star purchase for a friend) sends a notice without an item.
        /// </summary>
        string SendFeather(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            PlayerRecord hTarget = FindPlayer(Field(f, "m_nTargetPlayerSID"));
            if (hTarget == null)
            {
                return Fail("PLAYER_NOT_EXIST", "The player does not exist.");
            }
            if (Field(f, "m_nType") == "999")
            {
                hTarget.m_listMessages.Add(new MessageRecord { m_iSID = m_iNextSID++, m_hFrom = p, m_strType = "0", m_iCount = 0, m_strText = "A gift has been sent to you.", m_lDate = Now() });
                return OkResult(D("RESULT", "SUCCESS", "NEXT_TIME", "0"));
            }

            long lNext;
            if (p.m_dicFeatherNext.TryGetValue(hTarget.m_iSID, out lNext) && lNext > Now())
            {
                return Fail("ALREADY_SENT", "You can send this friend a wing again later.");
            }
            if (hTarget.m_hMember.m_strGiftBlocked == "Y")
            {
                return Fail("GIFT_BLOCKED", "This friend does not accept gifts.");
            }
            hTarget.m_listMessages.Add(new MessageRecord { m_iSID = m_iNextSID++, m_hFrom = p, m_strType = "3", m_iCount = 1, m_strText = "A wing for you!", m_lDate = Now() });
            p.m_dicFeatherNext[hTarget.m_iSID] = Now() + SEND_WING_COOLDOWN;
            return OkResult(D("RESULT", "SUCCESS", "NEXT_TIME", p.m_dicFeatherNext[hTarget.m_iSID]));
        }

        // Gift types: "1" coins, "2" stars, "3" wings.
        static void Give(PlayerRecord p, string strType, int iCount)
        {
            if (strType == "1")
            {
                p.m_iCoin += iCount;
            }
            else if (strType == "2")
            {
                p.m_iStar += iCount;
            }
            else if (strType == "3")
            {
                p.m_iWings += iCount;
            }
        }

        /// <summary>
        /// Accepts one gift message. Every 10th gift from a player adds a reward: 300 coins, then a
        /// wing, then a star at the 30th, where the count starts again.
        /// </summary>
        string RecvItem(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            MessageRecord hMessage = p.m_listMessages.FirstOrDefault(x => x.m_iSID.ToString() == Field(f, "m_nMessageSID"));
            if (hMessage == null)
            {
                return Fail("MESSAGE_NOT_EXIST", "The gift has already been received.");
            }
            p.m_listMessages.Remove(hMessage);
            Give(p, hMessage.m_strType, hMessage.m_iCount);

            string strExt = "0";
            int iExt = 0;
            if (hMessage.m_hFrom != null)
            {
                p.m_iGiftCount++;
                strExt = p.m_iGiftCount == 10 ? "1" : p.m_iGiftCount == 20 ? "3" : p.m_iGiftCount == 30 ? "2" : "0";
                iExt = p.m_iGiftCount == 10 ? 300 : strExt == "0" ? 0 : 1;
                Give(p, strExt, iExt);
                p.m_iGiftCount %= 30;
            }

            return OkResult(D("item", hMessage.m_strType, "item_cnt", hMessage.m_iCount, "item_ext", strExt, "item_cnt_ext", iExt,
                "pl_coin", p.m_iCoin, "pl_cash", p.m_iStar, "pl_strength", p.m_iWings, "pl_strengthdate", p.m_lWingDate,
                "pl_giftcount", p.m_iGiftCount, "ms_sid", hMessage.m_iSID, "target_pl_sid", hMessage.m_hFrom == null ? "0" : hMessage.m_hFrom.m_iSID.ToString()));
        }

        // The key the gift box decrypts senders' names and pictures with (UIWaitRoom.RecvMessageList).
        const string GIFT_KEY = "AES_KEY_PLACEHOLDER_32_BYTES_000";

        string MessageList(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            return Ok(D("RESULT_DATA", p.m_listMessages.Select(x => D("ms_sid", x.m_iSID, "im_type", x.m_strType,
                    "pl_sid", x.m_hFrom == null ? "0" : x.m_hFrom.m_iSID.ToString(), "pl_name", x.m_hFrom == null ? string.Empty : FriendName(p, x.m_hFrom, GIFT_KEY),
                    "im_cnt", x.m_iCount, "ms_date", x.m_lDate, "ms_message", x.m_strText,
                    "ms_imgurl", x.m_hFrom == null ? string.Empty : Encrypt(x.m_hFrom.m_hMember.m_strImgUrl, GIFT_KEY), "ms_url", string.Empty, "ms_recved", "N")).ToList(),
                "pl_giftcount", p.m_iGiftCount));
        }

        /// <summary>
        /// 500 coins for every invited friend who became a member; mode "0" tells, mode "1" pays
        /// what is not yet taken.
        /// </summary>
        string FriendsReward(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            int iFriends = p.m_hMember.m_listInvited.Count(id => m_listMembers.Any(x => x.m_strID == id));
            int iRest = iFriends * 500 - p.m_iFriendsRewardTaken;
            if (Field(f, "m_nMode") == "1")
            {
                if (iRest <= 0)
                {
                    return Fail("NO_REWARD", "There is no reward to receive.");
                }
                p.m_iCoin += iRest;
                p.m_iFriendsRewardTaken += iRest;
                iRest = 0;
            }
            return OkResult(D("friend_count", iFriends, "receive_coin", p.m_iFriendsRewardTaken, "rest_coin", iRest, "pl_coin", p.m_iCoin));
        }

        /// <summary>
        /// Books a paid store purchase of a star item (m_strItemID is its im_code_string). Each
        /// receipt counts once. With a friend's player id the stars go to the friend as a gift.
        /// </summary>
        string Charge(Dictionary<string, string> f)
        {
            PlayerRecord p = PlayerOf(f);
            if (p == null)
            {
                return NoSession();
            }
            Dictionary<string, string> dicItem = m_listItems.FirstOrDefault(i => Get(i, "im_code_type") == "5" && Get(i, "im_code_string") == Field(f, "m_strItemID"));
            if (dicItem == null)
            {
                return Fail("ITEM_NOT_EXIST", "The item does not exist.");
            }
            if (Field(f, "m_strReceipt") == string.Empty || !m_setReceipts.Add(Field(f, "m_strReceipt")))
            {
                return Fail("INVALID_RECEIPT", "The purchase could not be confirmed.");
            }

            int iAmount = ToInt(Get(dicItem, "im_code_amount"));
            PlayerRecord hFriend = FindPlayer(Field(f, "m_nFriendSID"));
            if (hFriend != null && hFriend != p)
            {
                hFriend.m_listMessages.Add(new MessageRecord { m_iSID = m_iNextSID++, m_hFrom = p, m_strType = "2", m_iCount = iAmount, m_strText = "Stars for you!", m_lDate = Now() });
            }
            else
            {
                p.m_iStar += iAmount;
            }
            p.m_iCharges++;
            return OkResult(D("pl_star", p.m_iStar, "pl_coin", p.m_iCoin));
        }
    }
}
