using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;
using static TestSupport;

/// <summary>
/// The wait room of a known member as the Player runs it: its set-up, the friend ranking of this
/// and last week, wings sent to friends, a friend's profile, auto flights and the wing countdown.
/// The game-server stand-in knows the Kakao stand-in's playing friends, Hana and Dool.
/// </summary>
public class LobbyTests
{
    const string AUTO_OPEN = "click Window_WaitRoom/WaitRoom_Right/Btn_Auto CenterUIInvoke OnClickedAutoFlyOpenBtn";
    const string AUTO_START = "click AutoPlay/Btn_AutoPlay CenterUIInvoke OnClickedStartAutoFlyBtn";
    const string AUTO_STOP = "click AutoPlay/Btn_AutoPlay_Stop CenterUIInvoke OnClickedStopAutoFlyBtn";
    const string AUTO_CLOSE = "click AutoPlay/Btn_AutoPlay_Hide CenterUIInvoke OnClickedAutoFlyCloseBtn";
    const string AUTO_NOW = "click AutoPlay/Btn_Complete CenterUIInvoke OnClickedAutoFlyCompleteBtn";
    const int AUTOFLY_FRAMES = 300 * 60 + 120;

    // The stored member's start asks for the ranking, all birds and the item table and shows
    // them; an auto flight left running is asked for again on the next start.
    [Fact]
    public void WaitRoomSetsUpAndResumesAPendingAutoFlyOnTheNextStart()
    {
        int iFirst = Requests().Count;
        GuestMember();

        Assert.Subset(new HashSet<string>(RequestsSince(iFirst)), new HashSet<string> { "ranking", "birdlist", "getitemtable" });
        Assert.Contains("name [text: Hana]", Player.Host.Command("dump Window_WaitRoom/WaitRoom_FriendList"));
        Assert.Contains("Char_1(Clone)", Player.Host.Command("dump WaitRoom_MyCharacter/Shop_MyCharacter1"));
        Assert.NotEmpty(Character.GetInstance().m_stCharacterInfo.m_MyBirdList);
        Assert.Contains(GlobalGameData.GetInstance().m_ItemPlayList, x => x.im_code_sid == "1100");
        Assert.NotEmpty(GlobalGameData.GetInstance().m_ItemCoinList);

        Player.Host.Command(AUTO_OPEN);
        Player.Host.Command(AUTO_START);
        FramesUntil(() => Character.GetInstance().m_stCharacterInfo.m_sAutoFlyCount != "0");

        iFirst = Requests().Count;
        Restart();
        FramesUntil(() => RequestsSince(iFirst).Contains("startautofly"));
        Player.Host.Frames(10);

        Assert.Contains("startautofly", RequestsSince(iFirst));
        Assert.Contains("Btn_Auto1", Player.Host.Command("dump Window_WaitRoom/WaitRoom_Right"));
        Assert.True(UIWaitRoom.GetInstance().bCheckAutoFly);
    }

    // The ranking is drawn with the send times SendWingTable.xml keeps: a time still ahead
    // counts down on the row, one gone by offers the button again.
    [Fact]
    public void RankingRowsTakeTheirSendTimesFromSendWingTable()
    {
        GuestMember();
        long lNow = TimeManager.GetCurrentTimestamp();
        File.WriteAllText(Local("SendWingTable.xml"), "<root>"
            + "<SendWing_Data><MemberID>" + Friend("Hana").m_sMemberID + "</MemberID><SendTime>" + (lNow - 10) + "</SendTime></SendWing_Data>"
            + "<SendWing_Data><MemberID>" + Friend("Dool").m_sMemberID + "</MemberID><SendTime>" + (lNow + 600) + "</SendTime></SendWing_Data></root>");

        Restart();

        Assert.Equal("0", Friend("Hana").m_sSendWingAlbeTime);
        Assert.True(Row("Hana").transform.Find("Get_On").gameObject.activeSelf);
        Assert.False(Row("Dool").transform.Find("Get_On").gameObject.activeSelf);
        Assert.Matches("^00:(10:00|09:5[0-9])$", Row("Dool").transform.Find("Get_Off1").GetComponent<UILabel>().text);
    }

