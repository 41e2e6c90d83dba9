/*
 * Drives the login screen's startup: it initializes the login UI, then, if KakaoLogin.xml exists
 * from an earlier login, starts an automatic login, through Kakao on Android and iOS or straight
 * to the game server on other platforms. Kakao failure messages and the login reply come back
 * through callbacks registered here. A successful reply fills the character info and asks the
 * server for player info.
 */
using UnityEngine;
using System.IO;

public class Login : MonoBehaviour
{

    bool m_bRes = true;
    AES256Cipher aes = new AES256Cipher();

    void Awake()
    {
        // Awake runs before any Start, so UILogin is initialized before Start or a callback uses
        // it.
        UILogin.GetInstance().Initialize();
    }

    // Use this for initialization
    void Start()
    {
        if (m_bRes)
        {
            bool bKaKaoLogin = File.Exists(XmlDatabase.GetInstance().GetOptionXmlDataPath("KakaoLogin.xml"));
            // Registered before any login call so a failing auto-login reaches OnKakaoLoginFail.
            KakaoAPI.Instance.SetAutoLoginFailEvent(new OnLoadComplete(OnKakaoLoginFail));
            if (bKaKaoLogin)
            {
                if (Application.platform == RuntimePlatform.Android ||
                    Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    KakaoAPI.Instance.m_bAutoLogin = true;
                    GlobalGameData.GetInstance().bKakaoLogined = true;
                    KakaoAPI.Instance.Login(new OnLoadComplete(OnLoginComplete));
                    m_bRes = false;
                }
                else
                {
                    // Off device, the stored member ID goes to the game server directly and Kakao
                    // is marked as not used.
                    string sMemberID = SceneManager.GetInstance().ReadMemberID();
                    GlobalGameData.GetInstance().bKakaoLogined = false;
                    KakaoAPI.Instance.m_bAutoLogin = false;
                    cGameNetwork.GetInstance().Login(sMemberID, true);
                    m_bRes = false;
                }
            }
            else
            {
                // No saved login file, so nothing is started automatically.
                UILogin.GetInstance().CloseBg();
            }
        }
    }

    void OnKakaoLoginFail(string msg)
    {
        Debug.Log(msg.ToString());
        // "INTERNAL_SERVER_LOGIN_ING" returns early and leaves bKakaoLogined as it was; every
        // other message clears it. "BUTTON_ENABLE" also clears m_bSendKakaoLogin, so LoginInvoke's
        // Kakao button accepts a new click.
        if (msg == "INTERNAL_SERVER_LOGIN_ING")
        {
            UILogin.GetInstance().OpenBg();
            return;
        }

        GlobalGameData.GetInstance().bKakaoLogined = false;
        if (msg == "BUTTON_ENABLE")
        {
            GlobalGameData.GetInstance().m_bSendKakaoLogin = false;
            UILogin.GetInstance().CloseBg();
        }
        else if (msg == "BUTTON_ON")
        {
            UILogin.GetInstance().CloseBg();
        }

        
    }

    // Update is called once per frame

    void Update()
    {
        // Once agreement is given and half a second has passed since m_fAgree, OpenLoginBtn is
        // called on every frame for as long as m_bAgree stays true.
        if (UILogin.GetInstance().m_bAgree &&
            Time.time - UILogin.GetInstance().m_fAgree >= 0.5f)
        {
            UILogin.GetInstance().OpenLoginBtn();
        }
    }


    /// <summary>
    /// Mirrors LoginInvoke.OnLoginComplete, so a change to one belongs in both. A null parse logs
    /// and stops; any RESULT other than "SUCCESS" is ignored without a message.
    /// </summary>
    void OnLoginComplete(string strJSON)
    {
        CLoginInfoResult push = InternetData.GetInstance().GetJsonData<CLoginInfoResult>(strJSON);

        if (push == null)
        {
            Debug.Log("Unknown Error!");
            return;
        }

        if (push.RESULT == "SUCCESS")
        {
            Character.GetInstance().m_stCharacterInfo.m_sUniqueID = push.DATA.MEMBER_DATA.mb_id;
            Character.GetInstance().m_stCharacterInfo.m_sMemberID = push.DATA.MEMBER_DATA.mb_sid;
            Character.GetInstance().m_stCharacterInfo.m_sServerTime = push.DATA.MEMBER_DATA.sever_time;
            Character.GetInstance().m_stCharacterInfo.m_sAuthKey = push.DATA.MEMBER_DATA.auth_key;
            Character.GetInstance().m_stCharacterInfo.m_sImgUrl = aes.AES_decrypt(push.DATA.MEMBER_DATA.mb_img_url, "YOUR_AES256_KEY_PLACEHOLDER_32B!");
            SceneManager.GetInstance().RecvLoginSuccess(push.DATA.MEMBER_DATA.mb_id);

            // Only "Y" sets m_bNewWeek; nothing here clears it.
            if (push.DATA.MEMBER_DATA.new_week_start == "Y")
            {
                GlobalGameData.GetInstance().m_bNewWeek = true;
            }
            GlobalGameData.GetInstance().m_VersionInfo = push.DATA.VERSION_DATA;


            cGameNetwork.GetInstance().PlayerInfo();
        }
    }

    void OnApplicationPause(bool pause)
    {
        // On resume, the Kakao send flag is cleared so the Kakao button can be pressed again.
        if (!pause)
        {
            if (GlobalGameData.GetInstance().m_bSendKakaoLogin)
            {
                GlobalGameData.GetInstance().m_bSendKakaoLogin = false;
            }
        }
    }
}
