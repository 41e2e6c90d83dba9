using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using UnityEngine;
using Xunit;
using static TestSupport;

/// <summary>
/// The wait room's other screens as the Player runs them: the gift box, friend invites and their
/// rewards, the options (switches, coupon, copy, help, logout, member-out) and the event list.
/// </summary>
public class LobbyExtrasTests
{
    const string GIFT_OPEN = "click Btn_Menu_GiftBox CenterUIInvoke OnClickedGiftBoxBtn";
    const string GIFT_TAKE = "click \"GiftBox_FriendList(Clone)/Btn_Invite\" GiftInvoke";
    const string INVITE_OPEN = "click Waitroom_LabelInvite InviteInvoke OnClickedInviteOpenBtn";
    const string INVITE_GET = "click Window_Invite/Invite_Info/Btn_Reward InviteInvoke OnClickedInviteGetBtn";
    const string OPTION_OPEN = "click Top_Menu/Btn_Menu_Setting OptionInvoke OnClickedOptionOpenBtn";
    const string OPTION_CLOSE = "click TitleBar_Setting/Btn_Back OptionInvoke OnClickedOptionCloseBtn";
    const string EVENT_OPEN = "click Window_WaitRoom/WaitRoom_Right/Btn_Event CenterUIInvoke OnClickedEventOpenBtn";

    // The gift box lists a new member's three gifts; each one taken adds its coins, stars or
    // wing, and its buttons go so it cannot be taken again.
    [Fact]
    public void GiftBoxListsTheGiftsAndEachTakenAddsItsCoinsStarsOrWing()
    {
        GuestMember();
        int iFirst = Requests().Count;

        Player.Host.Command(GIFT_OPEN);
        FramesUntil(() => Rows("Window_GiftBox").Count == 3);
        Assert.Equal(new[] { "Welcome!", "Three stars to start with.", "A wing to start with." }, Rows("Window_GiftBox"));

        for (int i = 0; i < 3; i++)
        {
            Player.Host.Command(GIFT_TAKE);
            FramesUntil(() => RequestsSince(iFirst).Count(x => x == "RecvItem") == i + 1 && NoticeText() != string.Empty);
            Assert.Equal("Gift received.", NoticeText());
            Player.Host.Command(CLOSE);
        }
        Assert.StartsWith("not shown", Player.Host.Command(GIFT_TAKE));
        Player.Host.Command("click TitleBar_GiftBox/Btn_Back CenterUIInvoke OnClickedWaitRoomBackBtn");

        Assert.Equal("messagelist", RequestsSince(iFirst)[0]);
        Assert.False(Shown("Window_GiftBox"));
        Assert.Contains("[text: 3,500]", Player.Host.Command("dump WaitRoom_Coin/Heve_Coin"));
        Assert.Contains("[text: 13]", Player.Host.Command("dump WaitRoom_Gem/Heve_Gem"));
        Assert.Contains("[text: +1]", Player.Host.Command("dump LifeBar/Num_Lift"));
    }

