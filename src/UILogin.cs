/*
 * Runs the login screen's consent flow. Initialize finds the agreement, loading and notice panels
 * and shows either the agreement panel or the loading panel, based on GlobalGameData flags.
 * SetAgree1Btn and SetAgree2Btn each record one consent and swap that side's button pair; once
 * both are set, the consent is stored, Agreement.xml is written and SetLogin runs. One shared
 * instance comes from GetInstance, and Initialize must run first because the other methods use the
 * objects it finds.
 */
using UnityEngine;


public class UILogin {

    public float m_fAgree = 0f;
    public bool m_bAgree = false;
     GameObject m_UILoginAgreement = null;
     GameObject m_UIGameLoading = null;
     GameObject m_UIGameLoadingBG = null;
     GameObject m_UINotice = null;
     GameObject m_UIKakaoLoginBtn = null;
     GameObject m_UIGuestLoginBtn = null;

    static private UILogin _instance = null;

	public UILogin() {
	}

    /// <summary>
    /// Creates the shared instance on first call and returns that same instance afterwards.
    /// </summary>
    static public UILogin GetInstance()
    {
        if (_instance == null)
        {
            _instance = new UILogin();
        }
        return _instance;
    }
	 [HideInInspector]
    private bool m_bAgree1;
	 [HideInInspector]
    private bool m_bAgree2;

    public void Initialize()
    {
		// Both consents are cleared on each Initialize, so both buttons must be pressed again.
		m_bAgree1 = false;
		m_bAgree2 = false;
        m_UILoginAgreement = GameObject.Find("Agreement");
        m_UIGameLoading = GameObject.Find("Panel_GameLoading");
        // The children are looked up before Panel_GameLoading is hidden on the next lines.
        m_UIGameLoadingBG = m_UIGameLoading.transform.FindChild("GameLoading_Bg2").gameObject;
        m_UIKakaoLoginBtn = m_UIGameLoading.transform.FindChild("Btn_KakaoLogin").gameObject;
        m_UIGuestLoginBtn = m_UIGameLoading.transform.FindChild("Btn_GuestLogin").gameObject;
        m_UIGameLoading.SetActive(false);
        m_UINotice = GameObject.Find("Panel_Notice");
        m_UINotice.SetActive(false);
        // With no stored consent, each side shows Btn_Agreement1 and hides Btn_Agreement2 until it
        // is pressed.
        if (!GlobalGameData.GetInstance().m_bExistAgree)
        {
       
			m_UILoginAgreement.SetActive(true);

			m_UILoginAgreement.transform.FindChild("Agreement_left").FindChild("Btn_Agreement1").gameObject.SetActive(true);
			
			m_UILoginAgreement.transform.FindChild("Agreement_left").FindChild("Btn_Agreement2").gameObject.SetActive(false);
			
			m_UILoginAgreement.transform.FindChild("Agreement_right").FindChild("Btn_Agreement1").gameObject.SetActive(true);
			
			m_UILoginAgreement.transform.FindChild("Agreement_right").FindChild("Btn_Agreement2").gameObject.SetActive(false);
			
            m_UIGameLoading.SetActive(false);
            m_UINotice.SetActive(false);
        }
        else
        {
            // With stored consent, the loading panel is shown only when bKakaoLogined is false.
            if (GlobalGameData.GetInstance().bKakaoLogined)
            {
                m_UIGameLoading.SetActive(false);
				m_UILoginAgreement.SetActive(false);
                m_UINotice.SetActive(false);
            }
            else
            {
                m_UIGameLoading.SetActive(true);
				m_UILoginAgreement.SetActive(false);
                m_UINotice.SetActive(false);
            }
        }
        // bGuestLogin is cleared on every Initialize, whichever branch ran.
        GlobalGameData.GetInstance().bGuestLogin = false;

    }
	
	public void SetAgree1Btn(){
		
		m_bAgree1 = true;
		m_UILoginAgreement.transform.FindChild("Agreement_left").FindChild("Btn_Agreement1").gameObject.SetActive(false);
		
		m_UILoginAgreement.transform.FindChild("Agreement_left").FindChild("Btn_Agreement2").gameObject.SetActive(true);

		// Pressing left first leaves m_bAgree2 false, so the else branch hides m_UIKakaoLoginBtn;
		// pressing right next makes both true and finishes consent. Pressing the same side twice
		// repeats its branch.
		if (m_bAgree1 && m_bAgree2)
		{
			GlobalGameData.GetInstance().m_bExistAgree = true;
			XmlDatabase.GetInstance().CreateAgreement("Agreement.xml");
			
			GetInstance().SetLogin();
		}
		else
		{
			m_UIKakaoLoginBtn.SetActive(false);
		}
	}
	
	public void SetAgree2Btn(){
		
		m_bAgree2 = true;
		
		m_UILoginAgreement.transform.FindChild("Agreement_right").FindChild("Btn_Agreement1").gameObject.SetActive(false);
		
		m_UILoginAgreement.transform.FindChild("Agreement_right").FindChild("Btn_Agreement2").gameObject.SetActive(true);
		if (m_bAgree1 && m_bAgree2)
		{
			GlobalGameData.GetInstance().m_bExistAgree = true;
			XmlDatabase.GetInstance().CreateAgreement("Agreement.xml");
			
			GetInstance().SetLogin();
		}
		else
		{
			m_UIKakaoLoginBtn.SetActive(false);
		}
	}
	
	public void SetLogin()
    {
        // Records the time in seconds, by Time.time, at which consent completed.
        m_fAgree = Time.time;
        m_bAgree = true;
        m_UILoginAgreement.SetActive(false);
        m_UIGameLoading.SetActive(true);
    }

    public void CloseBg()
    {
        // The null check lets this run before Initialize without throwing.
        if (m_UIGameLoadingBG != null)
        {
            m_UIGameLoadingBG.SetActive(false);
        }
    }

    public void OpenBg()
    {
        if (m_UIGameLoadingBG != null)
        {
            m_UIGameLoadingBG.SetActive(true);
        }
    }

    /// <summary>
    /// Opens the page in the external browser through Application.OpenURL.
    /// </summary>
    public void OnClickedAgreeMore1Btn()
    {
        Application.OpenURL("http://service.example/service/rules.en");
    }

    public void OnClickedAgreeMore2Btn()
    {
       Application.OpenURL("http://service.example/service/privacy.en");
    }

    public void OpenLoginBtn()
    {
	
			// Undoes what SetLogin set, then shows the login button.
			m_bAgree = false;
			m_fAgree = 0f;

			m_UIKakaoLoginBtn.SetActive(true);

    }

}
