using System.IO;
using System.Linq;
using Xunit;
using static TestSupport;

/// <summary>
/// From the start as the Player runs it: boot, the loading scene, the consent screen, the guest,
/// stored-member and Kakao logins, the player-info routing, the intro slides, the exit popup, the
/// disconnect and maintenance notices and crash reports.
/// </summary>
public class BootLoginTests
{
    // A start reads the local files it finds: the stored options are kept, an agreement skips
    // the consent screen, a stored tutorial file marks the tutorial as seen.
    [Fact]
    public void BootKeepsTheStoredOptionsAndSkipsTheConsentOnceAgreed()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Local("Option.xml")));
        string strOption = "<root><Option_Data><Play_Music>false</Play_Music><Play_Effect>True</Play_Effect><Push_Option>false</Push_Option></Option_Data></root>";
        File.WriteAllText(Local("Option.xml"), strOption);

        Start("Agreement.xml", "Tutorial.xml", "Option.xml");

        Assert.False(GlobalGameData.GetInstance().m_bOptionMusic);
        Assert.True(GlobalGameData.GetInstance().m_bOptionEffect);
        Assert.False(GlobalGameData.GetInstance().m_bOptionPush);
        Assert.Equal(strOption, File.ReadAllText(Local("Option.xml")));
        Assert.False(GlobalGameData.GetInstance().m_bExistTutorial);
        Assert.Contains("Btn_GuestLogin", Player.Host.Command("dump Panel_GameLoading"));
        Assert.False(Shown("Agreement"));
    }

    // A scene change goes through the loading scene, then the target scene's start class
    // runs.
    [Fact]
    public void SceneChangeGoesThroughTheLoadingScene()
    {
        Start("Agreement.xml");

        SceneManager.GetInstance().NextScene = "Scene_Tutorial";
        string strOut = Player.Host.Command("frames 5");

        Assert.Contains("[Scene] Scene_Loading_And\n[Scene] Scene_Tutorial_And\n", strOut);
        Assert.NotNull(UnityEngine.Object.FindObjectOfType(typeof(Tutorial)));
        Assert.Equal("Scene_Tutorial", SceneManager.GetInstance().GetCurScene());
    }

    // A day run is held on the loading screen (a tip for the tutorial run) for at least 3 s; a
    // night run goes on at the first check.
    [Fact]
    public void DayRunsHoldTheLoadingScreenThreeSecondsNightRunsDoNot()
    {
        Start("Agreement.xml");
        GlobalGameData.GetInstance().bTutorial = true;
        SceneManager.GetInstance().NextScene = "Scene_Ingame";
        Player.Host.Frames(3);

        Assert.False(Shown("Panel_GameLoading"));
        string strTip = string.Concat(Enumerable.Range(1, 5).Select(i => Player.Host.Command("dump Panel_InGameLoading" + i + "/Panel_Tip/Label_Tip")));
        Assert.Contains(Enumerable.Range(135, 5).Select(i => cStringTable.GetInstance().GetUIStringByIndex(i)), x => strTip.Contains("[text: " + x + "]"));
        Assert.InRange(FramesToScene(null, "Scene_Ingame_And") + 3, 180, 260);

        Start("Agreement.xml");
        GlobalGameData.GetInstance().bNight = true;
        Assert.InRange(FramesToScene("Scene_Ingame", "Scene_Ingame_And"), 1, 179);
    }

    // Both agreements save Agreement.xml and show the login buttons; tapping one agreement
    // twice is not consent to both; the two "more" buttons open the terms.
    [Fact]
    public void BothAgreementsSaveTheConsentAndShowTheLoginButtons()
    {
        Start();
        Assert.Contains("Btn_Agreement1", Player.Host.Command("dump Agreement/Agreement_left"));

        string strOut = Player.Host.Command("click Agreement/Agreement_left/Btn_More LoginInvoke OnClickedAgreeMore1Btn")
            + Player.Host.Command("click Agreement/Agreement_right/Btn_More LoginInvoke OnClickedAgreeMore2Btn");
        Assert.Contains("[OpenURL] http://service.example/service/rules.en", strOut);
        Assert.Contains("[OpenURL] http://service.example/service/privacy.en", strOut);

        Player.Host.Command("click Agreement/Agreement_left/Btn_Agreement1 LoginInvoke OnClickedAgree1Btn");
        Player.Host.Command("click Agreement/Agreement_left/Btn_Agreement2 LoginInvoke OnClickedAgree1Btn");
        Player.Host.Frames(40);
        Assert.False(File.Exists(Local("Agreement.xml")));
        Assert.Contains("Btn_Agreement2", Player.Host.Command("dump Agreement/Agreement_left"));
        Assert.Contains("Btn_Agreement1", Player.Host.Command("dump Agreement/Agreement_right"));

        Player.Host.Command("click Agreement/Agreement_right/Btn_Agreement1 LoginInvoke OnClickedAgree2Btn");
        Assert.True(File.Exists(Local("Agreement.xml")));
        Assert.False(Shown("Agreement"));
        Assert.DoesNotContain("Btn_KakaoLogin", Player.Host.Command("dump Panel_GameLoading"));
        Player.Host.Frames(31);
        Assert.Contains("Btn_KakaoLogin", Player.Host.Command("dump Panel_GameLoading"));
    }

    // The guest button registers a new member, logs it in and asks for the player (a second
    // tap sends nothing more); KakaoLogin.xml and the member id are stored. Logged out on a later
    // start, the button logs the stored member in.
    [Fact]
    public void GuestButtonRegistersANewMemberThenLogsTheStoredOneIn()
    {
        Start("Agreement.xml");
        int iFirst = GameServer.ServerHost.Requests.Count;

        Player.Host.Command(GUEST_LOGIN);
        Player.Host.Command("click Panel_GameLoading/Btn_GuestLogin");
        FramesUntil(() => UnityEngine.EngineLoop.LoadedLevelName == "Scene_WaitRoom_And");

        Assert.Equal(new[] { "register", "login", "playerinfo" }, SessionSince(iFirst));
        Assert.True(File.Exists(Local("KakaoLogin.xml")));
        string strMember = Character.GetInstance().m_stCharacterInfo.m_sUniqueID;
        Assert.Equal(strMember, File.ReadAllText(Local("UserInfo.txt")).Trim());

        Start("Agreement.xml", "UserInfo.txt");
        iFirst = GameServer.ServerHost.Requests.Count;
        Player.Host.Command(GUEST_LOGIN);
        FramesUntil(() => UnityEngine.EngineLoop.LoadedLevelName == "Scene_WaitRoom_And");

        Assert.Equal(new[] { "login", "playerinfo" }, SessionSince(iFirst));
        Assert.Equal(strMember, (string)Character.GetInstance().m_stCharacterInfo.m_sUniqueID);
    }

    // After a logout the consent is asked again and the guest button logs the member in
    // anew, bird list and all; the music switched off and saved stays off.
    [Fact]
    public void AfterALogoutTheGuestButtonLogsInAgain()
    {
        GuestMember();
        Player.Host.Command("click Top_Menu/Btn_Menu_Setting OptionInvoke OnClickedOptionOpenBtn");
        Player.Host.Command("click BGM_Checkbox cOptionMusicInvoke");
        Player.Host.Command("click TitleBar_Setting/Btn_Back OptionInvoke OnClickedOptionCloseBtn");
        Player.Host.Command("click Top_Menu/Btn_Menu_Setting OptionInvoke OnClickedOptionOpenBtn");
        Player.Host.Command("click Window_Setting/Btn_Logout OptionInvoke OnClickedOptionLogoutBtn");
        FramesUntil(() => UnityEngine.EngineLoop.LoadedLevelName == "Scene_Login_And");
        Player.Host.Frames(2);
        Player.Host.Command("click Agreement/Agreement_left/Btn_Agreement1 LoginInvoke OnClickedAgree1Btn");
        Player.Host.Command("click Agreement/Agreement_right/Btn_Agreement1 LoginInvoke OnClickedAgree2Btn");
        FramesUntil(() => Shown("Panel_GameLoading/Btn_GuestLogin"));
        int iFirst = Requests().Count;
        Player.Host.Command(GUEST_LOGIN);
        UntilWaitRoom();

        Assert.Equal(new[] { "login", "playerinfo" }, SessionSince(iFirst));
        Assert.Contains("birdlist", RequestsSince(iFirst));
        Assert.False(GlobalGameData.GetInstance().m_bOptionMusic);
    }

    // With KakaoLogin.xml the start logs the stored member in by itself. A stored member the
    // server does not know is registered anew and logged in; the next start logs that one in.
    [Fact]
    public void StartWithAStoredLoginLogsInByItself()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Local("UserInfo.txt")));
        File.WriteAllText(Local("UserInfo.txt"), "member-the-server-lost\n");
        int iFirst = GameServer.ServerHost.Requests.Count;

        Start("Agreement.xml", "KakaoLogin.xml", "UserInfo.txt");
        FramesUntil(() => UnityEngine.EngineLoop.LoadedLevelName == "Scene_WaitRoom_And");

        Assert.Equal(new[] { "login", "register", "login", "playerinfo" }, SessionSince(iFirst));
        string strMember = SceneManager.GetInstance().ReadMemberID();
        Assert.NotEqual("member-the-server-lost", strMember);

        iFirst = GameServer.ServerHost.Requests.Count;
        Start("Agreement.xml", "KakaoLogin.xml", "UserInfo.txt");
        FramesUntil(() => UnityEngine.EngineLoop.LoadedLevelName == "Scene_WaitRoom_And");

        Assert.Equal(new[] { "login", "playerinfo" }, SessionSince(iFirst));
        Assert.Equal(strMember, (string)Character.GetInstance().m_stCharacterInfo.m_sUniqueID);
    }

    // The Kakao button for a Kakao user the server does not know: the loading background
    // while the server login runs ("INTERNAL_SERVER_LOGIN_ING"), register and login, and player
    // info sends the new member to the intro tutorial and its Kakao friends to the server; a
    // second tap meanwhile sends nothing. On the next start the same Kakao user is known and goes
    // to the wait room.
    [Fact]
    public void KakaoLoginRoutesANewMemberToTheTutorialAndAKnownOneToTheWaitRoom()
    {
        Start("Agreement.xml");
        Player.Host.Command(KAKAO_LOGIN);
        FramesUntil(() => UnityEngine.EngineLoop.LoadedLevelName == "Scene_Loading_And");
        cGameNetwork.GetInstance().UnRegister();
        FramesUntil(() => !File.Exists(Local("KakaoLogin.xml")));

        Start("Agreement.xml");
        int iFirst = GameServer.ServerHost.Requests.Count;
        Player.Host.Command(KAKAO_LOGIN);
        Player.Host.Command("click Panel_GameLoading/Btn_KakaoLogin");
        FramesUntil(() => GameServer.ServerHost.Requests.Count > iFirst);
        Assert.Contains("GameLoading_Bg2", Player.Host.Command("dump Panel_GameLoading"));
        FramesUntil(() => UnityEngine.EngineLoop.LoadedLevelName == "Scene_Tutorial_And");

        Assert.Equal(new[] { "login", "register", "login", "playerinfo" }, SessionSince(iFirst));
        Assert.Equal(KakaoLocalUser.Instance.userId, (string)Character.GetInstance().m_stCharacterInfo.m_sUniqueID);
        Assert.True(FramesUntil(() => RequestsSince(iFirst).Contains("setfriendinfo")));

        Start("Agreement.xml");
        iFirst = GameServer.ServerHost.Requests.Count;
        Player.Host.Command(KAKAO_LOGIN);
        FramesUntil(() => UnityEngine.EngineLoop.LoadedLevelName == "Scene_WaitRoom_And");

        Assert.Equal(new[] { "login", "playerinfo" }, SessionSince(iFirst));
    }

    // The six intro slides one tap each, then the tutorial run; a tap after the last one
    // starts nothing more.
    [Fact]
    public void SixIntroSlidesLeadToTheTutorialRun()
    {
        Start("Agreement.xml");
        SceneManager.GetInstance().NextScene = "Scene_Tutorial";
        FramesUntil(() => UnityEngine.Object.FindObjectOfType(typeof(Tutorial)) != null);
        Player.Host.Frames(1);
        Assert.Equal("Window_Intro\n  Step1\n", Player.Host.Command("dump Window_Intro"));

        for (int i = 1; i <= 5; i++)
        {
            Player.Host.Command("click Window_Intro/Step" + i + " TutorialInvoke");
            Assert.Contains("Step" + (i + 1), Player.Host.Command("dump Window_Intro"));
        }
        Assert.False(GlobalGameData.GetInstance().bTutorial);
        Player.Host.Command("click Window_Intro/Step6 TutorialInvoke");
        Player.Host.Command("click Window_Intro/Step6");

        Assert.True(GlobalGameData.GetInstance().bTutorial);
        string strOut = Player.Host.Command("frames 5");
        Assert.Single(strOut.Split('\n'), x => x == "[Scene] Scene_Loading_And");
        FramesUntil(() => UnityEngine.EngineLoop.LoadedLevelName == "Scene_Ingame_And");
        Assert.Equal("Scene_Ingame_And", UnityEngine.EngineLoop.LoadedLevelName);
    }

    // Escape opens the exit popup alone; Escape again and its cancel close it; its confirm
    // quits, and quitting sends the logout.
    [Fact]
    public void EscapeOpensTheExitPopupAndItsConfirmQuitsWithALogout()
    {
        Start("Agreement.xml");

        Player.Host.Command("key Escape");
        Assert.Equal("UI_Main\n  Popup_Exit\n", Player.Host.Command("dump SceneManager/UI_Main"));
        Player.Host.Command("key Escape");
        Assert.False(Shown("SceneManager/UI_Main"));
        Player.Host.Command("key Escape");
        Player.Host.Command("click SceneManager/UI_Main/Popup_Exit/Btn_Cancel SceneInvoke OnClickedQuitCancelBtn");
        Assert.False(Shown("SceneManager/UI_Main"));

        Player.Host.Command("key Escape");
        int iFirst = GameServer.ServerHost.Requests.Count;
        Assert.Contains("[Quit]", Player.Host.Command("click SceneManager/UI_Main/Popup_Exit/Btn_Confirm SceneInvoke OnClickedQuitConfirmBtn"));
        Assert.True(UnityEngine.EngineLoop.QuitRequested);
        Player.Host.Command("quit");

        Assert.Equal(new[] { "logout" }, RequestsSince(iFirst));
    }

    // A request to a stopped server shows the disconnect notice; OK while it is still down
    // shows it again; once the server is back, OK resends the request and the login goes on.
    [Fact]
    public void DisconnectNoticeResendsTheRequestOnceTheServerIsBack()
    {
        Start("Agreement.xml");
        string strUrl = GameServer.ServerHost.Start();
        GameServer.ServerHost.Stop();
        try
        {
            Player.Host.Command(GUEST_LOGIN);
            FramesUntil(() => Player.Host.Command("dump DisconnectNotice").Contains("Label_NoticeMessage"));
            Assert.Contains("[text: " + cStringTable.GetInstance().GetUIStringByIndex(111) + "]", Player.Host.Command("dump DisconnectNotice"));

            Player.Host.Command("click DisconnectNotice/Notice/Back/Btn_OK SceneInvoke OnClickedDisconnectOKBtn");
            Assert.False(Shown("DisconnectNotice"));
            FramesUntil(() => Player.Host.Command("dump DisconnectNotice").Contains("Label_NoticeMessage"));
            Assert.Contains("Label_NoticeMessage", Player.Host.Command("dump DisconnectNotice"));
        }
        finally
        {
            Assert.Equal(strUrl, GameServer.ServerHost.Start());
        }
        int iFirst = GameServer.ServerHost.Requests.Count;

        Player.Host.Command("click DisconnectNotice/Notice/Back/Btn_OK");
        FramesUntil(() => UnityEngine.EngineLoop.LoadedLevelName == "Scene_WaitRoom_And");

        Assert.Equal(new[] { "register", "login", "playerinfo" }, SessionSince(iFirst));
    }

    // A maintenance reply shows the maintenance notice with its title, text (its "\n" a line
    // break), second line and progress; the request's own handler does not run.
    [Fact]
    public void MaintenanceReplyShowsTheNoticeWithTitleTextAndProgress()
    {
        Start("Agreement.xml");
        GameServer.ServerHost.Maintenance = new[] { "Maintenance", "Servers upgrading.\\nBack soon.", "Until 06:00", "45" };
        try
        {
            Player.Host.Command(GUEST_LOGIN);
            FramesUntil(() => Player.Host.Command("dump Notice").Contains("Label_Progress"));
        }
        finally
        {
            GameServer.ServerHost.Maintenance = null;
        }
        Player.Host.Frames(10);

        string strNotice = Player.Host.Command("dump Notice");
        Assert.Contains("Label_NoticeTitle [text: Maintenance]", strNotice);
        Assert.Contains("Label_NoticeMessage [text: Servers upgrading.\\nBack soon.]", strNotice);
        Assert.Contains("Label_NoticeMessage2 [text: Until 06:00]", strNotice);
        Assert.Contains("Label_Progress [text: 45%]", strNotice);
        Assert.Equal(0.45f, UnityEngine.GameObject.Find("Notice/ProgressBar_Check").GetComponent<UISlider>().value, 3);
        Assert.Equal("Scene_Login_And", UnityEngine.EngineLoop.LoadedLevelName);
        Assert.False(Shown("DisconnectNotice"));
    }

    // Each exception logged sends an error report, no more than three; the reply to one is
    // kept as the last report's text.
    [Fact]
    public void LoggedExceptionsSendAtMostThreeErrorReports()
    {
        Start("Agreement.xml");
        int iFirst = GameServer.ServerHost.Requests.Count;

        for (int i = 0; i < 4; i++)
        {
            UnityEngine.Debug.LogException(new System.NullReferenceException("stray " + i));
        }
        FramesUntil(() => CrashReport.m_strReporting.StartsWith("SEND ERROR MESSAGE"));
        Player.Host.Frames(10);

        Assert.Equal(new[] { "errorreporting", "errorreporting", "errorreporting" }, RequestsSince(iFirst));
        Assert.Equal("SEND ERROR MESSAGE : 1", CrashReport.m_strReporting);
    }

    // Frames from setting NextScene (null: set already) to the arrival of the scene.
    static int FramesToScene(string strScene, string strLoaded)
    {
        if (strScene != null)
            SceneManager.GetInstance().NextScene = strScene;
        Player.Host.Frames(1);
        int iFrames = 1;
        while (UnityEngine.EngineLoop.LoadedLevelName != strLoaded && iFrames < 600)
        {
            Player.Host.Frames(1);
            iFrames++;
        }
        return iFrames;
    }
}
