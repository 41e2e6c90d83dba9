using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static TestSupport;

/// <summary>
/// Runs from the shop room to the result and back, night missions and the in-game tutorial, as
/// the Player drives them: typed clicks on the buttons the scenes held, press and release for the
/// touch, and frames.
/// </summary>
public class IngameTests
{
    public IngameTests()
    {
        BootToLogin();
    }

    // The start button in the shop room, tapped twice by mistake, sends one startgame; the
    // reply's token and wings are kept, the wing vanishes and the loading scene leads to the run.
    [Fact]
    public void StartButtonInTheShopRoomStartsOneRun()
    {
        RegisterToWaitRoom();
        int iFirst = Requests().Count;

        Cmd(SHOP);
        Cmd("click Window_WaitRoom_Shop/Btn_Start ShopRoomInvoke OnClickedStartGameBtn");
        Cmd("click Window_WaitRoom_Shop/Btn_Start ShopRoomInvoke OnClickedStartGameBtn");
        FramesUntil(() => Cmd("dump LifeBar").Contains("Effect_LifeVanish5"), 300);

        Assert.Equal("4", Character.GetInstance().m_stCharacterInfo.m_sStrInfo);
        Assert.NotEqual(string.Empty, Character.GetInstance().m_stCharacterInfo.m_sResultToken);
        FramesUntil(() => Scene() == "Scene_Loading_And", 300);
        FramesUntil(() => Scene() == "Scene_Ingame_And", 600);

        List<string> listSent = Requests().Skip(iFirst).ToList();
        Assert.Equal(1, listSent.Count(x => x == "startgame"));
        Assert.Contains("pingpong", listSent);
        Assert.NotNull(UnityEngine.Object.FindObjectOfType(typeof(Ingame)));
        Assert.False(GlobalGameData.GetInstance().bNight);
    }

    // Holding the touch lifts the bird up to the ceiling and no further, letting go drops
    // it to the floor; the map streams in stage after stage while distance, score and coins rise.
    [Fact]
    public void FlyingMovesTheBirdWithinItsBoundsAndStreamsTheMap()
    {
        RegisterToWaitRoom();
        StartDayRun();
        int iStage = GlobalGameData.GetInstance().m_iCurStage;
        float fStartY = GlobalGameData.GetInstance().vBirdPos.y;

        Cmd("press");
        Player.Host.Frames(20);
        Assert.True(GlobalGameData.GetInstance().vBirdPos.y > fStartY);
        Assert.Equal(200f, Fly(600).Max());
        Cmd("release");
        Player.Host.Frames(10);
        Assert.True(GlobalGameData.GetInstance().vBirdPos.y < 200f);
        Assert.Equal(-220f, Fly(150).Min());

        Assert.NotEqual(iStage, (int)GlobalGameData.GetInstance().m_iCurStage);
        Assert.True(Character.GetInstance().CoinScore > 0);
        Assert.True(Character.GetInstance().FeatherCount > 0f || (int)Character.GetInstance().ChickCount > 1);
        int iMeter = (int)(float)GlobalGameData.GetInstance().fUIScoreAccumPos;
        Assert.True(iMeter > 2000);
        Assert.True(Number(Label("Distance_Num")) > 2000);
        Assert.Contains(string.Format("{0:n0}", (int)Character.GetInstance().CoinScore), Cmd("dump Coin_Num"));
        Assert.InRange(Number(Label("Score_Num")), iMeter, (int)Character.GetInstance().TotalGameScore);
        Assert.Contains("Coin1_1", Cmd("dump GameLevel"));
    }

    // The first bird's fast up-down option (1017 in the bird data) shows the run's touch
    // area; a flick of 150 px or more upwards lifts the bird at once, a shorter one does not,
    // and one downwards lowers it.
    [Fact]
    public void FlickLiftsOrLowersTheBird()
    {
        RegisterToWaitRoom();
        StartDayRun();
        cCharacterController hBird = GameObject.Find("MyCharacter").GetComponent<cCharacterController>();
        float fY = hBird.vPos.y;

        Cmd("press 400 100");
        Cmd("drag 400 200");
        Assert.Equal(fY, hBird.vPos.y);
        Cmd("drag 400 260");

        Assert.Equal(fY + 40f, hBird.vPos.y);
        Cmd("release");
        Cmd("press 400 400");
        Cmd("drag 400 240");
        Assert.Equal(fY - 10f, hBird.vPos.y);
    }

