using System.Collections.Generic;
using System.Linq;
using Xunit;
using static TestSupport;

/// <summary>
/// The Kakao login button through KakaoAPI to the game server, and the star purchase through
/// ExternalInterface and the device bridge, from the login screen the program shows.
/// </summary>
public class KakaoTests
{
    public KakaoTests()
    {
        Start("Agreement.xml");
        Server.GetInstance().m_strServerPath = GameServer.ServerHost.Start();
        Server.GetInstance().m_nPlayerSID = string.Empty;
        Character.GetInstance().m_stCharacterInfo.m_sUniqueID = "0";
        GlobalGameData.GetInstance().m_bSendKakaoLogin = false;
    }

    // A sign-in the user cancels reaches Login.OnKakaoLoginFail, which enables the button again;
    // nothing goes to the game server.
    [Fact]
    public void CancelledSignInEnablesTheKakaoButtonAgain()
    {
        int iFirst = GameServer.ServerHost.Requests.Count;
        FramesUntil(() => Shown("Panel_GameLoading/Btn_KakaoLogin"));
        KakaoNativeExtension.UserCancelsSignIn = true;
        try
        {
            Player.Host.Command(KAKAO_LOGIN);
            Assert.True(GlobalGameData.GetInstance().m_bSendKakaoLogin);
            Player.Host.Frames(5);
        }
        finally
        {
            KakaoNativeExtension.UserCancelsSignIn = false;
        }

        Assert.False(GlobalGameData.GetInstance().m_bSendKakaoLogin);
        Assert.False(GlobalGameData.GetInstance().bKakaoLogined);
        Assert.DoesNotContain("login", RequestsSince(iFirst));
    }

    // In the wait room a star item goes to the store, which answers unpaid: the cancel
    // notice, and no charge is sent.
    [Fact]
    public void UnpaidStarPurchaseTakesTheCancelPath()
    {
        RegisterToWaitRoom();
        int iFirst = GameServer.ServerHost.Requests.Count;
        UnityEngine.GameObject hItem = new UnityEngine.GameObject("StarItem");
        ShopItemInfo hInfo = hItem.AddComponent<ShopItemInfo>();
        hInfo.m_ItemInfo = new cItemInfoData();
        hInfo.m_ItemInfo.im_code_type = "5";
        hInfo.m_ItemInfo.im_code_name = "star_10";

        hItem.SendMessage("OnClick");
        Player.Host.Frames(3);

        Assert.Equal(eNoticeConfirmType.eNoticeConfirmType_PurchaseCancel, UIWaitRoom.GetInstance().m_NoticConfirmType);
        Assert.DoesNotContain("charge", RequestsSince(iFirst));
    }

    // Before billing is set up (the player's info sets it up) a purchase is refused: the store is
    // not asked and the handler never hears back.
    [Fact]
    public void PurchaseBeforeBillingInitIsRefused()
    {
        string strReply = null;
        PurchaseProtocol hPurchase = new PurchaseProtocol();
        hPurchase.m_strSKU = "star_10";

        ExternalInterface.Instance.Purchase(hPurchase, delegate(string strJSON) { strReply = strJSON; });
        Player.Host.Frames(3);

        Assert.Null(strReply);
    }
}
