/*
 * Drives the end-of-run result screens through a lazily created singleton. Initialize binds scene
 * objects by name, hides every panel and starts the result request; OpenResult then fills the day
 * score panel, or OpenNightResult fills the night clear or fail panel. The day result passed to
 * OpenResult is kept in m_ResultInfo, and the later steps, the close methods, the rank change
 * panel and the baby reward all read it, so OpenResult must run before them. The ranking panel is
 * built by SetRankingList and extended by AddBoastList, with m_iRankingAddCount carrying the next
 * list index between them. Boasting to a friend goes through a confirm notice: SendBoast records
 * the target, ConfirmNotice runs BoastConfirm, and the send callbacks and RecvSendBoast update the
 * row button and the cached ranking entry.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class UIResult
{
    private static UIResult _instance = null;
    /// <summary>
    /// Creates the instance on the first call and returns that same object afterwards. Destroy only
    /// clears references, so the object and its flags live on between result screens, and
    /// Initialize must rebind the scene before the object is used again.
    /// </summary>
    public static UIResult GetInstance()
    {
        if( _instance == null )
        {
            _instance = new UIResult();
        }

        return _instance;
    }

    /// <summary>
    /// Set by OpenResult. ResultNextStep, ResultNextStep2, CloseResult, CloseReward, OpenChangeRank
    /// and OpenBabyReward all read it without a null check, so none of them may run before
    /// OpenResult.
    /// </summary>
    private CGameResultInfoResultData m_ResultInfo;         // 게임 결과
    /// <summary>
    /// Makes OpenBoast send the ranking request at most once per Initialize. Initialize sets it
    /// back to false.
    /// </summary>
    private bool m_bSendRanking = false;                    // BOAST 전송

    // Private component property members
    private bool m_bOpenResult = false;

    // Get And Set Property
    public bool bOpenResult
    {
		// True while a result panel is showing. OpenResult and OpenNightResult set it. It is
		// cleared when CloseResult or CloseReward goes straight to the wait room, or when a night
		// result is closed.
		get{ return m_bOpenResult; }
		set{ m_bOpenResult = value; }
	}

    private GameObject m_UIResultMain;

    // RESULT SCORE 정보
    private GameObject m_UIResultScore;
    private UILabel m_UILabelScore = null;
    private UILabel m_UILabelCoin = null;
    private UILabel m_UILabelDistance = null;
    private UILabel m_UILabelExp = null;
    private GameObject m_UIEffectCoin = null;
    private GameObject m_UIScoreOkBtn = null;
    private GameObject m_UIScoreBoastBtn = null;

    // RANK CHANGE
    GameObject m_UIResultRankChange = null;
    private UILabel m_UIRankLabelMent1 = null;
    private UILabel m_UIRankLabelMent2 = null;

    /// <summary>
    /// Player row of the rank change panel. The Rank1, Rank10 and Rank100 objects are alternative
    /// rank displays: a sprite for the top ranks and a label for each larger band. OpenChangeRank
    /// shows one of them.
    /// </summary>
    private UILabel m_UIRank1LabelName = null;
    private GameObject m_UIRank1Rank1 = null;
    private GameObject m_UIRank1Rank10 = null;
    private GameObject m_UIRank1Rank100 = null;
    private UISprite m_UIRank1LabelRank1 = null;
    private UILabel m_UIRank1LabelRank10 = null;
    private UILabel m_UIRank1LabelRank100 = null;
    private UILabel m_UIRank1LabelScore = null;
    private GameObject m_UIRank1Photo = null;

    /// <summary>
    /// Same layout for the member shown one place below the player's new rank.
    /// </summary>
    private UILabel m_UIRank2LabelName = null;
    private GameObject m_UIRank2Rank1 = null;
    private GameObject m_UIRank2Rank10 = null;
    private GameObject m_UIRank2Rank100 = null;
    private UISprite m_UIRank2LabelRank1 = null;
    private UILabel m_UIRank2LabelRank10 = null;
    private UILabel m_UIRank2LabelRank100 = null;
    private UILabel m_UIRank2LabelScore = null;
    private GameObject m_UIRank2Photo = null;

    private GameObject m_UILevelUP = null;

    // CLEAR
    GameObject m_UIResultClear = null;
    private UILabel m_UILabelClear = null;
    private UILabel m_UIClearLabelMent1 = null;
    private UILabel m_UIClearLabelMent2 = null;

    //BabyReward
    private stBabyReward m_UIBabyReward;

    //ResultRank
    private GameObject m_UIResultRankMain = null;

    //Result Back Image
    private GameObject m_UIResultWindowBgMain = null;

    //알림 메세지 박스
    private stResultNotice m_UIResultNotice;

    //NetworkWaiting
    public GameObject m_UINetworkWaiting = null;

    /// <summary>
    /// Boast button of the row the player chose in SendBoast. It is kept so the send callbacks and
    /// RecvSendBoast can hide it, and RecvSendBoast clears it afterwards.
    /// </summary>
    private GameObject m_oTempBoastBtn = null;
    /// <summary>
    /// Set by SendBoast so that ConfirmNotice knows the open confirm notice belongs to a boast.
    /// ConfirmNotice and CloseBoast clear it.
    /// </summary>
    private bool m_bRequestBoast = false;

    /// <summary>
    /// Index of the next ranking entry to draw. SetRankingList leaves it at the number of rows it
    /// built, and AddBoastList continues from there.
    /// </summary>
    private int m_iRankingAddCount = 0;
    /// <summary>
    /// Ranking entry chosen in SendBoast. The later boast steps use its name, SID, ID, score,
    /// member ID and send flag.
    /// </summary>
    private stRankingInfo m_stInviteFriend;

    // 결과창 애니메이션용.
    private Vector3 m_vViewCamPos;

    /// <summary>
    /// Level-up flag and the Time.time at which it was raised. ResultNextStep2 writes both and
    /// ResetLevelUpEffect clears both.
    /// </summary>
    public bool m_bLevelUp = false;
    public float m_fLevelUp = 0.0f;
    private stResultMessageBox m_UIMessageBox = new stResultMessageBox();

    /// <summary>
    /// Decrypts player names and the passed member's image URL in OpenChangeRank.
    /// </summary>
    AES256Cipher aes = new AES256Cipher();

    /// <summary>
    /// Binds every result widget, hides all panels and starts the result request. It must run in
    /// the result scene before any other method of this class.
    /// </summary>
    public void Initialize()
    {
        m_UIResultMain = GameObject.Find("UI Root_Result");

        // RESULT_SCORE INIT
        m_UIResultScore = GameObject.Find("Result_Score");
        // GameObject.Find only sees active objects, so each panel's children are looked up before
        // that panel is switched off below. Later code reaches inactive children through
        // transform.FindChild, which still finds them.
        m_UILabelScore = GameObject.Find("ScoreLabel").GetComponent<UILabel>();
        m_UILabelCoin = GameObject.Find("Result_Coin_num").GetComponent<UILabel>();
        m_UILabelDistance = GameObject.Find("Result_Distance_num").GetComponent<UILabel>();
        m_UILabelExp = GameObject.Find("Result_Exp_num").GetComponent<UILabel>();
        // The OK and boast buttons start hidden. OpenOKBtn reveals them.
        m_UIScoreOkBtn = m_UIResultScore.transform.FindChild("Result1").FindChild("Btn_Ok").gameObject;
        m_UIScoreOkBtn.SetActive( false );
        m_UIScoreBoastBtn = m_UIResultScore.transform.FindChild("Result1").FindChild("Btn_Boast").gameObject;
        m_UIScoreBoastBtn.SetActive( false );

        m_UIEffectCoin = GameObject.Find("EftCoin");
        m_UIResultScore.SetActive(false);

        // RANK_CHANGE INIT
        m_UIResultRankChange = GameObject.Find("Result_RankChange");
        m_UIRankLabelMent1 = GameObject.Find("RankChange_Ment1").GetComponent<UILabel>();
        m_UIRankLabelMent2 = GameObject.Find("RankChange_Ment2").GetComponent<UILabel>();

        m_UIRank1LabelName = GameObject.Find("RankChange_name1").GetComponent<UILabel>();
        // The first rank digit is bound twice: as a GameObject so it can be toggled, and as a
        // UISprite. The other two digits are UILabels.
        m_UIRank1Rank1 = GameObject.Find("RankChange_rank1_num1");
        m_UIRank1LabelRank1 = GameObject.Find("RankChange_rank1_num1").GetComponent<UISprite>();
        m_UIRank1Rank10 = GameObject.Find("RankChange_rank1_num2");
        m_UIRank1LabelRank10 = GameObject.Find("RankChange_rank1_num2").GetComponent<UILabel>();
        m_UIRank1Rank100 = GameObject.Find("RankChange_rank1_num3");
        m_UIRank1LabelRank100 = GameObject.Find("RankChange_rank1_num3").GetComponent<UILabel>();
        m_UIRank1LabelScore = GameObject.Find("RankChange_score1").GetComponent<UILabel>();
        m_UIRank1Photo = m_UIResultRankChange.transform.FindChild("Result3").FindChild("list1").FindChild("UserPhoto").gameObject;

        m_UIRank2LabelName = GameObject.Find("RankChange_name2").GetComponent<UILabel>();
        m_UIRank2Rank1 = GameObject.Find("RankChange_rank2_num1");
        m_UIRank2LabelRank1 = GameObject.Find("RankChange_rank2_num1").GetComponent<UISprite>();
        m_UIRank2Rank10 = GameObject.Find("RankChange_rank2_num2");
        m_UIRank2LabelRank10 = GameObject.Find("RankChange_rank2_num2").GetComponent<UILabel>();
        m_UIRank2Rank100 = GameObject.Find("RankChange_rank2_num3");
        m_UIRank2LabelRank100 = GameObject.Find("RankChange_rank2_num3").GetComponent<UILabel>();
        m_UIRank2LabelScore = GameObject.Find("RankChange_score2").GetComponent<UILabel>();
        m_UIRank2Photo = m_UIResultRankChange.transform.FindChild("Result3").FindChild("list2").FindChild("UserPhoto").gameObject;

        m_UIResultRankChange.SetActive(false);

        // CLEAR INIT
        m_UIResultClear = GameObject.Find("Result_Clear");
        m_UILabelClear = GameObject.Find("ClearLabel").GetComponent<UILabel>();
        m_UILabelClear = GameObject.Find("ClearLabel").GetComponent<UILabel>();
        m_UIClearLabelMent1 = GameObject.Find("Clear_Ment1").GetComponent<UILabel>();
        m_UIClearLabelMent2 = GameObject.Find("Clear_Ment2").GetComponent<UILabel>();

        m_UIResultClear.SetActive(false);

        //ResuleRank
        m_UIResultRankMain = GameObject.Find("UI Root_ResultRank");
        m_UIResultRankMain.SetActive(false);
        
        //ResultWindow BackGround
        m_UIResultWindowBgMain = GameObject.Find("UI Root_WindowBg");
        m_UIResultWindowBgMain.SetActive(false);

        //NetworkWaiting
        m_UINetworkWaiting = GameObject.Find("Panel_NetworkWaiting");

        //BabyReward
        m_UIBabyReward = new stBabyReward();
        // Reward popup parts are found through the popup's own transform, so only the popup root
        // name has to be unique in the scene.
        m_UIBabyReward.m_UIBabyRewardMain = GameObject.Find("Panel_RewardMessage1");

        GameObject tempObj = m_UIBabyReward.m_UIBabyRewardMain.transform.FindChild("Label_Name").gameObject;
        m_UIBabyReward.m_UIBabyRewardName = tempObj.GetComponent<UILabel>();

        tempObj = m_UIBabyReward.m_UIBabyRewardMain.transform.FindChild("Label_Message2").gameObject;
        m_UIBabyReward.m_UIBabyRewardOption = tempObj.GetComponent<UILabel>();

        tempObj = m_UIBabyReward.m_UIBabyRewardMain.transform.FindChild("BabySprite").gameObject;
        m_UIBabyReward.m_UIBabySprite = tempObj.GetComponent<UISprite>();

        m_UIBabyReward.m_UIBabyRewardMain.SetActive(false);

        //Notice Message Box
        m_UIResultNotice = new stResultNotice();
        // Notice buttons are bound individually because OpenNotice shows a different set for each
        // notice type.
        m_UIResultNotice.m_UINoticeMain = GameObject.Find("Panel_Notice");
        
        m_UIResultNotice.m_UINoticeConfirmBtn = GameObject.Find("Btn_NoticeConfirm");
        m_UIResultNotice.m_UINoticeCancelBtn = GameObject.Find("Btn_NoticeCancel");
        m_UIResultNotice.m_UINoticeOKBtn = GameObject.Find("Btn_NoticeOk");
        m_UIResultNotice.m_UINoticeCloseBtn = GameObject.Find("Btn_NoticeClose");
        m_UIResultNotice.m_UIMessageLabel = GameObject.Find("Label_NoticeMessage").GetComponent<UILabel>();

        m_UIResultNotice.m_UINoticeMain.SetActive(false);

        // The result request starts only after every panel is bound. The night failure branch
        // below calls OpenNightResult at once, and that method uses the clear panel, the
        // background and the network waiting panel.
        m_bOpenResult = false;
        // Night mode splits on the mission outcome. A completed mission clears any review prompt
        // left in the global data and asks the server for the night result. A failed mission opens
        // the night panel at once with an empty mission info. Day mode asks the server for the
        // normal game result.
        if ( GlobalGameData.GetInstance().bNight )
        {
            if ( GlobalGameData.GetInstance().bMissionComplete )
            {
                GlobalGameData.GetInstance().m_bGotoReview = false;
                GlobalGameData.GetInstance().m_sReviewUrl = string.Empty;
                GlobalGameData.GetInstance().m_sReviewDesc = string.Empty;
                GlobalGameData.GetInstance().m_sReviewCode = string.Empty;
                cGameNetwork.GetInstance().GameResult_NightMap();
            }
            else
            {
                // This goes through GetInstance, which is this same object when Initialize is
                // itself called on the singleton.
                UIResult.GetInstance().OpenNightResult(new stEventMissionInfo());
            }
        }
        else
        {
            cGameNetwork.GetInstance().GameResult();
        }
        // Ranking paging restarts from the first entry for each new result screen.
        m_iRankingAddCount = 0;
        SceneManager.GetInstance().PlayEffectSound(39);
        cGameNetwork.GetInstance().CheckWing();

        // Cleared last, so the first OpenBoast on this screen requests a fresh ranking.
        m_bSendRanking = false;
    }

    /// <summary>
    /// Only nulls the listed references. It destroys no GameObject and resets no flag, so
    /// Initialize must run again before any other method is used.
    /// </summary>
    public void Destroy()
    {
        m_UIResultMain = null;

        m_UIResultScore = null;
        m_UILabelScore = null;
        m_UILabelCoin = null;
        m_UILabelDistance = null;
        m_UILabelExp = null;

        m_UIResultRankChange = null;
        m_UIRankLabelMent1 = null;
        m_UIRankLabelMent2 = null;

        m_UIRank1LabelName = null;
        m_UIRank1LabelRank1 = null;
        m_UIRank1LabelRank10 = null;
        m_UIRank1LabelRank100 = null;
        m_UIRank1LabelScore = null;

        m_UIRank2LabelName = null;
        m_UIRank2LabelRank1 = null;
        m_UIRank2LabelRank10 = null;
        m_UIRank2LabelRank100 = null;
        m_UIRank2LabelScore = null;

        m_UIResultClear = null;
        m_UILabelClear = null;
        m_UILabelClear = null;
        m_UIClearLabelMent1 = null;
        m_UIClearLabelMent2 = null;
        //ResuleRank
        m_UIResultRankMain = null;

        //ResultWindow BackGround
        m_UIResultWindowBgMain = null;
    }

    /// <summary>
    /// Fills the day score panel from the server result and the local run counters, stores the
    /// result for the later steps, then sets up the rescue slots.
    /// </summary>
    public void OpenResult(CGameResultInfoResultData info)
    {
        m_ResultInfo = info;
        // A pause window left open would sit on top of the result, so it is closed first.
        if( GlobalGameData.GetInstance().GamePause )
        {
            UIIngame.GetInstance().SetPauseWindow( false );
        }
        m_UIResultWindowBgMain.SetActive( true );

        m_UIResultScore.SetActive(true);
        // The title badges follow the local golden time and burning time flags. The coin
        // multiplier text below follows the server's is_goldentime field instead, and the two are
        // set independently.
        if( GlobalGameData.GetInstance().m_bGoldenTime )
        {
            m_UIResultScore.transform.FindChild("Result1").FindChild("Title_GoldenTime").gameObject.SetActive( true );
        }
        else
        {
            m_UIResultScore.transform.FindChild("Result1").FindChild("Title_GoldenTime").gameObject.SetActive( false );
        }

        if( GlobalGameData.GetInstance().m_bBurningTime )
        {
            m_UIResultScore.transform.FindChild("Result1").FindChild("Title_BurningTime").gameObject.SetActive( true );
        }
        else
        {
            m_UIResultScore.transform.FindChild("Result1").FindChild("Title_BurningTime").gameObject.SetActive( false );
        }

        // When the server marks golden time, the coin count gets a red "X 2" suffix written in
        // NGUI colour markup: [ff0000] opens the colour and [-] closes it. For example, 1234 coins
        // show as 1,234 followed by the red X 2.
        if( info.RESULT_DATA.is_goldentime == "1" )
        {
            m_UILabelCoin.text = string.Format("{0:n0}", Character.GetInstance().CoinScore ) + " [ff0000]X 2[-]";
            m_UIEffectCoin.SetActive( true );
        }
        else
        {
            m_UILabelCoin.text = string.Format("{0:n0}", Character.GetInstance().CoinScore );
            m_UIEffectCoin.SetActive( false );
        }
        // The score label starts at 0, and cResultScoreController animates it up to
        // TotalGameScore.
        m_UILabelScore.text = "0";
        m_UIResultScore.GetComponent<cResultScoreController>().SetScoreAni( null, Character.GetInstance().TotalGameScore );
        // Distance and experience both show the accumulated position. The int cast truncates it
        // and the n0 format groups the digits, so 1234.9 shows as 1,234M and 1,234.
        m_UILabelDistance.text = string.Format("{0:n0}M", (int)GlobalGameData.GetInstance().fUIScoreAccumPos );
        m_UILabelExp.text = string.Format("{0:n0}", (int)GlobalGameData.GetInstance().fUIScoreAccumPos );

        // The record and level-up badges start hidden so that ResultNextStep and ResultNextStep2
        // can reveal them later.
        m_UIResultScore.transform.FindChild("Result1").FindChild("Effect_LevelUp").gameObject.SetActive(false);
        m_UIResultScore.transform.FindChild("Result1").FindChild("Icon_Record1").gameObject.SetActive(false);
        m_UIResultScore.transform.FindChild("Result1").FindChild("Icon_Record2").gameObject.SetActive(false);

        // Server values overwrite the cached character experience bounds, total experience, level,
        // coins and stars.
        Character.GetInstance().m_stCharacterInfo.m_sExpNext = info.RESULT_DATA.lv_exp_next;
        Character.GetInstance().m_stCharacterInfo.m_sExpPrev = info.RESULT_DATA.lv_exp_prev;
        Character.GetInstance().m_stCharacterInfo.m_sExInfo = info.RESULT_DATA.pl_all_exp;
        Character.GetInstance().m_stCharacterInfo.m_sLeInfo = info.RESULT_DATA.pl_level;
        Character.GetInstance().m_stCharacterInfo.m_sCoInfo = info.RESULT_DATA.pl_all_coin;
        Character.GetInstance().m_stCharacterInfo.m_sCaInfo = info.RESULT_DATA.pl_star;

        // The network waiting panel is hidden only after the result data is on screen.
        m_bOpenResult = true;
        m_UINetworkWaiting.SetActive( false );
        // SetBabyInfo finds Panel_Rescue by name, so that panel must still be active when this
        // runs.
        SetBabyInfo();
    }

    public void CloseLevelUp() { }

    /// <summary>
    /// Shows the weekly-best badge and the all-time-best badge for each flag equal to "1". Returns
    /// true if at least one badge was shown, so the caller can tell whether this step displayed
    /// anything. Any other value, including null, counts as not set.
    /// </summary>
    public bool ResultNextStep()
    {
        bool bResult = false;
        if( m_ResultInfo.RESULT_DATA.pl_week_best == "1" )
        {
            m_UIResultScore.transform.FindChild("Result1").FindChild("Icon_Record1").gameObject.SetActive(true);
            bResult = true;

        }

        if( m_ResultInfo.RESULT_DATA.pl_all_best == "1" )
        {
            m_UIResultScore.transform.FindChild("Result1").FindChild("Icon_Record2").gameObject.SetActive(true);
            bResult = true;
        }

        return bResult;
    }
    /// <summary>
    /// Compares the new level with the old level as strings. If they differ, it shows the level-up
    /// effect with the new level, records the time in m_fLevelUp and sets the global bLevelup.
    /// Returns whether it did so.
    /// </summary>
    public bool ResultNextStep2()
    {
        bool bResult = false;

        if( m_ResultInfo.RESULT_DATA.pl_level != m_ResultInfo.RESULT_DATA.pl_old_level )
        {
            m_UIResultScore.transform.FindChild("Result1").FindChild("Effect_LevelUp").gameObject.SetActive(true);

            m_UIResultScore.transform.FindChild("Result1").FindChild("Effect_LevelUp").FindChild("Sprite (effect_levelUp)").FindChild("LvNum").gameObject.GetComponent<UILabel>().text = m_ResultInfo.RESULT_DATA.pl_level;
            m_bLevelUp = true;
            m_fLevelUp = Time.time;
            GlobalGameData.GetInstance().bLevelup = true;

            bResult = true;
        }

        return bResult;
    }

    /// <summary>
    /// Reveals the OK and boast buttons that Initialize hid.
    /// </summary>
    public void OpenOKBtn()
    {
        m_UIScoreOkBtn.SetActive( true );
        m_UIScoreBoastBtn.SetActive( true );
    }

    /// <summary>
    /// Shows the night clear panel in either its success or its failure layout, chosen by
    /// bMissionComplete. On success it also advances the night map index, so methods that run
    /// afterwards see the following map.
    /// </summary>
    public void OpenNightResult(stEventMissionInfo info )
    {
        if( GlobalGameData.GetInstance().GamePause )
        {
            UIIngame.GetInstance().SetPauseWindow( false );
        }
        m_UIResultWindowBgMain.SetActive(true);
        m_UIResultClear.SetActive(true);

        if ( GlobalGameData.GetInstance().bMissionComplete )
        {
            m_UIResultClear.transform.FindChild("Result2").FindChild("Clear_Ment3").gameObject.SetActive(false);
            m_UIResultClear.transform.FindChild("Result2").FindChild("Btn_FailList").gameObject.SetActive(false);

            m_UIResultClear.transform.FindChild("Result2").FindChild("Reward_Root").FindChild("ClearLabel").gameObject.GetComponent<UILabel>().text = info.m_Cash;
            m_UIResultClear.transform.FindChild("Result2").FindChild("Reward_Root").FindChild("ClearLabel2").gameObject.GetComponent<UILabel>().text = info.m_Coin;

            // iNightMapIndex is the zero-based index of the map just played. Every number shown to
            // the player adds one to it.
            int tmp = System.Convert.ToInt32(GlobalGameData.GetInstance().iNightMapIndex);
            cNightInfoData nightdata = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[tmp];
            string _tempString = string.Empty;
            // Flower sprite names use two digits. Below 10, a "0" is put in front of the raw
            // nm_flower text, so "7" becomes expicon07, while 12 becomes expicon12.
            int TmpNum = System.Convert.ToInt32(nightdata.nm_flower);

            if ( TmpNum < 10 )
            {
                _tempString = "expicon0" + nightdata.nm_flower;
            }
            else
            {
                _tempString = "expicon" + TmpNum.ToString();
            }

            // UI string 126 receives the one-based map number, so index 4 is shown as 5.
            string t = string.Format( cStringTable.GetInstance().GetUIStringByIndex(126), (tmp+1).ToString() );
            m_UIResultClear.transform.FindChild("Result2").FindChild("Clear_Ment2").gameObject.GetComponent<UILabel>().text = t;
            m_UIResultClear.transform.FindChild("Result2").FindChild("Reward_Root").FindChild("Sprite (icon_petal1)").gameObject.GetComponent<UISprite>().spriteName = _tempString;
            m_UIResultClear.transform.FindChild("Result2").FindChild("Reward_Root").FindChild("ClearLabel1").gameObject.GetComponent<UILabel>().text = "Flower" +((int)tmp+1);

            // Advancing the index here is what makes NextNightMission start the following map.
            GlobalGameData.GetInstance().iNightMapIndex += 1;

            // The unlock count goes up by one only when the cleared map was the furthest one
            // reached. With m_sNightMap "3" and the index now 4, it becomes "4". Replaying index 1
            // (index now 2) leaves it at "3".
            int iNightMapCount = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sNightMap);
            if ( iNightMapCount < GlobalGameData.GetInstance().iNightMapIndex )
            {
                Character.GetInstance().m_stCharacterInfo.m_sNightMap = (System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sNightMap) + 1).ToString();
            }

            m_UIResultClear.transform.FindChild("Result2").FindChild("Btn_Retry").gameObject.SetActive(false);

            // Cash and coin totals are replaced by the values carried in the mission info.
            Character.GetInstance().m_stCharacterInfo.m_sCaInfo = info.m_AllCash;
            Character.GetInstance().m_stCharacterInfo.m_sCoInfo = info.m_AllCoin;
        }
        else
        {
            // The failure layout hides every success element, including the reward sparkles, and
            // leaves the retry path visible.
            m_UIResultClear.transform.FindChild("Result2").FindChild("Clear_Ment1").gameObject.SetActive(false);
            m_UIResultClear.transform.FindChild("Result2").FindChild("Clear_Ment2").gameObject.SetActive(false);
            m_UIResultClear.transform.FindChild("Result2").FindChild("Reward_Root").gameObject.SetActive(false);
            m_UIResultClear.transform.FindChild("Result2").FindChild("Btn_List").gameObject.SetActive(false);
            m_UIResultClear.transform.FindChild("Result2").FindChild("Btn_Next").gameObject.SetActive(false);
            m_UIResultClear.transform.FindChild("Result2").FindChild("Effect").gameObject.SetActive(false);
            m_UIResultClear.transform.FindChild("Result2").FindChild("Reward_Root").FindChild("Back_Layer1").FindChild("Successe1").gameObject.SetActive(false);
            m_UIResultClear.transform.FindChild("Result2").FindChild("Reward_Root").FindChild("Back_Layer1").FindChild("Successe2").gameObject.SetActive(false);
            m_UIResultClear.transform.FindChild("Result2").FindChild("Reward_Root").FindChild("Back_Layer1").FindChild("Successe3").gameObject.SetActive(false);

            // Loads the current bird's character prefab, Char_ followed by the bird's br_code_sid,
            // to show on the failure panel.
            int tmp = System.Convert.ToInt32( Character.GetInstance().BirdIndex );
            CBirdListInfoData birdItemData = GlobalGameData.GetInstance().GetBirdInfoBYSID( tmp.ToString() );

            GameObject Birds = ( GameObject )Resources.Load("Bird/Character/Char_" + birdItemData.br_code_sid );
            GameObject MyCharPos = m_UIResultClear.transform.FindChild("Result2").FindChild("MyCharacterPos").gameObject;

            // Removes any bird left from an earlier panel. Walking down from the last child keeps
            // the remaining indices valid, and Object.Destroy only takes effect at the end of the
            // frame.
            for ( int i = MyCharPos.transform.childCount-1; i >=0; --i ) 
            {
                GameObject tempObj = MyCharPos.transform.GetChild(i).gameObject;
                GameObject.Destroy( tempObj );
            }

            // The copy is parented to MyCharacterPos, placed at local z -0.5 with unit scale and
            // moved to CharacterLayer. The controller then gets it as AniObject with m_bSpawn
            // false.
            GameObject Bird = ( GameObject )Object.Instantiate(Birds);
            Bird.transform.parent = MyCharPos.transform;
            Bird.transform.localPosition = new Vector3( 0.0f, 0.0f, -0.5f );
            Bird.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
            Bird.layer = LayerMask.NameToLayer( "CharacterLayer" );
            GlobalGameData.GetInstance().IngameState = eIngameState.eIngameState_Result;
            MyCharPos.GetComponent<cCharacterController>().AniObject = Bird;
            MyCharPos.GetComponent<cCharacterController>().m_bSpawn = false;
        }

        // 리뷰
        if ( info.m_sReviewUrl != null && info.m_sReviewUrl != string.Empty )
        {
            // A non-empty review URL from the mission info is copied into the global review
            // fields. The success path of Initialize clears these fields before the request.
            GlobalGameData.GetInstance().m_bGotoReview = true;
            GlobalGameData.GetInstance().m_sReviewUrl = info.m_sReviewUrl;
            GlobalGameData.GetInstance().m_sReviewDesc = info.m_sReviewDesc;
            GlobalGameData.GetInstance().m_sReviewCode = info.m_sReviewCode;
        }

        m_bOpenResult = true;
        m_UINetworkWaiting.SetActive( false );
    }

    /// <summary>
    /// Leaves the result screen. Night mode resets the night state and goes to the wait room. Day
    /// mode hides the score panel, then opens the baby reward or the rank change panel when the
    /// server data qualifies, and otherwise goes to the wait room.
    /// </summary>
    public void CloseResult()
    {
        if( GlobalGameData.GetInstance().bNight )
        {
            GlobalGameData.GetInstance().bNight = false;
            // Clearing bNight and resetting the index to 0 make the next run start in day mode.
            // bOpenMission is raised for the wait room.
            GlobalGameData.GetInstance().iNightMapIndex = 0;
            m_UIResultWindowBgMain.SetActive(false);

            m_UIResultClear.SetActive(false);

            GlobalGameData.GetInstance().bOpenMission = true;
            m_bOpenResult = false;
            SceneManager.GetInstance().NextScene = "Scene_WaitRoom";
        }
        else
        {

            m_UIResultWindowBgMain.SetActive(false);
            m_UIResultScore.SetActive(false);

            // 애기 새 뽑았을경우!
            int FaceCount = 0;
            // Counts the birds whose "all" value equals their "cnt" value, compared as strings.
            // The baby reward opens only when all three match.
            if ( m_ResultInfo.BIRD_DATA.pl_bird1_all == m_ResultInfo.BIRD_DATA.pl_bird1_cnt )
            {
                FaceCount++;
            }

            if ( m_ResultInfo.BIRD_DATA.pl_bird2_all == m_ResultInfo.BIRD_DATA.pl_bird2_cnt )
            {
                FaceCount++;
            }

            if ( m_ResultInfo.BIRD_DATA.pl_bird3_all == m_ResultInfo.BIRD_DATA.pl_bird3_cnt )
            {
                FaceCount++;
            }

            if ( FaceCount == 3 )
            {
                OpenBabyReward();
            }
            else
            {
                // The rank change panel opens only when pl_rank_change is positive and lower than
                // pl_rank, for example 7 and 5. The cases 5 and 7, equal values, or a change of 0
                // go to the wait room. Convert.ToInt32 turns a null string into 0 and throws on
                // non-numeric text.
                int tmpRank = System.Convert.ToInt32( m_ResultInfo.RANK_DATA.pl_rank );
                int tmpRankChange = System.Convert.ToInt32( m_ResultInfo.RANK_DATA.pl_rank_change );
                // RankChange
                if ( tmpRank > tmpRankChange && tmpRankChange > 0 )
                {
                    OpenChangeRank();
                }
                else
                {
                    // Only this direct exit to the wait room clears m_bOpenResult. The baby reward
                    // and rank change paths leave it set.
                    m_bOpenResult = false;
                    // 대기실로 보내줌.
                    SceneManager.GetInstance().NextScene = "Scene_WaitRoom";
                }
            }
        }
    }

    /// <summary>
    /// Shows the ranking panel. The first call after Initialize also asks the server for the
    /// ranking, but only in day mode. Later calls just show the panel again with whatever rows it
    /// already holds.
    /// </summary>
    public void OpenBoast()
    {
        if( !m_bSendRanking )
        {
            m_bSendRanking = true;
            m_UIResultRankMain.SetActive( true );
            if ( !GlobalGameData.GetInstance().bNight )
            {
                cGameNetwork.GetInstance().Ranking();
            }
        }
        else
        {
            m_UIResultRankMain.SetActive( true );
        }
    }

    /// <summary>
    /// Fills a recycled scroll row. arr[0] is the row GameObject and arr[1] is its list index.
    /// Returns false once the index passes the end of m_lRankingList, so the caller can stop.
    /// </summary>
    public bool UpdateScrollBoastList( ArrayList arr )
    {
        GameObject obj = (GameObject)arr[0];
        int idx = (int)arr[1];
        Debug.Log(idx);
        
        if( idx >= GlobalGameData.GetInstance().m_lRankingList.Count )
            return false;
        
        obj.GetComponent<ResultRankingInfo>().m_RankingInfo = GlobalGameData.GetInstance().m_lRankingList[idx];
                
        obj.gameObject.transform.FindChild("name").GetComponent<UILabel>().text = GlobalGameData.GetInstance().m_lRankingList[idx].m_sName;
        obj.gameObject.transform.FindChild("score").GetComponent<UILabel>().text = string.Format("{0:n0}", GlobalGameData.GetInstance().m_lRankingList[idx].m_sScore);
        
        // Recycled rows use ReLoadImage, while the rows freshly built in SetRankingList and
        // AddBoastList use SetImagePath.
        ImageLoader sImageLoader = obj.gameObject.transform.FindChild("UserPhoto").gameObject.GetComponent<ImageLoader>();
        sImageLoader.ReLoadImage( GlobalGameData.GetInstance().m_lRankingList[idx].m_sUrl, string.Empty, 64, 64, true);
        
        // The rank display uses one of three children. Ranks below 4 use the sprite named num plus
        // the rank, so 2 gives num2. Ranks 4 to 99 use the rank_num2 label and ranks of 100 and
        // above use the rank_num3 label, each showing the raw m_sRanking text.
        int tmpRanking = System.Convert.ToInt32( GlobalGameData.GetInstance().m_lRankingList[idx].m_sRanking );
        if( tmpRanking < 4 )
        {
            obj.gameObject.transform.FindChild("rank_num1").gameObject.SetActive( true );
            obj.gameObject.transform.FindChild("rank_num1").gameObject.GetComponent<UISprite>().spriteName = "num" + tmpRanking;
            obj.gameObject.transform.FindChild("rank_num2").gameObject.SetActive( false );
            obj.gameObject.transform.FindChild("rank_num3").gameObject.SetActive( false );
        }
        else
        {
            obj.gameObject.transform.FindChild("rank_num1").gameObject.SetActive( false );
            if( tmpRanking < 100 )
            {
                obj.gameObject.transform.FindChild("rank_num2").gameObject.SetActive( true );
                obj.gameObject.transform.FindChild("rank_num2").gameObject.GetComponent<UILabel>().text = GlobalGameData.GetInstance().m_lRankingList[idx].m_sRanking;
                obj.gameObject.transform.FindChild("rank_num3").gameObject.SetActive( false );
            }
            else
            {
                obj.gameObject.transform.FindChild("rank_num2").gameObject.SetActive( false );
                obj.gameObject.transform.FindChild("rank_num3").gameObject.SetActive( true );
                obj.gameObject.transform.FindChild("rank_num3").gameObject.GetComponent<UILabel>().text = GlobalGameData.GetInstance().m_lRankingList[idx].m_sRanking;
            }
        }

        // Boast button rules: the button is hidden on the player's own row and on rows whose
        // message or gift flag is "Y". Otherwise it is shown when m_sSendBoast is null or "N", and
        // hidden for any other value, such as the "Y" set by RecvSendBoast. Each access first
        // checks that the child exists.
        if( Character.GetInstance().m_stCharacterInfo.m_sSID.ToString() == GlobalGameData.GetInstance().m_lRankingList[idx].m_sSID.ToString() )
        {
            if( obj.transform.FindChild("Btn_Boast") != null && obj.transform.FindChild("Btn_Boast").gameObject != null )
            {
                obj.transform.FindChild("Btn_Boast").gameObject.SetActive( false );
            }
        }
        else if( GlobalGameData.GetInstance().m_lRankingList[idx].m_sMsgBlock == "Y" || GlobalGameData.GetInstance().m_lRankingList[idx].m_sGiftBlock == "Y" )
        {
            if( obj.transform.FindChild("Btn_Boast") != null && obj.transform.FindChild("Btn_Boast").gameObject != null )
            {
                obj.transform.FindChild("Btn_Boast").gameObject.SetActive( false );
            }
        }
        else
        {
            if( GlobalGameData.GetInstance().m_lRankingList[idx].m_sSendBoast == null )
            {
                if( obj.transform.FindChild("Btn_Boast") != null && obj.transform.FindChild("Btn_Boast").gameObject != null )
                {
                    // NULL 일때 보냄.
                    obj.transform.FindChild("Btn_Boast").gameObject.SetActive( true );
                }
            }
            else if( GlobalGameData.GetInstance().m_lRankingList[idx].m_sSendBoast == "N" )
            {
                if( obj.transform.FindChild("Btn_Boast") != null && obj.transform.FindChild("Btn_Boast").gameObject != null )
                {
                    obj.transform.FindChild("Btn_Boast").gameObject.SetActive( true );
                }
            }
            else
            {
                if( obj.transform.FindChild("Btn_Boast") != null && obj.transform.FindChild("Btn_Boast").gameObject != null )
                {
                    obj.transform.FindChild("Btn_Boast").gameObject.SetActive( false );
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Builds the first page of ranking rows from the global list. control.Init receives the total
    /// count, then up to m_iViewCount rows are created under the grid, fewer when the list is
    /// shorter. m_iRankingAddCount ends equal to the number of rows built, so AddBoastList
    /// continues at the right entry.
    /// </summary>
    public void SetRankingList()
    {
        m_iRankingAddCount = 0;
        int count = GlobalGameData.GetInstance().m_lRankingList.Count;
        cUIScrollViewController control = m_UIResultRankMain.transform.FindChild("Camera").FindChild("Anchor").FindChild("ResultRank").FindChild("List").gameObject.GetComponent<cUIScrollViewController>();
        GameObject UIList = m_UIResultRankMain.transform.FindChild("Camera").FindChild("Anchor").FindChild("ResultRank").FindChild("List").FindChild("Grid").gameObject;
        control.Init( count );
        Transform parentObject = null;
        
        parentObject = UIList.transform;
        
        for(int i = 0; i < control.m_iViewCount; i++)
        {
            
            if( i >= count )
            {
                // 랭킹 5명 미만일때 하드코딩..
                break;
            }
            
            // Each row is parented to the grid and given unit scale and zero position. UIGrid lays
            // the rows out when repositionNow is handled.
            GameObject obj = Object.Instantiate(control.m_oListObject) as GameObject;
            obj.transform.parent = parentObject;
            obj.transform.localScale = new Vector3(1, 1, 1);
            obj.transform.localPosition = new Vector3(0, 0, 0);

            if( m_iRankingAddCount >= GlobalGameData.GetInstance().m_lRankingList.Count )
            {
                m_iRankingAddCount++;
                continue;
            }

            // 이렇게 반드시 해주어야 한다.
            obj.GetComponent<ResultRankingInfo>().m_RankingInfo = GlobalGameData.GetInstance().m_lRankingList[m_iRankingAddCount];
                
            obj.gameObject.transform.FindChild("name").GetComponent<UILabel>().text = GlobalGameData.GetInstance().m_lRankingList[m_iRankingAddCount].m_sName;
            obj.gameObject.transform.FindChild("score").GetComponent<UILabel>().text = string.Format("{0:n0}", GlobalGameData.GetInstance().m_lRankingList[m_iRankingAddCount].m_sScore);

            ImageLoader sImageLoader = obj.gameObject.transform.FindChild("UserPhoto").gameObject.GetComponent<ImageLoader>();
            // Photos are loaded at 64 by 64 from the entry's URL.
            sImageLoader.SetImagePath( GlobalGameData.GetInstance().m_lRankingList[m_iRankingAddCount].m_sUrl, string.Empty, 64, 64, true);
            
            int tmpRanking = System.Convert.ToInt32( GlobalGameData.GetInstance().m_lRankingList[m_iRankingAddCount].m_sRanking );
            if( tmpRanking < 4 )
            {
                obj.gameObject.transform.FindChild("rank_num1").gameObject.SetActive( true );
                obj.gameObject.transform.FindChild("rank_num1").gameObject.GetComponent<UISprite>().spriteName = "num" + tmpRanking;
                obj.gameObject.transform.FindChild("rank_num2").gameObject.SetActive( false );
                obj.gameObject.transform.FindChild("rank_num3").gameObject.SetActive( false );
            }
            else
            {
                obj.gameObject.transform.FindChild("rank_num1").gameObject.SetActive( false );
                if( tmpRanking < 100 )
                {
                    obj.gameObject.transform.FindChild("rank_num2").gameObject.SetActive( true );
                    obj.gameObject.transform.FindChild("rank_num2").gameObject.GetComponent<UILabel>().text = GlobalGameData.GetInstance().m_lRankingList[m_iRankingAddCount].m_sRanking;
                    obj.gameObject.transform.FindChild("rank_num3").gameObject.SetActive( false );
                }
                else
                {
                    obj.gameObject.transform.FindChild("rank_num2").gameObject.SetActive( false );
                    obj.gameObject.transform.FindChild("rank_num3").gameObject.SetActive( true );
                    obj.gameObject.transform.FindChild("rank_num3").gameObject.GetComponent<UILabel>().text = GlobalGameData.GetInstance().m_lRankingList[m_iRankingAddCount].m_sRanking;
                }
            }

            // Same boast button rules as in UpdateScrollBoastList.
            if( Character.GetInstance().m_stCharacterInfo.m_sSID.ToString() == GlobalGameData.GetInstance().m_lRankingList[m_iRankingAddCount].m_sSID.ToString() )
            {
                if( obj.transform.FindChild("Btn_Boast") != null && obj.transform.FindChild("Btn_Boast").gameObject != null )
                {
                    obj.transform.FindChild("Btn_Boast").gameObject.SetActive( false );
                }
            }

            else if( GlobalGameData.GetInstance().m_lRankingList[m_iRankingAddCount].m_sMsgBlock == "Y" || GlobalGameData.GetInstance().m_lRankingList[m_iRankingAddCount].m_sGiftBlock == "Y" )
            {
                if( obj.transform.FindChild("Btn_Boast") != null && obj.transform.FindChild("Btn_Boast").gameObject != null )
                {
                    obj.transform.FindChild("Btn_Boast").gameObject.SetActive( false );
                }
            }
            else
            {
                if( GlobalGameData.GetInstance().m_lRankingList[m_iRankingAddCount].m_sSendBoast == null )
                {
                    if( obj.transform.FindChild("Btn_Boast") != null && obj.transform.FindChild("Btn_Boast").gameObject != null )
                    {
                        obj.transform.FindChild("Btn_Boast").gameObject.SetActive( true );
                    }
                }
                else if( GlobalGameData.GetInstance().m_lRankingList[m_iRankingAddCount].m_sSendBoast == "N" )
                {
                    if( obj.transform.FindChild("Btn_Boast") != null && obj.transform.FindChild("Btn_Boast").gameObject != null )
                    {
                        obj.transform.FindChild("Btn_Boast").gameObject.SetActive( true );
                    }
                }
                else
                {
                    if( obj.transform.FindChild("Btn_Boast") != null && obj.transform.FindChild("Btn_Boast").gameObject != null )
                    {
                        obj.transform.FindChild("Btn_Boast").gameObject.SetActive( false );
                    }
                }
            }

            m_iRankingAddCount++;
        }

        // Asks UIGrid to lay the rows out again on its next update.
        UIList.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// Appends the next page of up to five ranking rows after the rows already built, replacing the
    /// trailing placeholder row. Example with 12 entries and 5 shown: the first call adds entries 5
    /// to 9 plus a new placeholder. The next call removes that placeholder, adds entries 10 and 11,
    /// and stops at 12 without adding one.
    /// </summary>
    public void AddBoastList()
    {
        GameObject UIObject = null;

        if( Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.Android )
        {
            UIObject = (GameObject)Resources.Load("Prefabs/Ui/List/ResultRank_FriendList");
        }
        else
        {
            UIObject = (GameObject)Resources.Load("Prefabs/Ui/List/ResultRank_FriendList");
        }

        bool bAddBottomUIView = false;
        GameObject UIList = m_UIResultRankMain.transform.FindChild("Camera").FindChild("Anchor").FindChild("ResultRank").FindChild("List").FindChild("Grid").gameObject;
        
        // The grid's last child is removed before the new rows go in. It is detached first because
        // GameObject.Destroy only takes effect at the end of the frame, and a child that is still
        // parented would be laid out with the new rows.
        Transform dummyTransform = UIList.transform.GetChild(UIList.transform.childCount-1);
        dummyTransform.parent = null;
        GameObject.Destroy( dummyTransform.gameObject ); 
        dummyTransform = null;

        int MAX = GlobalGameData.GetInstance().m_lRankingList.Count;
        
        // Both counters advance together, but break skips the increment. So m_iRankingAddCount
        // stays at the list count once the list runs out.
        for(int i=0; i<5; ++m_iRankingAddCount, ++i)
        {
            // Running out sets bAddBottomUIView, so no placeholder follows the last real row. If
            // exactly five rows remain, the loop ends without break and a placeholder is still
            // added. The next call removes it and finds nothing more.
            if( m_iRankingAddCount >= MAX )
            {
                bAddBottomUIView = true;
                break;
            }
            
            GameObject obj = Object.Instantiate(UIObject) as GameObject;
            obj.transform.parent = UIList.transform;
            obj.transform.localScale = new Vector3( 1, 1, 1);
            obj.transform.localPosition = new Vector3(0, 0, 0);
            obj.GetComponent<ResultRankingInfo>().m_RankingInfo = GlobalGameData.GetInstance().m_lRankingList[m_iRankingAddCount];
            
            obj.gameObject.transform.FindChild("name").GetComponent<UILabel>().text = GlobalGameData.GetInstance().m_lRankingList[m_iRankingAddCount].m_sName;
            obj.gameObject.transform.FindChild("score").GetComponent<UILabel>().text = string.Format("{0:n0}", GlobalGameData.GetInstance().m_lRankingList[m_iRankingAddCount].m_sScore);
            
            ImageLoader sImageLoader = obj.gameObject.transform.FindChild("UserPhoto").gameObject.GetComponent<ImageLoader>();
            sImageLoader.SetImagePath( GlobalGameData.GetInstance().m_lRankingList[m_iRankingAddCount].m_sUrl, string.Empty, 64, 64, true);
            
            int tmpRanking = System.Convert.ToInt32( GlobalGameData.GetInstance().m_lRankingList[m_iRankingAddCount].m_sRanking );
            if( tmpRanking < 4 )
            {
                obj.gameObject.transform.FindChild("rank_num1").gameObject.SetActive( true );
                obj.gameObject.transform.FindChild("rank_num1").gameObject.GetComponent<UISprite>().spriteName = "num" + tmpRanking;
                obj.gameObject.transform.FindChild("rank_num2").gameObject.SetActive( false );
                obj.gameObject.transform.FindChild("rank_num3").gameObject.SetActive( false );
            }
            else
            {
                obj.gameObject.transform.FindChild("rank_num1").gameObject.SetActive( false );
                if( tmpRanking < 100 )
                {
                    obj.gameObject.transform.FindChild("rank_num2").gameObject.SetActive( true );
                    obj.gameObject.transform.FindChild("rank_num2").gameObject.GetComponent<UILabel>().text = GlobalGameData.GetInstance().m_lRankingList[m_iRankingAddCount].m_sRanking;
                    obj.gameObject.transform.FindChild("rank_num3").gameObject.SetActive( false );
                }
                else
                {
                    obj.gameObject.transform.FindChild("rank_num2").gameObject.SetActive( false );
                    obj.gameObject.transform.FindChild("rank_num3").gameObject.SetActive( true );
                    obj.gameObject.transform.FindChild("rank_num3").gameObject.GetComponent<UILabel>().text = GlobalGameData.GetInstance().m_lRankingList[m_iRankingAddCount].m_sRanking;
                }
            }

            // This only hides the boast button, for the player's own row or a blocked row.
            // Otherwise the button keeps the prefab's default state.
            if( Character.GetInstance().m_stCharacterInfo.m_sSID.ToString() == GlobalGameData.GetInstance().m_lRankingList[m_iRankingAddCount].m_sSID.ToString() )
            {
                if( obj.transform.FindChild("Btn_Boast") != null && obj.transform.FindChild("Btn_Boast").gameObject != null )
                {
                    obj.transform.FindChild("Btn_Boast").gameObject.SetActive( false );
                }
            }
            else if( GlobalGameData.GetInstance().m_lRankingList[m_iRankingAddCount].m_sMsgBlock == "Y" || GlobalGameData.GetInstance().m_lRankingList[m_iRankingAddCount].m_sGiftBlock == "Y" )
            {
                if( obj.transform.FindChild("Btn_Boast") != null && obj.transform.FindChild("Btn_Boast").gameObject != null )
                {
                    obj.transform.FindChild("Btn_Boast").gameObject.SetActive( false );
                }
            }
        }
        
        
        // Adds the trailing placeholder from zResultRankDummy at x 10000. The next AddBoastList
        // call removes it as the grid's last child.
        if( !bAddBottomUIView )
        {
            GameObject obj = Object.Instantiate( Resources.Load("Prefabs/Ui/List/zResultRankDummy") ) as GameObject;
            obj.transform.parent = UIList.transform;
            obj.transform.localScale = new Vector3(1, 1, 1);
            obj.transform.localPosition = new Vector3(10000, 0, 0); 
        }
        
        UIList.GetComponent<UIGrid>().repositionNow = true;
    }

    // 메시지 창 확인 얻기
    public void SendBoast( GameObject obj, stRankingInfo info )
    {
        // Remembers the button and target for the later callbacks, flags the pending boast, and
        // opens a type 1 notice with the friend's name followed by UI string 84.
        m_oTempBoastBtn = obj;
        m_stInviteFriend = info;
        m_bRequestBoast = true;

        string temp = m_stInviteFriend.m_sName + cStringTable.GetInstance().GetUIStringByIndex(84);
        OpenNotice(1, temp );
    }

    /// <summary>
    /// Runs after the player confirms. In the Windows editor it skips messaging and calls
    /// BoastScore at once. Otherwise, and only when bKakaoLogined is set, it sends a text message
    /// of strings 82 and 83 around the score and waits for the callbacks. When neither holds,
    /// nothing is sent.
    /// </summary>
    private void BoastConfirm()
    {
        if( Application.platform == RuntimePlatform.WindowsEditor )
        {
            cGameNetwork.GetInstance().BoastScore( m_stInviteFriend.m_sSID, Character.GetInstance().TotalGameScore.ToString(), Character.GetInstance().CoinScore.ToString() );
        }
        else if( GlobalGameData.GetInstance().bKakaoLogined )
        {
            string tmpMsg = cStringTable.GetInstance().GetUIStringByIndex(82) + Character.GetInstance().TotalGameScore.ToString() + cStringTable.GetInstance().GetUIStringByIndex(83);
            KakaoAPI.Instance.SendTextMessage( m_stInviteFriend.m_sID, tmpMsg, new KakaoResponseHandler.delegateSendMessageComplete(this.onSendMessageComplete), new KakaoResponseHandler.delegateSendMessageError(this.onSendMessageError));
        }
    }

    /// <summary>
    /// Hides the row's button once the message has gone out. The score is reported through
    /// BoastScore only if it beats the friend's stored best, for example 5000 against 4800, and not
    /// on a tie.
    /// </summary>
    void onSendMessageComplete()
    {
        m_oTempBoastBtn.SetActive( false );
        int BestScore = System.Convert.ToInt32( m_stInviteFriend.m_sScore );
        if( Character.GetInstance().TotalGameScore > BestScore )
        {
            cGameNetwork.GetInstance().BoastScore( m_stInviteFriend.m_sSID, Character.GetInstance().TotalGameScore.ToString(), Character.GetInstance().CoinScore.ToString() );
        }
    }
    /// <summary>
    /// Shows UI string 128 in a type 3 notice. The status and message arguments are not displayed.
    /// </summary>
    void onSendMessageError(string status, string message)
    {
        OpenNotice( 3, cStringTable.GetInstance().GetUIStringByIndex(128) );
    }
    /// <summary>
    /// Handles the server's boast reply. It hides and forgets the boast button, marks the matching
    /// ranking entry as boasted so rows rebuilt later hide its button, updates the coin total and
    /// shows the coin reward.
    /// </summary>
    public void RecvSendBoast( CBoastScoreInfoResultData data )
    {
        m_oTempBoastBtn.SetActive( false );
        m_oTempBoastBtn = null;
        for( int i=0;i<GlobalGameData.GetInstance().m_lRankingList.Count;i++)
        {
            // Entries are matched on member ID compared as strings, and only the first match is
            // updated.
            if( m_stInviteFriend.m_sMemberID.ToString() == GlobalGameData.GetInstance().m_lRankingList[i].m_sMemberID.ToString() )
            {
                // Read, change, write back. If stRankingInfo is a value type, the list indexer
                // returns a copy, so the change only sticks through the assignment back into the
                // list.
                stRankingInfo temp = GlobalGameData.GetInstance().m_lRankingList[i];
                temp.m_sSendBoast = "Y";
                GlobalGameData.GetInstance().m_lRankingList[i] = temp;
                break;
            }
        }
        
        // A null or "N" flag becomes "Y". Any other value is left as it is.
        if( m_stInviteFriend.m_sSendBoast == null )
        {
            m_stInviteFriend.m_sSendBoast = "Y";
        }
        else if( m_stInviteFriend.m_sSendBoast == "N" )
        {
            m_stInviteFriend.m_sSendBoast = "Y";
        }

        // The coin total is replaced by the server value. The reward amount is shown followed by
        // UI string 63.
        Character.GetInstance().m_stCharacterInfo.m_sCoInfo = data.pl_coin;
        string temp1 = data.reward_coin + cStringTable.GetInstance().GetUIStringByIndex(63);
        OpenNotice( 3, temp1);
    }

    /// <summary>
    /// Shows the server's error text in a type 3 notice.
    /// </summary>
    public void RecvSendBoastError( string msg )
    {
        OpenNotice( 3, msg );
    }

    /// <summary>
    /// Fills the rank change panel with two rows: the player at rank pl_rank_change, and the member
    /// from pl_rank_mbname one place below.
    /// </summary>
    public void OpenChangeRank()
    {
        SceneManager.GetInstance().PlayEffectSound( 38 );

        m_UIResultRankChange.SetActive(true);

        // 원본 순위
        int iOrigRank = System.Convert.ToInt32( m_ResultInfo.RANK_DATA.pl_rank_change );


        // Names are decrypted with aes only when bKakaoLogined is set. Otherwise they are shown as
        // stored.
        if( GlobalGameData.GetInstance().bKakaoLogined )
        {
            m_UIRank1LabelName.text = aes.AES_decrypt(Character.GetInstance().m_stCharacterInfo.m_sPlayerName, "AES_KEY_PLACEHOLDER");
        }
        else
        {
            m_UIRank1LabelName.text = Character.GetInstance().m_stCharacterInfo.m_sPlayerName;
        }
        // Player rank bands: below 4 sets the sprite to num plus the rank and hides the two label
        // objects. Ranks 4 to 10 use the Rank10 label and anything above 10 uses the Rank100
        // label. These bands differ from the list rows, which switch at 100.
        if( iOrigRank < 4 )
        {
            m_UIRank1LabelRank1.spriteName = "num" + iOrigRank;
            m_UIRank1Rank10.SetActive(false);
            m_UIRank1Rank100.SetActive(false);
        }
        else if( iOrigRank >= 4 && iOrigRank <= 10 )
        {
            m_UIRank1Rank1.SetActive(false);
            m_UIRank1Rank10.SetActive(true);
            m_UIRank1LabelRank10.text = m_ResultInfo.RANK_DATA.pl_rank_change;
            m_UIRank1Rank100.SetActive(false);
        }
        else
        {
            m_UIRank1Rank1.SetActive(false);
            m_UIRank1Rank10.SetActive(false);
            m_UIRank1Rank100.SetActive(true);
            m_UIRank1LabelRank100.text = m_ResultInfo.RANK_DATA.pl_rank_change;
        }

        m_UIRank1LabelScore.text = string.Format("{0:n0}", Character.GetInstance().TotalGameScore );
        m_UIRank1Photo.GetComponent<ImageLoader>().SetImagePath( Character.GetInstance().m_stCharacterInfo.m_sImgUrl, string.Empty, 64, 64, true);


        if( GlobalGameData.GetInstance().bKakaoLogined )
        {
            m_UIRank2LabelName.text = aes.AES_decrypt(m_ResultInfo.RANK_DATA.pl_rank_mbname,"AES_KEY_PLACEHOLDER");
        }
        else
        {
            m_UIRank2LabelName.text = m_ResultInfo.RANK_DATA.pl_rank_mbname;
        }
        // The other member is shown at iOrigRank + 1 with the same bands. A player at rank 3
        // therefore puts them at 4, in the Rank10 label.
        if( iOrigRank+1 < 4 )
        {
            m_UIRank2LabelRank1.spriteName = "num" + (iOrigRank+1);
            m_UIRank2Rank10.SetActive(false);
            m_UIRank2Rank100.SetActive(false);
        }
        else if( iOrigRank+1 >= 4 && iOrigRank+1 <= 10 )
        {
            m_UIRank2Rank1.SetActive(false);
            m_UIRank2Rank10.SetActive(true);
            m_UIRank2LabelRank10.text = (iOrigRank+1).ToString();
            m_UIRank2Rank100.SetActive(false);
        }
        else
        {
            m_UIRank2Rank1.SetActive(false);
            m_UIRank2Rank10.SetActive(false);
            m_UIRank2Rank100.SetActive(true);
            m_UIRank2LabelRank100.text = (iOrigRank+1).ToString();
        }

        // The member's image URL is decrypted in both login modes.
        m_UIRank2Photo.GetComponent<ImageLoader>().SetImagePath( aes.AES_decrypt(m_ResultInfo.RANK_DATA.pl_rank_mbimg,"AES_KEY_PLACEHOLDER"), string.Empty, 64, 64, true);

        // UI string 130 receives pl_rank minus pl_rank_change, so 7 and 5 give 2.
        int iDestRank = System.Convert.ToInt32( m_ResultInfo.RANK_DATA.pl_rank_change );
        int iWhowho = System.Convert.ToInt32( m_ResultInfo.RANK_DATA.pl_rank );
        string msg = string.Format( cStringTable.GetInstance().GetUIStringByIndex(130), ( iWhowho - iDestRank ).ToString() );
        m_UIRankLabelMent2.text = msg;
        m_UIRank2LabelScore.text = string.Format("{0:n0}", m_ResultInfo.RANK_DATA.pl_rank_mbscore );
    }

    /// <summary>
    /// Ends the rank change step by hiding the panel and its background, then switches to the wait
    /// room.
    /// </summary>
    public void CloseChangeRank()
    {
        m_UIResultWindowBgMain.SetActive( false );
        m_UIResultRankChange.SetActive(false);
        SceneManager.GetInstance().NextScene = "Scene_WaitRoom";
    }

    /// <summary>
    /// Hides the network waiting panel and shows the shared message box with an empty title and the
    /// given text.
    /// </summary>
    public void PopupMessageBox( string msg )
    {
        m_UINetworkWaiting.SetActive(false);
        m_UIMessageBox.m_UIMessageBoxMain.SetActive(true);
        m_UIMessageBox.m_UIMessageBoxMain.transform.FindChild("Label_Title").GetComponent<UILabel>().text = string.Empty;
        m_UIMessageBox.m_UIMessageBoxMain.transform.FindChild("Label_Message").GetComponent<UILabel>().text = msg;
    }

    public void CloseMessageBox()
    {
        m_UIMessageBox.m_UIMessageBoxMain.SetActive(false);
    }

    /// <summary>
    /// Replays the night map at iNightMapIndex. A failure does not advance that index, so it is the
    /// map just played. The map starts only when the character level is at least the map's
    /// nm_level; otherwise the notice with UI string 52 is shown.
    /// </summary>
    public void RetryMission()
    {
        GlobalGameData.GetInstance().m_TempCurNightMapID = GlobalGameData.GetInstance().iNightMapIndex;
        cNightInfoData iNightInfoData = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[(int)GlobalGameData.GetInstance().m_TempCurNightMapID];
        int iCharLv = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sLeInfo);
        int iMapLevel = System.Convert.ToInt32( iNightInfoData.nm_level );

        if( iCharLv >= iMapLevel )
        {
            // nm_image picks the stage: "1" gives 4, "2" gives 3 and "3" gives 5. Any other value
            // keeps the current m_iCurStage.
            if( iNightInfoData.nm_image == "1" )
            {
                GlobalGameData.GetInstance().m_iCurStage = 4;
            }
            else if( iNightInfoData.nm_image == "2" )
            {
                GlobalGameData.GetInstance().m_iCurStage = 3;
            }
            else if( iNightInfoData.nm_image == "3" )
            {
                GlobalGameData.GetInstance().m_iCurStage = 5;
            }

            // The night flag, index and map type are all set before StartGame_NightMap is called.
            GlobalGameData.GetInstance().bNight = true;
            GlobalGameData.GetInstance().iNightMapIndex = GlobalGameData.GetInstance().m_TempCurNightMapID;
            GlobalGameData.GetInstance().sNightMapType = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[(int)GlobalGameData.GetInstance().iNightMapIndex].nm_type;
            cGameNetwork.GetInstance().StartGame_NightMap();
        }
        else
        {
            UIResult.GetInstance().OpenNotice( 3, cStringTable.GetInstance().GetUIStringByIndex(52) );
        }
    }

    /// <summary>
    /// Starts the night map at iNightMapIndex, which OpenNightResult already advanced past the
    /// cleared map. Apart from the upper guard, it matches RetryMission.
    /// </summary>
    public void NextNightMission()
    {
        // Does nothing once iNightMapIndex + 1 reaches 43, that is, from index 42 up.
        if( GlobalGameData.GetInstance().iNightMapIndex + 1 >= 43 )
        {
            return;
        }

        GlobalGameData.GetInstance().m_TempCurNightMapID = GlobalGameData.GetInstance().iNightMapIndex;
        cNightInfoData iNightInfoData = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[(int)GlobalGameData.GetInstance().m_TempCurNightMapID];
        int iCharLv = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sLeInfo);
        int iMapLevel = System.Convert.ToInt32( iNightInfoData.nm_level );

        if( iCharLv >= iMapLevel )
        {
            if( iNightInfoData.nm_image == "1" )
            {
                GlobalGameData.GetInstance().m_iCurStage = 4;
            }
            else if( iNightInfoData.nm_image == "2" )
            {
                GlobalGameData.GetInstance().m_iCurStage = 3;
            }
            else if( iNightInfoData.nm_image == "3" )
            {
                GlobalGameData.GetInstance().m_iCurStage = 5;
            }

            GlobalGameData.GetInstance().bNight = true;
            GlobalGameData.GetInstance().iNightMapIndex = GlobalGameData.GetInstance().m_TempCurNightMapID;
            GlobalGameData.GetInstance().sNightMapType = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[(int)GlobalGameData.GetInstance().iNightMapIndex].nm_type;
            cGameNetwork.GetInstance().StartGame_NightMap();
        }
        else
        {
            UIResult.GetInstance().OpenNotice( 3, cStringTable.GetInstance().GetUIStringByIndex(52) );
        }
    }

    /// <summary>
    /// Shows the rescued baby bird: the sprite baby plus the target SID plus _1, its name, and up
    /// to three option lines. It records the bird as new in the global data and moves the
    /// character's target bird on to pl_bird_target_next.
    /// </summary>
    public void OpenBabyReward()
    {
        SceneManager.GetInstance().PlayEffectSound( 36 );
        m_UIBabyReward.m_UIBabyRewardMain.SetActive(true);

        string tmp = "baby" + m_ResultInfo.BIRD_DATA.pl_bird_target + "_1";
        m_UIBabyReward.m_UIBabySprite.spriteName = tmp;
        GlobalGameData.GetInstance().m_NewPetListUnique.Add(m_ResultInfo.BIRD_DATA.pl_bird_target);

        cBirdInfoData birdData = GlobalGameData.GetInstance().GetBirdInfoDataBySID( m_ResultInfo.BIRD_DATA.pl_bird_target );
        m_UIBabyReward.m_UIBabyRewardName.text = birdData.br_code_name;
        Character.GetInstance().m_stCharacterInfo.m_sTargetBirdID = m_ResultInfo.BIRD_DATA.pl_bird_target_next;

        string optionText = string.Empty;
        string optionValue = string.Empty;
        // Each option whose SID is not "0" adds one line. The value is fix * per / 100, so fix 20
        // and per 50 give 10, printed with two decimals as 10.00 followed by the unit. A zero
        // value prints nothing after the name. With an empty unit the line is name, space, value;
        // with a unit it is name, space, plus sign, value.
        if( birdData.br_code_pet_option1 != "0" )
        {
            cBirdOptionData optionData = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID( birdData.br_code_pet_option1 );
            
            string fixText = birdData.br_code_pet_option1_fix;
            float tmpValue = (float)System.Convert.ToDouble( fixText );
            float tmpPerValue = (float)System.Convert.ToDouble( optionData.br_option_per );
            tmpValue = ( tmpValue * tmpPerValue / 100.0f );
            
            if( tmpValue != 0.0f )
            {
                optionValue = string.Format("{0:F2}", tmpValue) + optionData.br_option_unit;
            }
            else
            {
                optionValue = string.Empty;
            }
            
            if( optionData.br_option_unit == string.Empty )
            {
                if( optionValue == "0" )
                {
                    optionText = optionData.br_option_name_ko + "\n";                    
                }
                else
                {
                    optionText = optionData.br_option_name_ko + " " + optionValue + "\n";
                }
            }
            else
            {
                optionText = optionData.br_option_name_ko + " +" + optionValue + "\n";
            }
        }

        // Same computation as option 1, but the line is appended to optionText.
        if( birdData.br_code_pet_option2 != "0" )
        {
            optionValue = string.Empty;
            cBirdOptionData optionData = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID( birdData.br_code_pet_option2 );
            
            string fixText = birdData.br_code_pet_option2_fix;
            float value = (float)System.Convert.ToDouble( fixText );
            float PerValue = (float)System.Convert.ToDouble( optionData.br_option_per );
            value = ( value * PerValue / 100.0f );
            
            if( value != 0.0f )
            {
                optionValue = string.Format("{0:F2}", value) + optionData.br_option_unit;
            }
            else
            {
                optionValue = string.Empty;
            }
            
            if( optionData.br_option_unit == string.Empty )
            {
                if( optionValue == "0" )
                {
                    optionText = optionText + optionData.br_option_name_ko + "\n";                    
                }
                else
                {
                    string strTemp = optionText;
                    optionText = strTemp + optionData.br_option_name_ko + " " + optionValue + "\n";
                }
            }
            else
            {
                string strTemp = optionText;
                optionText = strTemp + optionData.br_option_name_ko + " +" + optionValue + "\n";
            }
        }

        // Third option, built and appended the same way.
        if( birdData.br_code_pet_option3 != "0" )
        {
            optionValue = string.Empty;
            cBirdOptionData optionData = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID( birdData.br_code_pet_option3 );
            
            string fixText = birdData.br_code_pet_option3_fix;
            float value = (float)System.Convert.ToDouble( fixText );
            float PerValue = (float)System.Convert.ToDouble( optionData.br_option_per );
            value = ( value * PerValue / 100.0f );
            if( value != 0.0f )
            {
                optionValue = string.Format("{0:F2}", value) + optionData.br_option_unit;
            }
            else
            {
                optionValue = string.Empty;
            }
            if( optionData.br_option_unit == string.Empty )
            {
                if( optionValue == "0" )
                {
                    optionText = optionText + optionData.br_option_name_ko + "\n";                    
                }
                else
                {
                    string strTemp = optionText;
                    optionText = strTemp + optionData.br_option_name_ko + " " + optionValue + "\n";
                }
            }
            else
            {
                string strTemp = optionText;
                optionText = strTemp + optionData.br_option_name_ko + " +" + optionValue + "\n";
            }
        }
        m_UIBabyReward.m_UIBabyRewardOption.text = optionText;

        string grade = string.Empty;
        // The grade sprite is always icon_class_d.
        grade = "icon_class_d";

        m_UIBabyReward.m_UIBabyRewardMain.transform.FindChild("Class_A").gameObject.GetComponent<UISprite>().spriteName = grade;

        // Global flags record the new baby's SID for code outside this class.
        GlobalGameData.GetInstance().bNewBaby = true;
        GlobalGameData.GetInstance().sNewBaby = m_ResultInfo.BIRD_DATA.pl_bird_target;
    }

    /// <summary>
    /// Hides the reward popup and then makes the same rank change check as CloseResult.
    /// </summary>
    public void CloseReward()
    {
        m_UIBabyReward.m_UIBabyRewardMain.SetActive(false);

        int tmpRank = System.Convert.ToInt32( m_ResultInfo.RANK_DATA.pl_rank );
        int tmpRankChange = System.Convert.ToInt32( m_ResultInfo.RANK_DATA.pl_rank_change );

        // RankChange
        if ( tmpRank > tmpRankChange && tmpRankChange > 0 )
        {
            OpenChangeRank();
        }
        else
        {
            m_bOpenResult = false;
            SceneManager.GetInstance().NextScene = "Scene_WaitRoom";
        }
    }

    // 애기구출 그룹 셋팅.
    private void SetBabyInfo()
    {
        // In day mode, fills the three rescue slots. A slot whose m_sNeedPetIDn is "0" is hidden.
        // Otherwise it shows the sprite baby plus the ID plus _1 and a progress label of cnt plus
        // count over all, so 2 + 1 with all "5" gives 3/5. Night mode hides the whole rescue
        // panel.
        int iPetID = 0;
        string PetSpriteName = string.Empty;
        // Found by name, so Panel_Rescue must be active at this point. Nothing here re-enables a
        // slot that an earlier call hid.
        GameObject tempResult = GameObject.Find("Panel_Rescue");
        if ( !GlobalGameData.GetInstance().bNight )
        {
            if( Character.GetInstance().m_stCharacterInfo.m_sNeedPetID1 != "0" )
            {
                iPetID = System.Convert.ToInt32( Character.GetInstance().m_stCharacterInfo.m_sNeedPetID1 );
                PetSpriteName = "baby" + iPetID + "_1";
                tempResult.transform.FindChild("Rescue1").FindChild("Sprite_Baby").gameObject.GetComponent<UISprite>().spriteName = PetSpriteName;
                int tmpCount = System.Convert.ToInt32( Character.GetInstance().m_stCharacterInfo.m_sTargetBird1Cnt ) + System.Convert.ToInt32( Character.GetInstance().m_stCharacterInfo.m_sTargetPetCount1 );
                string tmpString = tmpCount.ToString() + "/" + Character.GetInstance().m_stCharacterInfo.m_sTargetPetAllCount1;
                tempResult.transform.FindChild("Rescue1").FindChild("Label_Rescue").gameObject.GetComponent<UILabel>().text = tmpString;
            }
            else
            {
                tempResult.transform.FindChild("Rescue1").gameObject.SetActive( false );
            }
            if( Character.GetInstance().m_stCharacterInfo.m_sNeedPetID2 != "0" )
            {
                iPetID = System.Convert.ToInt32( Character.GetInstance().m_stCharacterInfo.m_sNeedPetID2 );
                PetSpriteName = "baby" + iPetID + "_1";
                tempResult.transform.FindChild("Rescue2").FindChild("Sprite_Baby").gameObject.GetComponent<UISprite>().spriteName = PetSpriteName;
                int tmpCount = System.Convert.ToInt32( Character.GetInstance().m_stCharacterInfo.m_sTargetBird2Cnt ) + System.Convert.ToInt32( Character.GetInstance().m_stCharacterInfo.m_sTargetPetCount2 );
                string tmpString = tmpCount.ToString() + "/" + Character.GetInstance().m_stCharacterInfo.m_sTargetPetAllCount2;
                tempResult.transform.FindChild("Rescue2").FindChild("Label_Rescue").gameObject.GetComponent<UILabel>().text = tmpString;
            }
            else
            {
                tempResult.transform.FindChild("Rescue2").gameObject.SetActive( false );
            }
            if( Character.GetInstance().m_stCharacterInfo.m_sNeedPetID3 != "0" )
            {
                iPetID = System.Convert.ToInt32( Character.GetInstance().m_stCharacterInfo.m_sNeedPetID3 );
                PetSpriteName = "baby" + iPetID + "_1";
                tempResult.transform.FindChild("Rescue3").FindChild("Sprite_Baby").gameObject.GetComponent<UISprite>().spriteName = PetSpriteName;
                int tmpCount = System.Convert.ToInt32( Character.GetInstance().m_stCharacterInfo.m_sTargetBird3Cnt ) + System.Convert.ToInt32( Character.GetInstance().m_stCharacterInfo.m_sTargetPetCount3 );
                string tmpString = tmpCount.ToString() + "/" + Character.GetInstance().m_stCharacterInfo.m_sTargetPetAllCount3;
                tempResult.transform.FindChild("Rescue3").FindChild("Label_Rescue").gameObject.GetComponent<UILabel>().text = tmpString;
            }
            else
            {
                tempResult.transform.FindChild("Rescue3").gameObject.SetActive( false );
            }
            
        }
        else
        {
            tempResult.SetActive( false );
        }


    }

    /// <summary>
    /// Casts the int to eNoticeType and shows one set of buttons per type. Confirm shows Confirm
    /// and Cancel, OK shows only OK, and Close shows only Close. A value that matches none leaves
    /// the buttons as a previous call set them. Callers here pass 1 for the boast confirmation and
    /// 3 for messages.
    /// </summary>
    public void OpenNotice( int type, string msg )
    {
        eNoticeType temp = (eNoticeType)type;

        m_UIResultNotice.m_UINoticeMain.SetActive(true);
        // Also hides the network waiting panel so it does not cover the notice.
        m_UINetworkWaiting.SetActive( false );

        switch( temp )
        {
        case eNoticeType.eNoticeType_Confirm:
            {
                m_UIResultNotice.m_UINoticeConfirmBtn.SetActive( true );
                m_UIResultNotice.m_UINoticeCancelBtn.SetActive( true );
                m_UIResultNotice.m_UINoticeOKBtn.SetActive( false );
                m_UIResultNotice.m_UINoticeCloseBtn.SetActive( false );

            }break;
        case eNoticeType.eNoticeType_OK:
            {
                m_UIResultNotice.m_UINoticeConfirmBtn.SetActive( false );
                m_UIResultNotice.m_UINoticeCancelBtn.SetActive( false );
                m_UIResultNotice.m_UINoticeCloseBtn.SetActive( false );
                m_UIResultNotice.m_UINoticeOKBtn.SetActive( true );
                
            }break;
        case eNoticeType.eNoticeType_Close:
            {
                m_UIResultNotice.m_UINoticeConfirmBtn.SetActive( false );
                m_UIResultNotice.m_UINoticeCancelBtn.SetActive( false );
                m_UIResultNotice.m_UINoticeOKBtn.SetActive( false );
                m_UIResultNotice.m_UINoticeCloseBtn.SetActive( true );
                
            }break;
        }

        m_UIResultNotice.m_UIMessageLabel.text = msg;
    }

    /// <summary>
    /// Closing, cancelling and OK all just hide the notice. Only ConfirmNotice has follow-up work.
    /// </summary>
    public void CloseNotice()
    {
        m_UIResultNotice.m_UINoticeMain.SetActive(false);
    }

    public void CancelNotice()
    {
        m_UIResultNotice.m_UINoticeMain.SetActive(false);
    }

    /// <summary>
    /// The flag is cleared before BoastConfirm runs, so confirming some later notice does not send
    /// the boast again.
    /// </summary>
    public void ConfirmNotice()
    {
        m_UIResultNotice.m_UINoticeMain.SetActive(false);
        if( m_bRequestBoast )
        {
            m_bRequestBoast = false;
            BoastConfirm();
        }
    }

    public void OkNotice()
    {
        m_UIResultNotice.m_UINoticeMain.SetActive(false);
    }

    /// <summary>
    /// Hides the ranking panel and drops any pending boast confirmation.
    /// </summary>
    public void CloseBoast()
    {
        m_bRequestBoast = false;
        m_UIResultRankMain.SetActive(false);
    }

    /// <summary>
    /// Undoes the level-up state set by ResultNextStep2 and hides its effect. The global bLevelup
    /// is left set.
    /// </summary>
    public void ResetLevelUpEffect()
    {
        m_bLevelUp = false;
        m_fLevelUp = 0.0f;
        m_UIResultScore.transform.FindChild("Result1").FindChild("Effect_LevelUp").gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows night map errors in a type 3 notice.
    /// </summary>
    public void RecvNightMapError( string msg )
    {
        OpenNotice(3, msg);
    }

}
