/*
 * Acts as the client-side gateway for every game server call. Each request method copies the
 * current session (member ID, player SID, login time taken from m_sServerTime, and auth key) from
 * Character.GetInstance().m_stCharacterInfo into a request object, then passes it to
 * Server.GetInstance() together with a matching OnComplete callback. Each callback parses the JSON
 * reply through InternetData.GetJsonData and logs when parsing yields null. On RESULT "SUCCESS" it
 * applies the data to Character, GlobalGameData or the current scene's UI; otherwise it shows or
 * logs ERROR_CODE and ERROR_DESC. The session must be built first: Register chains into Login,
 * OnCompleteLogin stores member ID, server time and auth key and calls PlayerInfo, and
 * OnCompletePlayerInfo stores the player SID and picks the first scene. Game runs pair a start
 * call, which stores an update token, with a result call that sends that token back, while
 * m_bSendStartGame and m_bSendAutoFly block repeated start requests.
 */
using System.Net.Sockets;
using UnityEngine;
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class cGameNetwork
{
    /// <summary>
    /// Cipher instance used only by OnCompleteLogin, to decrypt the profile image URL when
    /// bKakaoLogined is set. Because callers reach this class through the shared instance, one
    /// cipher object serves the whole session.
    /// </summary>
    private AES256Cipher aes = new AES256Cipher();

    /// <summary>
    /// The constructor is public and does no work, so callers may build extra instances. All of
    /// them would read and write the same Character, GlobalGameData and Server singletons; only the
    /// aes field is per instance.
    /// </summary>
    public cGameNetwork()
    {
    }

    /// <summary>
    /// Holds the lazily created shared instance. It stays null until the first GetInstance call and
    /// is never reset by this class.
    /// </summary>
    private static cGameNetwork _instance = null;
    /// <summary>
    /// Returns the shared instance and creates it on the first call; every later call returns that
    /// same object. The callbacks handed to Server are bound to the instance that made the request,
    /// so using GetInstance keeps requests and replies on one object.
    /// </summary>
    public static cGameNetwork GetInstance() {
        if (_instance == null)
        {
            _instance = new cGameNetwork();
        }
        return _instance;
    }

    #region Login
    /// <summary>
    /// Builds a login request for member sID and sends it; the reply is handled by OnCompleteLogin.
    /// bGuest true selects Server.LOGIN_TYPE_INTERNAL and false selects LOGIN_TYPE_EXTERNAL, so the
    /// automatic login after Register always uses the internal type.
    /// </summary>
    public void Login(string sID, bool bGuest)
    {
        CLoginInfo login = new CLoginInfo();

        login.m_strMemberID = sID;
        login.m_nGroupID = (1).ToString();
        // The password is not typed by the user. It is the MD5 that Protocol.GetMD5 computes over
        // the member ID with a fixed suffix appended, so the same sID always yields the same
        // password. Register derives it the same way, which the login that follows registration
        // relies on.
        login.m_strPassword = new Protocol().GetMD5(login.m_strMemberID + "<PASSWORD_SALT_PLACEHOLDER>");
        login.m_nLoginType = bGuest ? Server.LOGIN_TYPE_INTERNAL : Server.LOGIN_TYPE_EXTERNAL;
        login.m_nOS = (1).ToString();
        // Sends the app version constant with the login; the server's version information comes
        // back in VERSION_DATA and is stored by OnCompleteLogin.
        login.m_nVersion = Server.APP_VERSION;

        // This call only queues the request. Control returns at once, the log line runs before any
        // reply exists, and the outcome is handled later in OnCompleteLogin.
        Server.GetInstance().Login(login, OnCompleteLogin);
        Debug.Log("Send Login");
        return;
    }

    /// <summary>
    /// Handles the login reply. On success it stores the session identity that every later request
    /// copies (m_sMemberID, m_sServerTime, m_sAuthKey) and then chains to PlayerInfo, so that the
    /// player SID and profile load next. On failure it either asks for a relogin or shows the
    /// disconnect message.
    /// </summary>
    public void OnCompleteLogin(string strJSON)
    {
        // GetJsonData returns null when the text cannot be parsed into CLoginInfoResult. That case
        // is only logged, so no UI is told and the login chain simply stops.
        CLoginInfoResult stResult = InternetData.GetInstance().GetJsonData<CLoginInfoResult>(strJSON);

        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            Character.GetInstance().m_stCharacterInfo.m_sUniqueID = stResult.DATA.MEMBER_DATA.mb_id;
            // mb_sid becomes m_sMemberID, which every request sends as m_nMemberSID; mb_id is kept
            // separately in m_sUniqueID.
            Character.GetInstance().m_stCharacterInfo.m_sMemberID = stResult.DATA.MEMBER_DATA.mb_sid;
            // The server time from the login reply becomes the login time for the whole session;
            // each later request sends it back as m_nLoginTime beside the auth key.
            Character.GetInstance().m_stCharacterInfo.m_sServerTime = stResult.DATA.MEMBER_DATA.sever_time;
            Character.GetInstance().m_stCharacterInfo.m_sAuthKey = stResult.DATA.MEMBER_DATA.auth_key;

            // Only the exact string "Y" sets m_bNewWeek. Any other value leaves the flag as it
            // was, because this code never clears it; OnCompleteLastWeekRanking clears it when the
            // player has no last-week score.
            if (stResult.DATA.MEMBER_DATA.new_week_start == "Y")
            {
                GlobalGameData.GetInstance().m_bNewWeek = true;
            }

            // Branches on how the player signed in. Without bKakaoLogined the image URL arrives as
            // plain text and SceneManager.RecvLoginSuccess is told the member ID. With it, the URL
            // is decrypted and RecvLoginSuccess is not called from here.
            if (GlobalGameData.GetInstance().bKakaoLogined == false)
            {
                Character.GetInstance().m_stCharacterInfo.m_sImgUrl = stResult.DATA.MEMBER_DATA.mb_img_url;
                SceneManager.GetInstance().RecvLoginSuccess(stResult.DATA.MEMBER_DATA.mb_id);
            }
            else
            {
                // The image URL is decrypted with AES_decrypt and a fixed key before it is stored,
                // so in both branches m_sImgUrl ends up holding a readable URL.
                Character.GetInstance().m_stCharacterInfo.m_sImgUrl =  aes.AES_decrypt(stResult.DATA.MEMBER_DATA.mb_img_url,"<AES_KEY_PLACEHOLDER>");
            }

            // Version data is stored before PlayerInfo is sent, so it is already in GlobalGameData
            // when OnCompletePlayerInfo chooses the next scene.
            GlobalGameData.GetInstance().m_VersionInfo = stResult.DATA.VERSION_DATA;
            // Must run after the assignments above, because PlayerInfo reads m_sMemberID,
            // m_sServerTime and m_sAuthKey from Character to build its request.
            PlayerInfo();
        }
        else
        {
            // A MEMBER_NOT_EXIST code leads to SceneManager.ReLogin instead of an error popup.
            // Every other error code opens the disconnect message with the server's ERROR_DESC.
            if (stResult.DATA.ERROR_CODE == "MEMBER_NOT_EXIST")
            {
                SceneManager.GetInstance().ReLogin();
            }
            else
            {
                SceneManager.GetInstance().OpenDisconnectMessage(stResult.DATA.ERROR_DESC);
            }
            // The error log layout used throughout this class is the error code, a separator line,
            // the description, another separator, and then the raw JSON reply.
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    #endregion

    #region 멤버 등록
    /// <summary>
    /// Registers a new member under id and, through OnCompleteRegister, logs in right after. Only
    /// the member ID, the derived password and the device model carry real data. Name, invite ID,
    /// profile image, hashed ID and device serial are sent as empty strings.
    /// </summary>
    public void Register(string id)
    {
        CRegisterInfo register = new CRegisterInfo();

        register.m_strMemberID = id;
        register.m_nGroupID = (1).ToString();

        // Uses the same derivation as Login. If the two ever differ, the automatic login after
        // registration would send a password that does not match the registered one.
        register.m_strPassword = new Protocol().GetMD5(register.m_strMemberID + "<PASSWORD_SALT_PLACEHOLDER>");

        register.m_strMemberName = string.Empty;
        register.m_strInviteID = string.Empty;
        register.m_nOS = (1).ToString();
        register.m_strProfileImg = string.Empty;
        register.m_strHashedID = string.Empty;
        // "N" is sent for the message-blocked flag, so new members start with messages allowed;
        // MessageBlock can change this later.
        register.m_strMsgBlocked = "N";
        register.m_strDeviceSerial = string.Empty;
        // SystemInfo.deviceModel is Unity's model string for the device the app runs on.
        register.m_strDeviceName = SystemInfo.deviceModel;

        Server.GetInstance().Register(register, OnCompleteRegister);
        Debug.Log("Send Register");
    }

    /// <summary>
    /// Handles the register reply. On success it stores the new member's mb_sid and immediately
    /// calls Login with mb_id as a guest-type login, which continues the Login, PlayerInfo chain
    /// without user input.
    /// </summary>
    public void OnCompleteRegister(string strJSON)
    {
        Debug.Log("Recv Register");
        CRegisterInfoResult stResult = InternetData.GetInstance().GetJsonData<CRegisterInfoResult>(strJSON);

        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            Debug.Log(stResult.DATA.REGISTER_DATA.mb_sid.ToString());
            // mb_sid is passed through ToString before it is stored, so m_sMemberID holds its text
            // form whatever type the parsed field has.
            Character.GetInstance().m_stCharacterInfo.m_sMemberID = stResult.DATA.REGISTER_DATA.mb_sid.ToString();

            // Login receives mb_id, not mb_sid, as the member ID. This matches the sID a returning
            // player would pass, so the password derived in Login agrees with the one registered.
            Login(stResult.DATA.REGISTER_DATA.mb_id, true);
        }
        else
        {
            // Any register failure opens the disconnect message; no retry is attempted from here.
            SceneManager.GetInstance().OpenDisconnectMessage(stResult.DATA.ERROR_DESC);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion

    #region night map start
    /// <summary>
    /// Sends the start request for a night map at most once. m_bSendStartGame acts as a latch: it
    /// is set before sending and cleared only by a failed reply, so repeated calls send nothing
    /// while it is true, including after a successful start.
    /// </summary>
    public void StartGame_NightMap()
    {
        //나이트 모드를 시작할때.
        if (GlobalGameData.GetInstance().m_bSendStartGame == false)
        {
            // The waiting overlay is shown only in Scene_WaitRoom or Scene_Result. In any other
            // scene no overlay appears, but the request still goes out.
            if (SceneManager.GetInstance().GetCurScene() == "Scene_WaitRoom")
            {
                UIWaitRoom.GetInstance().m_UINetworkWaiting.SetActive(true);
            }
            else if (SceneManager.GetInstance().GetCurScene() == "Scene_Result")
            {
                UIResult.GetInstance().m_UINetworkWaiting.SetActive(true);
            }
            // The latch is set before the request is sent, so a second call made before the reply
            // arrives finds it true and returns without sending.
            GlobalGameData.GetInstance().m_bSendStartGame = true;

            CStartGame_NightMapInfo stInfo = new CStartGame_NightMapInfo();
            // m_nPlayerSID comes from m_sSID on the next line, which is first filled by
            // OnCompletePlayerInfo, so this request needs a completed login chain.
            stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
            stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
            stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
            stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;

            // Server map IDs are one-based. iNightMapIndex 0 is sent as "1" and index 2 as "3";
            // the (int) cast is applied to the stored index before adding one.
            stInfo.m_nNightMapID = ((int)GlobalGameData.GetInstance().iNightMapIndex + 1).ToString();

            Server.GetInstance().StartGame_NightMap(stInfo, OnCompleteStartGame_NightMap);
        }

    }
    /// <summary>
    /// Handles the night-map start reply. It hides the waiting overlay first. On success it stores
    /// the update token and strength, switches GlobalGameData into night mode and requests
    /// Scene_Ingame; on failure it releases the latch and reports the error to the current scene.
    /// </summary>
    public void OnCompleteStartGame_NightMap(string strJSON)
    {
        CStartGame_NightMapInfoResult stInfo = InternetData.GetInstance().GetJsonData<CStartGame_NightMapInfoResult>(strJSON);
        // The overlay is hidden before the null check, so a reply that cannot be parsed does not
        // leave the waiting screen up.
        if (SceneManager.GetInstance().GetCurScene() == "Scene_WaitRoom")
        {
            UIWaitRoom.GetInstance().m_UINetworkWaiting.SetActive(false);
        }
        else if (SceneManager.GetInstance().GetCurScene() == "Scene_Result")
        {
            UIResult.GetInstance().m_UINetworkWaiting.SetActive(false);
        }

        if (stInfo == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stInfo.RESULT == "SUCCESS")
        {
            // SetWingTime runs before the token and strength fields are overwritten from this
            // reply.
            SceneManager.GetInstance().SetWingTime();
            // The update token is kept for GameResult_NightMap and GameResult_NightMapImadiately,
            // which send it back as m_nTokenTime so the server can tie the result to this start.
            Character.GetInstance().m_stCharacterInfo.m_sResultToken = stInfo.DATA.RESULT_DATA.pl_update_token.ToString();
            Character.GetInstance().m_stCharacterInfo.m_sStrDate = stInfo.DATA.RESULT_DATA.pl_strengthdate;
            Character.GetInstance().m_stCharacterInfo.m_sStrInfo = stInfo.DATA.RESULT_DATA.pl_strength;

            //나이트 모드로 변경
            GlobalGameData.GetInstance().m_bStartNight = true;
            // Setting NextScene is how a scene change is requested here. m_bSendStartGame stays
            // true on this path, so another night start stays blocked until other code clears the
            // flag.
            SceneManager.GetInstance().NextScene = "Scene_Ingame";

        }
        else
        {
            // Clearing the latch on failure lets the player try the night start again.
            GlobalGameData.GetInstance().m_bSendStartGame = false;

            if (SceneManager.GetInstance().GetCurScene() == "Scene_WaitRoom")
            {
                // Only the wait room path resets bNight; the result scene just shows the error
                // text.
                GlobalGameData.GetInstance().bNight = false;
                UIWaitRoom.GetInstance().RecvNightMapError(stInfo.DATA.ERROR_DESC);
            }
            else if (SceneManager.GetInstance().GetCurScene() == "Scene_Result")
            {
                UIResult.GetInstance().RecvNightMapError(stInfo.DATA.ERROR_DESC);
            }
            Debug.Log(stInfo.DATA.ERROR_CODE + "\r\n=======================\r\n" + stInfo.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);

        }
    }
    #endregion

    #region night map result
    /// <summary>
    /// Reports the outcome of a normal night run. It sends the stored result token and the same
    /// one-based map ID used by the start request, with m_nImmediately "0", and the reply opens the
    /// night result screen in UIResult.
    /// </summary>
    public void GameResult_NightMap()
    {
        CGameResult_NightMapInfo stInfo = new CGameResult_NightMapInfo();
        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;
        stInfo.m_nTokenTime = Character.GetInstance().m_stCharacterInfo.m_sResultToken;

        // Must produce the same value as StartGame_NightMap, since both derive the map ID from
        // iNightMapIndex + 1; changing iNightMapIndex between start and result would report a
        // different map.
        stInfo.m_nNightMapID = ((int)GlobalGameData.GetInstance().iNightMapIndex + 1).ToString();
        stInfo.m_nImmediately = "0";
        Server.GetInstance().GameResult_NightMap(stInfo, OnCompleteGameResult_NightMap);
    }
    /// <summary>
    /// On success copies the coin, cash, burning-time and review fields into a new
    /// stEventMissionInfo and hands it to UIResult.OpenNightResult. On failure it shows notice type
    /// 3 with ERROR_DESC and logs the reply.
    /// </summary>
    public void OnCompleteGameResult_NightMap(string strJSON)
    {
        CGameResult_NightMapInfoResult stResult = InternetData.GetInstance().GetJsonData<CGameResult_NightMapInfoResult>(strJSON);
        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            // Both the pl_all_* values and the plain pl_cash and pl_coin values are passed on;
            // this handler itself does not change any balance in Character.
            stEventMissionInfo temp = new stEventMissionInfo();
            temp.m_AllCoin = stResult.DATA.RESULT_DATA.pl_all_coin;
            temp.m_AllCash = stResult.DATA.RESULT_DATA.pl_all_cash;
            temp.m_Cash = stResult.DATA.RESULT_DATA.pl_cash;
            temp.m_Coin = stResult.DATA.RESULT_DATA.pl_coin;
            temp.m_Burning = stResult.DATA.RESULT_DATA.is_burningtime;
            temp.m_sReviewUrl = stResult.DATA.RESULT_DATA.review_url;
            temp.m_sReviewDesc = stResult.DATA.RESULT_DATA.review_desc;
            temp.m_sReviewCode = stResult.DATA.RESULT_DATA.review_evcode;

            //나이트 모드 결과
            UIResult.GetInstance().OpenNightResult(temp);
        }
        else
        {
            UIResult.GetInstance().OpenNotice(3, stResult.DATA.ERROR_DESC);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    /// <summary>
    /// Variant of GameResult_NightMap for the immediate path. The map ID comes from
    /// m_TempCurNightMapID instead of iNightMapIndex, m_nImmediately is "1", and the reply goes to
    /// the wait room instead of the result scene.
    /// </summary>
    public void GameResult_NightMapImadiately()
    {
        CGameResult_NightMapInfo stInfo = new CGameResult_NightMapInfo();
        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;
        stInfo.m_nTokenTime = Character.GetInstance().m_stCharacterInfo.m_sResultToken;

        // Same one-based conversion as the other night requests: m_TempCurNightMapID 4 is sent as
        // "5".
        stInfo.m_nNightMapID = ((int)GlobalGameData.GetInstance().m_TempCurNightMapID + 1).ToString();
        stInfo.m_nImmediately = "1";
        Server.GetInstance().GameResult_NightMap(stInfo, OnCompleteGameResult_NightMapImadiately);
    }
    /// <summary>
    /// Parses like OnCompleteGameResult_NightMap, but copies no review fields and opens the result
    /// in UIWaitRoom. Failures pass both ERROR_DESC and ERROR_CODE to RecvNightResultError, so the
    /// wait room can react to specific codes.
    /// </summary>
    public void OnCompleteGameResult_NightMapImadiately(string strJSON)
    {
        CGameResult_NightMapInfoResult stResult = InternetData.GetInstance().GetJsonData<CGameResult_NightMapInfoResult>(strJSON);
        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            stEventMissionInfo temp = new stEventMissionInfo();
            temp.m_AllCash = stResult.DATA.RESULT_DATA.pl_all_cash;
            temp.m_AllCoin = stResult.DATA.RESULT_DATA.pl_all_coin;
            temp.m_Cash = stResult.DATA.RESULT_DATA.pl_cash;
            temp.m_Coin = stResult.DATA.RESULT_DATA.pl_coin;
            temp.m_Burning = stResult.DATA.RESULT_DATA.is_burningtime;
            
            //나이트 모드 결과
            UIWaitRoom.GetInstance().OpenNightImmediatelyResult(temp);
        }
        else
        {
            UIWaitRoom.GetInstance().RecvNightResultError(stResult.DATA.ERROR_DESC, stResult.DATA.ERROR_CODE);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);

            
        }
    }
    #endregion

    #region game start
    //일반 게임에서 게임시작을 할때
    public void StartGame()
    {
        // Starting a normal game always clears bNight first, so night mode from an earlier run
        // does not carry over. Unlike the night start, no latch is checked, so each call sends a
        // new request.
        GlobalGameData.GetInstance().bNight = false;

        // Same overlay handling as the night start: only Scene_WaitRoom and Scene_Result show the
        // waiting indicator.
        if (SceneManager.GetInstance().GetCurScene() == "Scene_WaitRoom")
        {
            UIWaitRoom.GetInstance().m_UINetworkWaiting.SetActive(true);
        }
        else if (SceneManager.GetInstance().GetCurScene() == "Scene_Result")
        {
            UIResult.GetInstance().m_UINetworkWaiting.SetActive(true);
        }

        // Only the four session fields are sent; the server answers with the run's target birds,
        // their counts and the current strength.
        CStartGameInfo stInfo = new CStartGameInfo();
        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;

        Debug.Log("StartGame");
        Server.GetInstance().StartGame(stInfo, OnCompleteStartGame);
    }

    /// <summary>
    /// Handles the normal start reply. It hides the overlay, stores the result token and the run's
    /// target bird data, and tells the wait room whether strength changed; failures reopen the
    /// start latch and show a notice.
    /// </summary>
    public void OnCompleteStartGame(string strJSON)
    {
        CStartGameInfoResult stResult = InternetData.GetInstance().GetJsonData<CStartGameInfoResult>(strJSON);

        if (SceneManager.GetInstance().GetCurScene() == "Scene_WaitRoom")
        {
            UIWaitRoom.GetInstance().m_UINetworkWaiting.SetActive(false);
        }
        else if (SceneManager.GetInstance().GetCurScene() == "Scene_Result")
        {
            UIResult.GetInstance().m_UINetworkWaiting.SetActive(false);
        }


        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            // bSameYN is true only when the stored strength string equals the new one exactly,
            // character for character.
            bool bSameYN = false;
            // Stored so GameResult can send it back as m_nTokenTime for this run.
            Character.GetInstance().m_stCharacterInfo.m_sResultToken = stResult.DATA.RESULT_DATA.pl_update_token.ToString();
            Character.GetInstance().m_stCharacterInfo.m_sTargetBirdID = stResult.DATA.RESULT_DATA.pl_bird_target;

            // There are three target slots, each mirrored from pl_birdN_cnt into a current count
            // and from pl_birdN_all into an overall count.
            Character.GetInstance().m_stCharacterInfo.m_sTargetPetCount1 = stResult.DATA.RESULT_DATA.pl_bird1_cnt;
            Character.GetInstance().m_stCharacterInfo.m_sTargetPetAllCount1 = stResult.DATA.RESULT_DATA.pl_bird1_all;

            Character.GetInstance().m_stCharacterInfo.m_sTargetPetCount2 = stResult.DATA.RESULT_DATA.pl_bird2_cnt;
            Character.GetInstance().m_stCharacterInfo.m_sTargetPetAllCount2 = stResult.DATA.RESULT_DATA.pl_bird2_all;

            Character.GetInstance().m_stCharacterInfo.m_sTargetPetCount3 = stResult.DATA.RESULT_DATA.pl_bird3_cnt;
            Character.GetInstance().m_stCharacterInfo.m_sTargetPetAllCount3 = stResult.DATA.RESULT_DATA.pl_bird3_all;

            // The three required pet IDs for the targets are copied as given; empty values are
            // stored unchanged.
            Character.GetInstance().m_stCharacterInfo.m_sNeedPetID1 = stResult.DATA.RESULT_DATA.br_code_pet_cond1;
            Character.GetInstance().m_stCharacterInfo.m_sNeedPetID2 = stResult.DATA.RESULT_DATA.br_code_pet_cond2;
            Character.GetInstance().m_stCharacterInfo.m_sNeedPetID3 = stResult.DATA.RESULT_DATA.br_code_pet_cond3;

            Character.GetInstance().m_stCharacterInfo.m_sStrDate = stResult.DATA.RESULT_DATA.pl_strengthdate;

            if (Character.GetInstance().m_stCharacterInfo.m_sStrInfo == stResult.DATA.RESULT_DATA.pl_strength)
            {
                bSameYN = true;
            }

            Character.GetInstance().m_stCharacterInfo.m_sStrInfo = stResult.DATA.RESULT_DATA.pl_strength;

            Debug.Log("StartGame!");
            // RecvStartGame is called on UIWaitRoom even when the request was sent from the result
            // scene.
            UIWaitRoom.GetInstance().RecvStartGame(bSameYN);
        }
        else
        {
            // Failure clears m_bSendStartGame, the same flag the night start uses, so a failed
            // normal start also unblocks a later night start.
            GlobalGameData.GetInstance().m_bSendStartGame = false;
            UIWaitRoom.GetInstance().OpenNotice(3, stResult.DATA.ERROR_DESC);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion

    //일반 모드 결과 요청
    #region game result
    public void GameResult()
    {
        // Sends the normal run's outcome: score and experience both from TotalGameScore, distance
        // from the accumulated UI position, coins from CoinScore, the three target bird counts,
        // and the token stored by OnCompleteStartGame.
        CGameResultInfo stInfo = new CGameResultInfo();
        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;
        stInfo.m_nGameScore = Character.GetInstance().TotalGameScore.ToString();
        // The accumulated position is converted to float and then to int, which truncates toward
        // zero: 1234.9 is sent as "1234", and 0.7 as "0".
        stInfo.m_nGameMeter = ((int)(float) GlobalGameData.GetInstance().fUIScoreAccumPos).ToString();
        stInfo.m_nCoin = Character.GetInstance().CoinScore.ToString();
        stInfo.m_nExp = Character.GetInstance().TotalGameScore.ToString();
        
        // The bird counts are read as strings already held in m_stCharacterInfo, unlike score and
        // coins, which are converted with ToString here.
        stInfo.m_nBird1Cnt = Character.GetInstance().m_stCharacterInfo.m_sTargetBird1Cnt;
        stInfo.m_nBird2Cnt = Character.GetInstance().m_stCharacterInfo.m_sTargetBird2Cnt;
        stInfo.m_nBird3Cnt = Character.GetInstance().m_stCharacterInfo.m_sTargetBird3Cnt;

        // This is the token from OnCompleteStartGame; sending it back lets the server match this
        // result to that start.
        stInfo.m_nTokenTime = Character.GetInstance().m_stCharacterInfo.m_sResultToken;

        // The reply goes to OnCompleteGameResult, which needs UIResult to exist because it opens
        // the result or a notice there.
        Server.GetInstance().GameResult(stInfo, OnCompleteGameResult);
    }

    /// <summary>
    /// On success passes the whole DATA block to UIResult.OpenResult, which shows the result
    /// screen; failures are logged and shown as notice type 3 in UIResult.
    /// </summary>
    public void OnCompleteGameResult(string strJSON)
    {
        CGameResultInfoResult stResult = InternetData.GetInstance().GetJsonData<CGameResultInfoResult>(strJSON);
        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            stChangeInfo stMyChange;
            // Reads the player's rank, its change and the neighbouring player's ID, name and score
            // from RANK_DATA; the screen itself gets the full DATA block below.
            stMyChange.m_MyRank = stResult.DATA.RANK_DATA.pl_rank;
            stMyChange.m_Change = stResult.DATA.RANK_DATA.pl_rank_change;
            stMyChange.m_OtherID = stResult.DATA.RANK_DATA.pl_rank_mbsid;
            stMyChange.m_OtherName = stResult.DATA.RANK_DATA.pl_rank_mbname;
            stMyChange.m_OtherScore = stResult.DATA.RANK_DATA.pl_rank_mbscore;

            //결과화면 표시
            UIResult.GetInstance().OpenResult(stResult.DATA);

        }
        else
        {
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
            UIResult.GetInstance().OpenNotice(3, stResult.DATA.ERROR_DESC);
        }       
    }
    #endregion

    #region player info
    /// <summary>
    /// Loads the full player profile. OnCompleteLogin calls it once the session fields are set.
    /// Only member ID, login time and auth key are sent, because the player SID is one of the
    /// values this request returns.
    /// </summary>
    public void PlayerInfo()
    {
        CPlayerInfo stInfo = new CPlayerInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;

        // The reply goes to OnCompletePlayerInfo, which ends the login chain by choosing the first
        // scene.
        Server.GetInstance().PlayerInfo(stInfo, OnCompletePlayerInfo);
    }

    /// <summary>
    /// Central profile load. It copies every player field into m_stCharacterInfo, sorts the item
    /// list into fixed slots and replaces login events when any arrive. It then starts wing time,
    /// purchase handling and friend loading, and finally picks the first scene.
    /// </summary>
    public void OnCompletePlayerInfo(string strJSON)
    {
        CPlayerInfoResult stResult = InternetData.GetInstance().GetJsonData<CPlayerInfoResult>(strJSON);
        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            // m_sSID is first set here; every later request that sends m_nPlayerSID depends on
            // this reply having been processed.
            Character.GetInstance().m_stCharacterInfo.m_sSID = stResult.DATA.RESULT_DATA.pl_sid;
            Character.GetInstance().m_stCharacterInfo.m_sPlayerName = stResult.DATA.RESULT_DATA.pl_name;
            // pl_cash is stored in m_sCaInfo and pl_coin in m_sCoInfo; the purchase, hatch and
            // auto-fly handlers later overwrite the same two fields.
            Character.GetInstance().m_stCharacterInfo.m_sCaInfo = stResult.DATA.RESULT_DATA.pl_cash;
            Character.GetInstance().m_stCharacterInfo.m_sCoInfo = stResult.DATA.RESULT_DATA.pl_coin;
            Character.GetInstance().m_stCharacterInfo.m_sLeInfo = stResult.DATA.RESULT_DATA.pl_level;
            Character.GetInstance().m_stCharacterInfo.m_sExInfo = stResult.DATA.RESULT_DATA.pl_exp;
            Character.GetInstance().m_stCharacterInfo.m_sStrInfo = stResult.DATA.RESULT_DATA.pl_strength;
            Character.GetInstance().m_stCharacterInfo.m_sStrDate = stResult.DATA.RESULT_DATA.pl_strengthdate;
            Character.GetInstance().m_stCharacterInfo.m_sScore = stResult.DATA.RESULT_DATA.pl_score;
            Character.GetInstance().m_stCharacterInfo.m_sScore_Last = stResult.DATA.RESULT_DATA.pl_score_last;
            Character.GetInstance().m_stCharacterInfo.m_sUpdateDate = stResult.DATA.RESULT_DATA.pl_updatedate;
            Character.GetInstance().m_stCharacterInfo.m_sBirdID = stResult.DATA.RESULT_DATA.pl_bird;
            Character.GetInstance().m_stCharacterInfo.m_sPet1 = stResult.DATA.RESULT_DATA.pl_pet1;
            Character.GetInstance().m_stCharacterInfo.m_sPet2 = stResult.DATA.RESULT_DATA.pl_pet2;
            Character.GetInstance().m_stCharacterInfo.m_sBirdSlotSize = stResult.DATA.RESULT_DATA.pl_birdnest_size;
            Character.GetInstance().m_stCharacterInfo.m_sPetSlotSize = stResult.DATA.RESULT_DATA.pl_petnest_size;
            Character.GetInstance().m_stCharacterInfo.m_sBirdIndex = stResult.DATA.RESULT_DATA.pl_bird_code;
            Character.GetInstance().m_stCharacterInfo.m_sPet1Index = stResult.DATA.RESULT_DATA.pl_pet1_code;
            Character.GetInstance().m_stCharacterInfo.m_sPet2Index = stResult.DATA.RESULT_DATA.pl_pet2_code;
            Character.GetInstance().m_stCharacterInfo.m_sNightMap = stResult.DATA.RESULT_DATA.pl_nightmap;
            // The experience bounds of the current level are kept beside m_sExInfo so the UI can
            // place the player's experience between them.
            Character.GetInstance().m_stCharacterInfo.m_sExpPrev = stResult.DATA.RESULT_DATA.lv_exp_prev;
            Character.GetInstance().m_stCharacterInfo.m_sExpNext = stResult.DATA.RESULT_DATA.lv_exp_next;
            Character.GetInstance().m_stCharacterInfo.m_sTargetBirdID = stResult.DATA.RESULT_DATA.pl_bird_target;
            // server_time goes to m_sSystemTime. m_sServerTime, the login time that requests send,
            // is not changed by this reply.
            Character.GetInstance().m_stCharacterInfo.m_sSystemTime = stResult.DATA.RESULT_DATA.server_time;  
            Character.GetInstance().m_stCharacterInfo.m_sStrengthTime = stResult.DATA.RESULT_DATA.pl_strength_time;
            Character.GetInstance().m_stCharacterInfo.m_sStrengthMax = stResult.DATA.RESULT_DATA.pl_strength_max;
            Character.GetInstance().m_stCharacterInfo.m_sAutoFlyStartTime = stResult.DATA.RESULT_DATA.pl_autofly_starttime;
            Character.GetInstance().m_stCharacterInfo.m_sAutoFlyProgress = stResult.DATA.RESULT_DATA.pl_autofly_progress;
            Character.GetInstance().m_stCharacterInfo.m_sAutoFlyCount = stResult.DATA.RESULT_DATA.pl_autofly_count;
            Character.GetInstance().m_stCharacterInfo.m_sAutoFlyInterval = stResult.DATA.RESULT_DATA.autofly_interval;
            Character.GetInstance().m_stCharacterInfo.m_sRelayBird = stResult.DATA.RESULT_DATA.pl_relay;
            Character.GetInstance().m_stCharacterInfo.m_sBurningTimeStart = stResult.DATA.RESULT_DATA.burning_time_start;
            Character.GetInstance().m_stCharacterInfo.m_sBurningTimeEnd = stResult.DATA.RESULT_DATA.burning_time_end;
            Character.GetInstance().m_stCharacterInfo.m_sGoldenTimeStart = stResult.DATA.RESULT_DATA.golden_time_start;
            Character.GetInstance().m_stCharacterInfo.m_sGoldenTimeEnd = stResult.DATA.RESULT_DATA.golden_time_end;

            Character.GetInstance().m_stCharacterInfo.m_sCheckCoupon = stResult.DATA.RESULT_DATA.config_coupon;

            Character.GetInstance().m_stCharacterInfo.m_sBirdEvent = stResult.DATA.RESULT_DATA.config_payment_bird_event;
            Character.GetInstance().m_stCharacterInfo.m_sHatchPrice = stResult.DATA.RESULT_DATA.config_hatch_price;
            Character.GetInstance().m_stCharacterInfo.m_sUpdateStar = stResult.DATA.RESULT_DATA.config_update_star;
            Character.GetInstance().m_stCharacterInfo.m_sSkyShipTutorial = stResult.DATA.RESULT_DATA.config_skyship_tutorial;

            // Any value other than the exact string "0", empty included, sets m_bUpdateStar. "0"
            // leaves the flag as it was instead of clearing it.
            if (stResult.DATA.RESULT_DATA.config_update_star != "0")
            {
                GlobalGameData.GetInstance().m_bUpdateStar = true;
            }

            Character.GetInstance().m_stCharacterInfo.m_sCheckCoupon = "1";
            
            // The payment event flag is stored as the raw string from config_payment_event.
            Character.GetInstance().m_stCharacterInfo.m_sCheckEvent = stResult.DATA.RESULT_DATA.config_payment_event;

            // Each returned item is placed by its im_code_sid into a fixed slot: 1103 goes to 0,
            // 1100 to 1, 1101 to 2, 1102 to 3, 1104 to 4 and 1105 to 5. Codes outside this set are
            // dropped, a repeated code overwrites the earlier entry, and slots with no matching
            // item keep their previous contents.
            for (int i = 0; i < stResult.DATA.RESULT_DATA.item_list.Count; i++)
            {
                CPlayerItemInfoData ItemData = new CPlayerItemInfoData();
                ItemData = stResult.DATA.RESULT_DATA.item_list[i];

                // Only the exact string "Y" selects m_PlayerRandomItemList; any other value, empty
                // included, goes to m_PlayerItemList.
                if (ItemData.im_random == "Y")
                {
                    if (ItemData.im_code_sid == "1103")
                    {
                        Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[0] = ItemData;
                    }
                    else if (ItemData.im_code_sid == "1100")
                    {
                        // For example, a random item with code "1100" goes to index 1 and code
                        // "1103" to index 0. The index order follows this if chain, not the
                        // numeric order of the codes.
                        Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[1] = ItemData;
                    }
                    else if (ItemData.im_code_sid == "1101")
                    {
                        Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[2] = ItemData;
                    }
                    else if (ItemData.im_code_sid == "1102")
                    {
                        Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[3] = ItemData;
                    }
                    else if (ItemData.im_code_sid == "1104")
                    {
                        Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[4] = ItemData;
                    }
                    else if (ItemData.im_code_sid == "1105")
                    {
                        Character.GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[5] = ItemData;
                    }
                }
                else
                {
                    // The regular list uses the same code-to-index mapping as the random list, so
                    // both arrays line up slot by slot.
                    if (ItemData.im_code_sid == "1103")
                    {
                        Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[0] = ItemData;
                    }
                    else if (ItemData.im_code_sid == "1100")
                    {
                        Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[1] = ItemData;
                    }
                    else if (ItemData.im_code_sid == "1101")
                    {
                        Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[2] = ItemData;
                    }
                    else if (ItemData.im_code_sid == "1102")
                    {
                        Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[3] = ItemData;
                    }
                    else if (ItemData.im_code_sid == "1104")
                    {
                        Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[4] = ItemData;
                    }
                    else if (ItemData.im_code_sid == "1105")
                    {
                        Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[5] = ItemData;
                    }
                }
            }



            // An empty event list leaves the previous m_EventList and m_bLoginEvent untouched.
            // Only a non-empty list clears and rebuilds m_EventList, so server events are never
            // merged with older ones.
            if (stResult.DATA.RESULT_DATA.event_list.Count > 0)
            {
                Character.GetInstance().m_stCharacterInfo.m_EventList.Clear();

                // Set for each non-empty list so other code knows login events are waiting; this
                // handler never clears it.
                GlobalGameData.GetInstance().m_bLoginEvent = true;

                for (int i = 0; i < stResult.DATA.RESULT_DATA.event_list.Count; i++)
                {
                    // Each server event is copied into a fresh stLoginEventInfo and appended in
                    // the order the server sent them.
                    stLoginEventInfo temp = new stLoginEventInfo();
                    temp.m_sSID = stResult.DATA.RESULT_DATA.event_list[i].ev_sid;
                    temp.m_sItemCodeSID = stResult.DATA.RESULT_DATA.event_list[i].ev_item_code_sid;
                    temp.m_sItemCount = stResult.DATA.RESULT_DATA.event_list[i].ev_item_cnt;
                    temp.m_sName = stResult.DATA.RESULT_DATA.event_list[i].ev_name;
                    temp.m_sDesc = stResult.DATA.RESULT_DATA.event_list[i].ev_desc;
                    temp.m_sImgUrl = stResult.DATA.RESULT_DATA.event_list[i].ev_imgurl;
                    temp.m_sUrl = stResult.DATA.RESULT_DATA.event_list[i].ev_url;
                    Character.GetInstance().m_stCharacterInfo.m_EventList.Add(temp);
                }
            }

            //윙타임 초기화
            SceneManager.GetInstance().InitWingTime();

            // Registers OnPurchaseComplete with the external interface, so purchase results it
            // reports come back through the same handler that OnPurchase uses.
            ExternalInterface.Instance.SendInitMessage(OnPurchaseComplete);

            // Friend loading runs only for bKakaoLogined sessions, and its reply is only logged by
            // OnCompleteKakaoFriend.
            if (GlobalGameData.GetInstance().bKakaoLogined)
            {
                KakaoAPI.Instance.Friends(OnCompleteKakaoFriend, false);
            }

            // m_bNewUser is read and reset in the same step, so the tutorial is chosen at most
            // once per true value; a later PlayerInfo reply in the same session leads to the wait
            // room.
            bool b = KakaoAPI.Instance.m_bNewUser;
            KakaoAPI.Instance.m_bNewUser = false;

            // Existing users go to Scene_WaitRoom and new users to Scene_Tutorial; as elsewhere,
            // the change happens by setting NextScene.
            if (!b)
            {
                //기존 유져
                SceneManager.GetInstance().NextScene = "Scene_WaitRoom";
              
            }
            else
            {
                //신규 유저
                SceneManager.GetInstance().NextScene = "Scene_Tutorial";
            }
        }
        else
        {
            // A failed profile load opens the disconnect message, so the login chain ends here
            // without a scene choice.
            SceneManager.GetInstance().OpenDisconnectMessage(stResult.DATA.ERROR_DESC);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion

    #region send kakao friends
    public void SendKakaoFriends()
    {       
    }
    #endregion

    #region 구매(주사위)
    /// <summary>
    /// Starts a store purchase of strSKU for the player's own account through ExternalInterface and
    /// opens the wait popup. The outcome arrives in OnPurchaseComplete, which either completes or
    /// cancels that popup.
    /// </summary>
    public void OnPurchase(string strSKU)
    {
        PurchaseProtocol purchaseInfo = new PurchaseProtocol();
        purchaseInfo.m_strSKU = strSKU;
        // The payload is the auth key and the login time joined with no separator, read from
        // Server's own fields rather than from Character.
        purchaseInfo.m_strPayload = Server.GetInstance().m_strAuth_key + Server.GetInstance().m_nLoginTime;
        // "0" marks a purchase for the buyer; OnPurchaseFriend sends a friend's SID in this field
        // instead.
        purchaseInfo.m_strFriendSID = "0";

        ExternalInterface.Instance.Purchase(purchaseInfo, OnPurchaseComplete);
        UIWaitRoom.GetInstance().OpenPurchaseWait();
    }

    /// <summary>
    /// Same as OnPurchase, but the purchase is a gift for player sid. The result goes to
    /// OnFriendPurchaseComplete, which calls FriendPurchaseComplete instead of PurchaseComplete.
    /// </summary>
    public void OnPurchaseFriend(string strSKU, string sid)
    {
        PurchaseProtocol purchaseInfo = new PurchaseProtocol();
        purchaseInfo.m_strSKU = strSKU;
        purchaseInfo.m_strPayload = Server.GetInstance().m_strAuth_key + Server.GetInstance().m_nLoginTime;
        purchaseInfo.m_strFriendSID = sid;

        ExternalInterface.Instance.Purchase(purchaseInfo, OnFriendPurchaseComplete);
        UIWaitRoom.GetInstance().OpenPurchaseWait();
    }

    /// <summary>
    /// 자신구입
    /// </summary>
    void OnPurchaseComplete(string strJSON)
    {
        // Handles own-purchase results from both OnPurchase and the handler registered in
        // OnCompletePlayerInfo. On success the server's pl_star and pl_coin replace m_sCaInfo and
        // m_sCoInfo outright; on failure the wait room's purchase popup is cancelled.
        CChargeInfoResult stResult = InternetData.GetInstance().GetJsonData<CChargeInfoResult>(strJSON);

        if (stResult == null)
        {
            // The raw JSON is appended here because a reply that cannot be parsed has nothing else
            // to log.
            Debug.Log("Unknown Error!   "+strJSON);
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            // pl_star maps to m_sCaInfo, the same field that OnCompletePlayerInfo fills from
            // pl_cash.
            Character.GetInstance().m_stCharacterInfo.m_sCaInfo = stResult.DATA.RESULT_DATA.pl_star;
            Character.GetInstance().m_stCharacterInfo.m_sCoInfo = stResult.DATA.RESULT_DATA.pl_coin;
            UIWaitRoom.GetInstance().PurchaseComplete();
        }
        else
        {
            UIWaitRoom.GetInstance().PurchaseCancel();
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// 다른사람에게 선물할때 
    /// </summary>
    void OnFriendPurchaseComplete(string strJSON)
    {
        // Handles the result of a gift purchase. It updates the buyer's own balances the same way
        // as an own purchase, then tells the wait room the gift went through; failures cancel the
        // popup.
        CChargeInfoResult stResult = InternetData.GetInstance().GetJsonData<CChargeInfoResult>(strJSON);

        if (stResult == null)
        {
            Debug.Log("Unknown Error!   " + strJSON);
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            Character.GetInstance().m_stCharacterInfo.m_sCaInfo = stResult.DATA.RESULT_DATA.pl_star;
            Character.GetInstance().m_stCharacterInfo.m_sCoInfo = stResult.DATA.RESULT_DATA.pl_coin;
            UIWaitRoom.GetInstance().FriendPurchaseComplete();
        }
        else
        {
            UIWaitRoom.GetInstance().PurchaseCancel();
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion

    #region 친구 추가
    /// <summary>
    /// Handles the friend-list reply requested in OnCompletePlayerInfo. Success changes no state,
    /// and failures are only logged.
    /// </summary>
    void OnCompleteKakaoFriend(string strJSON)
    {
        Debug.Log(strJSON);
        CSetFriendInfoInfoResult stResult = InternetData.GetInstance().GetJsonData<CSetFriendInfoInfoResult>(strJSON);

        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
        }
        else
        {
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion

    #region 랭킹 확인
    /// <summary>
    /// Loads the weekly ranking. Without bKakaoLogined it asks the game server for rank type "1"
    /// with zero limits and update time; otherwise KakaoAPI.Ranking is asked. Both replies go to
    /// OnCompleteRanking, so they must share the CRankingInfoResult shape.
    /// </summary>
    public void Ranking()
    {
        if (!GlobalGameData.GetInstance().bKakaoLogined)
        {
            CRankingInfo stInfo = new CRankingInfo();
            stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
            stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
            stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;

            stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
            stInfo.m_nRankType = (1).ToString();
            stInfo.m_nLimitStart = (0).ToString();
            stInfo.m_nLImitEnd = (0).ToString();
            stInfo.m_nLastUpdateTime = (0).ToString();

            Server.GetInstance().Ranking(stInfo, OnCompleteRanking);
        }
        else
        {
            KakaoAPI.Instance.Ranking(OnCompleteRanking);
        }
        
    }

    /// <summary>
    /// Rebuilds GlobalGameData.m_lRankingList from the reply, then reads SendWingTable.xml and
    /// refreshes the ranking view of whichever scene is current.
    /// </summary>
    public void OnCompleteRanking(string strJSON)
    {
        CRankingInfoResult stResult = InternetData.GetInstance().GetJsonData<CRankingInfoResult>(strJSON);

        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {            
            // The clear happens only on success, so the list mirrors the latest good reply, and a
            // failed or unparsable reply leaves the old list intact.
            GlobalGameData.GetInstance().m_lRankingList.Clear();

            // An empty RESULT_DATA yields an empty ranking list, and the XML read and UI refresh
            // below still run.
            int nCount = stResult.DATA.RESULT_DATA.Count;

            for (int i = 0; i < nCount; i++)
            {
                stRankingInfo temp = new stRankingInfo();
                temp.m_sID = stResult.DATA.RESULT_DATA[i].mb_id;
                temp.m_sRanking = stResult.DATA.RESULT_DATA[i].pl_rank;
                temp.m_sMemberID = stResult.DATA.RESULT_DATA[i].mb_sid;
                temp.m_sSID = stResult.DATA.RESULT_DATA[i].pl_sid;
                temp.m_sUrl = stResult.DATA.RESULT_DATA[i].mb_img_url;
                temp.m_sName = stResult.DATA.RESULT_DATA[i].pl_name;
                temp.m_sLevel = stResult.DATA.RESULT_DATA[i].pl_level;
                temp.m_sBird = stResult.DATA.RESULT_DATA[i].pl_bird;
                temp.m_sPet1 = stResult.DATA.RESULT_DATA[i].pl_pet1;
                temp.m_sPet2 = stResult.DATA.RESULT_DATA[i].pl_pet2;
                temp.m_sScore = stResult.DATA.RESULT_DATA[i].pl_score;
                temp.m_sScoreMax = stResult.DATA.RESULT_DATA[i].pl_score_max;
                temp.m_sScoreLast = stResult.DATA.RESULT_DATA[i].pl_score_last;
                temp.m_sMeter = stResult.DATA.RESULT_DATA[i].pl_meter;
                temp.m_sMeterMax = stResult.DATA.RESULT_DATA[i].pl_meter_max;
                temp.m_sMeterLast = stResult.DATA.RESULT_DATA[i].pl_meter_last;
                temp.m_sUpdateDate = stResult.DATA.RESULT_DATA[i].pl_updatedate;
                temp.m_sBirdIndex = stResult.DATA.RESULT_DATA[i].pl_bird_code;
                temp.m_sPet1Index = stResult.DATA.RESULT_DATA[i].pl_pet1_code;
                temp.m_sPet2Index = stResult.DATA.RESULT_DATA[i].pl_pet2_code;
                temp.m_sGiftBlock = stResult.DATA.RESULT_DATA[i].mb_gift_blocked;
                temp.m_sMsgBlock = stResult.DATA.RESULT_DATA[i].mb_msg_blocked;
                temp.m_sNight = stResult.DATA.RESULT_DATA[i].pl_nightmap;

                GlobalGameData.GetInstance().m_lRankingList.Add(temp);
            }

            //보내기 가능 친구 계산
            XmlDatabase.GetInstance().ReadSendWingAbleXML(XmlDatabase.GetInstance().GetOptionXmlDataPath("SendWingTable.xml"));

            // The refresh runs after the list is rebuilt and SendWingTable.xml is read. Scenes
            // other than the two named here get no refresh, though the list is still updated.
            if (SceneManager.GetInstance().GetCurScene() == "Scene_WaitRoom")
            {
                UIWaitRoom.GetInstance().UpdateRanking();
            }
            else if (SceneManager.GetInstance().GetCurScene() == "Scene_Result")
            {
                UIResult.GetInstance().SetRankingList();
            }
        }
        else
        {
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// 지난주 우승자 확인
    /// </summary>
    public void LastWeekRanking()
    {
        // Asks for last week's top ranks: rank type "2" with limits 0 to 3. The reply goes to
        // OnCompleteLastWeekRanking, which never touches the weekly list.
        CRankingInfo stInfo = new CRankingInfo();
        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;

        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nRankType = (2).ToString();
        stInfo.m_nLimitStart = (0).ToString();
        stInfo.m_nLImitEnd = (3).ToString();
        stInfo.m_nLastUpdateTime = (0).ToString();

        Server.GetInstance().Ranking(stInfo, OnCompleteLastWeekRanking);
    }

    /// <summary>
    /// Builds a separate list of last week's winners and passes it with MYRANK_DATA to the wait
    /// room; GlobalGameData.m_lRankingList is not changed.
    /// </summary>
    public void OnCompleteLastWeekRanking(string strJSON)
    {
        CRankingInfoResult stResult = InternetData.GetInstance().GetJsonData<CRankingInfoResult>(strJSON);

        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            int nCount = stResult.DATA.RESULT_DATA.Count;

            // A personal score of exactly "0" shows nothing: m_bNewWeek and m_bOpenEvent are
            // cleared and the method returns before the list is built.
            if(stResult.DATA.MYRANK_DATA.pl_score == "0")
            {
                GlobalGameData.GetInstance().m_bNewWeek = false;
                GlobalGameData.GetInstance().m_bOpenEvent = false;
                return;
            }

            // A new list is made for each reply and handed over whole, so the wait room keeps its
            // own reference to these entries.
            List<stRankingInfo> TempList = null;
            TempList = new List<stRankingInfo>();

            for (int i = 0; i < nCount; i++)
            {
                stRankingInfo temp = new stRankingInfo();
                temp.m_sRanking = stResult.DATA.RESULT_DATA[i].pl_rank;
                temp.m_sMemberID = stResult.DATA.RESULT_DATA[i].mb_sid;
                temp.m_sSID = stResult.DATA.RESULT_DATA[i].pl_sid;
                temp.m_sUrl = stResult.DATA.RESULT_DATA[i].mb_img_url;
                temp.m_sName = stResult.DATA.RESULT_DATA[i].pl_name;
                temp.m_sLevel = stResult.DATA.RESULT_DATA[i].pl_level;
                temp.m_sBird = stResult.DATA.RESULT_DATA[i].pl_bird;
                temp.m_sPet1 = stResult.DATA.RESULT_DATA[i].pl_pet1;
                temp.m_sPet2 = stResult.DATA.RESULT_DATA[i].pl_pet2;
                temp.m_sScore = stResult.DATA.RESULT_DATA[i].pl_score;
                temp.m_sScoreMax = stResult.DATA.RESULT_DATA[i].pl_score_max;
                temp.m_sScoreLast = stResult.DATA.RESULT_DATA[i].pl_score_last;
                temp.m_sMeter = stResult.DATA.RESULT_DATA[i].pl_meter;
                temp.m_sMeterMax = stResult.DATA.RESULT_DATA[i].pl_meter_max;
                temp.m_sMeterLast = stResult.DATA.RESULT_DATA[i].pl_meter_last;
                temp.m_sUpdateDate = stResult.DATA.RESULT_DATA[i].pl_updatedate;
                temp.m_sBirdIndex = stResult.DATA.RESULT_DATA[i].pl_bird_code;
                temp.m_sPet1Index = stResult.DATA.RESULT_DATA[i].pl_pet1_code;
                temp.m_sPet2Index = stResult.DATA.RESULT_DATA[i].pl_pet2_code;
                temp.m_sGiftBlock = stResult.DATA.RESULT_DATA[i].mb_gift_blocked;
                temp.m_sMsgBlock = stResult.DATA.RESULT_DATA[i].mb_msg_blocked;

                TempList.Add(temp);
            }

            // Called only on success with a non-zero personal score, so the wait room always
            // receives both the winners and the player's own rank data.
            UIWaitRoom.GetInstance().SetLastWeekRanking(TempList, stResult.DATA.MYRANK_DATA);

        }
        else
        {
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion

    #region 전체 펫/애완동물 확인
    /// <summary>
    /// Requests owned birds or pets. type "Y" routes the reply to OnCompletePetList, "N" to
    /// OnCompleteBirdList and "A" to OnCompleteAllBirdList; any other value builds the request but
    /// sends nothing.
    /// </summary>
    public void BirdList(string type)
    {
        CBirdListInfo stInfo = new CBirdListInfo();
        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        // The same type string is sent as m_strPetYN, so the server sees the filter that chose the
        // callback.
        stInfo.m_strPetYN = type;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;
        if (type == "Y")
        {
            Server.GetInstance().BirdList(stInfo, OnCompletePetList);
        }
        else if (type == "N")
        {
            Server.GetInstance().BirdList(stInfo, OnCompleteBirdList);
        }
        else if (type == "A")
        {
            Server.GetInstance().BirdList(stInfo, OnCompleteAllBirdList);
        }
    }

    /// <summary>
    /// Pet reply: hands the list to Character.RefreshMyPetList. Failures show notice type 3 in the
    /// wait room and are logged.
    /// </summary>
    public void OnCompletePetList(string strJSON)
    {
        CBirdListInfoResult stResult = InternetData.GetInstance().GetJsonData<CBirdListInfoResult>(strJSON);

        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {           
            Character.GetInstance().RefreshMyPetList(stResult.DATA.RESULT_DATA);
        }
        else
        {
            UIWaitRoom.GetInstance().OpenNotice(3, stResult.DATA.ERROR_DESC);
            Debug.Log(strJSON);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Bird reply: hands the list to Character.RefreshMyBirdList, which is what EquipBird's lookup
    /// into m_MyBirdList needs. Failures are only logged, unlike the pet and combined variants.
    /// </summary>
    public void OnCompleteBirdList(string strJSON)
    {
        CBirdListInfoResult stResult = InternetData.GetInstance().GetJsonData<CBirdListInfoResult>(strJSON);

        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            Character.GetInstance().RefreshMyBirdList(stResult.DATA.RESULT_DATA);           
        }
        else
        {
            Debug.Log(strJSON);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Combined reply: hands the list to Character.RefreshAllBirdList. Failures show notice type 3
    /// in the wait room.
    /// </summary>
    public void OnCompleteAllBirdList(string strJSON)
    {
        CBirdListInfoResult stResult = InternetData.GetInstance().GetJsonData<CBirdListInfoResult>(strJSON);

        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {           
            Character.GetInstance().RefreshAllBirdList(stResult.DATA.RESULT_DATA);
        }
        else
        {
            UIWaitRoom.GetInstance().OpenNotice(3, stResult.DATA.ERROR_DESC);

            Debug.Log(strJSON);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion

    #region 전체 펫/애완동물 테이블 데이터 확인
    /// <summary>
    /// Requests the bird table without any session data; the reply is handled by
    /// OnLoadCompleteAllBirdList.
    /// </summary>
    public void AllBirdList()
    {
        Server.GetInstance().AllBirdList(OnLoadCompleteAllBirdList);
    }

    /// <summary>
    /// Parses straight into CAllBirdListInfoResultData with no RESULT check. It only logs the name
    /// of BIRD_DATA entry 1, and nothing is stored.
    /// </summary>
    public void OnLoadCompleteAllBirdList(string strJSON)
    {
        Debug.Log(strJSON);
        CAllBirdListInfoResultData stResult = InternetData.GetInstance().GetJsonData<CAllBirdListInfoResultData>(strJSON);

        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else
        {
            Debug.Log(stResult.BIRD_DATA[1].br_code_name);
        }
    }
    #endregion



    #region 펫장착
    /// <summary>
    /// Equips by raw SID: iIndex is sent as the bird SID directly. EquipBird instead treats its
    /// index as a position in m_MyBirdList, and both share OnCompleteEquipBird.
    /// </summary>
    public void EquipBaby(int slot, int iIndex)
    {
        CEquipBirdInfo stInfo = new CEquipBirdInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nBirdSID = iIndex.ToString();
        // The slot number is sent as its decimal string, so 2 becomes "2".
        stInfo.m_nSlot = slot.ToString();
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;

        Server.GetInstance().EquipBird(stInfo, OnCompleteEquipBird);


    }
    /// <summary>
    /// Looks up the bird at position iIndex in m_MyBirdList and sends its br_sid, so the list must
    /// already be loaded, for example through BirdList("N").
    /// </summary>
    public void EquipBird(int slot, int iIndex)
    {
        
        CEquipBirdInfo stInfo = new CEquipBirdInfo();
        // Indexing is by list position, so iIndex must lie within the current list; a refresh that
        // reorders the list changes which bird a given index means.
        CBirdListInfoData data = Character.GetInstance().m_stCharacterInfo.m_MyBirdList[iIndex];

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nBirdSID = data.br_sid;
        stInfo.m_nSlot = slot.ToString();
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;

        Server.GetInstance().EquipBird(stInfo, OnCompleteEquipBird);

        
    }

    /// <summary>
    /// Success forwards RESULT_DATA to UIWaitRoom.RecvEquip for both equip methods; failure shows
    /// notice type 3 and logs the reply.
    /// </summary>
    public void OnCompleteEquipBird(string strJSON)
    {
        CEquipBirdInfoResult stResult = InternetData.GetInstance().GetJsonData<CEquipBirdInfoResult>(strJSON);
        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            UIWaitRoom.GetInstance().RecvEquip(stResult.DATA.RESULT_DATA);
            
        }
        else
        {
            UIWaitRoom.GetInstance().OpenNotice(3, stResult.DATA.ERROR_DESC);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion

    #region 펫/애완동물 부화 이벤트
    /// <summary>
    /// Sends a hatch request for egg sID with the chosen option; the server decides the outcome.
    /// OnCompleteHatchEgg sorts the reply into a coin result, a star result or a new pet.
    /// </summary>
    public void HatchEgg(int iOption, string sID)
    {
        CHatchEggInfo stInfo = new CHatchEggInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;
        stInfo.m_nBirdSID = sID;
        // iOption is sent as its decimal string, so 2 becomes "2".
        stInfo.m_nOpton = iOption.ToString();

        Server.GetInstance().HatchEgg(stInfo, OnCompleteHatchEgg);
    }

    /// <summary>
    /// Handles the hatch reply. Balances are always refreshed on success; then exactly one of
    /// RecvDayHatchCoin, RecvDayHatchStar or RecvHatchEgg is called, in that order of priority.
    /// </summary>
    public void OnCompleteHatchEgg(string strJSON)
    {
        CHatchEggInfoResult stResult = InternetData.GetInstance().GetJsonData<CHatchEggInfoResult>(strJSON);
        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            Debug.Log(strJSON);
            Debug.Log(stResult.DATA.RESULT_DATA.br_code_pet_option1);
            CBirdListInfoData temp = new CBirdListInfoData();
            // Balances are updated before the branch, so they reflect the server even when a coin
            // or star result returns early.
            Character.GetInstance().m_stCharacterInfo.m_sCoInfo = stResult.DATA.RESULT_DATA.pl_coin;
            Character.GetInstance().m_stCharacterInfo.m_sCaInfo = stResult.DATA.RESULT_DATA.pl_star;

            // Convert.ToInt32 parses the decimal string; a null string gives 0 and text that is
            // not a number throws.
            int HatchCoin = Convert.ToInt32(stResult.DATA.RESULT_DATA.add_coin);
            int HatchStar = Convert.ToInt32(stResult.DATA.RESULT_DATA.add_star);

            // Coins win over stars: add_coin "50" with add_star "3" reports only the coins. The
            // reply counts as a new pet only when both amounts are 0 or below.
            if(HatchCoin > 0)
            {
                UIWaitRoom.GetInstance().RecvDayHatchCoin(stResult.DATA.RESULT_DATA.add_coin);
                return;
            }
            else if(HatchStar > 0)
            {
                UIWaitRoom.GetInstance().RecvDayHatchStar(stResult.DATA.RESULT_DATA.add_star);
                return;
            }
            else
            {
                // Builds the new pet entry from the reply: option IDs come from
                // br_code_pet_optionN and their values from the matching _fix fields.
                temp.br_sid = stResult.DATA.RESULT_DATA.br_sid;
                temp.br_grade = stResult.DATA.RESULT_DATA.br_grade;
                temp.br_code_sid = stResult.DATA.RESULT_DATA.br_code_sid;
                temp.br_level = stResult.DATA.RESULT_DATA.br_level;
                temp.br_option1_sid = stResult.DATA.RESULT_DATA.br_code_pet_option1;
                temp.br_option2_sid = stResult.DATA.RESULT_DATA.br_code_pet_option2;
                temp.br_option3_sid = stResult.DATA.RESULT_DATA.br_code_pet_option3;
                temp.br_option1_val = stResult.DATA.RESULT_DATA.br_code_pet_option1_fix;
                temp.br_option2_val = stResult.DATA.RESULT_DATA.br_code_pet_option2_fix;
                temp.br_option3_val = stResult.DATA.RESULT_DATA.br_code_pet_option3_fix;
                temp.br_beak = stResult.DATA.RESULT_DATA.br_beak;
                temp.br_wing = stResult.DATA.RESULT_DATA.br_wing;
                temp.br_eye = stResult.DATA.RESULT_DATA.br_eye;
                // Hatched entries are always marked non-unique ("N") and as pets ("Y").
                temp.br_unique_yn = "N";
                temp.br_pet_yn = "Y";
                Character.GetInstance().m_stCharacterInfo.m_sCoInfo = stResult.DATA.RESULT_DATA.pl_coin;
                Character.GetInstance().m_stCharacterInfo.m_sCaInfo = stResult.DATA.RESULT_DATA.pl_star;
                UIWaitRoom.GetInstance().RecvHatchEgg(temp);
            }

            

        }
        else
        {
            Debug.Log(strJSON);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================HatchEgg\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
            // Both ERROR_DESC and ERROR_CODE go to the wait room, so it can react to specific
            // codes and not just show text.
            UIWaitRoom.GetInstance().RecvHatchEggError(stResult.DATA.ERROR_DESC, stResult.DATA.ERROR_CODE);
        }
    }
    #endregion

    #region 펫/애완동물 레벨 업
    /// <summary>
    /// Requests a level-up for bird sid; the whole reply data goes to UIWaitRoom.RecvLevelUp.
    /// </summary>
    public void LevelUpBird(string sid)
    {
        CLevelUpBirdInfo stInfo = new CLevelUpBirdInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;
        stInfo.m_nBirdSID = sid;

        Server.GetInstance().LevelUpBird(stInfo, OnCompleteLevelUpBird);
    }

    /// <summary>
    /// Success passes RESULT_DATA to RecvLevelUp; failure passes description and code to
    /// RecvLevelUpError and logs the reply.
    /// </summary>
    public void OnCompleteLevelUpBird(string strJSON)
    {
        CLevelUpBirdInfoResult stResult = InternetData.GetInstance().GetJsonData<CLevelUpBirdInfoResult>(strJSON);
        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            UIWaitRoom.GetInstance().RecvLevelUp(stResult.DATA.RESULT_DATA);
            Debug.Log(stResult.DATA.RESULT_DATA.br_level);
        }
        else
        {
            UIWaitRoom.GetInstance().RecvLevelUpError(stResult.DATA.ERROR_DESC, stResult.DATA.ERROR_CODE);
            Debug.Log(strJSON);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion

    #region 펫/애완동물 판매
    /// <summary>
    /// Sells bird sid; only that SID and the four session fields are sent.
    /// </summary>
    public void SellBird(string sid, string sPet)
    {
        CSellBirdInfo stInfo = new CSellBirdInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;
        stInfo.m_nBirdSID = sid;

        Server.GetInstance().SellBird(stInfo, OnCompleteSellBird);
    }

    /// <summary>
    /// Success passes RESULT_DATA to RecvSell; failure shows notice type 3 and logs the reply.
    /// </summary>
    public void OnCompleteSellBird(string strJSON)
    {
        CSellBirdInfoResult stResult = InternetData.GetInstance().GetJsonData<CSellBirdInfoResult>(strJSON);
        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        { 
            UIWaitRoom.GetInstance().RecvSell(stResult.DATA.RESULT_DATA);

            Debug.Log(stResult.DATA.RESULT_DATA.br_sid);
        }
        else
        {
            UIWaitRoom.GetInstance().OpenNotice(3, stResult.DATA.ERROR_DESC);
            Debug.Log(strJSON);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion

    #region 펫/애완동물 성장
    /// <summary>
    /// Requests growth of bird sid; the reply goes to the wait room's RecvGrowUp or, with the error
    /// code, RecvGrowUpError.
    /// </summary>
    public void GrowUpBird(string sid)
    {
        CGrowUpBirdInfo stInfo = new CGrowUpBirdInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;
        stInfo.m_nBirdSID = sid;

        Server.GetInstance().GrowUpBird(stInfo, OnCompleteGrowUpBird);
    }

    public void OnCompleteGrowUpBird(string strJSON)
    {
        CGrowUpBirdInfoResult stResult = InternetData.GetInstance().GetJsonData<CGrowUpBirdInfoResult>(strJSON);
        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            UIWaitRoom.GetInstance().RecvGrowUp(stResult.DATA.RESULT_DATA);
        }
        else
        {
            UIWaitRoom.GetInstance().RecvGrowUpError(stResult.DATA.ERROR_DESC, stResult.DATA.ERROR_CODE);
            Debug.Log(strJSON);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion

    #region 펫/애완동물 보관소 확장
    /// <summary>
    /// Expands storage; sPet is sent as m_strPetYN to tell the server which storage to enlarge.
    /// </summary>
    public void ExpandNest(string sPet)
    {
        CExpandNestInfo stInfo = new CExpandNestInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;
        stInfo.m_strPetYN = sPet;

        Server.GetInstance().ExpandNest(stInfo, OnCompleteExpandNest);
    }

    /// <summary>
    /// Success passes the new star balance and pl_birdnest_size to RecvExpandNest; failure passes
    /// description and code to RecvExpandNestError.
    /// </summary>
    public void OnCompleteExpandNest(string strJSON)
    {
        CExpandNestInfoResult stResult = InternetData.GetInstance().GetJsonData<CExpandNestInfoResult>(strJSON);
        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            UIWaitRoom.GetInstance().RecvExpandNest(stResult.DATA.RESULT_DATA.pl_star, stResult.DATA.RESULT_DATA.pl_birdnest_size);
            Debug.Log(stResult.DATA.RESULT_DATA.pl_birdnest_size);
        }
        else
        {
            UIWaitRoom.GetInstance().RecvExpandNestError(stResult.DATA.ERROR_DESC, stResult.DATA.ERROR_CODE);
            Debug.Log(strJSON);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================ExpandNest\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion

    #region 펫 저장소(애완동물상자) 확장
    /// <summary>
    /// Buys pet slot iSlot, sent as its decimal string; the reply reports the slot bought and the
    /// remaining stars.
    /// </summary>
    public void BuyPetSlot(int iSlot)
    {
        CBuyPetSlotInfo stInfo = new CBuyPetSlotInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;
        stInfo.m_nSlot = iSlot.ToString();

        Server.GetInstance().BuyPetSlot(stInfo, OnCompleteBuyPetSlot);
    }

    /// <summary>
    /// Success passes pl_slot and pl_star to RecvBuyPetSlot; failure passes description and code to
    /// RecvBuyPetSlotError.
    /// </summary>
    public void OnCompleteBuyPetSlot(string strJSON)
    {
        CBuyPetSlotInfoResult stResult = InternetData.GetInstance().GetJsonData<CBuyPetSlotInfoResult>(strJSON);
        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            UIWaitRoom.GetInstance().RecvBuyPetSlot(stResult.DATA.RESULT_DATA.pl_slot, stResult.DATA.RESULT_DATA.pl_star);
            Debug.Log(stResult.DATA.RESULT_DATA.pl_slot);
        }
        else
        {
            UIWaitRoom.GetInstance().RecvBuyPetSlotError(stResult.DATA.ERROR_DESC, stResult.DATA.ERROR_CODE);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion

    #region Touch 상점,Logout,Dice 확인
    /// <summary>
    /// Sends a logout for the current session. The session fields in Character are not cleared here
    /// or in the reply handler.
    /// </summary>
    public void Logout()
    {
        CLogoutInfo stInfo = new CLogoutInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;
        
        Server.GetInstance().Logout(stInfo, OnCompleteLogout);
    }

    /// <summary>
    /// The result is only logged; no scene or state changes on any outcome.
    /// </summary>
    public void OnCompleteLogout(string strJSON)
    {
        CLogoutInfoResult stResult = InternetData.GetInstance().GetJsonData<CLogoutInfoResult>(strJSON);
        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            Debug.Log("SUCCESS");
        }
        else
        {
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion

    #region 아이템 구매
    /// <summary>
    /// Buys one unit of item code. Coin and cash prices are read from the local item table through
    /// GetItemTableInfoBySID and sent with the request, so the table must be loaded and contain the
    /// code.
    /// </summary>
    public void BuyItem(string code)
    {
        CBuyItemInfo stInfo = new CBuyItemInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;
        stInfo.m_nItemCode = code;
        cItemInfoData ci = GlobalGameData.GetInstance().GetItemTableInfoBySID(code);
        stInfo.m_nCoin = ci.im_code_coin;
        stInfo.m_nCash = ci.im_code_cash;
        // The quantity is always "1".
        stInfo.m_nItemCnt = (1).ToString();

        Server.GetInstance().BuyItem(stInfo, OnCompleteBuyItem);
    }

    /// <summary>
    /// Code "1110" is routed to the in-game UI as a star relay purchase, with the new coin and star
    /// balances; every other code goes to the wait room. Errors always go to the wait room,
    /// whatever the code.
    /// </summary>
    public void OnCompleteBuyItem(string strJSON)
    {
        CBuyItemInfoResult stResult = InternetData.GetInstance().GetJsonData<CBuyItemInfoResult>(strJSON);
        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            if (stResult.DATA.RESULT_DATA.im_code == "1110")
            {
                UIIngame.GetInstance().RecvStarRelay(stResult.DATA.RESULT_DATA.pl_coin, stResult.DATA.RESULT_DATA.pl_star);
            }
            else
            {
                UIWaitRoom.GetInstance().RecvBuyItem(stResult.DATA.RESULT_DATA);
            }
            
        }
        else
        {
            Debug.Log(strJSON);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================BuyItem\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
            UIWaitRoom.GetInstance().RecvBuyItemError(stResult.DATA.ERROR_DESC, stResult.DATA.ERROR_CODE);
        }
    }
    /// <summary>
    /// Sends the same request as BuyItem; only the callback differs, so coin-item results reach
    /// RecvBuyCoinItem.
    /// </summary>
    public void BuyCoinItem(string code)
    {
        CBuyItemInfo stInfo = new CBuyItemInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;
        stInfo.m_nItemCode = code;
        cItemInfoData ci = GlobalGameData.GetInstance().GetItemTableInfoBySID(code);
        stInfo.m_nCoin = ci.im_code_coin;
        stInfo.m_nCash = ci.im_code_cash;
        stInfo.m_nItemCnt = (1).ToString();

        Server.GetInstance().BuyItem(stInfo, OnCompleteBuyCoinItem);
    }

    /// <summary>
    /// Success passes RESULT_DATA to RecvBuyCoinItem; failure passes only the description to
    /// RecvBuyCoinItemError.
    /// </summary>
    public void OnCompleteBuyCoinItem(string strJSON)
    {
        CBuyItemInfoResult stResult = InternetData.GetInstance().GetJsonData<CBuyItemInfoResult>(strJSON);
        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            UIWaitRoom.GetInstance().RecvBuyCoinItem(stResult.DATA.RESULT_DATA);
        }
        else
        {
            Debug.Log(strJSON);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================BuyItem\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
            UIWaitRoom.GetInstance().RecvBuyCoinItemError(stResult.DATA.ERROR_DESC);
        }
    }
    /// <summary>
    /// Sends the same request again, with the wing-item callback.
    /// </summary>
    public void BuyWingItem(string code)
    {
        CBuyItemInfo stInfo = new CBuyItemInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;
        stInfo.m_nItemCode = code;
        cItemInfoData ci = GlobalGameData.GetInstance().GetItemTableInfoBySID(code);
        stInfo.m_nCoin = ci.im_code_coin;
        stInfo.m_nCash = ci.im_code_cash;
        stInfo.m_nItemCnt = (1).ToString();

        Server.GetInstance().BuyItem(stInfo, OnCompleteBuyWingItem);
    }

    /// <summary>
    /// Success passes RESULT_DATA to RecvBuyWingItem; failure passes only the description to
    /// RecvBuyWingItemError.
    /// </summary>
    public void OnCompleteBuyWingItem(string strJSON)
    {
        CBuyItemInfoResult stResult = InternetData.GetInstance().GetJsonData<CBuyItemInfoResult>(strJSON);
        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            UIWaitRoom.GetInstance().RecvBuyWingItem(stResult.DATA.RESULT_DATA);
        }
        else
        {
            Debug.Log(strJSON);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================BuyItem\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
            UIWaitRoom.GetInstance().RecvBuyWingItemError(stResult.DATA.ERROR_DESC);
        }
    }
    #endregion

    #region 아이템 사용
    /// <summary>
    /// Uses item sid of code sItem; the whole parsed reply, not just its data, goes to
    /// UIWaitRoom.RecvUseItem.
    /// </summary>
    public void UseItem(string sid, string sItem)
    {
        CUseItemInfo stInfo = new CUseItemInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;

        stInfo.m_nItemSID = sid;
        stInfo.m_nItemCode = sItem;
        Debug.Log("Use Item   SID  :   "+ sid + "    CODEID    :    "+ sItem);

        Server.GetInstance().UseItem(stInfo, OnCompleteUseItem);
    }

    /// <summary>
    /// Success hands the full result to RecvUseItem and logs the remaining count; failure shows
    /// notice type 3.
    /// </summary>
    public void OnCompleteUseItem(string strJSON)
    {
        CUseItemInfoResult stResult = InternetData.GetInstance().GetJsonData<CUseItemInfoResult>(strJSON);
        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            UIWaitRoom.GetInstance().RecvUseItem(stResult);
            Debug.Log(strJSON);
            Debug.Log(stResult.DATA.RESULT_DATA.im_cnt);
        }
        else
        {
            UIWaitRoom.GetInstance().OpenNotice(3, stResult.DATA.ERROR_DESC);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================UseItem\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion

    #region 초대
    /// <summary>
    /// Loads the invite list; the reply also carries an invite limit and two bird names and codes
    /// for the invite button.
    /// </summary>
    public void InviteList()
    {
        CInviteListInfo stInfo = new CInviteListInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;

        Server.GetInstance().InviteList(stInfo, OnCompleteInviteList);
    }

    /// <summary>
    /// Passes the list and LIMIT to the wait room, keeps the whole DATA block in
    /// GlobalGameData.m_InviteList, then updates the invite button with the bird1 and bird2 names
    /// and codes.
    /// </summary>
    public void OnCompleteInviteList(string strJSON)
    {
        CInviteListInfoResult stResult = InternetData.GetInstance().GetJsonData<CInviteListInfoResult>(strJSON);
        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            Debug.Log("SUCCESS");
            UIWaitRoom.GetInstance().RecvInviteList(stResult.DATA.RESULT_DATA, stResult.DATA.LIMIT);
            GlobalGameData.GetInstance().m_InviteList = stResult.DATA;

            UIWaitRoom.GetInstance().OnInviteBtn(stResult.DATA.bird1_name, stResult.DATA.bird1_code, stResult.DATA.bird2_name, stResult.DATA.bird2_code);
        }
        else
        {
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }


    /// <summary>
    /// Serializes the chosen invite entries into one JSON string with GetJsonText and sends it in
    /// the single field m_strInviteList.
    /// </summary>
    public void InviteFriend(List<CInviteItem> item)
    {
        string sJson = InternetData.GetInstance().GetJsonText<List<CInviteItem>>(item);
        CInviteFriendInfo stInfo = new CInviteFriendInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;
        stInfo.m_strInviteList = sJson;

        Server.GetInstance().InviteFriend(stInfo, OnCompleteInviteFriend);
    }

    /// <summary>
    /// Success passes RESULT_DATA to RecvInviteFriends; failure shows notice type 3.
    /// </summary>
    public void OnCompleteInviteFriend(string strJSON)
    {
        CInviteFriendInfoResult stResult = InternetData.GetInstance().GetJsonData<CInviteFriendInfoResult>(strJSON);
        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            UIWaitRoom.GetInstance().RecvInviteFriends(stResult.DATA.RESULT_DATA);
            Debug.Log("SUCCESS");
        }
        else
        {
            UIWaitRoom.GetInstance().OpenNotice(3, stResult.DATA.ERROR_DESC);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    
    #endregion

    #region 선물
    /// <summary>
    /// Loads the gift and message box for the current player.
    /// </summary>
    public void MessageList()
    {
        CMessageListInfo stInfo = new CMessageListInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;

        Server.GetInstance().MessageList(stInfo, OnCompleteMessageList);
    }

    /// <summary>
    /// Success hands the messages and pl_giftcount to RecvMessageList after hiding the waiting
    /// overlay; errors hide the overlay and are only logged.
    /// </summary>
    public void OnCompleteMessageList(string strJSON)
    {        
        CMessageListInfoResult stResult = InternetData.GetInstance().GetJsonData<CMessageListInfoResult>(strJSON);
        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            UIWaitRoom.GetInstance().m_UINetworkWaiting.SetActive(false);
            UIWaitRoom.GetInstance().RecvMessageList(stResult.DATA.RESULT_DATA, stResult.DATA.pl_giftcount);
        }
        else
        {
            UIWaitRoom.GetInstance().m_UINetworkWaiting.SetActive(false);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion

    #region 아이템 테이블
    /// <summary>
    /// Loads an item table. type "99" is the shop table and routes to OnCompleteGetShopItemTable;
    /// any other type uses OnCompleteGetItemTable. The type is also sent as m_nType.
    /// </summary>
    public void GetItemTable(string type)
    {
        CGetItemTableInfo stInfo = new CGetItemTableInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;

        stInfo.m_nType = type; //99 상점

      

        if (type == "99")
        {

           Server.GetInstance().GetItemTable(stInfo, OnCompleteGetShopItemTable);
        }
        else
        {
           Server.GetInstance().GetItemTable(stInfo, OnCompleteGetItemTable);
        }
    }

    /// <summary>
    /// Non-shop table: forwards the list with shop false and first-buy false. An empty list is not
    /// forwarded at all, so the UI keeps its previous items.
    /// </summary>
    public void OnCompleteGetItemTable(string strJSON)
    {
        CGetItemTableInfoResult stResult = InternetData.GetInstance().GetJsonData<CGetItemTableInfoResult>(strJSON);
        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            if (stResult.DATA.RESULT_DATA.Count > 0)
            {

                bool temp = false;

                UIWaitRoom.GetInstance().RecvItemList(stResult.DATA.RESULT_DATA,false, temp);
            }
        }
        else
        {
            Debug.Log(strJSON);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Shop table: the first-buy flag passed on is true only when FIRST_BUY is exactly "0"; any
    /// other value, empty included, passes false.
    /// </summary>
    public void OnCompleteGetShopItemTable(string strJSON)
    {
        CGetItemTableInfoResult stResult = InternetData.GetInstance().GetJsonData<CGetItemTableInfoResult>(strJSON);
        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            if (stResult.DATA.RESULT_DATA.Count > 0)
            {

                bool temp = false;
                if (stResult.DATA.FIRST_BUY == "0")
                {
                    temp = true;
                }

                UIWaitRoom.GetInstance().RecvItemList(stResult.DATA.RESULT_DATA,true, temp);
            }
        }
        else
        {
            Debug.Log(strJSON);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion

    #region 선물 확정 받기
    /// <summary>
    /// Accepts one gift message; the message SID and the sender's player SID are taken from that
    /// entry of the message list.
    /// </summary>
    public void RecvItem(CMessageListInfoResultData data)
    {
        CRecvItemInfo stInfo = new CRecvItemInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;
        stInfo.m_nMessageSID = data.ms_sid;
        stInfo.m_nTargetPlayerSID = data.pl_sid;

        Server.GetInstance().RecvItem(stInfo, OnCompleteRecvItem);
    }

    /// <summary>
    /// Success passes RESULT_DATA to RecvGift; failure passes the description to RecvGiftError.
    /// </summary>
    public void OnCompleteRecvItem(string strJSON)
    {
        CRecvItemInfoResult stResult = InternetData.GetInstance().GetJsonData<CRecvItemInfoResult>(strJSON);
        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            UIWaitRoom.GetInstance().RecvGift(stResult.DATA.RESULT_DATA);
        }
        else
        {
            UIWaitRoom.GetInstance().RecvGiftError(stResult.DATA.ERROR_DESC);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================RecvItem\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion

    #region 비행기 타기(달가기)
    /// <summary>
    /// Requests moon-flight data. The actions "INFO", "GET_TODAY" and "GET_MOON" each have their
    /// own handler; any other action sends nothing. The refresh time is always "0".
    /// </summary>
    public void GetMoonMeter(string type)
    {
        CGetMoonMeterInfo stInfo = new CGetMoonMeterInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;
        stInfo.m_nRefreshTime = (0).ToString();
        stInfo.m_strAction = type;

        if (type == "INFO")
        {
            Server.GetInstance().GetMoonMeter(stInfo, OnCompleteGetMoonMeter);
        }
        else if (type == "GET_TODAY")
        {
            Server.GetInstance().GetMoonMeter(stInfo, OnCompleteGetMoonToday);
        }
        else if (type == "GET_MOON")
        {
            Server.GetInstance().GetMoonMeter(stInfo, OnCompleteGetMoonSuccess);
        }
    }

    /// <summary>
    /// Chooses the option string from pl_meter_moon: any positive value gives "10", and zero or
    /// below gives "100". For example, "250" gives "10" and "0" gives "100".
    /// </summary>
    public void OnCompleteGetMoonMeter(string strJSON)
    {
        CGetMoonMeterInfoResult stResult = InternetData.GetInstance().GetJsonData<CGetMoonMeterInfoResult>(strJSON);
        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            // Convert.ToInt64 returns 0 for a null string and throws on text that is not a number.
            long TotalMeter = Convert.ToInt64(stResult.DATA.RESULT_DATA.pl_meter_moon);
            string sMeter = string.Empty;
            if (TotalMeter > 0)
            {
                sMeter = "10";
            }
            else
            {
                sMeter = "100";
            }

            UIWaitRoom.GetInstance().OpenFlyToTheMoonBtn(stResult.DATA.RESULT_DATA, sMeter);
            Debug.Log(stResult.DATA.RESULT_DATA.total_meter + "m / SUCCESS");
        }
        else
        {
            UIWaitRoom.GetInstance().OpenFlyToTheMoonError(stResult.DATA.ERROR_DESC);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// For GET_TODAY the option passed to OpenFlyToTheMoon is always "1", without any meter check.
    /// </summary>
    public void OnCompleteGetMoonToday(string strJSON)
    {
        CGetMoonMeterInfoResult stResult = InternetData.GetInstance().GetJsonData<CGetMoonMeterInfoResult>(strJSON);
        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            string leftFly = "1";
            UIWaitRoom.GetInstance().OpenFlyToTheMoon(stResult.DATA.RESULT_DATA, leftFly);
            Debug.Log(stResult.DATA.RESULT_DATA.total_meter + "m / SUCCESS");
        }
        else
        {
            UIWaitRoom.GetInstance().OpenFlyToTheMoonError(stResult.DATA.ERROR_DESC);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Uses the same meter rule as OnCompleteGetMoonMeter, but the result opens the flight itself
    /// through OpenFlyToTheMoon instead of the button.
    /// </summary>
    public void OnCompleteGetMoonSuccess(string strJSON)
    {
        CGetMoonMeterInfoResult stResult = InternetData.GetInstance().GetJsonData<CGetMoonMeterInfoResult>(strJSON);
        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            long TotalMeter = System.Convert.ToInt64(stResult.DATA.RESULT_DATA.pl_meter_moon);
            string sMeter = string.Empty;
            if (TotalMeter > 0)
            {
                sMeter = "10";
            }
            else
            {
                sMeter = "100";
            }
            string sFlyOption = sMeter;

            UIWaitRoom.GetInstance().OpenFlyToTheMoon(stResult.DATA.RESULT_DATA, sFlyOption);
            Debug.Log(stResult.DATA.RESULT_DATA.total_meter + "m / SUCCESS");
        }
        else
        {
            UIWaitRoom.GetInstance().OpenFlyToTheMoonError(stResult.DATA.ERROR_DESC);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion

    #region 자동비행(오토플라이) 기능
    /// <summary>
    /// Starts auto-fly unless a start is already pending. m_bSendAutoFly is set before sending and
    /// cleared at the top of OnCompleteStartAutoFly, so only one request sent by this method waits
    /// for a reply at a time.
    /// </summary>
    public void StartAutoFly()
    {
        if (GlobalGameData.GetInstance().m_bSendAutoFly) { return; }

        GlobalGameData.GetInstance().m_bSendAutoFly = true;

        CStartAutoFlyInfo stInfo = new CStartAutoFlyInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;
        // "0" asks for a normal start; StartAutoFlyComplete sends "1".
        stInfo.m_nImmediately = (0).ToString();

        Server.GetInstance().StartAutoFly(stInfo, OnCompleteStartAutoFly);
    }

    /// <summary>
    /// Sends the same request with m_nImmediately "1" and the same callback. It neither checks nor
    /// sets m_bSendAutoFly, so it also goes out while a normal start is pending.
    /// </summary>
    public void StartAutoFlyComplete()
    {
        CStartAutoFlyInfo stInfo = new CStartAutoFlyInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;
        stInfo.m_nImmediately = (1).ToString();

        Server.GetInstance().StartAutoFly(stInfo, OnCompleteStartAutoFly);
    }

    /// <summary>
    /// Applies the auto-fly reply to m_stCharacterInfo, refreshes the wait room's auto-fly list,
    /// and either stops auto-fly when the server reports it complete or keeps the check running.
    /// </summary>
    public void OnCompleteStartAutoFly(string strJSON)
    {
        // Cleared first, before parsing, so a reply that fails or cannot be parsed still allows a
        // new start.
        GlobalGameData.GetInstance().m_bSendAutoFly = false;
        CStartAutoFlyInfoResult stResult = InternetData.GetInstance().GetJsonData<CStartAutoFlyInfoResult>(strJSON);
        

        if (stResult == null)

        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
           
            // For the first reply, the result object itself becomes m_AutoFlyData and only count,
            // progress and start time are mirrored. Later replies copy selected fields into the
            // existing object and also mirror balances, experience, level and strength into
            // m_stCharacterInfo.
            if (Character.GetInstance().m_stCharacterInfo.m_AutoFlyData == null)
            {
                Character.GetInstance().m_stCharacterInfo.m_AutoFlyData = new CStartAutoFlyInfoResultData();

                Character.GetInstance().m_stCharacterInfo.m_AutoFlyData = stResult.DATA.RESULT_DATA;
                Character.GetInstance().m_stCharacterInfo.m_sAutoFlyCount = stResult.DATA.RESULT_DATA.pl_autofly_count;
                Character.GetInstance().m_stCharacterInfo.m_sAutoFlyProgress = stResult.DATA.RESULT_DATA.pl_autofly_progress;
                Character.GetInstance().m_stCharacterInfo.m_sAutoFlyStartTime = stResult.DATA.RESULT_DATA.pl_autofly_starttime;
            }
            else
            {
                Character.GetInstance().m_stCharacterInfo.m_AutoFlyData.pl_autofly_complete = stResult.DATA.RESULT_DATA.pl_autofly_complete;
                Character.GetInstance().m_stCharacterInfo.m_AutoFlyData.pl_autofly_count = stResult.DATA.RESULT_DATA.pl_autofly_count;
                Character.GetInstance().m_stCharacterInfo.m_sAutoFlyCount = stResult.DATA.RESULT_DATA.pl_autofly_count;
                Character.GetInstance().m_stCharacterInfo.m_AutoFlyData.pl_autofly_progress = stResult.DATA.RESULT_DATA.pl_autofly_progress;
                Character.GetInstance().m_stCharacterInfo.m_sAutoFlyProgress = stResult.DATA.RESULT_DATA.pl_autofly_progress;
                Character.GetInstance().m_stCharacterInfo.m_AutoFlyData.pl_autofly_starttime = stResult.DATA.RESULT_DATA.pl_autofly_starttime;
                Character.GetInstance().m_stCharacterInfo.m_sAutoFlyStartTime = stResult.DATA.RESULT_DATA.pl_autofly_starttime;
                Character.GetInstance().m_stCharacterInfo.m_AutoFlyData.pl_coin = stResult.DATA.RESULT_DATA.pl_coin;
                Character.GetInstance().m_stCharacterInfo.m_sCoInfo = stResult.DATA.RESULT_DATA.pl_coin;
                // The star balance is mirrored only into m_sCaInfo; m_AutoFlyData gets no star
                // value on this path.
                Character.GetInstance().m_stCharacterInfo.m_sCaInfo = stResult.DATA.RESULT_DATA.pl_star;
                Character.GetInstance().m_stCharacterInfo.m_AutoFlyData.pl_exp = stResult.DATA.RESULT_DATA.pl_exp;
                Character.GetInstance().m_stCharacterInfo.m_sExInfo = stResult.DATA.RESULT_DATA.pl_exp;
                Character.GetInstance().m_stCharacterInfo.m_AutoFlyData.pl_level = stResult.DATA.RESULT_DATA.pl_level;
                Character.GetInstance().m_stCharacterInfo.m_sLeInfo = stResult.DATA.RESULT_DATA.pl_level;
                Character.GetInstance().m_stCharacterInfo.m_AutoFlyData.pl_levelup = stResult.DATA.RESULT_DATA.pl_levelup;
                Character.GetInstance().m_stCharacterInfo.m_AutoFlyData.pl_strength = stResult.DATA.RESULT_DATA.pl_strength;
                Character.GetInstance().m_stCharacterInfo.m_AutoFlyData.server_time = stResult.DATA.RESULT_DATA.server_time;
                Character.GetInstance().m_stCharacterInfo.m_sStrInfo = stResult.DATA.RESULT_DATA.pl_strength;
                Character.GetInstance().m_stCharacterInfo.m_sStrDate = stResult.DATA.RESULT_DATA.pl_strengthdate;
                Character.GetInstance().m_stCharacterInfo.m_sExpPrev = stResult.DATA.RESULT_DATA.lv_exp_prev;
                Character.GetInstance().m_stCharacterInfo.m_sExpNext = stResult.DATA.RESULT_DATA.lv_exp_next;
                Character.GetInstance().m_stCharacterInfo.m_AutoFlyData.AUTOFLY_RESULT = stResult.DATA.RESULT_DATA.AUTOFLY_RESULT;

            }
            // The interval is updated on both paths, before the list refresh reads it.
            Character.GetInstance().m_stCharacterInfo.m_sAutoFlyInterval = stResult.DATA.RESULT_DATA.pl_autofly_interval;
            UIWaitRoom.GetInstance().SetAutoFlyListUpdate();

            // "1" ends auto-fly: the check flag is cleared and the wait room sends the stop
            // request. Any other value keeps checking and records that an auto-fly reply has been
            // received.
            if (Character.GetInstance().m_stCharacterInfo.m_AutoFlyData.pl_autofly_complete == "1")
            {
                UIWaitRoom.GetInstance().bCheckAutoFly = false;
                UIWaitRoom.GetInstance().SendStopAutoFly();
            }
            else
            {
                GlobalGameData.GetInstance().m_bRecvAutoFlyIng = true;
                UIWaitRoom.GetInstance().bCheckAutoFly = true;
            }

        }
        else
        {
            UIWaitRoom.GetInstance().RecvAutoFlyError(stResult.DATA.ERROR_DESC, stResult.DATA.ERROR_CODE);
            Debug.Log(strJSON);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Stops auto-fly for the current session; the reply is handled by OnCompleteStopAutoFly.
    /// </summary>
    public void StopAutoFly()
    {
        CStopAutoFlyInfo stInfo = new CStopAutoFlyInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;

        Server.GetInstance().StopAutoFly(stInfo, OnCompleteStopAutoFly);
    }

    /// <summary>
    /// On success resets the mirrored count, progress and start time to "0", re-enables wing
    /// adding, refreshes the wait room and restarts the wing check. Failures show notice type 3.
    /// </summary>
    public void OnCompleteStopAutoFly(string strJSON)
    {
        CStopAutoFlyInfoResult stResult = InternetData.GetInstance().GetJsonData<CStopAutoFlyInfoResult>(strJSON);
        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            Character.GetInstance().m_stCharacterInfo.m_sAutoFlyCount = "0";
            Character.GetInstance().m_stCharacterInfo.m_sAutoFlyProgress = "0";
            Character.GetInstance().m_stCharacterInfo.m_sAutoFlyStartTime = "0";

            GlobalGameData.GetInstance().m_bStopAddWing = false;
            UIWaitRoom.GetInstance().SetAutoFlyListUpdate();
            UIWaitRoom.GetInstance().UpdateWingUI();
            UIWaitRoom.GetInstance().StopAutoBtn();
            SceneManager.GetInstance().StartCheckWing();
            Debug.Log(stResult.DATA.RESULT_DATA);
            // If no auto-fly reply had been seen yet, the wait room is set up for auto-fly and the
            // flag is set. The setup therefore runs once until some other code clears
            // m_bRecvAutoFlyIng.
            if (GlobalGameData.GetInstance().m_bRecvAutoFlyIng == false)
            {
                UIWaitRoom.GetInstance().SetAutoFlyWaitroom();
                GlobalGameData.GetInstance().m_bRecvAutoFlyIng = true;
            }
        }
        else
        {
            UIWaitRoom.GetInstance().OpenNotice(3, stResult.DATA.ERROR_DESC);
            Debug.Log(strJSON);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Asks the server for wing updates; the reply is handled by OnCompleteCheckWing.
    /// </summary>
    public void CheckWing()
    {
        CCheckWing stInfo = new CCheckWing();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;

        Server.GetInstance().CheckWing(stInfo, OnCompleteCheckWing);
    }

    /// <summary>
    /// Success hands RESULT_DATA to SceneManager.RecvAddWing; failures are only logged, so the
    /// displayed wings stay as they were.
    /// </summary>
    public void OnCompleteCheckWing(string strJSON)
    {
        CCheckWingResult stResult = InternetData.GetInstance().GetJsonData<CCheckWingResult>(strJSON);
        
        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            SceneManager.GetInstance().RecvAddWing(stResult.DATA.RESULT_DATA);
        }
        else
        {
            Debug.Log(strJSON);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion

    #region 배턴 확인
    /// <summary>
    /// Sets the relay bird sBird; the reply carries the relay value the server stored.
    /// </summary>
    public void SetRelay(string sBird)
    {
        CSetRelayInfo stInfo = new CSetRelayInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;
        stInfo.m_nBirdSID = sBird;

        Server.GetInstance().SetRelay(stInfo, OnCompleteSetRelay);
    }

    /// <summary>
    /// Success updates the wait room's relay icon from the server's pl_relay rather than from the
    /// requested sBird.
    /// </summary>
    public void OnCompleteSetRelay(string strJSON)
    {
        CSetRelayInfoResult stResult = InternetData.GetInstance().GetJsonData<CSetRelayInfoResult>(strJSON);

        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            Debug.Log(stResult.DATA.RESULT_DATA.pl_relay);
            UIWaitRoom.GetInstance().SetRelayIcon(stResult.DATA.RESULT_DATA.pl_relay);
        }
        else
        {
            UIWaitRoom.GetInstance().OpenNotice(3, stResult.DATA.ERROR_DESC);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion

    #region 선물 수신거부
    /// <summary>
    /// Sends the message-block setting sBlock as m_strMessageBlock.
    /// </summary>
    public void MessageBlock(string sBlock)
    {
        CMessageBlockInfo stInfo = new CMessageBlockInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;
        stInfo.m_strMessageBlock = sBlock;

        Server.GetInstance().MessageBlock(stInfo, OnCompleteMessageBlock);
    }

    /// <summary>
    /// Success passes the server's RESULT to SetMessageBlock, so the UI shows the stored value
    /// rather than the requested one.
    /// </summary>
    public void OnCompleteMessageBlock(string strJSON)
    {
        CMessageBlockInfoResult stResult = InternetData.GetInstance().GetJsonData<CMessageBlockInfoResult>(strJSON);

        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            UIWaitRoom.GetInstance().SetMessageBlock(stResult.DATA.RESULT_DATA.RESULT);
            Debug.Log(stResult.DATA.RESULT_DATA.RESULT);
        }
        else
        {
            UIWaitRoom.GetInstance().OpenNotice(3, stResult.DATA.ERROR_DESC);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================MessageBlock\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion

    #region 회원 탈퇴
    /// <summary>
    /// Withdraws the member account; the reply is handled by OnCompleteUnRegister.
    /// </summary>
    public void UnRegister()
    {
        CUnRegisterInfo stInfo = new CUnRegisterInfo();
        
        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;

        Server.GetInstance().UnRegister(stInfo, OnCompleteUnRegister);
    }

    /// <summary>
    /// Success calls XmlDatabase.LogOutKakao and logs mb_logindate; failures are only logged.
    /// </summary>
    public void OnCompleteUnRegister(string strJSON)
    {
        CUnRegisterInfoResult stResult = InternetData.GetInstance().GetJsonData<CUnRegisterInfoResult>(strJSON);

        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            XmlDatabase.GetInstance().LogOutKakao();
            Debug.Log(stResult.DATA.RESULT_DATA.mb_logindate);
        }
        else
        {
            Debug.Log(strJSON);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion

    #region 친구 추천 보상 관련
    /// <summary>
    /// Friend referral reward: type "0" asks for the current status through
    /// OnCompleteFriendsRewardAsk, and any other value claims the reward through
    /// OnCompleteFriendsRewardGet. The type is also sent as m_nMode.
    /// </summary>
    public void FriendsReward(string type)
    {
        CFriendsReward stInfo = new CFriendsReward();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;
        stInfo.m_nMode = type;

        if (type == "0")
        {
            Server.GetInstance().FriendsReward(stInfo, OnCompleteFriendsRewardAsk);
        }
        else
        {
            Server.GetInstance().FriendsReward(stInfo, OnCompleteFriendsRewardGet);
        }
    }

    /// <summary>
    /// Success passes RESULT_DATA to RecvInviteFriendsRewardAsk; failure shows notice type 3.
    /// </summary>
    public void OnCompleteFriendsRewardAsk(string strJSON)
    {
        CFriendsRewardResult stResult = InternetData.GetInstance().GetJsonData<CFriendsRewardResult>(strJSON);

        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            UIWaitRoom.GetInstance().RecvInviteFriendsRewardAsk(stResult.DATA.RESULT_DATA);
            Debug.Log(stResult.DATA.RESULT_DATA.friend_count);
        }
        else
        {
            UIWaitRoom.GetInstance().OpenNotice(3, stResult.DATA.ERROR_DESC);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Success passes RESULT_DATA to RecvInviteFriendsRewardGet; failure passes the description to
    /// RecvFriendsRewardError.
    /// </summary>
    public void OnCompleteFriendsRewardGet(string strJSON)
    {
        CFriendsRewardResult stResult = InternetData.GetInstance().GetJsonData<CFriendsRewardResult>(strJSON);

        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            UIWaitRoom.GetInstance().RecvInviteFriendsRewardGet(stResult.DATA.RESULT_DATA);
            Debug.Log(stResult.DATA.RESULT_DATA.friend_count);
        }
        else
        {
            UIWaitRoom.GetInstance().RecvFriendsRewardError(stResult.DATA.ERROR_DESC);
            Debug.Log(strJSON);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion

    #region 친구에게 선물 보내기
    /// <summary>
    /// Sends a feather gift to the target member and player SIDs; the reply is handled by
    /// OnCompleteSendFeather.
    /// </summary>
    public void SendFeather(string sMemberID, string sSID)
    {
        CSendFeatherInfo stInfo = new CSendFeatherInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;
        stInfo.m_nTargetMemberSID = sMemberID;
        stInfo.m_nTargetPlayerSID = sSID;
        
        Server.GetInstance().SendFeather(stInfo, OnCompleteSendFeather);

    }

    /// <summary>
    /// Success gives the wait room the NEXT_TIME value from the reply; failure passes ERROR_DESC to
    /// RecvSendFeatherError without logging.
    /// </summary>
    public void OnCompleteSendFeather(string strJSON)
    {
        CSendFeatherInfoResult stResult = InternetData.GetInstance().GetJsonData<CSendFeatherInfoResult>(strJSON);

        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            UIWaitRoom.GetInstance().RecvSendWing(stResult.DATA.RESULT_DATA.NEXT_TIME);
            Debug.Log(stResult.DATA.RESULT_DATA.RESULT);
        }
        else
        {
            UIWaitRoom.GetInstance().RecvSendFeatherError(stResult.DATA.ERROR_DESC);
        }
    }

    /// <summary>
    /// Sends the same request as SendFeather with m_nType "999", and uses a callback that does not
    /// act on the outcome.
    /// </summary>
    public void SendFeather2(string sMemberID, string sSID)
    {
        CSendFeatherInfo stInfo = new CSendFeatherInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;
        stInfo.m_nTargetMemberSID = sMemberID;
        stInfo.m_nTargetPlayerSID = sSID;
        stInfo.m_nType = (999).ToString();

        Server.GetInstance().SendFeather(stInfo, OnCompleteSendFeather2);
    }

    /// <summary>
    /// Parses the reply but takes no action on any result, so nothing is shown or logged.
    /// </summary>
    public void OnCompleteSendFeather2(string strJSON)
    {
        CSendFeatherInfoResult stResult = InternetData.GetInstance().GetJsonData<CSendFeatherInfoResult>(strJSON);

        if (stResult == null)
        {
        }
        else if (stResult.RESULT == "SUCCESS")
        {
           
        }
    }
    #endregion

    #region 푸시 알림 확인
    /// <summary>
    /// Sends the push setting sBlock as m_strPushYN; the result is only logged.
    /// </summary>
    public void SetPushState(string sBlock)
    {
        CSetPushStateInfo stInfo = new CSetPushStateInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;
        stInfo.m_strPushYN = sBlock;

        Server.GetInstance().SetPushState(stInfo, OnCompleteSetPushState);
    }

    public void OnCompleteSetPushState(string strJSON)
    {
        CSetPushStateInfoResult stResult = InternetData.GetInstance().GetJsonData<CSetPushStateInfoResult>(strJSON);

        if (stResult == null)
        {
            Debug.Log("Unknown Push Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            Debug.Log(stResult.DATA.RESULT_DATA.mb_push_state);
            Debug.Log("SUCCESS");
        }
        else
        {
            Debug.Log(strJSON);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion

    #region (붕붕버스)Boast 관련
    /// <summary>
    /// Sends a boast to friend player sID with the score and coin strings as given; the reply goes
    /// to UIResult.
    /// </summary>
    public void BoastScore(string sID, string sScore, string sCoin)
    {
        CBoastScoreInfo stInfo = new CBoastScoreInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;
        stInfo.m_nFriendPlayerSID = sID;
        stInfo.m_nScore = sScore;
        stInfo.m_nCoin = sCoin;

        Server.GetInstance().BoastScore(stInfo, OnCompleteBoastScore);
    }

    /// <summary>
    /// Success passes RESULT_DATA to UIResult.RecvSendBoast; failure passes the description to
    /// RecvSendBoastError.
    /// </summary>
    public void OnCompleteBoastScore(string strJSON)
    {
        CBoastScoreInfoResult stResult = InternetData.GetInstance().GetJsonData<CBoastScoreInfoResult>(strJSON);

        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            UIResult.GetInstance().RecvSendBoast(stResult.DATA.RESULT_DATA);
            Debug.Log(stResult.DATA.RESULT_DATA.pl_coin);
        }
        else
        {
            UIResult.GetInstance().RecvSendBoastError(stResult.DATA.ERROR_DESC);
            Debug.Log(strJSON);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion

    #region 쿠폰 확인
    /// <summary>
    /// Redeems coupon code scode; the reply is handled by OnCompleteCheckCoupon.
    /// </summary>
    public void CheckCoupon(string scode)
    {
        CCheckCouponInfo stInfo = new CCheckCouponInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nPlayerSID = Character.GetInstance().m_stCharacterInfo.m_sSID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;
        stInfo.m_strCoupon = scode;

        Server.GetInstance().CheckCoupon(stInfo, OnCompleteCheckCoupon);

    }
    /// <summary>
    /// Success passes item type and count to RecvCouponGift; failure passes the description to
    /// RecvCouponGiftError.
    /// </summary>
    public void OnCompleteCheckCoupon(string strJSON)
    {
        CCheckCouponInfoResult stResult = InternetData.GetInstance().GetJsonData<CCheckCouponInfoResult>(strJSON);

        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            UIWaitRoom.GetInstance().RecvCouponGift(stResult.DATA.RESULT_DATA.item_type, stResult.DATA.RESULT_DATA.item_cnt);
        }
        else
        {
            UIWaitRoom.GetInstance().RecvCouponGiftError(stResult.DATA.ERROR_DESC);
            Debug.Log(strJSON);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion

    #region 펫 도감
    //도감 리스트 가져오기
    public void BirdPrice()
    {
        // Loads the bird book list; only member ID, login time and auth key are sent.
        CBirdPriceInfo stInfo = new CBirdPriceInfo();

        stInfo.m_nMemberSID = Character.GetInstance().m_stCharacterInfo.m_sMemberID;
        stInfo.m_nLoginTime = Character.GetInstance().m_stCharacterInfo.m_sServerTime;
        stInfo.m_strAuth_key = Character.GetInstance().m_stCharacterInfo.m_sAuthKey;


        Server.GetInstance().BirdPrice(stInfo, OnCompleteBirdPrice);
    }

    /// <summary>
    /// Hides the wait-room overlay before checking the result, so it is cleared on every outcome,
    /// including a reply that cannot be parsed.
    /// </summary>
    private void OnCompleteBirdPrice(string strJSON)
    {
        Debug.Log(strJSON);
        CBirdPriceInfoResult stResult = InternetData.GetInstance().GetJsonData<CBirdPriceInfoResult>(strJSON);
        
        UIWaitRoom.GetInstance().m_UINetworkWaiting.SetActive(false);

        if (stResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else if (stResult.RESULT == "SUCCESS")
        {
            // The old list is cleared and then replaced by the reply's list object, so
            // GlobalGameData holds the reply's list afterwards.
            GlobalGameData.GetInstance().m_SelectBabyList.Clear();
            GlobalGameData.GetInstance().m_SelectBabyList = stResult.DATA.RESULT_DATA;

            // The book opens only after m_SelectBabyList holds the new data.
            UIWaitRoom.GetInstance().OpenBirdBook();
            Debug.Log(stResult.DATA.RESULT_DATA[0].br_code_name);
        }
        else
        {
            Debug.Log(strJSON);
            Debug.Log(stResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + stResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    #endregion
}
