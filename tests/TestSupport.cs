using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;

/// <summary>
/// The steps the tests share: starting the program and reaching the login or the wait room, the
/// local files, the game server's requests and what the screen shows.
/// </summary>
public static class TestSupport
{
    // Taps that the tests of several jobs make.
    public const string GUEST_LOGIN = "click Panel_GameLoading/Btn_GuestLogin LoginInvoke OnClickedGuestLoginBtn";
    public const string KAKAO_LOGIN = "click Panel_GameLoading/Btn_KakaoLogin LoginInvoke OnClickedKakaoLoginBtn";
    public const string SHOP = "click Window_WaitRoom/WaitRoom_Right/Btn_Shop ShopRoomInvoke OnClickedShopRoomBtn";
    public const string ITEM_BUY = "click Window_WaitRoom_Shop/Btn_Buy ShopRoomInvoke OnClickedItemBuyBtn";
    public const string CONFIRM = "click Btn_NoticeConfirm cNoticeInvoke OnClickedConfirmBtn";
    public const string CLOSE = "click Btn_NoticeClose cNoticeInvoke OnClickedCloseBtn";

    // The local files a start may find; Start deletes those it is not told to keep.
    static readonly string[] s_arrLocalFiles = { "Agreement.xml", "KakaoLogin.xml", "UserInfo.txt", "Tutorial.xml", "SendWingTable.xml", "AutoFly.txt", "Option.xml" };
    static readonly string[] s_arrSession = { "register", "login", "playerinfo" };

    // Frames until the condition holds: at most iMaxFrames of them, or ten seconds without a
    // bound; the short sleeps let the game server's replies come in.
    public static bool FramesUntil(Func<bool> condition, int iMaxFrames = 0)
    {
        DateTime hEnd = DateTime.UtcNow.AddSeconds(10);
        for (int i = 0; !condition() && (iMaxFrames > 0 ? i < iMaxFrames : DateTime.UtcNow < hEnd); i++)
        {
            Player.Host.Frames(1);
            if (iMaxFrames == 0 || i % 4 == 3)
                Thread.Sleep(iMaxFrames == 0 ? 5 : 1);
        }
        return condition();
    }

    // A new start with no stored login, so Login.Start sends nothing itself, up to the login scene.
    public static void BootToLogin()
    {
        Player.Host.Reset();
        Player.Host.Boot();
        File.Delete(XmlDatabase.GetInstance().GetOptionXmlDataPath("KakaoLogin.xml"));
        FramesUntil(() => UnityEngine.Object.FindObjectOfType(typeof(Login)) != null);
        Player.Host.Frames(2);
    }

    // From the login scene: a member registered as the guest login does; its player info leads to
    // the wait room, which shows the bird once the bird list is in.
    public static void RegisterToWaitRoom()
    {
        Character.GetInstance().m_stCharacterInfo.m_sUniqueID = "0";
        cGameNetwork.GetInstance().Register(string.Empty);
        FramesUntil(() => UnityEngine.Object.FindObjectOfType(typeof(WaitRoom)) != null);
        FramesUntil(() => Player.Host.Command("dump WaitRoom_MyCharacter/Shop_MyCharacter1").Contains("Char_"));
        Player.Host.Frames(5);
    }

    // A new start with only the named local files (the ones not there written blank) and runs to
    // the login scene.
    public static void Start(params string[] arrKeep)
    {
        Player.Host.Reset();
        Directory.CreateDirectory(Path.GetDirectoryName(Local("Option.xml")));
        foreach (string strFile in s_arrLocalFiles)
        {
            if (!arrKeep.Contains(strFile))
                File.Delete(Local(strFile));
            else if (!File.Exists(Local(strFile)))
                File.WriteAllText(Local(strFile), "<root />");
        }
        Player.Host.Boot();
        FramesUntil(() => EngineLoop.LoadedLevelName == "Scene_Login_And");
        Player.Host.Frames(2);
    }

    // A new guest member: the consent kept, the guest button, its first entry to the wait room.
    public static void GuestMember()
    {
        Start("Agreement.xml");
        Player.Host.Command(GUEST_LOGIN);
        UntilWaitRoom();
    }

    // The Kakao stand-in's user, known to the server (a new one's first login goes to the
    // tutorial, so the app is started again then).
    public static void KakaoMember()
    {
        for (int i = 0; i < 2; i++)
        {
            Start("Agreement.xml");
            FramesUntil(() => Shown("Panel_GameLoading/Btn_KakaoLogin"));
            Player.Host.Command(KAKAO_LOGIN);
            FramesUntil(() => EngineLoop.LoadedLevelName == "Scene_WaitRoom_And" || EngineLoop.LoadedLevelName == "Scene_Tutorial_And");
            if (EngineLoop.LoadedLevelName == "Scene_WaitRoom_And")
                break;
        }
        UntilWaitRoom();
    }

    // The app started again: the stored login, the options and the wing send times kept, it takes
    // the member back to the wait room.
    public static void Restart()
    {
        Start("Agreement.xml", "KakaoLogin.xml", "UserInfo.txt", "SendWingTable.xml", "Option.xml");
        UntilWaitRoom();
    }

    // The wait room with its ranking, items and birds in.
    public static void UntilWaitRoom()
    {
        FramesUntil(() => EngineLoop.LoadedLevelName == "Scene_WaitRoom_And" && RowWhere(x => x.m_sName == "Dool") != null
            && GlobalGameData.GetInstance().m_ItemPlayList.Count > 0 && Character.GetInstance().m_stCharacterInfo.m_MyBirdList.Count > 0);
        Player.Host.Frames(2);
    }

    // The ranking rows all have one name, so a row is told by its friend.
    public static GameObject RowWhere(Func<stRankingInfo, bool> condition)
    {
        if (EngineLoop.LoadedLevelName != "Scene_WaitRoom_And")
            return null;
        GameObject hGrid = GameObject.Find("Window_WaitRoom/WaitRoom_FriendList/List/Grid");
        for (int i = 0; i < hGrid.transform.childCount; i++)
        {
            WaitRoomFriends hRow = hGrid.transform.GetChild(i).GetComponent<WaitRoomFriends>();
            if (hRow != null && hRow.m_RankingInfo.m_sName != null && condition(hRow.m_RankingInfo))
                return hRow.gameObject;
        }
        return null;
    }

    public static bool PetListed(string sSID)
    {
        return Character.GetInstance().m_stCharacterInfo.m_MyPetList.Any(x => x.br_sid == sSID);
    }

    public static string NoticeText()
    {
        return Shown("Panel_Notice") ? GameObject.Find("Panel_Notice/Label_NoticeMessage").GetComponent<UILabel>().text : string.Empty;
    }

    public static bool Shown(string strPath)
    {
        string strDump = Player.Host.Command("dump " + strPath);
        return strDump != string.Empty && !strDump.StartsWith("no object");
    }

    public static string Local(string strName)
    {
        return Path.Combine(Player.Host.DataPath, "TenBirdInfo", strName);
    }

    public static List<string> Requests()
    {
        lock (GameServer.ServerHost.Requests)
        {
            return GameServer.ServerHost.Requests.ToList();
        }
    }

    public static List<string> RequestsSince(int iFirst)
    {
        return Requests().Skip(iFirst).ToList();
    }

    // The session requests sent since iFirst (a crash report or a wing check may come between).
    public static List<string> SessionSince(int iFirst)
    {
        return RequestsSince(iFirst).Where(s_arrSession.Contains).ToList();
    }
}