    // A fourth rescued baby with three in line starts the fever, which runs its own map and
    // ends after the fever time.
    [Fact]
    public void FourthBabyStartsTheFeverWhichEndsAfterItsTime()
    {
        RegisterToWaitRoom();
        StartDayRun();
        Cmd("press");
        while ((int)Character.GetInstance().ChickCount < 3)
            Character.GetInstance().AddChick(Baby(), false);
        Assert.False(GlobalGameData.GetInstance().bFever);

        Character.GetInstance().AddChick(Baby(), false);
        Player.Host.Frames(2);

        Assert.True(GlobalGameData.GetInstance().bFever);
        Assert.Equal(1, (int)Character.GetInstance().ChickCount);
        Assert.StartsWith("FeverLevel", Cmd("dump FeverLevel"));
        // New segments keep streaming in as the first ones scroll away.
        Player.Host.Frames(1000);
        Assert.True(Cmd("dump FeverLevel").Split('\n').Length > 30);
        Player.Host.Frames((int)(Character.GetInstance().m_fFeverTime * 60) - 1000 + 30);
        Assert.False(GlobalGameData.GetInstance().bFever);
        Assert.Equal(string.Empty, Cmd("dump FeverLevel"));
        Assert.StartsWith("GameLevel", Cmd("dump GameLevel"));
    }

    // The baby waiting in the nest is the bird's only once its cage opens: a run starts with no
    // rescue, and the target babies rescued count up, with no exception on the way.
    [Fact]
    public void RescueCountStartsAtNoneAndRisesWithEachRescue()
    {
        RegisterToWaitRoom();
        StartDayRun();
        Assert.Equal("0/3", Label("Label_Rescue"));

        Cmd("press");
        string strLog = Cmd("frames 3000");

        Assert.DoesNotContain("Exception", strLog);
        Assert.True(Number(Label("Label_Rescue")) > 0);
    }