    // A friend's wing shows her name to a guest and to a Kakao member, leaves the list once taken
    // and counts toward the gift box reward; taking it again gets the server's notice.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AFriendsWingShowsHerNameLeavesTheListAndCannotBeTakenTwice(bool bKakao)
    {
        if (bKakao)
            KakaoMember();
        else
            GuestMember();
        string strWings = Character.GetInstance().m_stCharacterInfo.m_sStrInfo;
        Dictionary<string, string> dicHana = Post("user", "login", "m_strMemberID", "88000002");
        Post("user", "sendfeather", "m_nMemberSID", dicHana["mb_sid"], "m_strAuth_key", dicHana["auth_key"],
            "m_nTargetPlayerSID", Character.GetInstance().m_stCharacterInfo.m_sSID, "m_nType", "1");

        Player.Host.Command(GIFT_OPEN);
        FramesUntil(() => Rows("Window_GiftBox").Contains("A wing for you!"));
        GameObject hRow = GiftRow("A wing for you!");
        Assert.Equal("Hana", hRow.transform.Find("name").GetComponent<UILabel>().text);
        CMessageListInfoResultData hGift = hRow.GetComponent<GiftList>().data;

        Tap(hRow.transform.Find("Btn_Invite").gameObject);
        FramesUntil(() => GiftRow("A wing for you!") == null);
        Assert.Equal((int.Parse(strWings) + 1).ToString(), (string)Character.GetInstance().m_stCharacterInfo.m_sStrInfo);
        Assert.True(GameObject.Find("Window_GiftBox/GiftBox_Info/ProgressBar_Gift_Reward").GetComponent<UISlider>().value > 0);
        Player.Host.Command(CLOSE);

        UIWaitRoom.GetInstance().SendAccepGift(hGift);
        FramesUntil(() => NoticeText() != string.Empty);
        Assert.Equal("The gift has already been received.", NoticeText());
        Assert.Equal((int.Parse(strWings) + 1).ToString(), (string)Character.GetInstance().m_stCharacterInfo.m_sStrInfo);
    }

    // A Kakao member's invite screen lists the friends who can be invited (not the one who
    // blocks messages); an invite asks first and sends invitefriend on confirm; the join reward
    // is refused while nobody joined and paid once the invited friend joined.
    [Fact]
    public void InvitesListFriendsSendAnInviteAndPayTheRewardOnceAFriendJoined()
    {
        KakaoMember();
        int iFirst = Requests().Count;

        Player.Host.Command(INVITE_OPEN);
        FramesUntil(() => RequestsSince(iFirst).Contains("friendsreward") && Player.Host.Command("dump Window_Invite").Contains("Daseot"));
        string strList = Player.Host.Command("dump Window_Invite");
        Assert.Contains("name [text: Set]\n          UserPhoto\n          Btn_Invite", strList);
        Assert.Contains("name [text: Daseot]\n          UserPhoto\n", strList);
        Assert.DoesNotContain("name [text: Daseot]\n          UserPhoto\n          Btn_Invite", strList);
        Assert.Equal(new[] { "invitelist", "friendsreward" }, RequestsSince(iFirst).Take(2));

        Player.Host.Command("click \"Invite_FriendList(Clone)/Btn_Invite\" InviteInvoke OnClickedInviteFriendBtn");
        Assert.Equal("Set: send an invite to this friend?", NoticeText());
        Assert.DoesNotContain("invitefriend", RequestsSince(iFirst));
        Player.Host.Command(CONFIRM);
        FramesUntil(() => NoticeText() == "Invite sent.");
        Assert.Contains("invitefriend", RequestsSince(iFirst));
        Assert.Matches("Invited [1-9][0-9]* friends", Player.Host.Command("dump Invite_Info/Label_InviteNum"));
        Player.Host.Command(CLOSE);

        // The editor sends every invite as friend "100" (UIWaitRoom.InviteConfirm).
        int iCoin = int.Parse(Character.GetInstance().m_stCharacterInfo.m_sCoInfo);
        Player.Host.Command(INVITE_GET);
        FramesUntil(() => NoticeText() != string.Empty);
        Assert.Equal("There is no reward to receive.", NoticeText());
        Player.Host.Command(CLOSE);

        Post("user", "register", "m_strMemberID", "100");
        Player.Host.Command(INVITE_GET);
        FramesUntil(() => NoticeText() != string.Empty);
        Assert.Equal("You received 500 Coin.", NoticeText());
        Assert.Equal((iCoin + 500).ToString(), (string)Character.GetInstance().m_stCharacterInfo.m_sCoInfo);
        Assert.Contains("[text: Friends joined: 1 so far]", Player.Host.Command("dump Invite_Info/Label_PlayNum"));
    }

