/*
 * Boots the game through the test Player and checks the loaded data against the bird, string,
 * sound and balance files read directly from Resources/Documents. The constructor resets the
 * Player host before each test.
 */
using System;
using System.IO;
using System.Xml;
using LitJson;
using Xunit;

/// <summary>
/// The boot load (SceneManager.Awake → XmlDatabase.InitXmlData) against what Resources/Documents holds.
/// </summary>
public class DataTests
{
    public DataTests()
    {
        Player.Host.Reset();
    }

    [Fact]
    public void BootLoadsTheDataFiles()
    {
        // The expected values come from the Resources/Documents copy beside the test binaries, so
        // they change when those files change.
        string strDocs = Path.Combine(AppContext.BaseDirectory, "Resources", "Documents");
        JsonData hBirds = JsonMapper.ToObject(File.ReadAllText(Path.Combine(strDocs, "BirdList.json")))["BIRD_DATA"];
        XmlDocument hStrings = new XmlDocument();
        hStrings.Load(Path.Combine(strDocs, "StringTable.xml"));
        XmlDocument hSounds = new XmlDocument();
        hSounds.Load(Path.Combine(strDocs, "SoundList.xml"));
        XmlDocument hBalance = new XmlDocument();
        hBalance.Load(Path.Combine(strDocs, "balance.xml"));

        Player.Host.Boot();
        Player.Host.Frames(2);

        GlobalGameData hData = GlobalGameData.GetInstance();
        Assert.Equal(hBirds.Count, hData.m_BirdInfoList.BIRD_DATA.Count);
        // The first entry of BIRD_DATA is expected to be the bird whose code SID is "1".
        Assert.Equal((string)hBirds[0]["br_code_name"], (string)hData.GetBirdInfoByCodeSID("1").br_code_name);
        Assert.Equal(((XmlElement)hStrings.SelectSingleNode("//*[@Index='52']")).GetAttribute("Text"), cStringTable.GetInstance().GetUIStringByIndex(52));
        // Each child of the sound list's root element is expected to become one loaded sound
        // entry.
        Assert.Equal(hSounds.DocumentElement.ChildNodes.Count, hData.m_GameSoundList.Count);
        Assert.Equal(float.Parse(((XmlElement)hBalance.SelectSingleNode("//Layer5")).GetAttribute("Speed")), (float)hData.m_fLayer5Speed);
        Assert.Equal(5, hData.m_LayerLevel5Data.m_LevelStageXmlList.Count);
        // Right after boot, the current stage is expected to be 1.
        Assert.Equal(1, (int)hData.m_iCurStage);
        Assert.True(File.Exists(XmlDatabase.GetInstance().GetOptionXmlDataPath("Option.xml")));
    }
}