    // Hana played last week; back in a new week (as her login tells) she sees last week's
    // top three and her own place first; closing it ends the new week.
    [Fact]
    public void ANewWeekOpensLastWeeksRankingUntilItIsClosed()
    {
        StoredMember("88000002", true);
        FramesUntil(() => Shown("Week_Result/My_Info"));

        string strWeek = Player.Host.Command("dump Week_Result");
        Assert.Contains("RankList_Top1\n      Label_Name [text: Dool]\n      Label_Score [text: 15,000]", strWeek);
        Assert.Contains("RankList_Top2\n      Label_Name [text: Hana]\n      Label_Score [text: 9,000]", strWeek);
        Assert.Contains("My_Info\n    UserPhoto\n    Label_Name [text: Hana]", strWeek);
        Assert.Contains("Rank [text: 2" + cStringTable.GetInstance().GetUIStringByIndex(107) + "]", strWeek);

        Player.Host.Command("click Week_Result/Btn_Close RankingInvoke OnClickedCloseLastWeekRankingBtn");

        Assert.False(Shown("Week_Result"));
        Assert.False(GlobalGameData.GetInstance().m_bNewWeek);
    }

    // A wing for Hana asks first and goes out on confirm; her row counts down and
    // SendWingTable.xml keeps the time. Dool's button tapped twice before the reply: the second
    // wing is refused as too early and said so.
    [Fact]
    public void SendingAWingAsksConfirmsAndCountsDownASecondOneTooEarlyIsRefused()
    {
        KakaoMember();
        int iFirst = Requests().Count;

        Tap(Row("Hana").transform.Find("Get_On").gameObject, RankingInvoke.Trigger.OnClickedSendWingBtn);
        Assert.Equal("Hana" + cStringTable.GetInstance().GetUIStringByIndex(94), NoticeText());
        Assert.DoesNotContain("sendfeather", RequestsSince(iFirst));
        Player.Host.Command(CONFIRM);
        FramesUntil(() => Row("Hana").transform.Find("Get_Off1").gameObject.activeSelf);
        Player.Host.Frames(2);

        Assert.Equal(new[] { "sendfeather" }, RequestsSince(iFirst));
        // The game's clock counts whole seconds from the login reply, which carried the server's
        // whole seconds, so it may be up to a second behind the server that set the next time.
        Assert.Matches("^(01:00:0[01]|00:59:5[0-9])$", Row("Hana").transform.Find("Get_Off1").GetComponent<UILabel>().text);
        Assert.Contains("<MemberID>" + Friend("Hana").m_sMemberID + "</MemberID>", File.ReadAllText(Local("SendWingTable.xml")));

        GameObject hDool = Row("Dool").transform.Find("Get_On").gameObject;
        Tap(hDool, RankingInvoke.Trigger.OnClickedSendWingBtn);
        Player.Host.Command(CONFIRM);
        Tap(hDool, RankingInvoke.Trigger.OnClickedSendWingBtn);
        Player.Host.Command(CONFIRM);
        FramesUntil(() => RequestsSince(iFirst).Count == 3 && Shown("Panel_Notice"));
        Player.Host.Frames(5);

        Assert.Equal("You can send this friend a wing again later.", NoticeText());
        Assert.True(Row("Dool").transform.Find("Get_Off1").gameObject.activeSelf);
        Assert.Contains("<MemberID>" + Friend("Dool").m_sMemberID + "</MemberID>", File.ReadAllText(Local("SendWingTable.xml")));
        Player.Host.Command(CLOSE);
        Assert.False(Shown("Panel_Notice"));
    }

    // The wing goes out only after the friend's message did: without a Kakao session the
    // message fails, no sendfeather is sent and the connection notice shows.
    [Fact]
    public void AWingWithoutAMessengerSessionIsNotSent()
    {
        GuestMember();
        int iFirst = Requests().Count;

        Tap(Row("Hana").transform.Find("Get_On").gameObject, RankingInvoke.Trigger.OnClickedSendWingBtn);
        Player.Host.Command(CONFIRM);
        FramesUntil(() => Shown("Panel_Notice"));
        Player.Host.Frames(10);

        Assert.Equal(cStringTable.GetInstance().GetUIStringByIndex(128), NoticeText());
        Assert.DoesNotContain("sendfeather", RequestsSince(iFirst));
        Assert.True(Row("Hana").transform.Find("Get_On").gameObject.activeSelf);
    }

