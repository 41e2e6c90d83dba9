using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;
using Xunit.Abstractions;

public class IngameTests
{
    readonly ITestOutputHelper m_hOut;

    public IngameTests(ITestOutputHelper hOut)
    {
        m_hOut = hOut;
        Player.Host.Reset();
        GlobalGameData.GetInstance().InitVariable();
        Player.Host.Boot();
        File.Delete(XmlDatabase.GetInstance().GetOptionXmlDataPath("KakaoLogin.xml"));
        FramesUntil(() => UnityEngine.Object.FindObjectOfType(typeof(Login)) != null);
        Player.Host.Frames(2);
        Character.GetInstance().m_stCharacterInfo.m_sUniqueID = "0";
        cGameNetwork.GetInstance().Register(string.Empty);
        FramesUntil(() => UnityEngine.Object.FindObjectOfType(typeof(WaitRoom)) != null);
        Player.Host.Frames(5);
    }

    bool m_bLastFever;
    [Fact]
    public void Scratch()
    {
        Player.Host.Command("click Window_WaitRoom/WaitRoom_Right/Btn_Shop ShopRoomInvoke OnClickedShopRoomBtn");
        Player.Host.Command("click Window_WaitRoom_Shop/Btn_Start ShopRoomInvoke OnClickedStartGameBtn");
        FramesUntil(() => UnityEngine.Object.FindObjectOfType(typeof(Ingame)) != null);
        for (int i = 0; i < 60; i++)
        {
            if (i % 3 == 0) Player.Host.Command("press");
            if (i % 3 == 2) Player.Host.Command("release");
            for (int f = 0; f < 60; f++) { Player.Host.Frames(1); if (GlobalGameData.GetInstance().bFever != m_bLastFever) { m_bLastFever = GlobalGameData.GetInstance().bFever; m_hOut.WriteLine("fever " + m_bLastFever + " chick=" + (int)Character.GetInstance().ChickCount); } }
            if ((float)GlobalGameData.GetInstance().fTimeScale == 0f) { m_hOut.WriteLine(Player.Host.Command("dump Relay_Waiting")); m_hOut.WriteLine(Player.Host.Command("click Relay_Waiting/Btn_Close IngameInvoke OnClickedCloseStarRelayBtn")); }
            if (i > 12) Thread.Sleep(100);
            if (i == 200) m_hOut.WriteLine(Player.Host.Command("dump"));
            m_hOut.WriteLine(string.Join(",", GameServer.ServerHost.Requests.Skip(Math.Max(0, GameServer.ServerHost.Requests.Count - 4))));
            GlobalGameData g = GlobalGameData.GetInstance();
            Character c = Character.GetInstance();
            m_hOut.WriteLine($"t={i} pos={g.vBirdPos} ui={(float)g.fUIScoreAccumPos} stage={(int)g.m_iCurStage} chick={(int)c.ChickCount} feather={(float)c.FeatherCount} fever={g.bFever} over={g.bGameOver} coins={(int)c.CoinScore} score={(int)c.GameScore} relay={c.m_stCharacterInfo.m_iRelayCount} scene={SceneManager.GetInstance().GetCurScene()}");
        }
    }

    static void FramesUntil(Func<bool> condition)
    {
        DateTime hEnd = DateTime.UtcNow.AddSeconds(10);
        while (!condition() && DateTime.UtcNow < hEnd)
        {
            Player.Host.Frames(1);
            Thread.Sleep(5);
        }
    }
}
