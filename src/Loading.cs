/*
 * Runs the loading screen between scenes: it frees unused assets, picks which loading panel to
 * show, fills the in-game panel with a tip or the rescue target, and then loads the next scene
 * asynchronously. Start is a coroutine that does the setup, calls MoveScene to begin the load,
 * then polls the load about once a second. MoveScene and that poll share async and m_fLoadTime.
 * For a non-guest going to Scene_Ingame, MoveScene holds activation back and stamps the time, and
 * the poll later releases it. The destination always comes from SceneManager.NextScene.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {


    /// <summary>
    /// Handle for the load started in MoveScene; Start's loop reads it, so MoveScene must run
    /// before that loop begins.
    /// </summary>
    private UnityEngine.AsyncOperation async;
    public GameObject m_BackObj;
    /// <summary>
    /// Time.time at which activation was held back; 0 means no hold is pending, so the poll in
    /// Start skips its release check.
    /// </summary>
    float m_fLoadTime = 0.0f;

    void Awake()
    {
    }
    IEnumerator Start()
    {
        
        // Unloads assets nothing references any more and forces a garbage collection before the
        // next scene starts loading, while only the loading screen is alive.
        Resources.UnloadUnusedAssets();

        System.GC.Collect();


        if (SceneManager.GetInstance().NextScene == "Scene_Ingame")
        {
            // Cleared on every entry into Scene_Ingame so the flag starts false for the game about
            // to load.
            GlobalGameData.GetInstance().m_bSendStartGame = false;
        }


        if (SceneManager.GetInstance().NextScene == "Scene_Ingame")
        {
            int type = 1;
            // Random.Range with ints excludes the maximum, so iType is 0 to 99. Earlier branches
            // take the lower values first, so the effective ranges are 0-19, 20-39, 40-59, 60-79
            // and 80-99, a 20% chance per panel; e.g. 45 fails the first two tests and lands in
            // the third, showing panel 3.
            int iType = Random.Range(0, 100);
            if (iType >= 0 && iType < 20)
            {
                // GameObject.Find returns only active objects, so every panel must be active in
                // the scene when Start runs; each branch activates one panel and deactivates the
                // rest.
                GameObject.Find("Panel_GameLoading").SetActive(false);
                GameObject.Find("Panel_InGameLoading1").SetActive(true);
                GameObject.Find("Panel_InGameLoading2").SetActive(false);
                GameObject.Find("Panel_InGameLoading3").SetActive(false);
                GameObject.Find("Panel_InGameLoading4").SetActive(false);
                GameObject.Find("Panel_InGameLoading5").SetActive(false);
                type = 1;
            }
            else if (iType >= 20 && iType < 40)
            {
                GameObject.Find("Panel_GameLoading").SetActive(false);
                GameObject.Find("Panel_InGameLoading1").SetActive(false);
                GameObject.Find("Panel_InGameLoading2").SetActive(true);
                GameObject.Find("Panel_InGameLoading3").SetActive(false);
                GameObject.Find("Panel_InGameLoading4").SetActive(false);
                GameObject.Find("Panel_InGameLoading5").SetActive(false);
                type = 2;
            }
            else if (iType >= 20 && iType < 60)
            {
                GameObject.Find("Panel_GameLoading").SetActive(false);
                GameObject.Find("Panel_InGameLoading1").SetActive(false);
                GameObject.Find("Panel_InGameLoading2").SetActive(false);
                GameObject.Find("Panel_InGameLoading3").SetActive(true);
                GameObject.Find("Panel_InGameLoading4").SetActive(false);
                GameObject.Find("Panel_InGameLoading5").SetActive(false);
                type = 3;
            }
            else if (iType >= 20 && iType < 80)
            {
                GameObject.Find("Panel_GameLoading").SetActive(false);
                GameObject.Find("Panel_InGameLoading1").SetActive(false);
                GameObject.Find("Panel_InGameLoading2").SetActive(false);
                GameObject.Find("Panel_InGameLoading3").SetActive(false);
                GameObject.Find("Panel_InGameLoading4").SetActive(true);
                GameObject.Find("Panel_InGameLoading5").SetActive(false);
                type = 4;
            }
            else if (iType >= 80 && iType <= 100)
            {
                GameObject.Find("Panel_GameLoading").SetActive(false);
                GameObject.Find("Panel_InGameLoading1").SetActive(false);
                GameObject.Find("Panel_InGameLoading2").SetActive(false);
                GameObject.Find("Panel_InGameLoading3").SetActive(false);
                GameObject.Find("Panel_InGameLoading4").SetActive(false);
                GameObject.Find("Panel_InGameLoading5").SetActive(true);
                type = 5;
            }

            // type names the panel just activated, which SetBabyInfo finds again by name.
            SetBabyInfo(type);
        }
        else
        {
            // Any other destination shows only the generic loading panel.
            GameObject.Find("Panel_GameLoading").SetActive(true);
            GameObject.Find("Panel_InGameLoading1").SetActive(false);
            GameObject.Find("Panel_InGameLoading2").SetActive(false);
            GameObject.Find("Panel_InGameLoading3").SetActive(false);
            GameObject.Find("Panel_InGameLoading4").SetActive(false);
            GameObject.Find("Panel_InGameLoading5").SetActive(false);
        }

        // Starts the async load; it must come before the loop below, which dereferences async.
        MoveScene(SceneManager.GetInstance().NextScene);

        // While allowSceneActivation is false Unity does not report isDone, so this loop runs
        // until the hold is released and the scene has finished activating.
        while (!async.isDone)
        {
            // Waiting a full second per pass means a release can only happen at these roughly
            // one-second checks.
            yield return new WaitForSeconds(1);
            if (m_fLoadTime > 0.0f)
            {
                if (!GlobalGameData.GetInstance().bNight)
                {
                    // In daytime the screen stays up at least 3 seconds: e.g. with a load started
                    // at Time.time 10.0, checks near 11, 12 and 13 see 1, 2 and 3 seconds, and the
                    // third one releases activation.
                    if (Time.time - m_fLoadTime >= 3.0f)
                    {
                        // Resetting to 0 keeps later passes from entering the release branch
                        // again.
                        m_fLoadTime = 0.0f;
                        async.allowSceneActivation = true;
                    }
                }
                else
                {
                    // At night the hold is released at the first check, about one second after the
                    // load started.
                    m_fLoadTime = 0.0f;
                    async.allowSceneActivation = true;
                }
            }
            
            yield return null;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Loads sScene with "_And" appended, so a NextScene of "Scene_Ingame" loads
    /// "Scene_Ingame_And". Only a non-guest entering Scene_Ingame gets m_fLoadTime stamped and
    /// activation held back; every other load activates as soon as it finishes.
    /// </summary>
    void MoveScene(string sScene)
    {
        bool bHappyTime = false;
        if (!GlobalGameData.GetInstance().bGuestLogin)
        {
            if (sScene == "Scene_Ingame")
            {
                m_fLoadTime = Time.time;
                bHappyTime = true;
            }
        }

        sScene += "_And";
        
        async = Application.LoadLevelAsync(sScene);

        if (bHappyTime)
        {
            // Set right after LoadLevelAsync returns; Start's loop is what later sets it back to
            // true.
            async.allowSceneActivation = false;
        }
    }

    /// <summary>
    /// Fills the panel named "Panel_InGameLoading" plus type, e.g. type 3 gives
    /// "Panel_InGameLoading3". Guest, tutorial and night sessions, checked in that order, get a
    /// random tip; otherwise the panel shows the character's target bird and up to three needed
    /// birds with their rescue progress.
    /// </summary>
    void SetBabyInfo(int type)
    {
        GameObject goBabyInfo = GameObject.Find("Panel_InGameLoading" + type);

        if (GlobalGameData.GetInstance().bGuestLogin)
        {
            goBabyInfo.transform.FindChild("Panel_Rescue").gameObject.SetActive(false);
            goBabyInfo.transform.FindChild("Panel_Tip").gameObject.SetActive(true);

            // Random.Range excludes the maximum, so the tip index is one of 135 to 139 in the UI
            // string table.
            int iRandomTip = UnityEngine.Random.Range(135, (140));
            goBabyInfo.transform.FindChild("Panel_Tip/Label_Tip").GetComponent<UILabel>().text = cStringTable.GetInstance().GetUIStringByIndex(iRandomTip);

            return;
        }
        else if (GlobalGameData.GetInstance().bTutorial)
        {
            goBabyInfo.transform.FindChild("Panel_Rescue").gameObject.SetActive(false);
            goBabyInfo.transform.FindChild("Panel_Tip").gameObject.SetActive(true);

            int iRandomTip = UnityEngine.Random.Range(135, (140));
            goBabyInfo.transform.FindChild("Panel_Tip/Label_Tip").GetComponent<UILabel>().text = cStringTable.GetInstance().GetUIStringByIndex(iRandomTip);

            return;
        }
        else if (GlobalGameData.GetInstance().bNight)
        {
            goBabyInfo.transform.FindChild("Panel_Rescue").gameObject.SetActive(false);
            goBabyInfo.transform.FindChild("Panel_Tip").gameObject.SetActive(true);

            int iRandomTip = UnityEngine.Random.Range(135, (140));
            goBabyInfo.transform.FindChild("Panel_Tip/Label_Tip").GetComponent<UILabel>().text = cStringTable.GetInstance().GetUIStringByIndex(iRandomTip);

            return;
        }
        else
        {
            // The target ID is a numeric string turned into the sprite name, e.g. "7" gives
            // "baby7_1"; Convert.ToInt32 throws a FormatException on non-numeric text.
            int iBird = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sTargetBirdID);
            string imgBaby;
            imgBaby = "baby" + iBird + "_1";
            goBabyInfo.transform.FindChild("Panel_Rescue/BirdBaby").gameObject.GetComponent<UISprite>().spriteName = imgBaby;


            // The same ID string looks up the bird data whose description and code name fill the
            // two labels below.
            cBirdInfoData info = GlobalGameData.GetInstance().GetBirdInfoDataBySID(Character.GetInstance().m_stCharacterInfo.m_sTargetBirdID);

            goBabyInfo.transform.FindChild("Panel_Rescue/Label_Rescue_Message").gameObject.GetComponent<UILabel>().text = info.br_desc;
            goBabyInfo.transform.FindChild("Panel_Rescue/Label_Rescue_Name").gameObject.GetComponent<UILabel>().text = info.br_code_name;
            

            // Only the tip panel is switched here; Panel_Rescue keeps whatever active state the
            // scene gave it.
            goBabyInfo.transform.FindChild("Panel_Tip").gameObject.SetActive(false);

            // An ID of "0" marks an empty slot, whose BabyInfo block is hidden instead of filled.
            // Slots 2 and 3 below follow the same rules with their own fields and paths.
            if (Character.GetInstance().m_stCharacterInfo.m_sNeedPetID1 != "0")
            {
                int iBird1 = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sNeedPetID1);
                string img1;
                img1 = "baby" + iBird1 + "_1";
                goBabyInfo.transform.FindChild("Panel_Rescue/BirdBaby_List1/BabyInfo/BirdBaby").gameObject.GetComponent<UISprite>().spriteName = img1;
                cBirdInfoData infoBaby1 = GlobalGameData.GetInstance().GetBirdInfoDataBySID(Character.GetInstance().m_stCharacterInfo.m_sNeedPetID1);
                goBabyInfo.transform.FindChild("Panel_Rescue/BirdBaby_List1/BabyInfo/BirdBaby_Name").gameObject.GetComponent<UILabel>().text = infoBaby1.br_code_name;

                // Progress reads count/total, e.g. 2 of 5 shows "2/5"; the complete icon is shown
                // only when the two values are equal and hidden otherwise.
                string sTargetCount = Character.GetInstance().m_stCharacterInfo.m_sTargetPetCount1 + "/" + Character.GetInstance().m_stCharacterInfo.m_sTargetPetAllCount1;
                goBabyInfo.transform.FindChild("Panel_Rescue/BirdBaby_List1/BabyInfo/Rescue_Counter").gameObject.GetComponent<UILabel>().text = sTargetCount;

                if (Character.GetInstance().m_stCharacterInfo.m_sTargetPetCount1 == Character.GetInstance().m_stCharacterInfo.m_sTargetPetAllCount1)
                {
                    goBabyInfo.transform.FindChild("Panel_Rescue/BirdBaby_List1/BabyInfo/Icon_Complete").gameObject.SetActive(true);
                }
                else
                {
                    goBabyInfo.transform.FindChild("Panel_Rescue/BirdBaby_List1/BabyInfo/Icon_Complete").gameObject.SetActive(false);
                }
            }
            else
            {
                goBabyInfo.transform.FindChild("Panel_Rescue/BirdBaby_List1/BabyInfo").gameObject.SetActive(false);
            }

            if (Character.GetInstance().m_stCharacterInfo.m_sNeedPetID2 != "0")
            {
                int iBird2 = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sNeedPetID2);
                string img2;
                img2 = "baby" + iBird2 + "_1";
                goBabyInfo.transform.FindChild("Panel_Rescue/BirdBaby_List2/BabyInfo/BirdBaby").gameObject.GetComponent<UISprite>().spriteName = img2;

                cBirdInfoData infoBaby2 = GlobalGameData.GetInstance().GetBirdInfoDataBySID(Character.GetInstance().m_stCharacterInfo.m_sNeedPetID2);
                goBabyInfo.transform.FindChild("Panel_Rescue/BirdBaby_List2/BabyInfo/BirdBaby_Name").gameObject.GetComponent<UILabel>().text = infoBaby2.br_code_name;

                string sTargetCount = Character.GetInstance().m_stCharacterInfo.m_sTargetPetCount2 + "/" + Character.GetInstance().m_stCharacterInfo.m_sTargetPetAllCount2;
                goBabyInfo.transform.FindChild("Panel_Rescue/BirdBaby_List2/BabyInfo/Rescue_Counter").gameObject.GetComponent<UILabel>().text = sTargetCount;

                if (Character.GetInstance().m_stCharacterInfo.m_sTargetPetCount2 == Character.GetInstance().m_stCharacterInfo.m_sTargetPetAllCount2)
                {
                    goBabyInfo.transform.FindChild("Panel_Rescue/BirdBaby_List2/BabyInfo/Icon_Complete").gameObject.SetActive(true);
                    
                }
                else
                {
                    goBabyInfo.transform.FindChild("Panel_Rescue/BirdBaby_List2/BabyInfo/Icon_Complete").gameObject.SetActive(false);
                }
            }
            else
            {
                goBabyInfo.transform.FindChild("Panel_Rescue/BirdBaby_List2/BabyInfo").gameObject.SetActive(false);
            }

            if (Character.GetInstance().m_stCharacterInfo.m_sNeedPetID3 != "0")
            {
                int iBird3 = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sNeedPetID3);
                string img3;
                img3 = "baby" + iBird3 + "_1";
                goBabyInfo.transform.FindChild("Panel_Rescue/BirdBaby_List3/BabyInfo/BirdBaby").gameObject.GetComponent<UISprite>().spriteName = img3;

                cBirdInfoData infoBaby3 = GlobalGameData.GetInstance().GetBirdInfoDataBySID(Character.GetInstance().m_stCharacterInfo.m_sNeedPetID3);
                goBabyInfo.transform.FindChild("Panel_Rescue/BirdBaby_List3/BabyInfo/BirdBaby_Name").gameObject.GetComponent<UILabel>().text = infoBaby3.br_code_name;

                string sTargetCount = Character.GetInstance().m_stCharacterInfo.m_sTargetPetCount3 + "/" + Character.GetInstance().m_stCharacterInfo.m_sTargetPetAllCount3;
                goBabyInfo.transform.FindChild("Panel_Rescue/BirdBaby_List3/BabyInfo/Rescue_Counter").gameObject.GetComponent<UILabel>().text = sTargetCount;

                if (Character.GetInstance().m_stCharacterInfo.m_sTargetPetCount3 == Character.GetInstance().m_stCharacterInfo.m_sTargetPetAllCount3)
                {
                    goBabyInfo.transform.FindChild("Panel_Rescue/BirdBaby_List3/BabyInfo/Icon_Complete").gameObject.SetActive(true);
                }
                else
                {
                    goBabyInfo.transform.FindChild("Panel_Rescue/BirdBaby_List3/BabyInfo/Icon_Complete").gameObject.SetActive(false);
                }
            }
            else
            {
                goBabyInfo.transform.FindChild("Panel_Rescue/BirdBaby_List3/BabyInfo").gameObject.SetActive(false);
            }
        }
    }
}