    // A friend's profile shows the row's player with the gift button and closes again; the
    // player's own profile has only the confirm button. Dool plays here.
    [Fact]
    public void AFriendsProfileOpensAndCloses()
    {
        StoredMember("88000003", false);
        stRankingInfo hHana = Friend("Hana");

        Tap(Row("Hana").transform.Find("UserPhoto").gameObject, RankingInvoke.Trigger.OnClickedOpenUserInfoBtn);

        string strInfo = Player.Host.Command("dump Panel_UserInfo");
        Assert.Contains("Label_Name [text: Hana]", strInfo);
        Assert.Contains("Label_Rank [text: " + hHana.m_sRanking + cStringTable.GetInstance().GetUIStringByIndex(107) + "]", strInfo);
        Assert.Contains("Score1 [text: 12,000]\n    Score2 [text: 20,000]\n    Score3 [text: 1,200]\n    Score4 [text: 2,000]", strInfo);
        Assert.Contains("Btn_Gift", strInfo);
        Assert.Equal(hHana.m_sSID, GlobalGameData.GetInstance().m_sUserInfoID);
        Player.Host.Command("click Panel_UserInfo/Btn_Close RankingInvoke OnClickedCloseUserInfoBtn");
        Assert.False(Shown("Panel_UserInfo"));

        GameObject hMine = RowWhere(x => x.m_sMemberID == Character.GetInstance().m_stCharacterInfo.m_sMemberID.ToString());
        Tap(hMine.transform.Find("UserPhoto").gameObject, RankingInvoke.Trigger.OnClickedOpenUserInfoBtn);
        strInfo = Player.Host.Command("dump Panel_UserInfo");
        Assert.DoesNotContain("Btn_Gift", strInfo);
        Assert.Equal("0", GlobalGameData.GetInstance().m_sUserInfoID);
        Player.Host.Command("click Panel_UserInfo/Btn_Confirm RankingInvoke OnClickedCloseUserInfoBtn");
        Assert.False(Shown("Panel_UserInfo"));
    }

    // Auto flights started from the auto-fly screen; coming back to the app asks for the
    // flights done meanwhile, whose log AutoFly.txt gathers and whose coins are added; stopping
    // deletes the log, and the screen closes to the wait room.
    [Fact]
    public void AutoFlightsGatherTheirLogAndRewardsUntilStopped()
    {
        GuestMember();
        Player.Host.Command(AUTO_OPEN);
        Assert.Contains("Label_StaminaCount [text: 5]", Player.Host.Command("dump AutoPlay"));
        Player.Host.Command(AUTO_START);
        FramesUntil(() => Character.GetInstance().m_stCharacterInfo.m_sAutoFlyCount == "5");
        Player.Host.Frames(2);
        Assert.Contains("Label_Counter [text: 0/5]", Player.Host.Command("dump AutoPlay/ProgressBar_AutoPlay"));

        for (int i = 1; i <= 2; i++)
        {
            Player.Host.Frames(AUTOFLY_FRAMES);
            Player.Host.Command("pause");
            Player.Host.Command("resume");
            FramesUntil(() => Character.GetInstance().m_stCharacterInfo.m_sAutoFlyProgress == i.ToString());
            Player.Host.Frames(2);
            Assert.Equal(i, Logged().Count);
        }

        List<CStartAutoFlyInfoResultData_Detail> listDone = Logged();
        int iCoins = 3000 + listDone.Sum(x => Convert.ToInt32(x.pl_coin_rec));
        Assert.Contains("Label_Counter [text: 2/5]", Player.Host.Command("dump AutoPlay/ProgressBar_AutoPlay"));
        Assert.Equal(iCoins.ToString(), (string)Character.GetInstance().m_stCharacterInfo.m_sCoInfo);

        Player.Host.Command(AUTO_STOP);
        FramesUntil(() => Character.GetInstance().m_stCharacterInfo.m_sAutoFlyCount == "0");
        Player.Host.Frames(2);

        Assert.False(File.Exists(Local("AutoFly.txt")));
        Assert.EndsWith(cStringTable.GetInstance().GetUIStringByIndex(133) + "]\n", Player.Host.Command("dump AutoPlay/Label_AutoPlay/SubPanel/Table/Log/Label_Log"));
        Player.Host.Command(AUTO_CLOSE);
        Assert.False(Shown("AutoPlay"));
        Assert.Contains("Heve_Coin [text: " + string.Format("{0:n0}", iCoins) + "]", Player.Host.Command("dump Window_WaitRoom/WaitRoom_Right"));
    }

