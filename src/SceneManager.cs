/*
 * Persistent game controller: it keeps the current scene name, starts scene changes through a
 * loading scene, and owns music, the FPS readout, notice popups and the exit popup. Awake loads
 * XML data, the localized atlas and music clips, and Start registers network callbacks before
 * sending the game to the login scene. Each frame, Update handles Escape per scene, tracks frame
 * rate in game, checks event hours in the wait room, advances the battle clock and runs the wing
 * recharge timer. The timer's state (start timestamp, seconds per charge, count, max) is filled by
 * InitWingTime, SetWingTime or RecvAddWing and read by Update, which sends wing checks.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using ICSharpCode.SharpZipLib.Zip;
using LitJson;

public class SceneManager : MonoBehaviour
{
	// 씬전환에 사용하는 변수
	private string m_sCurScene = "Scene_Title";
    /// <summary>
    /// Only the first instance to wake up is kept; GetInstance falls back to a scene search.
    /// </summary>
    private static SceneManager s_Instance = null;
	
	bool binit = true;
	private int m_iLogClickCount;
	private bool m_bLog;
	private int m_LogCount;
	private string m_LogText;
	
	private bool m_bNoticeType;
    private bool m_bOnPauseOnce;
	
	/// <summary>
	/// Used by the in-game FPS readout in Update, which restarts its sums when timeleft reaches
	/// zero.
	/// </summary>
	float updateInterval = 0.5F;
	float accum = 0; 								// FPS accumulated over the interval
	int frames = 0; 								// Frames drawn over the interval
	float timeleft; 								// Left time for current interval
	/// <summary>
	/// Running sum of FPS samples and their count, shown as an average next to the current value.
	/// </summary>
	float m_fAvgFrame = 60;
	float m_fFrameCnt = 0;
	
	public int m_iBirdIndex;
	
	private bool m_bResume;
	private float m_fResume = 3;
	
	public UIAtlas m_oUILocalization;
	public eLocalization m_eLocalization;
	public eOSType m_eOSType;
	
	private float nFps;
	
	private bool m_bResolution;
	
	string m_sVersion = "1";
	/// <summary>
	/// Assigning a scene name stores it and starts the async load of the loading scene; reading it
	/// returns the stored name.
	/// </summary>
	public string NextScene
	{
		get { return m_sCurScene; }
		set
        {
			m_sCurScene = value;
			this.MoveLoadingScene();
		}

	}
	public string Version
	{
		get { return m_sVersion; }
		set { m_sVersion = value; }
	}
	
	private long m_sTimeString;
	/// <summary>
	/// Timestamp that the wing recharge countdown in Update measures from.
	/// </summary>
	private long m_fStrengthDate;
	private int m_iStrengthCount;
	/// <summary>
	/// Seconds one wing takes to charge, read from the character info.
	/// </summary>
	private float m_fStrengthTime;
	
	/// <summary>
	/// Set once a wing check has been sent and cleared by RecvAddWing; while set, Update retries
	/// instead of counting down.
	/// </summary>
	public bool m_bSendAddWing;
	/// <summary>
	/// Time.time of the last wing check sent; 0 means retries are stopped.
	/// </summary>
	private float m_fSendAddWing;
	/// <summary>
	/// Wing checks sent since the last RecvAddWing.
	/// </summary>
	private int m_iSendAddWing;
	private int m_iStrengthMax;
	private long m_fLastUpdateWing;
		
	#region Sound
	public AudioClip m_aLobbySound;
	public AudioClip m_aIngameSound;
	public AudioClip m_aNightSound;
	public AudioClip m_aFeverSound;
	private GameObject m_oSoundObject;
	private GameObject m_oSoundMusic;
	private GameObject m_oSoundEffect;
	#endregion
	
	#region 네트워크 체크
	public GameObject m_oUIMain;
	public GameObject m_oNotice;
	public GameObject m_oDisconnectNotice;
	#endregion
	
	#region AntiHack
	public GameObject m_UIPopupExit;
	private CRetryObject	m_hRetryObject;
	#endregion
	
	#region 배경 갱신용
	public GameObject CommonBg;
    /// <summary>
    /// Timestamp taken when the app pauses, compared on resume.
    /// </summary>
    private long        m_nPauseTime;
	#endregion
	
	public SceneManager()
	{
		
	}

	private void Awake()
	{
		// A later SceneManager does not replace the first one.
		if (s_Instance == null)
			s_Instance = this;
		
		#region DB Initialize
		// 파일 가져오기
		XmlDatabase.GetInstance().InitXmlData();
		#endregion
		
		// Makes the game pause while not focused, so OnApplicationPause marks when it leaves and
		// returns.
		Application.runInBackground = false;
		
		// 현재 기기의 시스템언어
		string sPath = Application.systemLanguage.ToString();
		
		// 로드할 pathname 결정
		sPath = "Atlas/UI/Global/";
		
		// Kor and Eng get their own subfolder; any other value loads the atlas straight from the
		// Global folder.
		if( m_eLocalization == eLocalization.eLocalization_Kor )
		{
			sPath = sPath + "Kor/";
		}
		else if( m_eLocalization == eLocalization.eLocalization_Eng )
		{
			sPath = sPath + "Eng/";
		}
		
		// UILocalization UIAtlas load
		m_oUILocalization = Resources.Load( sPath + "UI_Global", typeof(UIAtlas) ) as UIAtlas;
		
		#region IF-14004, 해상도 강제
		m_bResolution = false;
		#endregion
		
		// These objects must already exist in the scene; the music setup below dereferences
		// Sound_Music at once.
		m_oSoundObject = GameObject.Find("SoundObject");
		m_oSoundMusic = GameObject.Find("Sound_Music");
		m_oSoundEffect = GameObject.Find("Sound_Effect");
		
		#region Music Load
		m_aLobbySound = (AudioClip)Resources.Load("Sound/Music/Lobby");
		
		// The lobby clip is preloaded so music can start before any scene asks for a track.
		m_oSoundMusic.GetComponent("AudioSource").audio.clip = m_aLobbySound;
		
		m_aIngameSound = (AudioClip)Resources.Load("Sound/Music/Ingame");
		
		m_aNightSound = (AudioClip)Resources.Load("Sound/Music/Night");
		
		m_aFeverSound = (AudioClip)Resources.Load("Sound/Music/Fever");
		// The music option read from Option.xml is applied as its switch does.
		SetSoundOption(GlobalGameData.GetInstance().m_bOptionMusic);
		#endregion
	}
	
	void OnApplicationQuit()
	{
		// Logs the player out on the server when the app quits.
		cGameNetwork.GetInstance().Logout();
	}
	
	public static SceneManager GetInstance()
	{
		// Lazily finds the instance when called before Awake has set it; returns null if none
		// exists.
		if (s_Instance == null)
			s_Instance = FindObjectOfType(typeof(SceneManager)) as SceneManager;
		
		if(s_Instance == null)
		{

		}
		
		return s_Instance;
	}
	
	/// <summary>
	/// Runs forever from Start: while time scale is 1 it waits 0.1 s, samples 1/deltaTime into
	/// strFps, then waits 0.5 s more; while scaled it shows "Pause".
	/// </summary>
	IEnumerator CheckFPS()
    {
		GUI.depth = 2;
        while (true) {

			// Pause, Lobby면 체크하지않음
			if( Time.timeScale == 1 )
			{
	            yield return new WaitForSeconds (0.1f);
				nFps = 1.0f / Time.deltaTime;
				strFps = "FPS(Dev):" + Mathf.Round(nFps);
			}
			else 
			{
				strFps = "Pause";
			}
            yield return new WaitForSeconds (0.5f);
        }
    }
	private string strFps= string.Empty;
	public bool ShowFPS=true;
    void OnGUI()
    {
		// The FPS box is drawn only when the server path equals one specific address.
		if( (string)Server.GetInstance().m_strServerPath == "http://dev-server.example" )
		{
			GUI.Box(new Rect(5, 10, 100, 25), strFps );
		}
    }
    // Use this for initialization
    void Start ()
	{
		// Sets up the FPS sampler, the frame cap on iPhone, the maintenance and disconnect
		// callbacks and hides the popup root before opening the login scene.
		StartCoroutine (CheckFPS () as IEnumerator);
		if( Application.platform == RuntimePlatform.IPhonePlayer )
		{
            Application.targetFrameRate = 120;    
		}
		
		#region Result
		InternetData.GetInstance().SetUnderMaintenanceEvent( OnMaintenanceEvent );
		InternetData.GetInstance().SetConnectionFailEvent( OnDisconnectResult );
		m_oUIMain.SetActive( false );
		#endregion
		// Goes through the setter, so the loading scene starts right away.
		NextScene = "Scene_Login";
	}
	
	/// <summary>
	/// On SUCCESS it copies the member ids, server time and auth key into the character, saves the
	/// id to the local file and asks for player info; other results and a null parse do nothing
	/// more than return.
	/// </summary>
	void OnLoginComplete( string strJSON )
	{
		CLoginInfoResult sTemp = InternetData.GetInstance().GetJsonData<CLoginInfoResult>( strJSON );
		if (sTemp == null)
		{
			Debug.Log("Unknown Error!");
			return;
		}
		else if (sTemp.RESULT == "SUCCESS")
		{
			Character.GetInstance().m_stCharacterInfo.m_sUniqueID = sTemp.DATA.MEMBER_DATA.mb_id;
			Character.GetInstance().m_stCharacterInfo.m_sMemberID = sTemp.DATA.MEMBER_DATA.mb_sid;
			Character.GetInstance().m_stCharacterInfo.m_sServerTime = sTemp.DATA.MEMBER_DATA.sever_time;
			Character.GetInstance().m_stCharacterInfo.m_sAuthKey = sTemp.DATA.MEMBER_DATA.auth_key;
			
			SceneManager.GetInstance().RecvLoginSuccess( sTemp.DATA.MEMBER_DATA.mb_id );
			
			cGameNetwork.GetInstance().PlayerInfo();
			return;
		}
	}
	
	/// <summary>
	/// Registers again with an empty argument.
	/// </summary>
	public void ReLogin()
	{
		cGameNetwork.GetInstance().Register( string.Empty );
	}
	
	void Update ()
	{
		// Escape toggles the exit popup in the wait room and login scenes, and in game toggles
		// pause, with resume delayed by a second.
		if (Input.GetKeyDown(KeyCode.Escape))
        {
			if( GetCurScene() == "Scene_WaitRoom" )
			{
				if( GlobalGameData.GetInstance().m_bOpenExit )
				{
					GetInstance().CloseExit();
				}
				else
				{
					GetInstance().OpenExit();
				}
			}
			else if( GetCurScene() == "Scene_Ingame" )
			{
				if( GlobalGameData.GetInstance().GamePause == true )
				{
					UIIngame.GetInstance().SetPauseWindow(false);

					// GamePause stays true for one more second; WaitTime clears it.
					SetResumeCount();
				}
				else
				{
					GlobalGameData.GetInstance().GamePause = true;
					UIIngame.GetInstance().SetPauseWindow(true);
				}
			}
			else if( GetCurScene() == "Scene_Login")
			{
				if( GlobalGameData.GetInstance().m_bOpenExit )
				{
					GetInstance().CloseExit();
				}
				else
				{
					GetInstance().OpenExit();
				}
			}
		}
		
		#region FPS 체크
        // fDeltaTime here still holds last frame's smoothed delta, because it is refreshed further
        // down.
        if( m_sCurScene == "Scene_Ingame" )
		{
			timeleft -= (float)GlobalGameData.GetInstance().fDeltaTime;
			accum += Time.timeScale/(float)GlobalGameData.GetInstance().fDeltaTime;
			++frames;
			
			if( timeleft <= 0.0 )
			{
				timeleft = updateInterval;
				// Right after a reset accum and frames are both 0, so the division below gives NaN
				// and the fps > 0 test skips that frame.
				accum = 0.0f;
				frames = 0;
			}
			
			float fps = accum / frames;
			if( fps > 0 )
			{
				m_fFrameCnt++;
				m_fAvgFrame = m_fAvgFrame + fps;
				UIIngame.GetInstance().SetFps( (m_fAvgFrame / m_fFrameCnt).ToString("f0") + " / " + fps.ToString("f0") );
			}
		}
		#endregion
	
		#region 이벤트 체크
		else if( m_sCurScene == "Scene_WaitRoom" )
		{
			CheckEventTime();
			// While auto flights run, the time left until the last one ends.
			if( Character.GetInstance().m_stCharacterInfo.m_sAutoFlyCount != "0" )
				UIWaitRoom.GetInstance().SetAutoflyTime( Convert.ToInt64( Character.GetInstance().m_stCharacterInfo.m_sAutoFlyStartTime ) + Convert.ToInt64( Character.GetInstance().m_stCharacterInfo.m_sAutoFlyCount ) * Convert.ToInt64( Character.GetInstance().m_stCharacterInfo.m_sAutoFlyInterval ) - TimeManager.GetCurrentTimestamp() );
		}
		#endregion
		
		#region 배틀 남는 시간 처리
		// Battle time only advances while the game is not paused.
		GlobalGameData.GetInstance().fDeltaTime = Time.smoothDeltaTime;
		
		if( !GlobalGameData.GetInstance().GamePause )
		{
			GlobalGameData.GetInstance().fSystemTime = GlobalGameData.GetInstance().fSystemTime + GlobalGameData.GetInstance().fDeltaTime;
		}
		#endregion
		
		// The wing timer runs only after wing data has arrived and while retries have not been
		// stopped.
		if (!GlobalGameData.GetInstance().m_bStopAddWing && GlobalGameData.GetInstance().m_bRecvPlayerInfo)
        {
			if(!m_bSendAddWing)
			{
				var nowTime = Convert.ToInt64(TimeManager.GetCurrentTimestamp());
				var timeCal = nowTime - m_fStrengthDate;
				var strChargeCount = m_fStrengthTime;

		        // Shows minutes and zero-padded seconds left; e.g. 300 s per wing and 125 s passed
		        // gives 175 s, shown as "2 : 55", and 65 s left shows "1 : 05".
		        if(timeCal <= strChargeCount)
	            {
	                string strTime = string.Empty;
	                var timeTmp = (int)(strChargeCount-timeCal);
	                var remainMin = timeTmp/60;
	                strTime = remainMin + " : ";
	                var remainSec = timeTmp%60;

	                if (remainSec < 10)
	                {
	                    strTime = strTime + "0" + remainSec;
	                }
	                else
	                {
	                    strTime += remainSec;
	                }
	                UIWaitRoom.GetInstance().SetAddWingTime(strTime);
	            }
	            else
	            {
					UIWaitRoom.GetInstance().CloseAddWingTime();
	            }
				
				// The check fires once at least charge time plus 2 s has passed, e.g. 302 s with a
				// 300 s charge.
				var addWingCount = (int)(timeCal / (strChargeCount+2.0f));
	            if(addWingCount > 0)
	            {
					// Guests and in-game scenes skip the request but still count it as sent.
					if( !GlobalGameData.GetInstance().bGuestLogin && GetCurScene() != "Scene_Ingame" )
					{
		                cGameNetwork.GetInstance().CheckWing();					
					}
					
	                m_bSendAddWing = true;
	                m_fSendAddWing = Time.time;
	                m_iSendAddWing++;
	            }
			}
			else
			{
	            // Resends every 3 seconds until RecvAddWing answers; counting from zero that is
	            // the first send and three retries, after which the counter passes 3 and the timer
	            // stops.
	            if(m_fSendAddWing > 0.0f)
	            {
	                if(Time.time - m_fSendAddWing > 3.0f)
	                {
	                    if( !GlobalGameData.GetInstance().bGuestLogin && GetCurScene() != "Scene_Ingame" )
						{
							cGameNetwork.GetInstance().CheckWing();
						}
							
	                    m_fSendAddWing = Time.time;
	                    m_iSendAddWing++;						
					}
					
	                if(m_iSendAddWing > 3)
	                {
	                    m_fSendAddWing = 0.0f;
	                    GlobalGameData.GetInstance().m_bStopAddWing = true;
	                }
				}
			}
		}
		
	}
	
    void OnDestroy()
    {
		cEMLog.GetInstance().CloseLogFile();
    }
	
    void OnApplicationPause(bool pause)
    {
        #region 인게임 - 홈버튼 일때 -_-
        // Runs on both pause and resume: leaving the game mid-battle opens the pause window unless
        // the result screen is up.
        if( m_sCurScene == "Scene_Ingame" && !UIResult.GetInstance().bOpenResult )
        {
            GlobalGameData.GetInstance().GamePause = true;
            UIIngame.GetInstance().SetPauseWindow(true);
        }
        #endregion

        if(!pause)
        {
            long nCur = TimeManager.GetCurrentTimestamp();
            long nDif = nCur - m_nPauseTime;
            // A gap above 3600 outside the game sends the player back through login; a zero
            // m_nPauseTime means no pause was recorded.
            if(m_nPauseTime != 0 && nDif > 3600 && m_sCurScene != "Scene_Ingame" )
            {
				GlobalGameData.GetInstance().m_bCheckListOnce = true;
				NextScene = "Scene_Login";
            }
            else
            {
                if(UIWaitRoom.GetInstance().bCheckAutoFly)
                    UIWaitRoom.GetInstance().SendStartAutoFly();
				
                // Login and title have no wing data yet, so the timer is reloaded only from later
                // scenes.
                if( m_sCurScene != "Scene_Login" && m_sCurScene != "Scene_Title" )
					SetWingTime();	
                
                if( GlobalGameData.GetInstance().m_bGotoReview )
                    UIWaitRoom.GetInstance().SendReviewreward();
            }
        }
        else
        {
            Debug.Log("pause on");
            m_nPauseTime = TimeManager.GetCurrentTimestamp();
        }
    }
	

	public void StartCheckWing()
	{
		SetWingTime();
	}
	
    void OnApplicationFocus()
    {
    }
	
	/// <summary>
	/// Keeps up to 30 lines; the 30th line clears the whole buffer rather than dropping the oldest.
	/// </summary>
	public void LogText( string text )
	{
		m_LogText = m_LogText + text + "\n";
		m_LogCount++;
	
		if( m_LogCount >= 30 )
		{
			ResetLogText();
		}
	}
	
	public void ResetLogText()
	{
		m_LogText = string.Empty;
		m_LogCount = 0;
	}
	
	/// <summary>
	/// Loads the named scene directly, without the loading scene that NextScene uses.
	/// </summary>
	public void SetNewScene(string sScene)
	{
		m_sCurScene = sScene;
		
		Application.LoadLevel( m_sCurScene );
	}
	
	public string GetCurScene()
	{
		return m_sCurScene;
	}
	
    public void SetResumeCount()
    {
        #region 인게임 배틀 일시정지 체크가 끝나는 시간
		// 인게임으로 들어갔다는 전재하에
		StartCoroutine(WaitTime(1f));
        #endregion
    }
	
	/// <summary>
	/// Ends the pause after fTime seconds; SetResumeCount uses 1 second.
	/// </summary>
	IEnumerator WaitTime(float fTime) 
	{
		yield return new WaitForSeconds(fTime);
		
		StopCoroutine("WaitTime");

		GlobalGameData.GetInstance().GamePause = false;
	}

	private void MoveLoadingScene()
	{
       	// Each branch loads the same loading scene; platforms not listed start no load.
       	if(Application.platform == RuntimePlatform.Android)
        {
			Application.LoadLevelAsync( "Scene_Loading_And" );
        }
        else if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
			Application.LoadLevelAsync( "Scene_Loading_And" );
        }
        else if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
			if( m_eOSType == eOSType.eOS_Win )
			{
				Application.LoadLevelAsync( "Scene_Loading_And" );
			}
			else
			{
				Application.LoadLevelAsync( "Scene_Loading_And" );
			}
        }
	}
	
	/// <summary>
	/// Builds yyyyMMddhhmmss with a 12-hour clock, then appends an unpadded random number from 1 to
	/// 999999.
	/// </summary>
	private string CreateMemberID()
	{
		string sRet = string.Empty;
		
		string sYear = DateTime.Now.ToString( "yyyy" );
		
		string sMonth = DateTime.Now.ToString( "MM" );
		
		string sDay = DateTime.Now.ToString( "dd" );
		
		string sHour = DateTime.Now.ToString( "hh" );
		
		string sMin = DateTime.Now.ToString( "mm" );
		
		string sSec = DateTime.Now.ToString( "ss" );
		
		sRet = sYear + sMonth + sDay + sHour + sMin + sSec + UnityEngine.Random.Range( 1, 1000000 );
		
		return sRet;
	}

	/// <summary>
	/// Returns the first line of the saved id file, or an empty string when the file is missing or
	/// empty; on other platforms the path stays empty and the result is empty.
	/// </summary>
	public string ReadMemberID()
	{
		string sPath = string.Empty;
		
		if (Application.platform == RuntimePlatform.Android)
        {
            sPath = Application.persistentDataPath + "/TenBirdInfo/UserInfo.txt";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            sPath = Application.persistentDataPath + "/TenBirdInfo/UserInfo.txt";
        }
        else if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            sPath = Application.dataPath + "/TenBirdInfo/UserInfo.txt";
        }
		
		// Only the first line is read; RecvLoginSuccess writes just one.
		if (File.Exists(sPath))
		{
	        StreamReader r = new StreamReader(sPath);
	        string id = r.ReadLine();
			if( id == null )
			{
				if(Application.platform == RuntimePlatform.Android)
		        {
		            id = string.Empty;
		        }
		        else if(Application.platform == RuntimePlatform.IPhonePlayer)
		        {
		            id = string.Empty;
		        }
		        else if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
		        {
		            id = string.Empty;
		        }
			}
	        r.Close();
			return id;
		}
		
		if(Application.platform == RuntimePlatform.Android)
        {
            return string.Empty;
        }
        else if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            string strTemp = string.Empty;
            return strTemp;
        }
        else if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            string strTemp = string.Empty;
            return strTemp;
        }
		return string.Empty;
	}

    /// <summary>
    /// Stores the member id as the only line of the platform's id file, creating its folder when
    /// the file does not exist.
    /// </summary>
    public void RecvLoginSuccess(string id)
    {
        string sPath = string.Empty;

        if (Application.platform == RuntimePlatform.Android)
        {
            sPath = Application.persistentDataPath + "/TenBirdInfo/UserInfo.txt";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            sPath = Application.persistentDataPath + "/TenBirdInfo/UserInfo.txt";
        }
        else if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
            sPath = Application.dataPath + "/TenBirdInfo/UserInfo.txt";
        }

        if (File.Exists(sPath))
        {
            // Deleting before an append-mode writer leaves the file holding only the new id.
            File.Delete(sPath);

            StreamWriter sw = new StreamWriter(sPath, true);
            sw.WriteLine(id);
            sw.Close();
        }
        else
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                Directory.CreateDirectory(Application.persistentDataPath + "/TenBirdInfo/");
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                Directory.CreateDirectory(Application.persistentDataPath + "/TenBirdInfo/");
            }
            else
            {
                Directory.CreateDirectory(Application.dataPath + "/TenBirdInfo/");
            }

            StreamWriter sw = new StreamWriter(sPath, true);
            sw.WriteLine(id);
            sw.Close();
        }

        Debug.Log("RecvLoginSuccess    ID   :    " + id);
    }

	/// <summary>
	/// Loads the wing count, charge start and charge time from the character and sets the max from
	/// the first bird option slot; the timer is enabled only when wings are below the max.
	/// </summary>
	public void InitWingTime()
	{
		#region 시작할때 날록 하나 받아 직접 계산

		m_iStrengthCount = Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sStrInfo);
		m_fStrengthDate = (long)Convert.ToDouble(Character.GetInstance().m_stCharacterInfo.m_sStrDate);
		m_fStrengthTime = (float)Convert.ToDouble(Character.GetInstance().m_stCharacterInfo.m_sStrengthTime);
		#endregion
			
		// The first of the 3 slots holding the option decides the max: 5 plus the item's extra
		// wings, or 5 when no slot has it.
		for( int i = 0; i < 3; i++ )
		{
				int nIndex = 0;
	
				nIndex = cOptionCheck.GetInstance().IsExistOption( Character.GetInstance().BirdIndex.ToString(), ((int)cOptionCheck.OptionCode.PLUS_WINGMAX_CNT_BY_ITEM).ToString(), i );
	
				if( nIndex > 0 )
				{
					cOptionCheck.GetInstance().BirdOptionCheckIngameStart( Character.GetInstance().BirdIndex.ToString(), ((int)cOptionCheck.OptionCode.PLUS_WINGMAX_CNT_BY_ITEM).ToString(), i );
					m_iStrengthMax = Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nAddWing);
					m_iStrengthMax = m_iStrengthMax + 5;
					Character.GetInstance().m_stCharacterInfo.m_sStrengthMax = m_iStrengthMax.ToString();
					break;
				}
				else
				{
					m_iStrengthMax = 5;
					Character.GetInstance().m_stCharacterInfo.m_sStrengthMax = m_iStrengthMax.ToString();
				}
		}
		
		// This only turns the timer on; a full count leaves the flag as it was.
		if(m_iStrengthCount<m_iStrengthMax)
		{
			GlobalGameData.GetInstance().m_bRecvPlayerInfo = true;
		}
		
		UIWaitRoom.GetInstance().UpdateWingUI();
	}
	
	/// <summary>
	/// Reloads the wing timer from the character, with max as the item's extra wings plus 5 without
	/// checking option slots; the timer runs when the count is at or below that max.
	/// </summary>
	public void SetWingTime()
	{
		bool bContinue = false;
		
		int iTempMax = 0;
		
		m_iStrengthCount = Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sStrInfo);
		m_fStrengthDate = (long)Convert.ToDouble(Character.GetInstance().m_stCharacterInfo.m_sStrDate);
		m_fStrengthTime = (float)Convert.ToDouble(Character.GetInstance().m_stCharacterInfo.m_sStrengthTime);
		
		m_iStrengthMax = (int)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nAddWing;
		m_iStrengthMax = m_iStrengthMax + 5;

		if(m_iStrengthCount<=m_iStrengthMax)
		{
			GlobalGameData.GetInstance().m_bRecvPlayerInfo = true;
		}
		else
		{
			GlobalGameData.GetInstance().m_bRecvPlayerInfo = false;
		}
	}
	
	/// <summary>
	/// Handles the server's wing check reply: copies the new values into the character, clears
	/// retry state, restarts the countdown from now and stops the timer when wings are full.
	/// </summary>
	public void RecvAddWing(CCheckWingResultData data)
	{
		m_bSendAddWing = false;
		
		Character.GetInstance().m_stCharacterInfo.m_sStrInfo = data.pl_strength;
        Character.GetInstance().m_stCharacterInfo.m_sStrDate = data.pl_strengthdate;
        Character.GetInstance().m_stCharacterInfo.m_sStrengthMax = data.pl_strength_max;
        Character.GetInstance().m_stCharacterInfo.m_sStrengthTime = data.pl_strength_time;
		
		m_iStrengthCount = Convert.ToInt32(data.pl_strength);
		m_iStrengthMax = Convert.ToInt32(data.pl_strength_max);
		GlobalGameData.GetInstance().m_bStopAddWing = false;
		m_iSendAddWing = 0;
		m_fSendAddWing = 0;
		// The countdown restarts from the local clock, not the server's charge date.
		m_fStrengthDate = (long)Convert.ToDouble(TimeManager.GetCurrentTimestamp());
		
		if( m_sCurScene == "Scene_WaitRoom" )
		{
			UIWaitRoom.GetInstance().UpdateWingUI();
		}
		
		if(m_iStrengthCount<m_iStrengthMax)
		{
			GlobalGameData.GetInstance().m_bRecvPlayerInfo = false;
			GlobalGameData.GetInstance().m_bRecvPlayerInfo = true;
		}
		else
		{
			GlobalGameData.GetInstance().m_bStopAddWing = true;
		}
	}
	
	#region Sound
	/// <summary>
	/// Switches the music object to the named clip and plays it looping; unknown names fall back to
	/// the lobby clip.
	/// </summary>
	public void PlayMusicSound(string type)
	{
		if( type == "Lobby")
		{
			m_oSoundMusic.audio.clip = m_aLobbySound;
		}
		else if( type == "Ingame")
		{
			m_oSoundMusic.audio.clip = m_aIngameSound;
		}
		else if( type == "Night")
		{
			m_oSoundMusic.audio.clip = m_aNightSound;
		}
		else if( type == "Fever")
		{
			m_oSoundMusic.audio.clip = m_aFeverSound;
		}
		else
		{
			m_oSoundMusic.audio.clip = m_aLobbySound;
		}
			
		m_oSoundMusic.audio.loop = true;
		
		m_oSoundMusic.audio.Play();
	}
	
	/// <summary>
	/// Sets a clip before stopping; "Fever" and unknown names set the lobby clip.
	/// </summary>
	public void StopMusicSound(string type)
	{
		if( type == "Lobby")
		{
			m_oSoundMusic.audio.clip = m_aLobbySound;
		}
		else if( type == "Ingame")
		{
			m_oSoundMusic.audio.clip = m_aIngameSound;
		}
		else if( type == "Night")
		{
			m_oSoundMusic.audio.clip = m_aNightSound;
		}
		else
		{
			m_oSoundMusic.audio.clip = m_aLobbySound;
		}
		
		m_oSoundMusic.audio.Stop();
	}
	
	public void PlayEffectSound(string sname)
	{
	}
	
	/// <summary>
	/// Plays a one-shot effect by sound list index only while the effect option is on.
	/// </summary>
	public void PlayEffectSound(int iIndex)
	{
		if( GlobalGameData.GetInstance().m_bOptionEffect )
		{
			stSoundList sTemp = GlobalGameData.GetInstance().GetSoundEffectByIndex( iIndex );
			
			m_oSoundEffect.audio.PlayOneShot( sTemp.m_stAudioClip.m_AudioClip );
		}

	}
	
	/// <summary>
	/// Turning music on re-enables the object and restarts the lobby track, whatever scene is
	/// showing.
	/// </summary>
	public void SetSoundOption( bool isSound )
	{
		if( isSound )
		{
			m_oSoundMusic.SetActive(true);
			PlayMusicSound("Lobby");
		}
		else
		{
			m_oSoundMusic.SetActive(false);
		}
	}
	
	public void SetEffectOption( bool isEffect )
	{
	}
	#endregion

	#region 이벤트 체크 유닉스 시간 체크
	public void CheckEventTime()
	{
		// Burning and golden time flags are set from the current hour shifted by 9.
		DateTime sTime = TimeManager.DateTimeFromUnixTimestamp( TimeManager.GetCurrentTimestamp() );
		
        int nBurningStart = Convert.ToInt32( Character.GetInstance().m_stCharacterInfo.m_sBurningTimeStart );
        int nBurningEnd = Convert.ToInt32( Character.GetInstance().m_stCharacterInfo.m_sBurningTimeEnd );
        int nGoldenStart = Convert.ToInt32( Character.GetInstance().m_stCharacterInfo.m_sGoldenTimeStart );
        int nGoldenEnd = Convert.ToInt32( Character.GetInstance().m_stCharacterInfo.m_sGoldenTimeEnd );

        int nCurTime = 0;

        // The shifted hour runs 1 to 24: hour 15 gives 24, hour 20 gives 5, so a window containing
        // that hour must use 24 rather than 0.
        if( sTime.Hour + 9 <= 24 )
        {
            nCurTime = sTime.Hour + 9;
        }
        else if( sTime.Hour + 9 > 24 )
        {
            nCurTime = sTime.Hour + 9 - 24;
        }
		
		// Windows include their start hour and exclude their end hour.
		if( nBurningStart <= nCurTime && nBurningEnd > nCurTime )
		{
			GlobalGameData.GetInstance().m_bBurningTime = true;
		}
		else
		{
			GlobalGameData.GetInstance().m_bBurningTime = false;
		}
		
		if( nGoldenStart <= nCurTime && nGoldenEnd > nCurTime )
		{
			GlobalGameData.GetInstance().m_bGoldenTime = true;
		}
		else
		{
			GlobalGameData.GetInstance().m_bGoldenTime = false;
		}
	}
	#endregion

	#region 네트워크 선점검 체크
	/// <summary>
	/// Maintenance callback: parses the reply and opens the notice; an unparseable reply is only
	/// logged.
	/// </summary>
	void OnMaintenanceEvent( string strJSON )
	{
		CUnderMainternaceResult sTemp = InternetData.GetInstance().GetJsonData<CUnderMainternaceResult>( strJSON );
		if( sTemp == null )
		{
			Debug.Log("Unknown Error!");
			return;
		}
		
		OpenMainternaceMessage( sTemp );
		Debug.Log( sTemp.DATA );
	}
	
	/// <summary>
	/// Keeps the failed request so SendRetryConnect can resend it.
	/// </summary>
	void OnDisconnectResult( CRetryObject hRetryObject )
	{
		
		m_hRetryObject = hRetryObject;
		
		OpenDisconnectMessage( string.Empty );
	}
	
	void OpenMainternaceMessage( CUnderMainternaceResult data )
	{
		#region UI 세팅
		m_oUIMain.SetActive( true );
		m_oNotice.SetActive( true );
		
		( m_oNotice.transform.FindChild("Label_NoticeTitle").gameObject.GetComponent<UILabel>() as UILabel ).text = data.DATA.UNDER_PROGRESS_TITLE;
		( m_oNotice.transform.FindChild("Label_NoticeMessage").gameObject.GetComponent<UILabel>() as UILabel ).text = data.DATA.ERROR_DESC.Replace("\\n", "\n");
		( m_oNotice.transform.FindChild("Label_NoticeMessage2").gameObject.GetComponent<UILabel>() as UILabel ).text = data.DATA.UNDER_PROGRESS_TEXT;
		( m_oNotice.transform.FindChild("ProgressBar_Check").FindChild("Thumb").FindChild("Label_Progress").gameObject.GetComponent<UILabel>() as UILabel ).text = data.DATA.UNDER_PROGRESS + "%";
		
		// Progress arrives as a percentage; e.g. "45" sets the slider to 0.45.
		float fPos = (float)Convert.ToDouble( data.DATA.UNDER_PROGRESS );
		
		fPos = fPos / 100;
		
		(m_oNotice.transform.FindChild("ProgressBar_Check").gameObject.GetComponent<UISlider>() as UISlider).value = fPos;
		#endregion
	}
	
	public void OpenDisconnectMessage( string msg )
	{
		#region 강제로 열기
		m_oUIMain.SetActive( true );
		m_oDisconnectNotice.SetActive( true );
		
		// An empty message means a connection failure and uses the string table's text; any other
		// message marks a custom notice.
		if( msg == string.Empty )
		{
			m_bNoticeType = false;
			msg = cStringTable.GetInstance().GetUIStringByIndex(111);
		}
		else
		{
			m_bNoticeType = true;
		}
		((m_oDisconnectNotice.transform.FindChild("Notice").FindChild("Back").FindChild("Label_NoticeMessage")).gameObject.GetComponent<UILabel>() as UILabel).text = msg;
		#endregion
	}
	
	/// <summary>
	/// Needs a stored retry object from OnDisconnectResult; resends it and hides the notice.
	/// </summary>
	public void SendRetryConnect()
	{
		InternetData.GetInstance().POST_RETRY( m_hRetryObject.strURL, m_hRetryObject.hPostData, m_hRetryObject._OnLoadCompleteMsg );
		
		m_oDisconnectNotice.SetActive( false );
		m_oUIMain.SetActive( false );
	}
	#endregion
	
	#region AntiHack 관련
	/// <summary>
	/// The global flag lets Escape in Update close the popup again.
	/// </summary>
	public void OpenExit()
	{
		GlobalGameData.GetInstance().m_bOpenExit = true;
		m_oUIMain.SetActive( true );
		m_UIPopupExit.SetActive( true );
	}
	
	public void CloseExit()
	{
		GlobalGameData.GetInstance().m_bOpenExit = false;
		m_UIPopupExit.SetActive( false );
		m_oUIMain.SetActive( false );
	}
	
	/// <summary>
	/// Exit popup confirm button: quits the app.
	/// </summary>
	public void QuitConfirm()
	{
		Application.Quit();
	}
	
	public void QuitCancel()
	{
		CloseExit();
	}
    
    public void SendGotoCafe()
    {
        Application.OpenURL( "http://fancafe.example/community" );
    }
    #endregion
}
