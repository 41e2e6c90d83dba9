using System.Linq;
using Xunit;
using static TestSupport;

/// <summary>
/// The wait room as the Player runs it: the scene's start class WaitRoom sets up UIWaitRoom, and
/// typed clicks reach the button handlers the scene held.
/// </summary>
public class WaitRoomTests
{
    // A new session: boot to the login scene with no stored login, register a member as the guest
    // login does and wait for the wait room.
    public WaitRoomTests()
    {
        BootToLogin();
        RegisterToWaitRoom();
    }

    // Shop room, hatch an egg through its steps, sell the new pet: the sale asks in the notice
    // first, and only its Confirm sends sellbird; the reply takes the pet off the list.
    [Fact]
    public void SellingAPetAsksInTheNoticeAndConfirmSendsSellbird()
    {
        Player.Host.Command(SHOP);
        Player.Host.Command("click Window_WaitRoom_Shop/Btn_EggSpawn ShopRoomInvoke OnClickedEggSpawnBtn");
        Player.Host.Command("click Panel_Spawn1/Btn_OK cSpawnInvoke OnClickedSpawnOKBtn");
        FramesUntil(() => UIWaitRoom.GetInstance().m_bHatchEgg);
        Player.Host.Command("click Panel_Spawn2/SpawnStep1 cSpawnInvoke OnClickedSpawnEggBtn");
        Player.Host.Command("click Panel_Spawn2/SpawnStep3 cSpawnInvoke OnClickedSpawnHatchBtn");
        string sPet = GlobalGameData.GetInstance().m_NewPetList.Last();
        Assert.True(PetListed(sPet));

        int iFirst = GameServer.ServerHost.Requests.Count;
        Player.Host.Command("click Panel_Spawn3/Btn_Sell cSpawnInvoke OnClickedSpawnSellBtn");
        Player.Host.Frames(5);

        Assert.StartsWith("Panel_Notice", Player.Host.Command("dump Panel_Notice"));
        Assert.Contains(cStringTable.GetInstance().GetUIStringDataByIndex(1).m_sText, Player.Host.Command("dump Label_NoticeMessage"));
        Assert.DoesNotContain("sellbird", RequestsSince(iFirst));

        Player.Host.Command(CONFIRM);
        FramesUntil(() => !PetListed(sPet));

        Assert.Contains("sellbird", RequestsSince(iFirst));
        Assert.False(PetListed(sPet));
        Assert.Equal(string.Empty, Player.Host.Command("dump Panel_Notice"));
    }
}