    // Music, effect and push switched in the options are written to Option.xml when the
    // window is left (push also tells the server) and read back on the next start.
    [Fact]
    public void OptionsAreSavedToOptionXmlAndReadBackOnTheNextStart()
    {
        GuestMember();
        int iFirst = Requests().Count;

        Player.Host.Command(OPTION_OPEN);
        Assert.Contains("[value: True]", Player.Host.Command("dump BGM_Checkbox"));
        Player.Host.Command("click BGM_Checkbox cOptionMusicInvoke");
        Player.Host.Command("click Sound_Checkbox cOptionEffectInvoke");
        Player.Host.Command("click Push_Checkbox cOptionPushInvoke");
        Assert.False(GlobalGameData.GetInstance().m_bOptionMusic);
        Player.Host.Command(OPTION_CLOSE);
        FramesUntil(() => RequestsSince(iFirst).Contains("setpushstate"));

        string strSaved = File.ReadAllText(Local("Option.xml"));
        Assert.Contains("<Play_Music>false</Play_Music>", strSaved);
        Assert.Contains("<Play_Effect>false</Play_Effect>", strSaved);
        Assert.Contains("<Push_Option>false</Push_Option>", strSaved);
        Assert.False(Shown("Window_Setting"));

        Restart();
        Player.Host.Command(OPTION_OPEN);
        Assert.False(GlobalGameData.GetInstance().m_bOptionMusic);
        Assert.False(GlobalGameData.GetInstance().m_bOptionEffect);
        Assert.Contains("[value: False]", Player.Host.Command("dump Push_Checkbox"));
    }

