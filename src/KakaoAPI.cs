using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's glue over the Kakao SDK. Login signs in with Kakao and then logs the Kakao user in to
/// the game server, registering it first when the server does not know it; the caller's handler
/// gets the server's login reply. The login screen's fail handler gets the words it reads:
/// "INTERNAL_SERVER_LOGIN_ING" while the server login runs, "BUTTON_ENABLE" when a login from the
/// button fails, "BUTTON_ON" when an auto-login fails.
/// </summary>
public class KakaoAPI : MonoBehaviour
{
    public bool m_bAutoLogin = false;
    public bool m_bNewUser = false;    // 이번 로그인에서 가입한 유저

    private OnLoadComplete m_hOnLoginFail = null;
    private OnLoadComplete m_hOnLoginComplete = null;
    private OnLoadComplete m_hOnFriendsComplete = null;
    private OnLoadComplete m_hOnUnRegister = null;

    private static KakaoAPI _instance = null;

    /// <summary>
    /// Made on first use and kept across scene loads, like ExternalInterface.
    /// </summary>
    public static KakaoAPI Instance
    {
        get
        {
            if (!_instance)
            {
                GameObject container = new GameObject();
                container.name = "KakaoAPI";
                _instance = (KakaoAPI)container.AddComponent(typeof(KakaoAPI));
                DontDestroyOnLoad(container);
            }
            return _instance;
        }
    }

    public void SetAutoLoginFailEvent(OnLoadComplete _OnFail)
    {
        m_hOnLoginFail = _OnFail;
    }

    private void LoginFail(string strWord)
    {
        if (m_hOnLoginFail != null)
        {
            m_hOnLoginFail(strWord);
        }
    }

    /// <summary>
    /// The session Server keeps from the login, for the requests sent on the player's behalf.
    /// </summary>
    private void SetSession(Protocol hInfo)
    {
        hInfo.m_nMemberSID = Server.GetInstance().m_nMemberSID;
        hInfo.m_strAuth_key = Server.GetInstance().m_strAuth_key;
        hInfo.m_nLoginTime = Server.GetInstance().m_nLoginTime;
    }

    #region Login
    /// <summary>
    /// An auto-login uses the session the SDK kept; a login from the button signs in anew.
    /// </summary>
    public void Login(OnLoadComplete _OnLoadComplete)
    {
        m_hOnLoginComplete = _OnLoadComplete;
        m_bNewUser = false;

        if (m_bAutoLogin)
        {
            KakaoNativeExtension.Instance.LocalUser(OnKakaoLocalUser, OnKakaoLoginError);
        }
        else
        {
            KakaoNativeExtension.Instance.Login(OnKakaoLogin, OnKakaoLoginError);
        }
    }

    void OnKakaoLogin()
    {
        KakaoNativeExtension.Instance.LocalUser(OnKakaoLocalUser, OnKakaoLoginError);
    }

    void OnKakaoLoginError(string status, string message)
    {
        Debug.Log("Kakao Login Fail : " + status + " " + message);
        LoginFail(m_bAutoLogin ? "BUTTON_ON" : "BUTTON_ENABLE");
    }

    void OnKakaoLocalUser()
    {
        LoginFail("INTERNAL_SERVER_LOGIN_ING");
        ServerLogin();
    }

    void ServerLogin()
    {
        CLoginInfo login = new CLoginInfo();

        login.m_strMemberID = KakaoLocalUser.Instance.userId;
        login.m_nGroupID = Server.GROUPID_KAKAO;
        login.m_strPassword = new Protocol().GetMD5(login.m_strMemberID + "<PASSWORD_SALT_PLACEHOLDER>");
        login.m_nLoginType = Server.LOGIN_TYPE_EXTERNAL;
        login.m_nOS = Server.OS_TYPE_ANDROID;
        login.m_nVersion = Server.APP_VERSION;
        login.m_strAccessToken = KakaoNativeExtension.Instance.accessToken;
        login.m_strNick = KakaoLocalUser.Instance.nickName;
        login.m_strProfileURL = KakaoLocalUser.Instance.profileImageUrl;
        login.m_strMessageBlock = KakaoLocalUser.Instance.messageBlocked ? "Y" : "N";

        Server.GetInstance().Login(login, OnServerLogin);
    }

    /// <summary>
    /// A Kakao user the server does not know is registered and logged in again once.
    /// </summary>
    void OnServerLogin(string strJSON)
    {
        CLoginInfoResult hResult = InternetData.GetInstance().GetJsonData<CLoginInfoResult>(strJSON);

        if (hResult != null && hResult.RESULT != "SUCCESS" && hResult.DATA.ERROR_CODE == "MEMBER_NOT_EXIST" && !m_bNewUser)
        {
            Register();
            return;
        }

        if (hResult == null || hResult.RESULT != "SUCCESS")
        {
            LoginFail(m_bAutoLogin ? "BUTTON_ON" : "BUTTON_ENABLE");
        }

        if (m_hOnLoginComplete != null)
        {
            m_hOnLoginComplete(strJSON);
        }
    }

