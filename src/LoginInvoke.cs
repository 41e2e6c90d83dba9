/*
 * Handles clicks on login-screen buttons, with the trigger set on each button choosing what
 * OnClick does. The guest button marks a guest session on Android or iOS, or in the editor logs in
 * or registers with the game server; the Kakao button starts a manual Kakao login. The Kakao path
 * and the editor guest path create KakaoLogin.xml, the file Login.Start checks for an automatic
 * login on the next launch. The m_bSendGuestLogin and m_bSendKakaoLogin flags in GlobalGameData
 * stop a second click from sending a second request.
 */
using UnityEngine;
using System.IO;

public class LoginInvoke : MonoBehaviour {
    public enum Trigger
    {
        OnClickedGuestLoginBtn,
        OnClickedKakaoLoginBtn,
        OnClickedNoticeConfirmBtn,
        OnClickedNoticeOkBtn,
        OnClickedNoticeCanelBtn,
        OnClickedAgree1Btn,
        OnClickedAgree2Btn,
        OnClickedAgreeMore1Btn,
        OnClickedAgreeMore2Btn,
 
    }

    AES256Cipher aes = new AES256Cipher();

    /// <summary>
    /// Chosen per button; OnClick compares it against each case in turn.
    /// </summary>
    public Trigger trigger;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnClick()
    {
        // Checking enabled lets a disabled component ignore clicks.
        if (enabled && trigger == Trigger.OnClickedGuestLoginBtn)
        {
            // m_bSendGuestLogin blocks repeated guest requests. It is never cleared here, so only
            // the first click acts until a logout (GlobalGameData.InitVariable) clears it.
            if (!GlobalGameData.GetInstance().m_bSendGuestLogin)
            {
                GlobalGameData.GetInstance().m_bSendGuestLogin = true;
                GlobalGameData.GetInstance().bKakaoLogined = false;
                string sMemberID = SceneManager.GetInstance().ReadMemberID();
                if (Application.platform == RuntimePlatform.Android ||
                    Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    // On a device only the guest flag and NextScene are set here; no network
                    // request is made.
                    GlobalGameData.GetInstance().bGuestLogin = true;
                    SceneManager.GetInstance().NextScene = "Scene_Ingame";
                }
                else if (Application.platform == RuntimePlatform.WindowsEditor ||
                         Application.platform == RuntimePlatform.OSXEditor)
                {
                    // In the editor the XML file is written first so the next launch takes
                    // Login.Start's auto-login path; a stored member ID logs in, while an empty
                    // one registers a new member.
                    if (sMemberID != string.Empty)
                    {
                        XmlDatabase.GetInstance().CreateKakaoXML(XmlDatabase.GetInstance().GetOptionXmlDataPath("KakaoLogin.xml"));
                        cGameNetwork.GetInstance().Login(sMemberID, true);
                    }
                    else
                    {
                        XmlDatabase.GetInstance().CreateKakaoXML(XmlDatabase.GetInstance().GetOptionXmlDataPath("KakaoLogin.xml"));
                        cGameNetwork.GetInstance().Register(string.Empty);
                    }
                }
            }
            return;
        }

        if (enabled && trigger == Trigger.OnClickedKakaoLoginBtn)
        {
            // Repeat clicks are ignored until Login clears this flag on "BUTTON_ENABLE" or when
            // the app resumes.
            if (GlobalGameData.GetInstance().m_bSendKakaoLogin)
            {
                return;
            }
            // Marks this as a manual login, unlike the auto-login started in Login.Start.
            KakaoAPI.Instance.m_bAutoLogin = false;
            GlobalGameData.GetInstance().m_bSendKakaoLogin = true;
            GlobalGameData.GetInstance().bKakaoLogined = true;
            KakaoAPI.Instance.Login(new OnLoadComplete(OnLoginComplete));
            
            // The file is created only when missing, then read back in every case.
            bool bKaKaoLogin = File.Exists(XmlDatabase.GetInstance().GetOptionXmlDataPath("KakaoLogin.xml"));
            if (!bKaKaoLogin)
            {
                XmlDatabase.GetInstance().CreateKakaoXML(XmlDatabase.GetInstance().GetOptionXmlDataPath("KakaoLogin.xml"));
            }
            XmlDatabase.GetInstance().ReadKakaoXML(XmlDatabase.GetInstance().GetOptionXmlDataPath("KakaoLogin.xml"));
        }
        else if (enabled && trigger == Trigger.OnClickedAgree1Btn)
        {
            UILogin.GetInstance().SetAgree1Btn();
        }
        else if (enabled && trigger == Trigger.OnClickedAgree2Btn)
        {
            UILogin.GetInstance().SetAgree2Btn();
        }
        else if (enabled && trigger == Trigger.OnClickedAgreeMore1Btn)
        {
            UILogin.GetInstance().OnClickedAgreeMore1Btn();
        }
        else if (enabled && trigger == Trigger.OnClickedAgreeMore2Btn)
        {
            UILogin.GetInstance().OnClickedAgreeMore2Btn();
        }
    }

    /// <summary>
    /// Same handling as Login.OnLoginComplete: a null parse logs and stops, a non-SUCCESS RESULT is
    /// ignored, and success copies the member data into Character, decrypts the image URL, records
    /// the new-week flag and version data, then requests player info.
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
            if (push.DATA.MEMBER_DATA.new_week_start == "Y")
            {
                GlobalGameData.GetInstance().m_bNewWeek = true;
            }
            GlobalGameData.GetInstance().m_VersionInfo = push.DATA.VERSION_DATA;



            cGameNetwork.GetInstance().PlayerInfo();
        }
    }
}
