using UnityEngine;
using Xunit;

public class EngineTests
{
    // A first-commit MonoBehaviour run through the Player's frames: the level-up effect hides its
    // own object once more than three seconds have passed since PlayLevelUp.
    [Fact]
    public void LevelUpEffectHidesItselfAfterThreeSeconds()
    {
        Player.Host.Reset();
        GameObject hEffect = GameObject.Find("LevelUpEffect");
        cLevelUpController hController = hEffect.GetComponent<cLevelUpController>();
        Player.Host.Frames(1);

        hController.PlayLevelUp();
        Player.Host.Frames(170);
        Assert.True(hEffect.activeSelf);

        Player.Host.Frames(15);
        Assert.False(hEffect.activeSelf);
    }
}