    // While the flights run their time left counts down; finishing them now costs 3 coins a
    // flight left: the server refuses a player short of coins, and with enough books every flight
    // left and its reward.
    [Fact]
    public void FinishingAutoFlightsNowBooksEveryFlightLeftForItsCoins()
    {
        GuestMember();
        Player.Host.Command(SHOP);
        Player.Host.Command("click Items3 ShopRoomInvoke OnClickedItemSlot3Btn");
        for (int i = 0; i < 3; i++)
        {
            string strCoins = Character.GetInstance().m_stCharacterInfo.m_sCoInfo;
            Player.Host.Command(ITEM_BUY);
            FramesUntil(() => (string)Character.GetInstance().m_stCharacterInfo.m_sCoInfo != strCoins);
        }
        Player.Host.Command("click TitleBar_Money/Btn_Back CenterUIInvoke OnClickedWaitRoomBackBtn");
        Player.Host.Command(AUTO_OPEN);
        Player.Host.Command(AUTO_START);
        FramesUntil(() => Character.GetInstance().m_stCharacterInfo.m_sAutoFlyCount == "5");
        Player.Host.Frames(2);
        Assert.Matches("Label_Time1 \\[text: 00:2[45]:", Player.Host.Command("dump AutoPlay/Label_Time1"));

        Player.Host.Command(AUTO_NOW);
        Assert.Equal("15" + cStringTable.GetInstance().GetUIStringByIndex(62), NoticeText());
        Player.Host.Command(CONFIRM);
        FramesUntil(() => NoticeText() != string.Empty);
        Assert.Equal("Not enough coins.", NoticeText());
        Player.Host.Command(CLOSE);

        Player.Host.Frames(AUTOFLY_FRAMES);
        Player.Host.Command("pause");
        Player.Host.Command("resume");
        FramesUntil(() => Character.GetInstance().m_stCharacterInfo.m_sAutoFlyProgress == "1");
        Player.Host.Frames(2);
        Assert.Matches("Label_Time1 \\[text: 00:(19|20):", Player.Host.Command("dump AutoPlay/Label_Time1"));
        int iCoins = Convert.ToInt32((string)Character.GetInstance().m_stCharacterInfo.m_sCoInfo);

        Player.Host.Command(AUTO_NOW);
        Assert.Equal("12" + cStringTable.GetInstance().GetUIStringByIndex(62), NoticeText());
        Player.Host.Command(CONFIRM);
        FramesUntil(() => Character.GetInstance().m_stCharacterInfo.m_sAutoFlyCount == "0");
        Player.Host.Frames(2);

        List<CStartAutoFlyInfoResultData_Detail> listDone = Character.GetInstance().m_stCharacterInfo.m_AutoFlyData.AUTOFLY_RESULT;
        Assert.Equal(5, listDone.Count);
        Assert.Contains("5" + cStringTable.GetInstance().GetUIStringByIndex(28), Player.Host.Command("dump AutoPlay/Label_AutoPlay/SubPanel/Table/Log/Label_Log"));
        Assert.Equal((iCoins - 12 + listDone.Skip(1).Sum(x => Convert.ToInt32(x.pl_coin_rec))).ToString(), (string)Character.GetInstance().m_stCharacterInfo.m_sCoInfo);
    }

