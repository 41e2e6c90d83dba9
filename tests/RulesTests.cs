using Xunit;
using static TestSupport;

/// <summary>
/// Rules of the project's own parts that meet only since they compile together.
/// </summary>
public class RulesTests
{
    public RulesTests()
    {
        Player.Host.Reset();
        Player.Host.Boot();
        FramesUntil(() => GlobalGameData.GetInstance().m_oBaseObjectInfoList.Count > 0);
    }

    // The copies GlobalGameData loads into the pool ahead of a run are the free pieces the game
    // layers take under their pool key 1, not new clones.
    [Fact]
    public void LayersTakeThePiecesGlobalGameDataPreloaded()
    {
        cFileController.GetInstance().UnLoadAll(1);
        GlobalGameData.GetInstance().LoadBaseObject();

        CGameObject hPiece = cFileController.GetInstance().Instantiate(1, "LevelData/Coin/Coin1_1", true);

        Assert.False(hPiece.m_bNew);
        Assert.Equal(eLayerObjectType.eLayerObjectType_Coin1_1, hPiece.m_eType);
        Assert.Same(GlobalGameData.GetInstance().m_oBaseObject.transform, hPiece.m_hObject.transform.parent);
    }

    // A bird's score bonus of the 15-to-22 hour window (option 1001) is taken back at a relay
    // only where the run's start added it: outside the window the score offset stays as it was.
    [Fact]
    public void RelayTakesBackTheHourBonusOnlyWhereTheStartAddedIt()
    {
        GlobalGameData.GetInstance().m_BirdOptionList.BIRD_OPTION.Add(new cBirdOptionData { br_option_code = "1001", br_option_per = "100" });
        Character.GetInstance().m_stCharacterInfo.m_MyAllBirdList.Add(new CBirdListInfoData { br_sid = "77", br_option1_sid = "1001", br_option1_val = "10", br_option1_up = "0" });
        stIngameOffset hOffset = Character.GetInstance().m_stCharacterInfo.m_stIngameOffset;

        foreach (int iHour in new[] { 10, 16 })
        {
            TimeManager.SetCurrentTimestamp(iHour * 3600);
            hOffset.m_fAddPoint = 5f;
            cOptionCheck.GetInstance().BirdOptionCheckIngameStart("77", "1001", 0);
            Assert.Equal(iHour == 16 ? 15f : 5f, (float)hOffset.m_fAddPoint);
            cOptionCheck.GetInstance().ObliterateOptionRelayBird("77", "1001", 0);
            Assert.Equal(5f, (float)hOffset.m_fAddPoint);
        }
    }
}
