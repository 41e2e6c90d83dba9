/*
 * Wraps each game-server call in a method that does three things: it hashes a request object,
 * copies that object's fields into a form dictionary keyed by the field names, and posts the
 * dictionary through InternetData's singleton to the base path plus an endpoint query. Replies go
 * to the OnLoadComplete callback the caller passes in. For login, player info and auto-fly, a
 * handler in this class runs before the caller sees the reply, to store session values or rewrite
 * the reply. Login's handler records the member SID, auth key and login time and sets
 * TimeManager's clock, and player info's handler records the player SID. Start-game also sends a
 * ping-pong request whose reply is only logged. The auto-fly calls keep a running result log in a
 * file under the app's persistent data folder, merged on each start and deleted on stop.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Used as one shared instance reached through GetInstance. Its public fields hold session values
/// written by the login and player-info reply handlers. No request method here reads those fields:
/// each one takes its session values from the post-data object it is given.
/// </summary>
public class Server
{
    /// <summary>
    /// Backing field for GetInstance. It is null until the first call creates the instance.
    /// </summary>
    private static Server m_hServer;
    /// <summary>
    /// These are public static strings rather than constants, so other code can reassign them at
    /// run time. No method in this class reads them.
    /// </summary>
    public static string GROUPID_KAKAO    = "12";
    public static string LOGIN_TYPE_INTERNAL = "1";
    public static string LOGIN_TYPE_EXTERNAL = "2";

    public static string OS_TYPE_ANDROID = "1";
    public static string OS_TYPE_IOS = "2";
    public static string APP_VERSION = "15";

    public static string STORE_VERSION = "1.8";

    /// <summary>
    /// Base address for every request. Each method appends an endpoint path and a type query to it,
    /// so changing this value repoints all calls at once.
    /// </summary>
    public ObscuredString m_strServerPath = "https://game-server.example";

    /// <summary>
    /// Session values filled in from server replies: OnCompleteLogin sets the member SID, auth key
    /// and login time, and OnCompletePlayerInfo sets the player SID. They start empty and keep
    /// their previous values when a reply is not SUCCESS.
    /// </summary>
    public string m_nMemberSID = string.Empty;
    public string m_nPlayerSID = string.Empty;
    public string m_strAuth_key = string.Empty;
    public string m_nLoginTime = string.Empty;


	/// <summary>
	/// Creates the single instance on the first call and returns that same object on every later
	/// call.
	/// </summary>
	public static Server GetInstance()
	{
		if (m_hServer == null)
		{
			m_hServer = new Server();
		}

		return m_hServer;
	}

    /// <summary>
    /// Sends credentials and profile fields to the login endpoint. The reply goes first to
    /// OnCompleteLogin and then to the caller's callback, with the same JSON string. So when the
    /// caller runs after a successful reply, m_nMemberSID, m_strAuth_key and m_nLoginTime already
    /// hold the new session.
    /// </summary>
    public void Login(CLoginInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        // MakeHash must run before the dictionary is filled, because m_strHash is read from the
        // object at the end of the list. Calling it later would send whatever m_strHash held
        // before. Every request method below keeps this same order.
        hPostData.MakeHash();
        // Form keys repeat the post-data field names exactly. Dictionary.Add throws on a repeated
        // key, so each key may appear only once per request.
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_strMemberID", hPostData.m_strMemberID);
        dicPostData.Add("m_nGroupID", hPostData.m_nGroupID);
        dicPostData.Add("m_strPassword", hPostData.m_strPassword);
        dicPostData.Add("m_nLoginType", hPostData.m_nLoginType);
        dicPostData.Add("m_strExtra", hPostData.m_strExtra);
        dicPostData.Add("m_strAccessToken", hPostData.m_strAccessToken);
        dicPostData.Add("m_strMessageBlock", hPostData.m_strMessageBlock);
        dicPostData.Add("m_strNick", hPostData.m_strNick);
        dicPostData.Add("m_strProfileURL", hPostData.m_strProfileURL);
        dicPostData.Add("m_strSDKVer", hPostData.m_strSDKVer);
        dicPostData.Add("m_nOS", hPostData.m_nOS);
        dicPostData.Add("m_nVersion", hPostData.m_nVersion);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        // Combining the delegates builds one invocation list: OnCompleteLogin runs first, then
        // _OnLoadComplete. If _OnLoadComplete is null, the list holds only OnCompleteLogin. An
        // exception thrown by the first handler stops the list, so the caller's callback would
        // then not run.
        OnLoadComplete onCompleteLogin = new OnLoadComplete(OnCompleteLogin);
        onCompleteLogin += _OnLoadComplete;

        // The endpoint is the base path plus the user protocol path and a type query; the callback
        // receives the reply as a JSON string.
        InternetData.GetInstance().POST(m_strServerPath + "/protocol/user/?type=login", dicPostData, onCompleteLogin);
    }

    /// <summary>
    /// Parses the login reply. Only when RESULT is SUCCESS does it copy the member SID, auth key
    /// and server time into the session fields. A null parse or any other RESULT leaves them
    /// unchanged, and the caller's callback still runs with the same JSON.
    /// </summary>
    public void OnCompleteLogin(string strJSON)
    {
        CLoginInfoResult hLogin = InternetData.GetInstance().GetJsonData<CLoginInfoResult>(strJSON);

        if (hLogin != null && hLogin.RESULT == "SUCCESS")
        {
            m_nMemberSID = hLogin.DATA.MEMBER_DATA.mb_sid;
            m_strAuth_key = hLogin.DATA.MEMBER_DATA.auth_key;
            m_nLoginTime = hLogin.DATA.MEMBER_DATA.sever_time;
            TimeManager.SetCurrentTimestamp((long)Convert.ToDouble(hLogin.DATA.MEMBER_DATA.sever_time));
        }
    }

    /// <summary>
    /// Sends the full session set to the logout endpoint and hands the reply straight to the
    /// caller. The session fields in this class are not cleared here.
    /// </summary>
    public void Logout(CLogoutInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/user/?type=logout", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Posts the new-account fields to the register endpoint. Unlike Login, the reply goes straight
    /// to the caller and no session value is stored.
    /// </summary>
    public void Register(CRegisterInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_strMemberID", hPostData.m_strMemberID);
        dicPostData.Add("m_nGroupID", hPostData.m_nGroupID);
        dicPostData.Add("m_strPassword", hPostData.m_strPassword);
        dicPostData.Add("m_strMemberName", hPostData.m_strMemberName);
        dicPostData.Add("m_strInviteID", hPostData.m_strInviteID);
        dicPostData.Add("m_nOS", hPostData.m_nOS);
        dicPostData.Add("m_strProfileImg", hPostData.m_strProfileImg);
        dicPostData.Add("m_strHashedID", hPostData.m_strHashedID);
        dicPostData.Add("m_strMsgBlocked", hPostData.m_strMsgBlocked);
        dicPostData.Add("m_strDeviceSerial", hPostData.m_strDeviceSerial);
        dicPostData.Add("m_strDeviceName", hPostData.m_strDeviceName);
        dicPostData.Add("m_strBindID", hPostData.m_strBindID);
        dicPostData.Add("m_strBindPass", hPostData.m_strBindPass);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/user/?type=register", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// The request carries member-level session values but no player SID. The reply supplies the
    /// player SID, and OnCompletePlayerInfo stores it before the caller's callback runs.
    /// </summary>
    public void PlayerInfo(CPlayerInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        // Same chaining as in Login: this class's handler runs first, then the caller's callback
        // with the same JSON.
        OnLoadComplete onCompletePlayerInfo = new OnLoadComplete(OnCompletePlayerInfo);
        onCompletePlayerInfo += _OnLoadComplete;

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/game/?type=playerinfo", dicPostData, onCompletePlayerInfo);
    }

    /// <summary>
    /// Parses the player-info reply. On a SUCCESS result it stores pl_sid; a null parse or any
    /// other RESULT leaves m_nPlayerSID unchanged.
    /// </summary>
    public void OnCompletePlayerInfo(string strJSON)
    {
        CPlayerInfoResult hPlayerInfo = InternetData.GetInstance().GetJsonData<CPlayerInfoResult>(strJSON);

        if (hPlayerInfo != null && hPlayerInfo.RESULT == "SUCCESS")
        {
            m_nPlayerSID = hPlayerInfo.DATA.RESULT_DATA.pl_sid;
            // Runs after pl_sid is stored, so m_nPlayerSID is already set when GetPushInfo runs
            // and when the caller's callback follows in the invocation list.
            InternetData.GetInstance().GetPushInfo();
        }
    }

    /// <summary>
    /// Posts the start-game request, then starts a ping-pong request in the same call, using the
    /// same session values.
    /// </summary>
    public void StartGame(CStartGameInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/game/?type=startgame", dicPostData, _OnLoadComplete);

        // Called right after POST returns, not from the start-game reply, so nothing here waits
        // for the start-game result before the ping-pong is sent.
        CheckPingpong(hPostData);
    }

    /// <summary>
    /// Copies the four session fields from the start-game data into a fresh CPingPong. PingPong
    /// then computes that object's own hash, so the start-game hash is not reused.
    /// </summary>
    private void CheckPingpong(CStartGameInfo hData)
    {
        CPingPong hPostData = new CPingPong();
        hPostData.m_nPlayerSID = hData.m_nPlayerSID;
        hPostData.m_nMemberSID = hData.m_nMemberSID;
        hPostData.m_nLoginTime = hData.m_nLoginTime;
        hPostData.m_strAuth_key = hData.m_strAuth_key;

        // The reply goes only to OnCompletePingPong, which just logs it; no caller callback is
        // attached.
        PingPong(hPostData, new OnLoadComplete(OnCompletePingPong));
    }

    /// <summary>
    /// Logs the ping-pong reply. On SUCCESS it logs RESULT_DATA; on any other RESULT it logs the
    /// raw JSON, then the error code, description and the JSON again, separated by lines of equals
    /// signs.
    /// </summary>
    public void OnCompletePingPong(string strJSON)
    {
        CPingPongResult hPingpongResult = InternetData.GetInstance().GetJsonData<CPingPongResult>(strJSON);

        // GetJsonData can return null here, which is why this check exists.
        if (hPingpongResult == null)
        {
            Debug.Log("Unknown Error!");
        }
        else
        {
            if (hPingpongResult.RESULT == "SUCCESS")
            {
                Debug.Log(hPingpongResult.DATA.RESULT_DATA);
            }
            else
            {
                Debug.Log(strJSON);
                Debug.Log(hPingpongResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hPingpongResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
            }
        }
    }

    /// <summary>
    /// Reports a finished run: score, m_nGameMeter, coin, exp, the three bird counts and token
    /// time, along with the session values. The hash is added before the run fields, but key order
    /// in the dictionary does not change what MakeHash already computed.
    /// </summary>
    public void GameResult(CGameResultInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_strHash", hPostData.m_strHash);
        dicPostData.Add("m_nGameScore", hPostData.m_nGameScore);
        dicPostData.Add("m_nGameMeter", hPostData.m_nGameMeter);
        dicPostData.Add("m_nCoin", hPostData.m_nCoin);
        dicPostData.Add("m_nExp", hPostData.m_nExp);
        dicPostData.Add("m_nBird1Cnt", hPostData.m_nBird1Cnt);
        dicPostData.Add("m_nBird2Cnt", hPostData.m_nBird2Cnt);
        dicPostData.Add("m_nBird3Cnt", hPostData.m_nBird3Cnt);
        dicPostData.Add("m_nTokenTime", hPostData.m_nTokenTime);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/game/?type=gameresult", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Night-map counterpart of StartGame. It adds m_nNightMapID and, unlike StartGame, starts no
    /// ping-pong.
    /// </summary>
    public void StartGame_NightMap(CStartGame_NightMapInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_nNightMapID", hPostData.m_nNightMapID);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/game/?type=startgame_nightmap", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Night-map counterpart of GameResult. It sends only the map ID, token time and m_nImmediately
    /// with the session values, not the score and reward fields.
    /// </summary>
    public void GameResult_NightMap(CGameResult_NightMapInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_strHash", hPostData.m_strHash);
        dicPostData.Add("m_nNightMapID", hPostData.m_nNightMapID);
        dicPostData.Add("m_nTokenTime", hPostData.m_nTokenTime);
        dicPostData.Add("m_nImmediately", hPostData.m_nImmediately);


        InternetData.GetInstance().POST(m_strServerPath + "/protocol/game/?type=gameresult_nightmap", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Requests rankings with a rank type, start and end limits, a rank hash and a last-update
    /// time, all taken from the post-data object as given.
    /// </summary>
    public void Ranking(CRankingInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_strHash", hPostData.m_strHash);
        dicPostData.Add("m_nRankType", hPostData.m_nRankType);
        dicPostData.Add("m_nLimitStart", hPostData.m_nLimitStart);
        dicPostData.Add("m_nLImitEnd", hPostData.m_nLImitEnd);
        dicPostData.Add("m_strRankHash", hPostData.m_strRankHash);
        dicPostData.Add("m_nLastUpdateTime", hPostData.m_nLastUpdateTime);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/game/?type=ranking", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// The only call that sends no body: the dictionary is null, no hash is made, no session value
    /// is sent, and the endpoint path has a different shape from every other request in this class.
    /// </summary>
    public void AllBirdList(OnLoadComplete _OnLoadComplete)
    {
        InternetData.GetInstance().POST(m_strServerPath + "/protocol.en?type=bird_list&show=parsed", null, _OnLoadComplete);
    }

    /// <summary>
    /// Lists the player's birds. m_strPetYN is sent as given; ExpandNest sends the same field.
    /// </summary>
    public void BirdList(CBirdListInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();

        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_strPetYN", hPostData.m_strPetYN);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/game/?type=birdlist", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Places the bird given by m_nBirdSID in slot m_nSlot.
    /// </summary>
    public void EquipBird(CEquipBirdInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_nBirdSID", hPostData.m_nBirdSID);
        dicPostData.Add("m_nSlot", hPostData.m_nSlot);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/game/?type=equipbird", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Sends a bird SID together with m_nOpton; the reply goes straight to the caller.
    /// </summary>
    public void HatchEgg(CHatchEggInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_nBirdSID", hPostData.m_nBirdSID);
        dicPostData.Add("m_nOpton", hPostData.m_nOpton);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/game/?type=hatchegg", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// SellBird, LevelUpBird, GrowUpBird and SetRelay all send the session values plus m_nBirdSID,
    /// and only the endpoint type differs. A payload change made to one of them does not carry over
    /// to the others.
    /// </summary>
    public void SellBird(CSellBirdInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_nBirdSID", hPostData.m_nBirdSID);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/game/?type=sellbird", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Same payload as SellBird, sent to the levelupbird endpoint.
    /// </summary>
    public void LevelUpBird(CLevelUpBirdInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_nBirdSID", hPostData.m_nBirdSID);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/game/?type=levelupbird", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Same payload as SellBird, sent to the growupbird endpoint.
    /// </summary>
    public void GrowUpBird(CGrowUpBirdInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_nBirdSID", hPostData.m_nBirdSID);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/game/?type=growupbird", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Same payload as BirdList (the session values plus m_strPetYN), sent to the expandnest
    /// endpoint.
    /// </summary>
    public void ExpandNest(CExpandNestInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_strPetYN", hPostData.m_strPetYN);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/game/?type=expandnest", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Sends slot number m_nSlot. EquipBird uses a key of the same name in a different request.
    /// </summary>
    public void BuyPetSlot(CBuyPetSlotInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_nSlot", hPostData.m_nSlot);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/game/?type=buypetslot", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Requests an auto-fly run. Unlike Login, the caller's callback is not chained onto the
    /// handler. Instead it is parked in _OnLoadCompleteAutoFlyRedirect, and OnCompleteAutoFly calls
    /// it with a rewritten reply, so on success the caller never sees the server's raw JSON.
    /// </summary>
    public void StartAutoFly(CStartAutoFlyInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        Debug.Log("StartAutoFly");
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_nImmediately", hPostData.m_nImmediately);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        OnLoadComplete onCompleteAutoFly = new OnLoadComplete(OnCompleteAutoFly);
        // Stored before POST so the field is set when the reply handler runs. A later StartAutoFly
        // replaces it, and each reply then goes to whichever callback was stored last.
        _OnLoadCompleteAutoFlyRedirect = _OnLoadComplete;
        InternetData.GetInstance().POST(m_strServerPath + "/protocol/game/?type=startautofly", dicPostData, onCompleteAutoFly);
    }
    /// <summary>
    /// Holds a single callback, written by StartAutoFly and read by OnCompleteAutoFly.
    /// </summary>
    OnLoadComplete _OnLoadCompleteAutoFlyRedirect;

    /// <summary>
    /// Merges the results already logged on the device with the new ones from the server, then
    /// rewrites the log. On success the caller gets the merged list in AUTOFLY_RESULT instead of
    /// only the server's batch. On failure the parsed object is turned back into JSON and passed
    /// on. A response that cannot be parsed is passed on as it came.
    /// </summary>
    public void OnCompleteAutoFly(string strJSON)
    {
        // A reply that cannot be parsed yields null here and falls to the else branch below.
        CStartAutoFlyInfoResult hStartAutoFlyInfo = InternetData.GetInstance().GetJsonData<CStartAutoFlyInfoResult>(strJSON);

        if (hStartAutoFlyInfo != null && hStartAutoFlyInfo.RESULT == "SUCCESS")
        {
            // Log file of earlier auto-fly results, holding one JSON array on a single line.
            // ClearAutoFly deletes the same path.
            string path = Application.persistentDataPath + "/TenBirdInfo/AutoFly.txt";
            Debug.Log(path);
            string strLastAutoFlyResult = string.Empty;

            // Only the first line is read, which is all the writer below ever puts in the file.
            // The file is deleted after reading, so the append-mode writer below starts from an
            // empty file.
            if (System.IO.File.Exists(path))
            {
                System.IO.StreamReader sr = new System.IO.StreamReader(path);
                if (sr != null)
                {
                    strLastAutoFlyResult = sr.ReadLine();
                }
                sr.Close();

                // Deleting here means the writer below creates the file anew rather than adding a
                // second line to the old one.
                System.IO.File.Delete(path);
            }

            List<CStartAutoFlyInfoResultData_Detail> listLastResult = new List<CStartAutoFlyInfoResultData_Detail>();
            // An empty line, written when the server reported completion, reads back as an empty
            // string, so the merge starts from an empty list.
            if(strLastAutoFlyResult != string.Empty)
            {
                listLastResult = InternetData.GetInstance().GetJsonData<List<CStartAutoFlyInfoResultData_Detail>>(strLastAutoFlyResult);
            }

            // Appends the server's new results after the stored ones, keeping their order. For
            // example, 2 stored results plus 3 new ones give a list of 5, with the stored results
            // first.
            for (int i=0; i<hStartAutoFlyInfo.DATA.RESULT_DATA.AUTOFLY_RESULT.Count; ++i)
            {
                listLastResult.Add(hStartAutoFlyInfo.DATA.RESULT_DATA.AUTOFLY_RESULT[i]);
            }

            // Creates the folder on first use; CreateDirectory does nothing when the folder
            // already exists. The reader above needed no folder because it only runs when the file
            // exists.
            System.IO.Directory.CreateDirectory(Application.persistentDataPath + "/TenBirdInfo/");
            System.IO.StreamWriter sw = new System.IO.StreamWriter(path, true);
            if (sw != null)
            {
                // When pl_autofly_complete is "1", an empty line replaces the log, so the next
                // start begins fresh. Otherwise the merged list is saved for the next reply. In
                // both cases the caller still receives the merged list below.
                if(hStartAutoFlyInfo.DATA.RESULT_DATA.pl_autofly_complete == "1")
                {
                    sw.WriteLine(string.Empty);
                }
                else
                {
                    sw.WriteLine(InternetData.GetInstance().GetJsonText(listLastResult));
                }
                
                sw.Close();
            }

            // Clear empties the server's own list object. Its items were already copied into
            // listLastResult, which then takes its place in the reply object before that object is
            // serialized back to JSON.
            hStartAutoFlyInfo.DATA.RESULT_DATA.AUTOFLY_RESULT.Clear();
            hStartAutoFlyInfo.DATA.RESULT_DATA.AUTOFLY_RESULT = listLastResult;

            _OnLoadCompleteAutoFlyRedirect( InternetData.GetInstance().GetJsonText(hStartAutoFlyInfo) );
        }
        else
        {
            // A parsed failure is re-serialized, so the caller gets JSON in GetJsonText's form
            // rather than the server's exact text. An unparsable reply, which parses to null, is
            // forwarded unchanged.
            _OnLoadCompleteAutoFlyRedirect( hStartAutoFlyInfo != null ? InternetData.GetInstance().GetJsonText(hStartAutoFlyInfo) : strJSON );
        }
    }

    /// <summary>
    /// Deletes the auto-fly log if it is present; a missing file is simply skipped.
    /// </summary>
    private void ClearAutoFly()
    {
        string path = Application.persistentDataPath + "/TenBirdInfo/AutoFly.txt";

        if (System.IO.File.Exists(path))
        {
            System.IO.File.Delete(path);
        }
    }
    

    /// <summary>
    /// Sends the stop request after clearing the local auto-fly log.
    /// </summary>
    public void StopAutoFly(CStopAutoFlyInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        Debug.Log("StopAutoFly");
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        // The log is removed before the request is sent, so it is gone whatever the stop reply
        // says, and the next StartAutoFly merges from an empty list.
        ClearAutoFly();

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/game/?type=stopautofly", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Sends m_nScore and m_nCoin together with the friend's player SID.
    /// </summary>
    public void BoastScore(CBoastScoreInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_nFriendPlayerSID", hPostData.m_nFriendPlayerSID);
        dicPostData.Add("m_nScore", hPostData.m_nScore);
        dicPostData.Add("m_nCoin", hPostData.m_nCoin);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/game/?type=boastscore", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Sends m_nItemCnt of item m_nItemCode, with both m_nCoin and m_nCash passed as given.
    /// </summary>
    public void BuyItem(CBuyItemInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_nItemCode", hPostData.m_nItemCode);
        dicPostData.Add("m_nCoin", hPostData.m_nCoin);
        dicPostData.Add("m_nCash", hPostData.m_nCash);
        dicPostData.Add("m_nItemCnt", hPostData.m_nItemCnt);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/game/?type=buyitem", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Identifies the item by both its code and its own SID.
    /// </summary>
    public void UseItem(CUseItemInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_nItemCode", hPostData.m_nItemCode);
        dicPostData.Add("m_nItemSID", hPostData.m_nItemSID);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/game/?type=useitem", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Sends m_nRefreshTime and m_strAction with the session values; the reply is not parsed in
    /// this class.
    /// </summary>
    public void GetMoonMeter(CGetMoonMeterInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_nRefreshTime", hPostData.m_nRefreshTime);
        dicPostData.Add("m_strAction", hPostData.m_strAction);
        dicPostData.Add("m_strHash", hPostData.m_strHash);


        InternetData.GetInstance().POST(m_strServerPath + "/protocol/game/?type=getmoonmeter", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Sends the push key together with m_strCP; the reply goes straight to the caller.
    /// </summary>
    public void SetPushKey(CSetPushKeyInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_strPushKey", hPostData.m_strPushKey);
        dicPostData.Add("m_strCP", hPostData.m_strCP);
        dicPostData.Add("m_strHash", hPostData.m_strHash);


        InternetData.GetInstance().POST(m_strServerPath + "/protocol/user/?type=setpushkey", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Sends m_strPushYN as given with the session values.
    /// </summary>
    public void SetPushState(CSetPushStateInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_strPushYN", hPostData.m_strPushYN);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/user/?type=setpushstate", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Same payload as SellBird, sent to the setrelay endpoint.
    /// </summary>
    public void SetRelay(CSetRelayInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_nBirdSID", hPostData.m_nBirdSID);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/game/?type=setrelay", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Sends m_strErrorData with member-level session values only. No player SID key is included,
    /// as with BirdPrice.
    /// </summary>
    public void ErrorReporting(CErrorReportingInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_strErrorData", hPostData.m_strErrorData);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/game/?type=errorreporting", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Sends the friend list together with a separate m_strFriendHash, in addition to the request
    /// hash from MakeHash.
    /// </summary>
    public void SetFriendInfo(CSetFriendInfoInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_strFriendList", hPostData.m_strFriendList);
        dicPostData.Add("m_strFriendHash", hPostData.m_strFriendHash);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/user/?type=setfriendinfo", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Sends m_strInviteList with the session values; InviteList below sends the session values
    /// alone.
    /// </summary>
    public void InviteFriend(CInviteFriendInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_strInviteList", hPostData.m_strInviteList);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/user/?type=invitefriend", dicPostData, _OnLoadComplete);
    }


    /// <summary>
    /// Sends the session values only, to the user invitelist endpoint.
    /// </summary>
    public void InviteList(CInviteListInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/user/?type=invitelist", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Sends m_nType with the session values; SendFeather also has an m_nType key, taken from its
    /// own post-data object.
    /// </summary>
    public void GetItemTable(CGetItemTableInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_nType", hPostData.m_nType);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/game/?type=getitemtable", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Sends m_strMessageBlock, the same key Login sends, as a separate request made after login.
    /// </summary>
    public void MessageBlock(CMessageBlockInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_strMessageBlock", hPostData.m_strMessageBlock);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/user/?type=messageblock", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Submits the m_strCoupon string with the session values.
    /// </summary>
    public void CheckCoupon(CCheckCouponInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_strCoupon", hPostData.m_strCoupon);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/user/?type=checkcoupon", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Sends a target member SID and target player SID along with m_nType.
    /// </summary>
    public void SendFeather(CSendFeatherInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_nTargetMemberSID", hPostData.m_nTargetMemberSID);
        dicPostData.Add("m_nTargetPlayerSID", hPostData.m_nTargetPlayerSID);
        dicPostData.Add("m_nType", hPostData.m_nType);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/user/?type=sendfeather", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Sends m_nMessageSID and a target player SID; the type query is RecvItem in mixed case and is
    /// sent exactly as written.
    /// </summary>
    public void RecvItem(CRecvItemInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_nMessageSID", hPostData.m_nMessageSID);
        dicPostData.Add("m_nTargetPlayerSID", hPostData.m_nTargetPlayerSID);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/user/?type=RecvItem", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Sends the session values only, to the user messagelist endpoint.
    /// </summary>
    public void MessageList(CMessageListInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/user/?type=messagelist", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Sends the unregister request. Neither the session fields of this class nor the auto-fly log
    /// are cleared here.
    /// </summary>
    public void UnRegister(CUnRegisterInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/user/?type=unregister", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Sends m_nMode with the session values.
    /// </summary>
    public void FriendsReward(CFriendsReward hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_nMode", hPostData.m_nMode);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/user/?type=friendsreward", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Sends the session values only, to the game checkwing endpoint.
    /// </summary>
    public void CheckWing(CCheckWing hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/game/?type=checkwing", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Public form of the ping-pong request that CheckPingpong also uses. Here the caller chooses
    /// the reply handler.
    /// </summary>
    public void PingPong(CPingPong hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/game/?type=pingpong", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Sends the item ID, receipt, signature, pay type and a friend SID with the session values.
    /// The reply goes straight to the caller and nothing is stored in this class.
    /// </summary>
    public void Charge(CChargeInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_nPlayerSID", hPostData.m_nPlayerSID);
        dicPostData.Add("m_strItemID", hPostData.m_strItemID);
        dicPostData.Add("m_strReceipt", hPostData.m_strReceipt);
        dicPostData.Add("m_strSignature", hPostData.m_strSignature);
        dicPostData.Add("m_nPayType", hPostData.m_nPayType);
        dicPostData.Add("m_nFriendSID", hPostData.m_nFriendSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/user/?type=charge", dicPostData, _OnLoadComplete);
    }

    /// <summary>
    /// Sends member-level session values only, with no player SID key, like ErrorReporting.
    /// </summary>
    public void BirdPrice(CBirdPriceInfo hPostData, OnLoadComplete _OnLoadComplete)
    {
        hPostData.MakeHash();
        Dictionary<string, string> dicPostData = new Dictionary<string, string>();
        dicPostData.Add("m_nMemberSID", hPostData.m_nMemberSID);
        dicPostData.Add("m_strAuth_key", hPostData.m_strAuth_key);
        dicPostData.Add("m_nLoginTime", hPostData.m_nLoginTime);
        dicPostData.Add("m_strHash", hPostData.m_strHash);

        InternetData.GetInstance().POST(m_strServerPath + "/protocol/game/?type=birdprice", dicPostData, _OnLoadComplete);
    }
}
