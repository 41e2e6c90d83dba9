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
}
