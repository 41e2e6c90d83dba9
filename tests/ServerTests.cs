using System.Linq;
using Xunit;
using static TestSupport;

/// <summary>
/// The game's session as cGameNetwork builds it: requests through the project's own Server and
/// InternetData to the running game-server stand-in, replies through their handlers.
/// </summary>
public class ServerTests
{
    // Boots to the login scene with no stored login, so Login.Start sends nothing itself.
    public ServerTests()
    {
        BootToLogin();
        Server.GetInstance().m_strServerPath = GameServer.ServerHost.Start();
        Server.GetInstance().m_nMemberSID = string.Empty;
        Server.GetInstance().m_nPlayerSID = string.Empty;
        Server.GetInstance().m_strAuth_key = string.Empty;
        Server.GetInstance().m_nLoginTime = string.Empty;
        Character.GetInstance().m_stCharacterInfo.m_sUniqueID = "0";
        GlobalGameData.GetInstance().bKakaoLogined = false;
    }

    // Register (a guest without a stored id), the login OnCompleteRegister sends, then the player
    // info OnCompleteLogin asks for; Server and Character keep the same session.
    [Fact]
    public void NewMemberRegistersLogsInAndLoadsThePlayer()
    {
        int iFirst = GameServer.ServerHost.Requests.Count;

        cGameNetwork.GetInstance().Register(string.Empty);
        FramesUntil(() => Server.GetInstance().m_nPlayerSID != string.Empty);

        Assert.Equal(new[] { "register", "login", "playerinfo" }, SessionSince(iFirst).Take(3));
        stCharacterInfo hInfo = Character.GetInstance().m_stCharacterInfo;
        Assert.NotEqual("0", hInfo.m_sUniqueID);
        Assert.Equal(hInfo.m_sUniqueID, SceneManager.GetInstance().ReadMemberID());
        Assert.NotEqual(string.Empty, Server.GetInstance().m_nMemberSID);
        Assert.Equal(Server.GetInstance().m_nMemberSID, hInfo.m_sMemberID);
        Assert.Equal(Server.GetInstance().m_strAuth_key, hInfo.m_sAuthKey);
        Assert.Equal(Server.GetInstance().m_nLoginTime, hInfo.m_sServerTime);
        Assert.Equal(Server.GetInstance().m_nPlayerSID, hInfo.m_sSID);
        Assert.NotEqual(hInfo.m_sMemberID, hInfo.m_sSID);
        Assert.InRange(TimeManager.GetCurrentTimestamp() - long.Parse(hInfo.m_sServerTime), 0, 60);
    }

    // An id the server does not know: MEMBER_NOT_EXIST sends SceneManager.ReLogin, which
    // registers a new member and logs that one in.
    [Fact]
    public void UnknownMemberIsRegisteredAndLoggedInAgain()
    {
        int iFirst = GameServer.ServerHost.Requests.Count;

        cGameNetwork.GetInstance().Login("no-such-member", true);
        FramesUntil(() => Server.GetInstance().m_nPlayerSID != string.Empty);

        Assert.Equal(new[] { "login", "register", "login", "playerinfo" }, SessionSince(iFirst).Take(4));
        stCharacterInfo hInfo = Character.GetInstance().m_stCharacterInfo;
        Assert.NotEqual("no-such-member", hInfo.m_sUniqueID);
        Assert.Equal(hInfo.m_sUniqueID, SceneManager.GetInstance().ReadMemberID());
        Assert.Equal(Server.GetInstance().m_nMemberSID, hInfo.m_sMemberID);
        Assert.Equal(Server.GetInstance().m_nPlayerSID, hInfo.m_sSID);
    }
}