    void Register()
    {
        CRegisterInfo register = new CRegisterInfo();

        register.m_strMemberID = KakaoLocalUser.Instance.userId;
        register.m_nGroupID = Server.GROUPID_KAKAO;
        register.m_strPassword = new Protocol().GetMD5(register.m_strMemberID + "<PASSWORD_SALT_PLACEHOLDER>");
        register.m_strMemberName = KakaoLocalUser.Instance.nickName;
        register.m_nOS = Server.OS_TYPE_ANDROID;
        register.m_strProfileImg = KakaoLocalUser.Instance.profileImageUrl;
        register.m_strMsgBlocked = KakaoLocalUser.Instance.messageBlocked ? "Y" : "N";
        register.m_strDeviceName = SystemInfo.deviceModel;

        Server.GetInstance().Register(register, OnServerRegister);
    }

    void OnServerRegister(string strJSON)
    {
        CRegisterInfoResult hResult = InternetData.GetInstance().GetJsonData<CRegisterInfoResult>(strJSON);

        if (hResult != null && hResult.RESULT == "SUCCESS")
        {
            m_bNewUser = true;
            ServerLogin();
        }
        else
        {
            Debug.Log(strJSON);
            LoginFail(m_bAutoLogin ? "BUTTON_ON" : "BUTTON_ENABLE");
        }
    }
    #endregion

    #region Friends
    /// <summary>
    /// Sends the Kakao friends who play the game to the server, which ranks the player among
    /// them; the handler gets the server's reply. The friend list is asked of the SDK every time.
    /// </summary>
    public void Friends(OnLoadComplete _OnLoadComplete, bool bRefresh)
    {
        m_hOnFriendsComplete = _OnLoadComplete;
        KakaoNativeExtension.Instance.Friends(OnKakaoFriends, OnKakaoError);
    }

    void OnKakaoFriends()
    {
        List<CFriendItem> listFriend = new List<CFriendItem>();
        foreach (KakaoFriends.Friend hFriend in KakaoFriends.Instance.appFriends)
        {
            CFriendItem item = new CFriendItem();
            item.id = hFriend.userid;
            listFriend.Add(item);
        }
        string strData = InternetData.GetInstance().GetJsonText(listFriend);

        CSetFriendInfoInfo hSetFriendInfo = new CSetFriendInfoInfo();
        SetSession(hSetFriendInfo);
        hSetFriendInfo.m_nPlayerSID = Server.GetInstance().m_nPlayerSID;
        hSetFriendInfo.m_strFriendList = strData;
        hSetFriendInfo.m_strFriendHash = new Protocol().GetMD5(strData);

        Server.GetInstance().SetFriendInfo(hSetFriendInfo, m_hOnFriendsComplete);
    }

    void OnKakaoError(string status, string message)
    {
        Debug.Log("Kakao Error : " + status + " " + message);
    }

    /// <summary>
    /// The friend ranking of this week, among the friends Friends sent.
    /// </summary>
    public void Ranking(OnLoadComplete _OnLoadComplete)
    {
        CRankingInfo stInfo = new CRankingInfo();
        SetSession(stInfo);

        stInfo.m_nPlayerSID = Server.GetInstance().m_nPlayerSID;
        stInfo.m_nRankType = (1).ToString();
        stInfo.m_nLimitStart = (0).ToString();
        stInfo.m_nLImitEnd = (0).ToString();
        stInfo.m_nLastUpdateTime = (0).ToString();

        Server.GetInstance().Ranking(stInfo, _OnLoadComplete);
    }

    /// <summary>
    /// Loads the Kakao friends who can be invited into KakaoFriends.Instance.friends.
    /// </summary>
    public void Invite(KakaoResponseHandler.delegateFriendsComplete _OnComplete, KakaoResponseHandler.delegateFriendsError _OnError)
    {
        KakaoNativeExtension.Instance.Friends(_OnComplete, _OnError);
    }
    #endregion

    #region Message
    public void SendTextMessage(string receiverId, string message, KakaoResponseHandler.delegateSendMessageComplete _OnComplete, KakaoResponseHandler.delegateSendMessageError _OnError)
    {
        KakaoNativeExtension.Instance.SendMessage(receiverId, message, _OnComplete, _OnError);
    }

    public void ShowMessage(string message)
    {
        KakaoNativeExtension.Instance.ShowAlertMessage(message);
    }
    #endregion

    #region Logout
    /// <summary>
    /// Signs out of Kakao and the game server, then lets the wait room clear the local login.
    /// </summary>
    public void Logout()
    {
        KakaoNativeExtension.Instance.Logout(OnKakaoLogout, OnKakaoError);
    }

    void OnKakaoLogout()
    {
        CLogoutInfo hLogout = new CLogoutInfo();
        SetSession(hLogout);
        hLogout.m_nPlayerSID = Server.GetInstance().m_nPlayerSID;

        Server.GetInstance().Logout(hLogout, OnServerLogout);
    }

    void OnServerLogout(string strJSON)
    {
        UIWaitRoom.GetInstance().RecvLogoutSuccess();
    }

    /// <summary>
    /// Unlinks the game from the Kakao account, then leaves the game server; the handler gets the
    /// server's reply.
    /// </summary>
    public void UnRegister(OnLoadComplete _OnLoadComplete)
    {
        m_hOnUnRegister = _OnLoadComplete;
        KakaoNativeExtension.Instance.Unregister(OnKakaoUnregister, OnKakaoError);
    }

    void OnKakaoUnregister()
    {
        CUnRegisterInfo hUnRegister = new CUnRegisterInfo();
        SetSession(hUnRegister);
        hUnRegister.m_nPlayerSID = Server.GetInstance().m_nPlayerSID;

        Server.GetInstance().UnRegister(hUnRegister, m_hOnUnRegister);
    }
    #endregion
}