    // Music switched off and saved stays off at the next start: the music object is not
    // turned on again in the wait room.
    [Fact]
    public void SavedMusicOffStaysOffAtTheNextStart()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Local("Option.xml")));
        File.WriteAllText(Local("Option.xml"), "<root><Option_Data><Play_Music>false</Play_Music><Play_Effect>True</Play_Effect><Push_Option>True</Push_Option></Option_Data></root>");
        Start("Agreement.xml", "Option.xml");
        Player.Host.Command(GUEST_LOGIN);
        UntilWaitRoom();

        Assert.True(Shown("SoundObject/Sound_Effect"));
        Assert.False(Shown("SoundObject/Sound_Music"));
    }

    // A good coupon pays its coins once; used again or unknown it gets the server's notice
    // and pays nothing.
    [Fact]
    public void ACouponPaysOnceAndAUsedOrUnknownCodeGetsANotice()
    {
        GuestMember();
        Player.Host.Command(OPTION_OPEN);
        int iCoin = int.Parse(Character.GetInstance().m_stCharacterInfo.m_sCoInfo);

        Assert.Equal("Gift received.", Coupon("welcome"));
        Assert.Equal((iCoin + 500).ToString(), (string)Character.GetInstance().m_stCharacterInfo.m_sCoInfo);
        Assert.False(Shown("Panel_Coupon"));
        Assert.Equal("This coupon has already been used.", Coupon("WELCOME"));
        Assert.Equal("This coupon does not exist.", Coupon("NOSUCHCODE"));
        Assert.Equal((iCoin + 500).ToString(), (string)Character.GetInstance().m_stCharacterInfo.m_sCoInfo);
    }

    // The member id goes to the copy buffer and the help page gets the encrypted id; logout
    // deletes the login files and goes back to the login scene.
    [Fact]
    public void CopyHelpAndLogoutBackToTheLogin()
    {
        GuestMember();
        Player.Host.Command(OPTION_OPEN);

        string strCopy = Player.Host.Command("click Window_Setting/Btn_Copy OptionInvoke OnClickedOptionCopyBtn");
        Assert.Contains("[Clipboard] " + Character.GetInstance().m_stCharacterInfo.m_sMemberID + "\n", strCopy);
        Assert.Contains("[text: " + Character.GetInstance().m_stCharacterInfo.m_sMemberID + "]", Player.Host.Command("dump App_ID"));
        string strHelp = Player.Host.Command("click Window_Setting/Btn_Help OptionInvoke OnClickedOptionHelpBtn");
        Assert.Contains("[OpenURL] http://support.example/service/customer.en?data=" + new AES256Cipher().AES_encrypt(Character.GetInstance().m_stCharacterInfo.m_sUniqueID, "YOUR_AES256_KEY_PLACEHOLDER_32B!"), strHelp);

        Player.Host.Command("click Window_Setting/Btn_Logout OptionInvoke OnClickedOptionLogoutBtn");
        FramesUntil(() => EngineLoop.LoadedLevelName == "Scene_Login_And");

        Assert.Equal("Scene_Login_And", EngineLoop.LoadedLevelName);
        Assert.False(File.Exists(Local("KakaoLogin.xml")));
        Assert.False(File.Exists(Local("Agreement.xml")));
    }

    // Member-out asks first; on confirm a guest's local files go, a Kakao member is
    // unregistered, the files go and the app quits, so the next start is at the login.
    [Fact]
    public void MemberOutAsksThenDeletesTheLocalFiles()
    {
        GuestMember();
        Player.Host.Command(OPTION_OPEN);
        Player.Host.Command("click Window_Setting/Btn_MemberOut OptionInvoke OnClickedOptionMemberOutBtn");
        Assert.StartsWith("Leave the game and delete your data?", NoticeText());
        Player.Host.Command("click Btn_NoticeCancel cNoticeInvoke OnClickedCancelBtn");
        Assert.True(File.Exists(Local("Option.xml")));

        Player.Host.Command("click Window_Setting/Btn_MemberOut OptionInvoke OnClickedOptionMemberOutBtn");
        Player.Host.Command(CONFIRM);
        Assert.DoesNotContain(new[] { "KakaoLogin.xml", "Agreement.xml", "Option.xml" }, x => File.Exists(Local(x)));

        KakaoMember();
        int iFirst = Requests().Count;
        Player.Host.Command(OPTION_OPEN);
        Player.Host.Command("click Window_Setting/Btn_MemberOut OptionInvoke OnClickedOptionMemberOutBtn");
        Player.Host.Command(CONFIRM);
        FramesUntil(() => EngineLoop.QuitRequested);

        Assert.Contains("unregister", RequestsSince(iFirst));
        Assert.True(EngineLoop.QuitRequested);
        Assert.DoesNotContain(new[] { "KakaoLogin.xml", "Agreement.xml", "Option.xml" }, x => File.Exists(Local(x)));
    }

    // The event list's moon entry sends getmoonmeter and shows the distances and the
    // players' meters; a claim before the goal gets the server's notice; the night map, timed
    // and link entries open their windows; back closes the list and the night maps.
    [Fact]
    public void EventListOpensTheMoonWithGetmoonmeterAndTheOtherEventWindows()
    {
        GuestMember();
        int iFirst = Requests().Count;
        Assert.False(Shown("Window_EventList"));

        Player.Host.Command(EVENT_OPEN);
        Assert.True(Shown("Window_EventList/List/Grid/Event_Link"));
        Player.Host.Command("click Window_EventList/List/Grid/Event_Moon/Btn");
        FramesUntil(() => Shown("Panel_Event_Moon"));
        Assert.Contains("getmoonmeter", RequestsSince(iFirst));
        Assert.Contains("Label_AllRecord1 [text: 384,400,000]", Player.Host.Command("dump Panel_Event_Moon"));
        Assert.Contains("Label_Name [text: Hana]", Player.Host.Command("dump RankList"));

        Player.Host.Command("click Panel_Event_Moon/Btn_Today CenterUIInvoke OnClickedEventMoonTodayBtn");
        FramesUntil(() => NoticeText() != string.Empty);
        Assert.Equal("Fly further today first.", NoticeText());
        Player.Host.Command(CLOSE);
        Player.Host.Command("click Panel_Event_Moon/Btn_Exit CenterUIInvoke OnClickedEventMoonExitBtn");
        Assert.False(Shown("Panel_Event_Moon"));

        Player.Host.Command("click Window_EventList/List/Grid/Event_BurningTime/Btn");
        Assert.Contains("Btn_Close1", Player.Host.Command("dump Window_Event"));
        Player.Host.Command("click Window_Event/Btn_Close1 CenterUIInvoke OnClickedEventCloseBtn");
        Assert.False(Shown("Window_Event"));
        Player.Host.Command("click Window_EventList/List/Grid/Event_Link/Btn");
        Assert.Contains("[OpenURL] ", Player.Host.Command("click Window_Event/Btn_View CenterUIInvoke OnClickedEventViewBtn"));
        Player.Host.Command("click Window_Event/Btn_Close CenterUIInvoke OnClickedEventCloseBtn");

        Player.Host.Command("click Window_EventList/List/Grid/Event_BirdRoad/Btn");
        Assert.True(Shown("Panel_Event_Night"));
        Player.Host.Command("click TitleBar_Event/Btn_Back CenterUIInvoke OnClickedWaitRoomBackBtn");
        Assert.False(Shown("Window_EventList"));
        Assert.False(Shown("Panel_Event_Night"));
        Assert.True(Shown("Window_WaitRoom"));
    }

    // The burning and golden times are on while the server's hour (UTC+9) is within their
    // start and end hours, end excluded; either one turns the event button's animation on.
    [Fact]
    public void BurningAndGoldenTimesFollowTheServersHours()
    {
        GuestMember();
        DateTime hNow = TimeManager.DateTimeFromUnixTimestamp(TimeManager.GetCurrentTimestamp());
        int iHour = hNow.Hour + 9 <= 24 ? hNow.Hour + 9 : hNow.Hour - 15;
        stCharacterInfo hInfo = Character.GetInstance().m_stCharacterInfo;
        hInfo.m_sBurningTimeStart = iHour.ToString();
        hInfo.m_sBurningTimeEnd = (iHour + 1).ToString();
        hInfo.m_sGoldenTimeStart = (iHour - 1).ToString();
        hInfo.m_sGoldenTimeEnd = iHour.ToString();
        Character.GetInstance().m_stCharacterInfo = hInfo;

        Player.Host.Frames(1);
        Assert.True(GlobalGameData.GetInstance().m_bBurningTime);
        Assert.False(GlobalGameData.GetInstance().m_bGoldenTime);
        UIWaitRoom.GetInstance().SetWaitRoom();
        Assert.True(Shown("Btn_Event/BtnPumpkin_ani"));
        Assert.False(Shown("Btn_Event/BtnPumpkin"));

        hInfo.m_sBurningTimeStart = (iHour + 1).ToString();
        hInfo.m_sBurningTimeEnd = (iHour + 2).ToString();
        hInfo.m_sGoldenTimeEnd = (iHour + 1).ToString();
        Character.GetInstance().m_stCharacterInfo = hInfo;
        Player.Host.Frames(1);
        Assert.False(GlobalGameData.GetInstance().m_bBurningTime);
        Assert.True(GlobalGameData.GetInstance().m_bGoldenTime);

        hInfo.m_sGoldenTimeEnd = iHour.ToString();
        Character.GetInstance().m_stCharacterInfo = hInfo;
        Player.Host.Frames(1);
        UIWaitRoom.GetInstance().SetWaitRoom();
        Assert.False(GlobalGameData.GetInstance().m_bGoldenTime);
        Assert.True(Shown("Btn_Event/BtnPumpkin"));
        Assert.False(Shown("Btn_Event/BtnPumpkin_ani"));
    }

    // The day's first login brings the login events one after another: a text-only one as a
    // notice, whose close brings the linked one's window with View; the next login that day none.
    [Fact]
    public void LoginEventsFollowOneAnotherOnTheDaysFirstLoginOnly()
    {
        GameServer.ServerHost.Start();  // its first start reads the setting, which would undo this
        GameServer.ServerHost.LoginEvents = "Welcome|Welcome back!||;Party|Join the party.||http://events.example/party";
        try
        {
            GuestMember();
            Assert.Equal("Welcome back!", NoticeText());
            Assert.False(Shown("Window_Event"));

            Player.Host.Command(CLOSE);
            Assert.True(Shown("Window_Event/Btn_View"));
            Assert.Contains("[OpenURL] http://events.example/party?data=", Player.Host.Command("click Window_Event/Btn_View CenterUIInvoke OnClickedEventViewBtn"));
            Player.Host.Command("click Window_Event/Btn_Close CenterUIInvoke OnClickedEventCloseBtn");
            Assert.False(Shown("Window_Event"));
            Assert.False(Shown("Panel_Notice"));

            Restart();
            Assert.False(Shown("Panel_Notice"));
            Assert.False(Shown("Window_Event"));
        }
        finally
        {
            GameServer.ServerHost.LoginEvents = null;
        }
    }

    #region helpers
    // The coupon window opened, the code typed (or nothing) and confirmed: the notice's text.
    static string Coupon(string strCode)
    {
        Player.Host.Command("click Window_Setting/Btn_Code OptionInvoke OnClickedOptionInputCode");
        Player.Host.Command("type Panel_Coupon/Code/Input/Label_Code " + strCode);
        Player.Host.Command("click Panel_Coupon/Btn_OK OptionInvoke OnClickedOptionCodeConfirmBtn");
        FramesUntil(() => NoticeText() != string.Empty);
        string strNotice = NoticeText();
        Player.Host.Command(CLOSE);
        return strNotice;
    }

    // The messages of the gift rows under the window, in order.
    static List<string> Rows(string strWindow)
    {
        return Player.Host.Command("dump " + strWindow).Split('\n').Where(x => x.Trim().StartsWith("msg [text: "))
            .Select(x => x.Trim().Substring(11).TrimEnd(']')).ToList();
    }

    static GameObject GiftRow(string strMessage)
    {
        GameObject hGrid = GameObject.Find("Window_GiftBox/FriendList/List/Grid");
        for (int i = 0; hGrid != null && i < hGrid.transform.childCount; i++)
        {
            GiftList hRow = hGrid.transform.GetChild(i).GetComponent<GiftList>();
            if (hRow != null && hRow.data.ms_message == strMessage)
                return hRow.gameObject;
        }
        return null;
    }

    // A tap on a gift row's button, with the handler its prefab held, as the Player's click does.
    static void Tap(GameObject hButton)
    {
        if (hButton.GetComponent<GiftInvoke>() == null)
            hButton.AddComponent<GiftInvoke>();
        hButton.SendMessage("OnClick");
    }

    // A request of another device (a friend's) to the game-server stand-in: its DATA's first level
    // (or MEMBER_DATA's) as text.
    static Dictionary<string, string> Post(string strGroup, string strType, params string[] arrFields)
    {
        Dictionary<string, string> dicForm = new Dictionary<string, string>();
        for (int i = 0; i < arrFields.Length; i += 2)
            dicForm[arrFields[i]] = arrFields[i + 1];
        using (HttpClient hClient = new HttpClient())
        {
            string strUrl = GameServer.ServerHost.Start() + "/protocol/" + strGroup + "/?type=" + strType;
            string strReply = hClient.PostAsync(strUrl, new FormUrlEncodedContent(dicForm)).Result.Content.ReadAsStringAsync().Result;
            LitJson.JsonData hData = LitJson.JsonMapper.ToObject(strReply)["DATA"];
            if (hData.Keys.Contains("MEMBER_DATA"))
                hData = hData["MEMBER_DATA"];
            return hData.Keys.ToDictionary(k => k, k => hData[k] == null ? string.Empty : hData[k].ToString());
        }
    }

    #endregion
}