    // The items bought in the shop are offered in the run; rocket, baby-plus and shield are
    // used (useitem, counts drop), the relay item revives the bird, and the star relay, tapped
    // twice by mistake, buys 1110 once.
    [Fact]
    public void ItemsBoughtInTheShopAreUsedInTheRun()
    {
        RegisterToWaitRoom();
        Cmd(SHOP);
        foreach (int iSlot in new[] { 2, 4, 5, 6 })
        {
            Cmd("click Items" + iSlot + " ShopRoomInvoke OnClickedItemSlot" + iSlot + "Btn");
            int iCount = Requests().Count;
            Cmd(ITEM_BUY);
            FramesUntil(() => Requests().Count > iCount && !UIWaitRoom.GetInstance().m_UINetworkWaiting.activeSelf, 300);
        }
        Assert.Equal("+1", Label("Items2/Label_Num"));
        Cmd("click Window_WaitRoom_Shop/Btn_Start ShopRoomInvoke OnClickedStartGameBtn");
        FramesUntil(() => Scene() == "Scene_Ingame_And" && UIIngame.GetInstance().m_bItem, 900);
        int iFirst = Requests().Count;

        Cmd("click IngameItems1 IngameInvoke OnClickedUseItem10000Btn");
        Cmd("click IngameItems4 IngameInvoke OnClickedUseItemBabyPlusBtn");
        Cmd("click IngameItems5 IngameInvoke OnClickedUseItemShieldBtn");
        FramesUntil(() => Requests().Skip(iFirst).Count(x => x == "useitem") == 3 && ItemCount(1) == 0 && ItemCount(4) == 0 && ItemCount(5) == 0, 300);
        Assert.Equal("10000", Character.GetInstance().m_stCharacterInfo.m_bRocketOn);
        Assert.True(Character.GetInstance().m_stCharacterInfo.m_bShieldOn);
        Assert.Equal(1, ItemCount(3));

        Cmd("release");
        Assert.True(FramesUntil(() => (float)GlobalGameData.GetInstance().fTimeScale == 0f, 6000));
        Assert.StartsWith("Relay_Waiting\n  Item1_On", Cmd("dump Relay_Waiting"));
        Cmd("click Relay_Waiting/Item1_On IngameInvoke OnClickedUseItemRelayBtn");
        FramesUntil(() => ItemCount(3) == 0, 300);
        Assert.Equal(1, (int)Character.GetInstance().m_stCharacterInfo.m_iRelayCount);
        Assert.False(GlobalGameData.GetInstance().bGameOver);

        Cmd("press");
        Player.Host.Frames(5);
        Cmd("release");
        Assert.True(FramesUntil(() => (float)GlobalGameData.GetInstance().fTimeScale == 0f, 6000));
        Assert.Contains("Item2_On", Cmd("dump Relay_Waiting"));
        int iBuy = Requests().Count;
        Cmd("click Relay_Waiting/Item2_On IngameInvoke OnClickedUseStarRelayBtn");
        Cmd("click Relay_Waiting/Item2_On IngameInvoke OnClickedUseStarRelayBtn");
        FramesUntil(() => Character.GetInstance().m_bUseStarRelay, 300);

        Assert.Equal(1, Requests().Skip(iBuy).Count(x => x == "buyitem"));
        Assert.True(Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sCaInfo) < 10);
        Assert.False(GlobalGameData.GetInstance().bGameOver);
        Assert.Equal(1f, (float)GlobalGameData.GetInstance().fTimeScale);
    }

    // The pause button and Escape stop the run (a touch then moves nothing), continue lets
    // it go on after one second, and exit leaves for the wait room without a result.
    [Fact]
    public void PauseContinueEscapeAndExitWithoutAResult()
    {
        RegisterToWaitRoom();
        StartDayRun();
        int iFirst = Requests().Count;

        Cmd("click IngamePlay/Btn_Pause IngameInvoke OnClickedPauseBtn");
        Assert.True(GlobalGameData.GetInstance().GamePause);
        Assert.StartsWith("Ingame_Window", Cmd("dump Ingame_Window"));
        float fMeter = GlobalGameData.GetInstance().fUIScoreAccumPos;
        Vector3 vPos = GlobalGameData.GetInstance().vBirdPos;
        Cmd("press");
        Player.Host.Frames(60);
        Cmd("release");
        Assert.Equal(fMeter, (float)GlobalGameData.GetInstance().fUIScoreAccumPos);
        Assert.Equal(vPos, GlobalGameData.GetInstance().vBirdPos);

        Cmd("click Ingame_Window/Btn_Continue IngameInvoke OnClickedContinueBtn");
        Assert.Equal(string.Empty, Cmd("dump Ingame_Window"));
        Player.Host.Frames(30);
        Assert.True(GlobalGameData.GetInstance().GamePause);
        Player.Host.Frames(40);
        Assert.False(GlobalGameData.GetInstance().GamePause);
        Player.Host.Frames(10);
        Assert.True((float)GlobalGameData.GetInstance().fUIScoreAccumPos > fMeter);

        Cmd("key Escape");
        Assert.True(GlobalGameData.GetInstance().GamePause);
        Assert.StartsWith("Ingame_Window", Cmd("dump Ingame_Window"));
        Cmd("key Escape");
        Player.Host.Frames(70);
        Assert.False(GlobalGameData.GetInstance().GamePause);

        Cmd("pause");
        Assert.True(GlobalGameData.GetInstance().GamePause);
        Cmd("resume");
        Cmd("click Ingame_Window/Btn_Exit IngameInvoke OnClickedExitBtn");
        FramesUntil(() => Scene() == "Scene_WaitRoom_And", 600);
        Player.Host.Frames(30);

        Assert.False(GlobalGameData.GetInstance().GamePause);
        Assert.DoesNotContain("gameresult", Requests().Skip(iFirst));
    }

    // Landing on the enemies with no baby in line offers the relay; closing the offer
    // ends the run, gameresult books the run's score, coins and exp with its token once, and the
    // result window counts the score up.
    [Fact]
    public void EnemyContactEndsTheRunAndTheResultIsBooked()
    {
        RegisterToWaitRoom();
        StartDayRun();
        int iFirst = Requests().Count;

        Cmd("release");
        Assert.True(FramesUntil(() => (float)GlobalGameData.GetInstance().fTimeScale == 0f, 6000));
        Assert.Equal(0, (int)Character.GetInstance().ChickCount);
        Assert.False(GlobalGameData.GetInstance().bGameOver);
        Cmd("click Relay_Waiting/Btn_Close IngameInvoke OnClickedCloseStarRelayBtn");
        Assert.True(GlobalGameData.GetInstance().bGameOver);
        int iScore = Character.GetInstance().TotalGameScore;
        int iCoin = Character.GetInstance().CoinScore;

        FramesUntil(() => Scene() == "Scene_Result_And" && UIResult.GetInstance().bOpenResult, 900);
        Player.Host.Frames(3);
        string strCounting = Label("ScoreLabel");
        FramesUntil(() => Cmd("dump Result_Score/Result1").Contains("Btn_Ok"), 600);

        Assert.Equal(1, Requests().Skip(iFirst).Count(x => x == "gameresult"));
        Assert.NotEqual(string.Format("{0:n0}", iScore), strCounting);
        Assert.Equal(string.Format("{0:n0}", iScore), Label("ScoreLabel"));
        Assert.Equal(string.Format("{0:n0}", iCoin), Label("Result_Coin_num"));
        Assert.Equal((3000 + iCoin).ToString(), Character.GetInstance().m_stCharacterInfo.m_sCoInfo);
        Assert.Equal(iScore.ToString(), Character.GetInstance().m_stCharacterInfo.m_sExInfo);
        Assert.Contains("Icon_Record2", Cmd("dump Result_Score"));
    }

    // Relay chain: with three stars or fewer nothing can be offered, so the last contact ends the
    // run at once.
    [Fact]
    public void WithoutStarsForTheRelayTheLastContactEndsTheRun()
    {
        RegisterToWaitRoom();
        StartDayRun();
        Character.GetInstance().m_stCharacterInfo.m_sCaInfo = "3";

        Cmd("release");
        FramesUntil(() => GlobalGameData.GetInstance().bGameOver, 4000);

        Assert.Equal(1f, (float)GlobalGameData.GetInstance().fTimeScale);
        Assert.Equal(string.Empty, Cmd("dump Relay_Waiting"));
    }

    // With no relay bird and the star relay spent this run, the offer has nothing to show: it
    // closes, the run ends and play is not left frozen.
    [Fact]
    public void WithTheStarRelaySpentTheLastContactEndsTheRun()
    {
        RegisterToWaitRoom();
        StartDayRun();
        Character.GetInstance().m_stCharacterInfo.m_sRelayBird = "0";
        Character.GetInstance().m_bUseStarRelay = true;

        Cmd("release");
        FramesUntil(() => GlobalGameData.GetInstance().bGameOver, 4000);

        Assert.Equal(1f, (float)GlobalGameData.GetInstance().fTimeScale);
        Assert.Equal(string.Empty, Cmd("dump Relay_Waiting"));
    }

    // Score rules: the add-point bonus, then the fever bonus, each on the boosted score and
    // truncated; the label shows score plus metres.
    [Fact]
    public void ScoreBonusesStackOnTheBoostedScore()
    {
        RegisterToWaitRoom();
        StartDayRun();
        Cmd("click IngamePlay/Btn_Pause IngameInvoke OnClickedPauseBtn");
        Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fAddPoint = 10f;
        Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fAddFeverAddPerPoint = 50f;
        int iScore = Character.GetInstance().GameScore;

        UIIngame.GetInstance().AddScore(100);
        Assert.Equal(iScore + 110, (int)Character.GetInstance().GameScore);
        GlobalGameData.GetInstance().bFever = true;
        UIIngame.GetInstance().AddScore(101);
        GlobalGameData.GetInstance().bFever = false;

        Assert.Equal(iScore + 110 + 166, (int)Character.GetInstance().GameScore);
        int iShown = Character.GetInstance().GameScore + (int)(float)GlobalGameData.GetInstance().fUIScoreAccumPos;
        Assert.Equal(string.Format("{0:n0}", iShown), Label("Score_Num"));
    }

    // A run that rescues the target's three babies shows the baby reward on its result,
    // then the friend passed, by name, then the way back to the wait room. Ok tapped before the
    // score has counted up does nothing. Each cage holds a target baby by chance, and none once
    // the five stages have come round (Character.CreateCageBird), which they have by 3000 frames:
    // a run left short of three then is exited for another.
    [Fact]
    public void BabyRewardAndRankChangeLeadBackToTheWaitRoom()
    {
        RegisterToWaitRoom();
        int iFirst = Requests().Count;
        StartDayRun();
        Cmd("press");
        for (int i = 0; !FramesUntil(() => Character.GetInstance().m_stCharacterInfo.m_sTargetBird1Cnt == "3", 3000) && i < 4; i++)
        {
            Cmd("click IngamePlay/Btn_Pause IngameInvoke OnClickedPauseBtn");
            Cmd("click Ingame_Window/Btn_Exit IngameInvoke OnClickedExitBtn");
            UntilWaitRoom();
            StartDayRun();
            Cmd("press");
        }
        Assert.Equal("3", Character.GetInstance().m_stCharacterInfo.m_sTargetBird1Cnt);
        Cmd("release");
        DieAndWaitForResult();
        Cmd("click Result_Score/Result1/Btn_Ok ResultInvoke OnClickedOkBtn");
        Assert.Equal("Scene_Result_And", Scene());

        FramesUntil(() => Cmd("dump Result_Score/Result1").Contains("Btn_Ok"), 600);
        Cmd("click Result_Score/Result1/Btn_Ok ResultInvoke OnClickedOkBtn");
        Assert.Equal("baby2_1", Sprite("Panel_RewardMessage1/BabySprite"));
        Assert.Contains("2", GlobalGameData.GetInstance().m_NewPetListUnique);

        Cmd("click Panel_RewardMessage1/Btn_Close ResultInvoke OnclickedCloseRewardBtn");
        Assert.Equal(string.Empty, Cmd("dump Panel_RewardMessage1"));
        Assert.InRange(Number(Label("RankChange_score2")), 7000, Character.GetInstance().TotalGameScore - 1);
        Assert.Equal(Number(Label("RankChange_score2")) == 12000 ? "Hana" : "Dool", Label("RankChange_name2"));
        Assert.StartsWith("Result_RankChange", Cmd("dump Result_RankChange"));
        Cmd("click Result_RankChange/Btn_Close ResultInvoke OnClickedCloseRankBtn");
        FramesUntil(() => Scene() == "Scene_WaitRoom_And", 600);
        Assert.DoesNotContain("errorreporting", Requests().Skip(iFirst));
    }

    // Boasting to a friend from the result's ranking asks first and sends boastscore on
    // confirm, paying coins; a boast whose ranking panel was closed before the confirm sends
    // nothing.
    [Fact]
    public void BoastingToAFriendSendsTheScoreAfterTheConfirm()
    {
        RegisterToWaitRoom();
        StartDayRun();
        Cmd("release");
        DieAndWaitForResult();
        FramesUntil(() => Cmd("dump Result_Score/Result1").Contains("Btn_Boast"), 600);
        int iFirst = Requests().Count;

        Cmd("click Result_Score/Result1/Btn_Boast ResultInvoke OnClickedBoastBtn");
        FramesUntil(() => Cmd("dump Grid").Contains("Hana"), 300);
        GameObject hButton = FriendRow("Hana").transform.Find("Btn_Boast").gameObject;
        TapBoastConfirm(hButton);
        Assert.StartsWith("Hana", Label("Label_NoticeMessage"));
        Cmd("click Btn_NoticeCancel cNoticeInvoke OnClickedCancelBtn");
        Cmd("click \"UI Root_ResultRank/Btn_Close\" ResultInvoke OnClickedBoastCloseBtn");
        Cmd("click Result_Score/Result1/Btn_Boast ResultInvoke OnClickedBoastBtn");
        Cmd(CONFIRM);
        Player.Host.Frames(10);
        Assert.DoesNotContain("boastscore", Requests().Skip(iFirst));

        string strCoin = Character.GetInstance().m_stCharacterInfo.m_sCoInfo;
        TapBoastConfirm(hButton);
        Cmd(CONFIRM);
        FramesUntil(() => Character.GetInstance().m_stCharacterInfo.m_sCoInfo != strCoin, 300);

        Assert.Equal(1, Requests().Skip(iFirst).Count(x => x == "boastscore"));
        Assert.Equal((Convert.ToInt32(strCoin) + 100).ToString(), Character.GetInstance().m_stCharacterInfo.m_sCoInfo);
        Assert.False(hButton.activeSelf);
        Assert.StartsWith("100", Label("Label_NoticeMessage"));
    }

    // A night map above the player's level is refused (string 52, nothing sent); map 1
    // (distance) is flown and cleared, gameresult_nightmap pays it and the night result shows it;
    // Next starts map 2 (score), cleared too; map 3 (no contact) fails on the first contact and
    // Retry starts it again.
    [Fact]
    public void NightMissionsAreGatedClearedFailedAndRetried()
    {
        RegisterToWaitRoom();
        Character.GetInstance().m_stCharacterInfo.m_sLeInfo = "1";
        int iFirst = Requests().Count;
        Cmd("click Window_WaitRoom/WaitRoom_Right/Btn_Event CenterUIInvoke OnClickedEventOpenBtn");
        Cmd("click Window_EventList/List/Grid/Event_BirdRoad/Btn");
        Cmd("click Panel_Event_Night/Map3 cEventNightInfo");
        Player.Host.Frames(5);
        Assert.Equal(cStringTable.GetInstance().GetUIStringByIndex(52), Label("Label_NoticeMessage"));
        Assert.DoesNotContain("startgame_nightmap", Requests().Skip(iFirst));
        Cmd("click Panel_Notice/Btn_NoticeClose cNoticeInvoke OnClickedCloseBtn");

        Cmd("click Panel_Event_Night/Map1 cEventNightInfo");
        FramesUntil(() => Scene() == "Scene_Ingame_And", 900);
        Assert.True(GlobalGameData.GetInstance().bNight);
        Cmd("press");
        FramesUntil(() => Scene() == "Scene_Result_And" && UIResult.GetInstance().bOpenResult, 3000);
        Assert.Contains("gameresult_nightmap", Requests().Skip(iFirst));
        Assert.Equal(string.Format(cStringTable.GetInstance().GetUIStringByIndex(126), "1"), Label("Result_Clear/Result2/Clear_Ment2"));
        Assert.Equal("1", Character.GetInstance().m_stCharacterInfo.m_sNightMap);

        Cmd("click Result_Clear/Result2/Btn_Next ResultInvoke OnClickedNextMissionBtn");
        FramesUntil(() => Scene() == "Scene_Ingame_And", 900);
        Assert.Equal(1, (int)GlobalGameData.GetInstance().iNightMapIndex);
        FramesUntil(() => Scene() == "Scene_Result_And" && UIResult.GetInstance().bOpenResult, 3000);
        Assert.True(GlobalGameData.GetInstance().bMissionComplete);
        Assert.Equal("2", Character.GetInstance().m_stCharacterInfo.m_sNightMap);

        // Map 3 asks for level 10: the player is taken to have reached it.
        Character.GetInstance().m_stCharacterInfo.m_sLeInfo = "10";
        int iResults = Requests().Count(x => x == "gameresult_nightmap");
        Cmd("click Result_Clear/Result2/Btn_Next ResultInvoke OnClickedNextMissionBtn");
        FramesUntil(() => Scene() == "Scene_Ingame_And", 900);
        Cmd("release");
        FramesUntil(() => Scene() == "Scene_Result_And" && UIResult.GetInstance().bOpenResult, 3000);
        Assert.False(GlobalGameData.GetInstance().bMissionComplete);
        Assert.True(GlobalGameData.GetInstance().m_bCollidedOnce);
        Assert.Equal(iResults, Requests().Count(x => x == "gameresult_nightmap"));
        Assert.Equal(string.Empty, Cmd("dump Result_Clear/Result2/Btn_Next"));

        Cmd("click Result_Clear/Result2/Btn_Retry ResultInvoke OnClickedRetryBtn");
        FramesUntil(() => Scene() == "Scene_Ingame_And", 900);
        Assert.Equal(2, (int)GlobalGameData.GetInstance().iNightMapIndex);
        Assert.DoesNotContain("errorreporting", Requests().Skip(iFirst));
    }

    // A new member sees the intro slides, then the tutorial run's texts one step at a time
    // (Next works only once it shows), and is back in the wait room at the end; the run started
    // after it is a normal run, with no tutorial text stopping it.
    [Fact]
    public void TutorialRunShowsItsStepsAndTheNextRunIsANormalOne()
    {
        KakaoLogin();
        if (Scene() == "Scene_WaitRoom_And")
        {
            // The Kakao member played in an earlier test: it leaves, to come back new.
            KakaoAPI.Instance.UnRegister(strJSON => BootToLogin());
            FramesUntil(() => Scene() == "Scene_Login_And", 300);
            KakaoLogin();
        }
        Assert.Equal("Scene_Tutorial_And", Scene());
        Player.Host.Frames(2);
        for (int i = 1; i <= 6; i++)
            Cmd("click Window_Intro/Step" + i + " TutorialInvoke");
        FramesUntil(() => Scene() == "Scene_Ingame_And", 900);
        Assert.True(GlobalGameData.GetInstance().bTutorial);

        List<string> listTexts = new List<string> { Label("Label_Ment") };
        eTutorialStep eStep = UIIngame.GetInstance().m_eTutorialStep;
        FramesUntil(() => UIIngame.GetInstance().m_eTutorialStep != eStep, 1200);
        Cmd("click BtnNext IngameInvoke OnClickedTutorialNextBtn");
        Assert.True(GlobalGameData.GetInstance().GamePause);
        for (int i = 0; i < 20; i++)
        {
            FramesUntil(() => UIIngame.GetInstance().m_bStartNextBtn || Scene() != "Scene_Ingame_And", 1500);
            if (Scene() != "Scene_Ingame_And")
                break;
            listTexts.Add(Label("Label_Ment"));
            Cmd("click BtnNext IngameInvoke OnClickedTutorialNextBtn");
            Player.Host.Frames(2);
        }
        FramesUntil(() => Scene() == "Scene_WaitRoom_And", 600);

        // The baby step (116) passes at once when the opened cage's baby is in line by then; the
        // ending (119) always moves straight on to the farewell.
        int[] arrTexts = { 112, 113, 114, 115, 117, 118, 120 };
        string strBaby = cStringTable.GetInstance().GetUIStringByIndex(116);
        Assert.Equal(arrTexts.Select(i => cStringTable.GetInstance().GetUIStringByIndex(i)), listTexts.Where(x => x != strBaby));
        Assert.Equal("Scene_WaitRoom_And", Scene());

        UntilWaitRoom();
        StartDayRun();
        Player.Host.Frames(600);
        Assert.False(GlobalGameData.GetInstance().bTutorial);
        Assert.False(GlobalGameData.GetInstance().GamePause);
        Assert.Equal(string.Empty, Cmd("dump IngameTutorial"));
    }

    // The row of the result's ranking with that name; rows share one object name, so the tap on
    // its boast button is sent as the Player's click sends it.
    static GameObject FriendRow(string strName)
    {
        Transform hGrid = GameObject.Find("Grid").transform;
        for (int i = 0; i < hGrid.childCount; i++)
        {
            if (hGrid.GetChild(i).Find("name").GetComponent<UILabel>().text == strName)
                return hGrid.GetChild(i).gameObject;
        }
        return null;
    }

    static void TapBoastConfirm(GameObject hButton)
    {
        ResultInvoke hInvoke = hButton.GetComponent<ResultInvoke>() ?? hButton.AddComponent<ResultInvoke>();
        hInvoke.trigger = ResultInvoke.Trigger.OnClickedBoastConfirmBtn;
        hButton.SendMessage("OnClick");
    }

    static int Number(string strText)
    {
        return Convert.ToInt32(new string(strText.TakeWhile(c => char.IsDigit(c) || c == ',').Where(char.IsDigit).ToArray()));
    }

    // The Kakao button of the login screen, once the terms are agreed.
    static void KakaoLogin()
    {
        if (Cmd("dump Agreement").Length > 0)
        {
            Cmd("click Agreement/Agreement_left/Btn_Agreement1 LoginInvoke OnClickedAgree1Btn");
            Cmd("click Agreement/Agreement_right/Btn_Agreement1 LoginInvoke OnClickedAgree2Btn");
        }
        FramesUntil(() => Cmd("dump Panel_GameLoading/Btn_KakaoLogin").Length > 0, 300);
        Cmd(KAKAO_LOGIN);
        FramesUntil(() => Scene() == "Scene_Tutorial_And" || Scene() == "Scene_WaitRoom_And", 900);
    }

    // The bird's heights over n frames.
    static List<float> Fly(int n)
    {
        List<float> listY = new List<float>();
        for (int i = 0; i < n; i++)
        {
            Player.Host.Frames(1);
            listY.Add(GlobalGameData.GetInstance().vBirdPos.y);
        }
        return listY;
    }

    static GameObject Baby()
    {
        GameObject hBaby = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Bird/Baby/Baby_1"));
        hBaby.name = "Baby_1";
        hBaby.GetComponent<cChickController>();
        Player.Host.Frames(1);
        return hBaby;
    }

    static void StartDayRun()
    {
        Cmd(SHOP);
        Cmd("click Window_WaitRoom_Shop/Btn_Start ShopRoomInvoke OnClickedStartGameBtn");
        Assert.True(FramesUntil(() => Scene() == "Scene_Ingame_And", 900));
        Player.Host.Frames(60);
    }

    // Down onto the enemies; the relay offer is closed, and the result comes.
    static void DieAndWaitForResult()
    {
        FramesUntil(() => (float)GlobalGameData.GetInstance().fTimeScale == 0f || GlobalGameData.GetInstance().bGameOver, 4000);
        if (!GlobalGameData.GetInstance().bGameOver)
            Cmd("click Relay_Waiting/Btn_Close IngameInvoke OnClickedCloseStarRelayBtn");
        Assert.True(FramesUntil(() => Scene() == "Scene_Result_And" && UIResult.GetInstance().bOpenResult, 900));
    }

    static int ItemCount(int iSlot)
    {
        return Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[iSlot].im_cnt);
    }

    static string Cmd(string strLine)
    {
        return Player.Host.Command(strLine);
    }

    static string Scene()
    {
        return Cmd("scene").Trim();
    }

    // The text the label at that path shows.
    static string Label(string strPath)
    {
        string strDump = Cmd("dump \"" + strPath + "\"");
        int iStart = strDump.IndexOf("[text: ");
        return iStart < 0 ? null : strDump.Substring(iStart + 7, strDump.IndexOf("]\n", iStart) - iStart - 7);
    }

    static string Sprite(string strPath)
    {
        string strDump = Cmd("dump \"" + strPath + "\"");
        int iStart = strDump.IndexOf("[spriteName: ");
        return iStart < 0 ? null : strDump.Substring(iStart + 13, strDump.IndexOf("]", iStart) - iStart - 13);
    }
}