    // Below the most wings the wait room counts down to the next one; when it is due it asks
    // checkwing and shows the wing the server gave back.
    [Fact]
    public void AWingIsCountedDownAndCheckedWhenDue()
    {
        GuestMember();
        Player.Host.Command(AUTO_OPEN);
        Player.Host.Command(AUTO_START);
        FramesUntil(() => Character.GetInstance().m_stCharacterInfo.m_sAutoFlyCount == "5");
        Player.Host.Frames(AUTOFLY_FRAMES);
        Player.Host.Command("pause");
        Player.Host.Command("resume");
        FramesUntil(() => Character.GetInstance().m_stCharacterInfo.m_sAutoFlyProgress == "1");
        Player.Host.Command(AUTO_STOP);
        Player.Host.Command(AUTO_CLOSE);
        FramesUntil(() => Player.Host.Command("dump LifeBar").Contains("LifeWing4\n  Num_Lift") && Shown("LifeTime"));

        Assert.Matches("^LifeTime\n  Label \\[text: [0-8] : [0-5][0-9]\\]\n$", Player.Host.Command("dump LifeTime"));

        int iFirst = Requests().Count;
        Player.Host.Frames(482 * 60);
        FramesUntil(() => Character.GetInstance().m_stCharacterInfo.m_sStrInfo == "5");
        Player.Host.Frames(2);

        Assert.Contains("checkwing", RequestsSince(iFirst));
        Assert.Contains("LifeWing5", Player.Host.Command("dump LifeBar"));
    }

    // A due wing that gets no answer is asked for again every 3 s, three times at most.
    [Fact]
    public void ADueWingIsAskedForAtMostThreeTimesMore()
    {
        GuestMember();
        Character.GetInstance().m_stCharacterInfo.m_sStrInfo = "4";
        Character.GetInstance().m_stCharacterInfo.m_sStrDate = (TimeManager.GetCurrentTimestamp() - 600).ToString();
        int iFirst = Requests().Count;
        GameServer.ServerHost.Maintenance = new[] { "Maintenance", "Back soon.", "", "10" };
        try
        {
            SceneManager.GetInstance().StartCheckWing();
            for (int i = 0; i < 20; i++)
            {
                Player.Host.Frames(60);
                Thread.Sleep(20);
            }
        }
        finally
        {
            GameServer.ServerHost.Maintenance = null;
        }

        Assert.Equal(4, RequestsSince(iFirst).Count(x => x == "checkwing"));
        Assert.True(GlobalGameData.GetInstance().m_bStopAddWing);
    }

    #region helpers
    // A member the server knows, logged in by the id stored on the device.
    // bNewWeek marks the login as the first of a new week, as the login of a member last seen
    // last week reports it (the seeded friends' first login does; other tests log them in too).
    static void StoredMember(string strMemberID, bool bNewWeek)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Local("UserInfo.txt")));
        File.WriteAllText(Local("UserInfo.txt"), strMemberID);
        Start("Agreement.xml", "KakaoLogin.xml", "UserInfo.txt");
        GlobalGameData.GetInstance().m_bNewWeek = bNewWeek;
        UntilWaitRoom();
    }

    static stRankingInfo Friend(string strName)
    {
        return GlobalGameData.GetInstance().m_lRankingList.First(x => x.m_sName == strName);
    }

    static GameObject Row(string strName)
    {
        return RowWhere(x => x.m_sName == strName);
    }

    // A tap on a row's button, with the handler its prefab held, as the Player's click does.
    static void Tap(GameObject hButton, RankingInvoke.Trigger eTrigger)
    {
        RankingInvoke hInvoke = hButton.GetComponent<RankingInvoke>() ?? hButton.AddComponent<RankingInvoke>();
        hInvoke.trigger = eTrigger;
        hButton.SendMessage("OnClick");
    }

    static List<CStartAutoFlyInfoResultData_Detail> Logged()
    {
        return InternetData.GetInstance().GetJsonData<List<CStartAutoFlyInfoResultData_Detail>>(File.ReadAllLines(Local("AutoFly.txt"))[0]);
    }
    #endregion
}
