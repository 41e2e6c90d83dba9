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
            Player.Host.Frames(60);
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
