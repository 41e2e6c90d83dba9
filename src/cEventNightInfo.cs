/*
 * Starts a night map chosen by index. A click records the map in global game data and picks the
 * stage from the map's image number, then either starts the game or shows the level notice.
 */
using UnityEngine;

public class cEventNightInfo : MonoBehaviour
{
	public int m_iMapIndex = 0;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}


    // Game Start.
	void OnClick()
	{
        // These globals are set before the level check, so they stay set even when the player's
        // level is too low.
        GlobalGameData.GetInstance().bNight = true;

		GlobalGameData.GetInstance().iNightMapIndex = m_iMapIndex;

		GlobalGameData.GetInstance().sNightMapType = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[ m_iMapIndex ].nm_type;
        cNightInfoData hNightInfo = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[GlobalGameData.GetInstance().iNightMapIndex];

        // Image "1" maps to stage 4, "2" to stage 3 and "3" to stage 5; any other value leaves the
        // current stage unchanged.
        if(hNightInfo.nm_image == "1")
            GlobalGameData.GetInstance().m_iCurStage = 4;
        else if (hNightInfo.nm_image == "2")
            GlobalGameData.GetInstance().m_iCurStage = 3;
        else if (hNightInfo.nm_image == "3")
            GlobalGameData.GetInstance().m_iCurStage = 5;

        int iPlayerLevel = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sLeInfo);
        int iRequireLevel = System.Convert.ToInt32(hNightInfo.nm_level);
        
        // Level 12 against a required 10 starts the map, while level 8 opens the level notice
        // instead.
        if (iPlayerLevel >= iRequireLevel)
        {
            cGameNetwork.GetInstance().StartGame_NightMap();
        }
        else
        {
            UIWaitRoom.GetInstance().OpenNightMapLevel();
        }
    }
}
