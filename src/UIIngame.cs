/*
 * Drives the in-game HUD, which is built from NGUI widgets that Initialize finds by name in the
 * loaded scene and caches in fields; other methods then refresh the score, distance, feather
 * gauge, item bar, night mission labels, pet tooltip, tutorial panel and relay pause window. The
 * class is a lazily created singleton with no MonoBehaviour, so Unity does not manage its lifetime
 * and its state lasts until Initialize runs again. Most methods read and write shared game state
 * in the Character and GlobalGameData singletons, and item choices are reported through
 * cGameNetwork.UseItem or BuyItem. Initialize must run while the HUD objects are active and before
 * other calls, because many methods use the cached references without null checks. Several public
 * flag and timestamp pairs, such as m_bItem with m_fItem or m_bOpenRelay with m_fOpenRelay, record
 * when a prompt was shown.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class UIIngame {
	
	private GameObject		m_IngameUIMain;
	
	private GameObject		m_UIMain;
	private UILabel			m_UIScore;
	private UILabel 		m_UICoinScore;
	/// <summary>
	/// Five feather gauge slots, found as children Feather_Gauge1 to Feather_Gauge5. UpdateCageUI
	/// and GetFeatherPosition index them by the truncated feather count, so only 0 to 4 are valid.
	/// </summary>
	public GameObject[]		m_UIFeatherAni = new GameObject[5]{ null, null, null, null, null };
	/// <summary>
	/// Cage bars Bar1 to Bar5, one per feather slot. UpdateCageUI hides them one at a time and
	/// ResetCageUI shows them again.
	/// </summary>
	private GameObject[]	m_UICage = new GameObject[5]{ null, null, null, null, null };

	private GameObject		m_UIDistanceBird;
	private UILabel 		m_UIDistance;

	private GameObject		m_UICageVanish;
	
	private GameObject		m_UIBirdHouse;
	private GameObject		m_UIGageFeather;
	/// <summary>
	/// Feather progress slider. Its value is always set to FeatherCount / 5, so a count of 2.5
	/// shows as 0.5.
	/// </summary>
	private GameObject		m_UIGaugeSlide;
	
	private GameObject		m_UIPauseWindow;
	
	/// <summary>
	/// Item bar widgets. Button index 0 is the 10000 rocket, 1 the 20000 rocket, 2 the relay, 3
	/// baby plus and 4 the shield, as SetStartItem, OpenRelayItem2, SetShield and SetBabyPlus use
	/// them.
	/// </summary>
	private stIngameItem	m_UIIngameItem;
	/// <summary>
	/// True while SetStartItem has left at least one item button for the player to choose;
	/// CloseIngameItem clears it.
	/// </summary>
	public bool				m_bItem = false;
	/// <summary>
	/// fSystemTime taken when SetStartItem showed selectable items; CloseIngameItem zeroes it.
	/// </summary>
	public ObscuredFloat	m_fItem = 0.0f;
	
	private GameObject		m_UIEventMission;
	private GameObject		m_UIEventMission2;
	public bool				m_bStartMissionToolTip = false;
	/// <summary>
	/// fSystemTime taken when SetMission showed the first mission panel; SetMission2 zeroes it
	/// along with the flag.
	/// </summary>
	public ObscuredFloat	m_fStartMissionToolTip = 0.0f;
	
	/// <summary>
	/// Slot index passed to FeatherMoveController.StartMove: the feather count before it is raised,
	/// truncated, and wrapped to 0 once it reaches 5.
	/// </summary>
	private ObscuredFloat	m_iFeatherUICount = 0.0f;
	
	private GameObject		m_UIGoldenTime = null;
	private GameObject		m_UIBurningTime = null;
	
	private GameObject		m_UIMissionResult = null;
	
	/// <summary>
	/// Only element 0 is used, by PlayBonusScore. Initialize does not fill this array, so element 0
	/// has to be assigned before PlayBonusScore is called.
	/// </summary>
	public GameObject[] 	m_UIBonusScore = new GameObject[5];
	
	private bool 			m_bOpenCage = false;
	public bool				m_bOpenRelay = false;
	/// <summary>
	/// fSystemTime taken when OpenRelayItem2 showed the relay button; SetRelayItem2 clears it with
	/// m_bOpenRelay.
	/// </summary>
	public ObscuredFloat	m_fOpenRelay = 0.0f;
	
	private stToolTip		m_UIToolTip;
	
	private GameObject		m_UIFeverObject;
	private GameObject		m_UIFeverObject1;
	
	/// <summary>
	/// Cached local position of the distance marker. UpdateDistanceGage changes only x and writes
	/// the whole vector back, so y and z keep their scene values.
	/// </summary>
	private Vector3			m_UIBirdDistance;
	
	/// <summary>
	/// Current tutorial step. SetNextTutorialStep advances it by one each call, and its integer
	/// value offsets the tutorial text index from 112.
	/// </summary>
	public eTutorialStep	m_eTutorialStep = eTutorialStep.eTutorialStep_Welcome;
	private stTutorial  	m_UITutorial;
	
	public bool				m_bClickCheck = false;
	
	//TutorialEndType
	public bool				m_bStartNextBtn = false;
	/// <summary>
	/// Time.time when the current tutorial text was shown; SetNextBtn zeroes it when the next
	/// button is enabled.
	/// </summary>
	public ObscuredFloat	m_fStartNextBtn = 0.0f;
	
	public bool				m_bTutorialFeverEnd = false;
	public bool				m_bTutorialEnd = false;
	
	/// <summary>
	/// Set by OpenRelayItem when the relay prompt is considered, and cleared there when a type 5
	/// night mission skips the prompt.
	/// </summary>
	public bool				m_bRelayPause = false;
	/// <summary>
	/// Set when a relay swap actually happens, through either SetRelayItem or RecvStarRelay.
	/// </summary>
	public bool				m_bRelayStart = false;
	public GameObject		m_UIItemRelayPause = null;


	public UIIngame() {
	}
	
	private static UIIngame _instance = null;
	/// <summary>
	/// Creates the instance on first use and returns the same object on every later call.
	/// </summary>
	public static UIIngame GetInstance() {
		if (_instance == null) {
			_instance = new UIIngame();
		}
		
		return _instance;
	}
	
	~UIIngame()
	{
		_instance = null;
	}
	
	/// <summary>
	/// Looks up every HUD object by name, hides the ones that start hidden, and resets the gauge,
	/// distance, cage and relay state for a new run. GameObject.Find returns only active objects,
	/// so each lookup must run before its object is hidden. Calling this a second time in the same
	/// scene would therefore find null for anything already hidden.
	/// </summary>
	public void Initialize()
	{
		//UI기본 오브젝트 캐싱
		m_IngameUIMain = GameObject.Find("IngamePlay");
		
		//[游戏中]点数
		m_UIScore 	= GameObject.Find("Score_Num").GetComponent<UILabel>();
		m_UICoinScore = GameObject.Find("Coin_Num").GetComponent<UILabel>();
		
		//羽毛动画
		GameObject Feather	= GameObject.Find("Gauge_Feather");
		// The feather slots are searched only under Gauge_Feather, while the cage bars are looked
		// up scene-wide by name.
		for( int i = 0 ; i < 5 ; i++ )
		{
			m_UIFeatherAni[i]	= Feather.transform.FindChild("Feather_Gauge"+(i+1)).gameObject;
			m_UICage[i]			= GameObject.Find("Bar"+(i+1));
		}
		
		//[游戏中]飞行距离文本
		m_UIDistance = GameObject.Find("Distance_Num").GetComponent<UILabel>();
		
		//飞行距离拖动条
		m_UIDistanceBird = GameObject.Find("Gage_Bird");
		
		//[游戏中] 笼子消除动画
		m_UICageVanish	= GameObject.Find("Effect_CageVanish");
		// Hidden only after the lookup, because Find cannot see an inactive object.
		m_UICageVanish.SetActive(false);
		
		//暂停窗口
		m_UIPauseWindow	= GameObject.Find("Ingame_Window");
		
		//中转站
		m_UIItemRelayPause = GameObject.Find("Relay_Waiting");
		m_UIItemRelayPause.SetActive(false);
		
		m_UIPauseWindow.SetActive(false);
		
		//母仓相关
		m_UIBirdHouse = GameObject.Find("Bird_House");
		
		//羽毛活动进度拖动条
		Transform[] transforms = m_IngameUIMain.gameObject.GetComponentsInChildren<Transform>();
		// GetComponentsInChildren returns the root and its active descendants in depth-first
		// order, so the first transform named Panel under IngamePlay becomes the parent for flying
		// feathers.
		foreach( Transform t in transforms )
		{
			if( t.gameObject.name == "Panel" )
			{
				m_UIGageFeather = t.gameObject;
				break;
			}
		}
		
		m_UIGaugeSlide	= GameObject.Find("Slider_Feather");
		m_UIGaugeSlide.GetComponent<UISlider>().value	= 0.0f;
		
		// Needs m_UIDistanceBird, so it has to come after the Gage_Bird lookup.
		ResetDistance();

		//아이템
		m_UIIngameItem = new stIngameItem();
		m_UIIngameItem.m_UIItemOnMain	= GameObject.Find("BuyItemOn");
		m_UIIngameItem.m_UIItemOffMain	= GameObject.Find("BuyItemOff");

		// Buttons IngameItems1 to IngameItems5 fill indexes 0 to 4.
		m_UIIngameItem.m_UIItemButton = new GameObject[5]{ null, null, null, null, null };
		for( int i = 0 ; i < 5 ; i++ )
		{
			string Name = "IngameItems" + ( i + 1 );
			m_UIIngameItem.m_UIItemButton[i] = GameObject.Find(Name);
		}
		
		//툴팁(천을이)
		m_UIToolTip = new stToolTip();
		m_UIToolTip.m_UIToolTipMain		= GameObject.Find("Baby_ToolTip");
		m_UIToolTip.m_UIToolTipName		= m_UIToolTip.m_UIToolTipMain.transform.FindChild("Label_Name").gameObject.GetComponent<UILabel>();
		m_UIToolTip.m_UIToolTipOption1	= m_UIToolTip.m_UIToolTipMain.transform.FindChild("Label_Bonus1").gameObject.GetComponent<UILabel>();
		m_UIToolTip.m_UIToolTipOption2	= m_UIToolTip.m_UIToolTipMain.transform.FindChild("Label_Bonus2").gameObject.GetComponent<UILabel>();
		m_UIToolTip.m_UIToolTipOption3	= m_UIToolTip.m_UIToolTipMain.transform.FindChild("Label_Bonus3").gameObject.GetComponent<UILabel>();
		m_UIToolTip.m_UIToolTipSprite	= m_UIToolTip.m_UIToolTipMain.transform.FindChild("Sprite_Baby").gameObject.GetComponent<UISprite>();
		
		//밤미션
		m_UIEventMission = GameObject.Find("Event_Mission");
		m_UIEventMission.SetActive(false);
		
		m_UIEventMission2 = GameObject.Find("Event_Mission1");
		m_UIEventMission2.SetActive(false);
		
		//에너지 타임
		m_UIGoldenTime = GameObject.Find("Title_GoldenTime");
		m_UIGoldenTime.SetActive(false);
		m_UIBurningTime = GameObject.Find("Title_BurningTime");
		m_UIBurningTime.SetActive(false);
		
		//미션결과
		m_UIMissionResult = GameObject.Find("EventResult");
		m_UIMissionResult.SetActive(false);
		
		//Tutorial
		m_UITutorial.m_UITutorialMain	= GameObject.Find("IngameTutorial");
		m_UITutorial.m_UIMent		= GameObject.Find("Label_Ment").gameObject.GetComponent<UILabel>();
		m_UITutorial.m_UINextBtn	= GameObject.Find("BtnNext");
		m_UITutorial.m_UITutorialMain.SetActive(false);
		
		//Item Icon
		m_UIIngameItem.m_UIItemShieldIcon = GameObject.Find("ActiveItems_Shild");
		
		//코인 정보
		m_UIIngameItem.m_UIIngameCoin = GameObject.Find("Ingame_Coin");
		
		// The item bar and shield icon stay hidden until SetStartItem or OpenRelayItem2 decides
		// what to show.
		m_UIIngameItem.m_UIItemOnMain.SetActive(false);
		m_UIIngameItem.m_UIItemOffMain.SetActive(false);
		m_UIIngameItem.m_UIItemShieldIcon.SetActive(false);
		
		m_bOpenCage = false;
		m_bOpenRelay = false;
		m_fOpenRelay = 0.0f;
		
		m_iFeatherUICount = 0.0f;
		
		m_UIFeverObject  = GameObject.Find("layer1_Fever");
		m_UIFeverObject.SetActive(false);
		
		m_UIFeverObject1  = GameObject.Find("layer1_Fever1");
		m_UIFeverObject1.SetActive(false);
		
		// Both titles were hidden just above; each is shown again only if its global time event is
		// on.
		if( GlobalGameData.GetInstance().m_bGoldenTime )
		{
			m_UIGoldenTime.SetActive(true);
		}
		
		if( GlobalGameData.GetInstance().m_bBurningTime )
		{
			m_UIBurningTime.SetActive(true);
		}
		
		// SetBabyInfo also hides m_UIEventMission2, so that object must already be cached here.
		SetBabyInfo();
		
		m_UIBirdDistance = m_UIDistanceBird.transform.localPosition;
		
		if( GlobalGameData.GetInstance().bTutorial ) TutorialInit();
		
		// Clears the purchase guard so a new run can request a star relay again.
		m_bSendStarRelay = false;
		
		// The coin counter is hidden on night maps and shown otherwise.
		if( GlobalGameData.GetInstance().bNight ) m_UIIngameItem.m_UIIngameCoin.SetActive(false);
		else m_UIIngameItem.m_UIIngameCoin.SetActive(true);
	}
	
	
	/// <summary>
	/// Drops references to the core score, distance, cage and pause widgets. The item, tooltip,
	/// mission, tutorial and relay references are kept until the next Initialize replaces them.
	/// </summary>
	public void Destroy()
	{
		m_IngameUIMain	= null;
		
		m_UIScore 		= null;
		m_UICoinScore	= null;
		
		for( int i = 0 ; i < 5 ; i++ )
		{
			m_UIFeatherAni[i]	= null;
			m_UICage[i]			= null;  
		}

		m_UIDistance 	= null;
		m_UIDistanceBird	= null;
		
		m_UICageVanish	= null;
		
		m_UIPauseWindow	= null;
	}
	
	
	/// <summary>
	/// Applies the character's score bonuses one after another, each to the value already raised,
	/// so they compound, and each step truncates to an int. For example, 100 points with a 10 add
	/// bonus become 110; in the grow state with 20, 110 + 22 = 132; in fever with 50, 132 + 66 =
	/// 198. The underfly bonus applies only while it is positive and the bird's y is at most 120.
	/// </summary>
	public void AddScore(ObscuredInt iScore) {
		string Score			= "";
		
		iScore += (int)(iScore * ((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fAddPoint/100.0f) ); 
		
		if( (Character.GetInstance().eState & eCharacterState.eCharacterState_Grow) != 0 )
		{
			iScore += (int)(iScore * ((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fGrowAddPoint/100.0f) );
		}
		
		if( GlobalGameData.GetInstance().bFever )
		{
			iScore += (int)((float)iScore * (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fAddFeverAddPerPoint/100.0f);
		}
		if( Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fUnderflyAddPerPoint > 0.0f )
		{
			if( GlobalGameData.GetInstance().vBirdPos.y <= 120.0f){
				iScore += (int)((float)iScore * (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fUnderflyAddPerPoint/100.0f);
			}
		}
		
		// The label shows GameScore plus the truncated fUIScoreAccumPos, so the distance flown
		// also counts toward the displayed score.
		Character.GetInstance().GameScore += iScore;
		
		int number = (int)Character.GetInstance().GameScore + (int)((float)GlobalGameData.GetInstance().fUIScoreAccumPos);

		// The n0 format adds group separators for the current culture and drops decimals, so 12345
		// shows as 12,345 under an English culture.
		Score = string.Format("{0:n0}", number);

		m_UIScore.text = Score;
	}
	
	/// <summary>
	/// Adds the raw amount without any bonus and does not refresh the label; UpdateScore shows it
	/// later.
	/// </summary>
	public void AddScoreNoOption( int iScore )
	{
		Character.GetInstance().GameScore += iScore;
	}
	
	/// <summary>
	/// Redraws the label with the same formula as AddScore. The null check lets it be called before
	/// Initialize or after Destroy.
	/// </summary>
	public void UpdateScore() {
		if( m_UIScore != null )
		{
			string Score			= "";
			int number = (int)Character.GetInstance().GameScore + (int)((float)GlobalGameData.GetInstance().fUIScoreAccumPos);
			
			Score = string.Format("{0:n0}", number);
			
			m_UIScore.text = Score;
		}
	}
	
	/// <summary>
	/// Zeroes both parts of the displayed score but leaves the label text alone until UpdateScore
	/// runs.
	/// </summary>
	public void ResetScore() {
		Character.GetInstance().GameScore = 0;
		GlobalGameData.GetInstance().fUIScoreAccumPos = 0;
	}
	
	/// <summary>
	/// Moves the bird marker along the distance bar and prints the total distance. The null check
	/// skips everything before Initialize and after Destroy.
	/// </summary>
	public void UpdateDistanceGage()
	{
		if( m_UIDistanceBird != null )
		{
			// x = (400 * stage position - 1200) / (level count * 1200), capped at 400 from above
			// only. With position 3000 and 5 levels: (1,200,000 - 1200) / 6000 = 199.8. At
			// position 0 the result is slightly negative, -1 / level count.
			ObscuredFloat x	= ((400.0f*(float)GlobalGameData.GetInstance().fUIBirdCurStageAccumPos - 1200.0f)/((int)GlobalGameData.GetInstance().m_iCurrStageLevelCount * 1200.0f));
			
			if( x > 400.0f ) x 	= 400.0f;
			
			m_UIBirdDistance.x	= x;
			m_UIDistanceBird.transform.localPosition = m_UIBirdDistance;
     
			ObscuredInt iDistance = (int)((float)GlobalGameData.GetInstance().fUIScoreAccumPos);
			
			string Score = string.Format("{0:n0}", iDistance);
			
			// The distance is the same fUIScoreAccumPos value that AddScore adds to the score. The
			// unit letter is wrapped in an NGUI color tag that [-] closes.
			m_UIDistance.text = Score + "[e5c996]M[-]";
		}
	}
	
	/// <summary>
	/// Restarts the per-stage marker at x 0 while keeping its y and z, then re-caches the position
	/// that UpdateDistanceGage edits.
	/// </summary>
	public void ResetDistance()
	{
		GlobalGameData.GetInstance().fUIBirdCurStageAccumPos = 0.0f;
		Vector3	vPos = m_UIDistanceBird.transform.localPosition;
		vPos.x	= 0.0f;
		m_UIDistanceBird.transform.localPosition = vPos;
		
		m_UIBirdDistance = m_UIDistanceBird.transform.localPosition;
	}
	
	/// <summary>
	/// Shows Character.CoinScore as it stands, so the coin total must be updated before this is
	/// called.
	/// </summary>
	public void AddCoin( int iCoin )
	{
		string sCoin = string.Format("{0:n0}", Character.GetInstance().CoinScore);
		m_UICoinScore.text = sCoin;
		
	}
	
	/// <summary>
	/// For a truncated value from 0 to 4, plays the Feather1 animation on that slot and hides the
	/// matching cage bar; 2.7 uses slot 2. A value of 5 or more changes nothing.
	/// </summary>
	public void UpdateCageUI(float iFeather)
	{
		for( int i = 0 ; i < (int)iFeather ; i++ )
		{
			if( i > 4 ) break;
		}
		
		if( (int)iFeather <= 4 )
		{
			UIFeatherController CTemp = m_UIFeatherAni[(int)iFeather].GetComponent<UIFeatherController>();
			CTemp.PlayAnimation("Feather1");
			m_UICage[(int)iFeather].SetActive(false);
		}
	}
	
	/// <summary>
	/// Raises FeatherCount by 1 + m_fAddFeather / 100, so an m_fAddFeather of 25 adds 1.25. When a
	/// feather object is given, it is moved onto the gauge and animated toward its slot, and the
	/// cage check waits for EndMoveFeather. With null, the cage check runs right away.
	/// </summary>
	public void StartMoveFeather(GameObject obj, float iFeather)
	{
		if( obj != null )
		{
			// Reparenting under the gauge panel makes the bird position below a local position in
			// the panel's space.
			obj.transform.parent = m_UIGageFeather.transform;
			
			obj.transform.localPosition = GlobalGameData.GetInstance().vBirdPos;
			
			// Uses the count before this feather is added: 3.75 becomes slot 3, and a count of 5
			// or more wraps to slot 0.
			m_iFeatherUICount = (float)(int)((float)Character.GetInstance().FeatherCount);
			if( m_iFeatherUICount >= 5.0f )
			{
				m_iFeatherUICount	= 0.0f;
			}
			obj.GetComponent<FeatherMoveController>().StartMove(m_iFeatherUICount);
		}
		
		ObscuredFloat AddFeather = 1.0f * ((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fAddFeather/100.0f);
		Character.GetInstance().FeatherCount += (1.0f + (float)AddFeather);
		
		ObscuredFloat iTemp = Character.GetInstance().FeatherCount;
		
		if( obj == null )
		{
			// While m_nFeather4Safe is positive, 4 feathers open the cage instead of 5. The count
			// is reset to 0 here, so any excess, such as the 0.25 in 4.25, is dropped.
			if( (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nFeather4Safe > 0.0f )
			{
				if( (float)Character.GetInstance().FeatherCount >= 4.0f )
				{
					GetInstance().PlayCageVanish();
					
					Character.GetInstance().OpenCage();
					Character.GetInstance().FeatherCount = 0.0f;
				}
				// With the threshold of 4 the slider tops out below full, for example 3.75 / 5 =
				// 0.75.
				m_UIGaugeSlide.GetComponent<UISlider>().value	= (float)Character.GetInstance().FeatherCount / 5.0f;
			}
			else
			{
				if( (float)Character.GetInstance().FeatherCount >= 5.0f )
				{
					GetInstance().PlayCageVanish();
					
					Character.GetInstance().OpenCage();
					Character.GetInstance().FeatherCount = 0.0f;
				}
				
				m_UIGaugeSlide.GetComponent<UISlider>().value	= (float)Character.GetInstance().FeatherCount / 5.0f;
			}
		}
		else
		{
			m_UIGaugeSlide.GetComponent<UISlider>().value	= (float)Character.GetInstance().FeatherCount / 5.0f;
		}
	}
	
	/// <summary>
	/// Called when a flying feather arrives. It releases the object for reuse, fills the caller's
	/// cage slot, then opens the cage if the threshold is met. The order matters: UpdateCageUI uses
	/// the slot index the caller passes, not the updated count.
	/// </summary>
	public void EndMoveFeather(GameObject obj, float iFeather)
	{
		GameObject objLevel = GameObject.Find("GameLevel");
		
		if( obj != null )
		{
			obj.GetComponent<ObjectController>().m_bCollided = false;
			obj.GetComponent<Layer5Controller>().Invisible();
		}
		
		UpdateCageUI(iFeather);
		
		// With the 4 feather threshold the count resets to 0, but the normal branch below
		// subtracts 5, so 5.5 feathers leave 0.5 for the next cage.
		if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nFeather4Safe > 0.0f)
		{
			if( (float)Character.GetInstance().FeatherCount >= 4.0f )
			{
				GetInstance().PlayCageVanish();
				
				Character.GetInstance().OpenCage();
				Character.GetInstance().FeatherCount = 0.0f;
	
				m_UIGaugeSlide.GetComponent<UISlider>().value = 0.0f;
			}
		}
		else
		{
			if( (float)Character.GetInstance().FeatherCount >= 5.0f )
			{
				GetInstance().PlayCageVanish();
				
				Character.GetInstance().OpenCage();
				Character.GetInstance().FeatherCount = (float)Character.GetInstance().FeatherCount - 5.0f;
			}
			
			m_UIGaugeSlide.GetComponent<UISlider>().value	= (float)Character.GetInstance().FeatherCount / 5.0f;
		}
		
		// Runs after either branch, so the slider ends at FeatherCount / 5 even after the reset in
		// the 4 feather branch.
		m_UIGaugeSlide.GetComponent<UISlider>().value	= (float)Character.GetInstance().FeatherCount / 5.0f;
	}
	
	/// <summary>
	/// Only slots whose feather object was cached are reset: the feather is hidden and the cage bar
	/// shown again.
	/// </summary>
	public void ResetCageUI()
	{
		for( int i = 0 ; i < 5 ; i++ )
		{
			if( m_UIFeatherAni[i] != null )
			{
				m_UIFeatherAni[i].SetActive(false);
				m_UICage[i].SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Shows the cage vanish effect and plays its Vanish clip. AnimationCompleted is assigned
	/// rather than added to, so VanishEnd replaces any earlier handler on this animator.
	/// </summary>
	public void PlayCageVanish()
	{
		m_UICageVanish.SetActive(true);
		
		m_UICageVanish.GetComponent<tk2dSpriteAnimator>().Play("Vanish");
		m_UICageVanish.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = VanishEnd;
	}
	
	/// <summary>
	/// Hides the effect only when the finished clip is Vanish, so other clips on the same animator
	/// leave it visible.
	/// </summary>
	void VanishEnd(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		if( clip.name == "Vanish" )
		{
			m_UICageVanish.SetActive(false);
		}
	}
	
	public void SetPauseWindow( bool bPause )
	{
		if( m_UIPauseWindow != null )
		{
			m_UIPauseWindow.SetActive(bPause);
		}
	}
	
	public void SetFps( string sFPS )
	{
	}
	
	public void CreateCageBird()
	{
	}
	
	/// <summary>
	/// Gives the target point for a flying feather: the panel position plus the slot's local
	/// position, shifted 200 on x, with y fixed at 280 and z at -0.5. For example, a panel x of 100
	/// and a slot x of 50 give x 350. iFeather is truncated and must be 0 to 4.
	/// </summary>
	public Vector3 GetFeatherPosition( float iFeather )
	{
		Vector3 vTemp	= m_UIGageFeather.transform.localPosition + m_UIFeatherAni[(int)iFeather].transform.localPosition;
		
		vTemp.x	+= 200.0f;
		vTemp.y	= 280.0f;
		vTemp.z	= -0.5f;
		
		return vTemp;
	}
	
	/// <summary>
	/// Shows the first night mission panel. The mission type string, such as "3", is parsed to an
	/// int and selects UI string 18 + type, here 21. The tooltip flag and time record when it
	/// appeared.
	/// </summary>
	public void SetMission()
	{
		m_UIEventMission.SetActive(true);
		
		cNightInfoData nightInfo = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[(int)GlobalGameData.GetInstance().iNightMapIndex];
		
		int iIndex = System.Convert.ToInt32(nightInfo.nm_type);
		m_UIEventMission.transform.FindChild("Label_Mission").gameObject.GetComponent<UILabel>().text = cStringTable.GetInstance().GetUIStringByIndex(18 + iIndex);
		
		m_bStartMissionToolTip = true;
		m_fStartMissionToolTip = GlobalGameData.GetInstance().fSystemTime;
	}
	
	/// <summary>
	/// Replaces the first mission panel with the in-run progress panel and formats its label from
	/// the night map's mission type and conditions. Types 1, 5 and 7 show string 25 + cond1 + "M".
	/// Type 2 appends string 26 instead of M, type 3 uses string 27, and type 6 starts a "0/"
	/// counter. Type 4 hides the main label, shows the second counter and the baby sprite for
	/// cond1. Any other type shows the panel with its labels unchanged.
	/// </summary>
	public void SetMission2()
	{
		m_bStartMissionToolTip = false;
		m_fStartMissionToolTip = 0.0f;
		
		m_UIEventMission.SetActive(false);
		m_UIEventMission2.SetActive(true);
		
		cNightInfoData nightInfo = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[(int)GlobalGameData.GetInstance().iNightMapIndex];
		if( nightInfo.nm_type == "1" )
		{
			string sTemp = cStringTable.GetInstance().GetUIStringByIndex(25);
			sTemp += nightInfo.nm_cond1;
			sTemp += "M";
			m_UIEventMission2.transform.FindChild("Label_Mission1").gameObject.GetComponent<UILabel>().text = sTemp;
			
			m_UIEventMission2.transform.FindChild("Label_Mission2").gameObject.SetActive(false);
			m_UIEventMission2.transform.FindChild("Sprite_Baby").gameObject.SetActive(false);
		}
		else if( nightInfo.nm_type == "2" )
		{
			string sTemp = cStringTable.GetInstance().GetUIStringByIndex(25);
			sTemp += nightInfo.nm_cond1;
			sTemp += cStringTable.GetInstance().GetUIStringByIndex(26);
			m_UIEventMission2.transform.FindChild("Label_Mission1").gameObject.GetComponent<UILabel>().text = sTemp;
			
			m_UIEventMission2.transform.FindChild("Label_Mission2").gameObject.SetActive(false);
			m_UIEventMission2.transform.FindChild("Sprite_Baby").gameObject.SetActive(false);
		}
		else if( nightInfo.nm_type == "3" )
		{
			string sTemp = cStringTable.GetInstance().GetUIStringByIndex(27);
			sTemp += nightInfo.nm_cond1;
			m_UIEventMission2.transform.FindChild("Label_Mission1").gameObject.GetComponent<UILabel>().text = sTemp;
			
			m_UIEventMission2.transform.FindChild("Label_Mission2").gameObject.SetActive(false);
			m_UIEventMission2.transform.FindChild("Sprite_Baby").gameObject.SetActive(false);
		}
		else if( nightInfo.nm_type == "4" )
		{
			// The progress counter starts at 0 out of cond2; UpdateUIMission4 rewrites it during
			// the run.
			string sTemp = "0/";
			sTemp += nightInfo.nm_cond2;
			m_UIEventMission2.transform.FindChild("Label_Mission1").gameObject.SetActive(false);
			m_UIEventMission2.transform.FindChild("Label_Mission2").gameObject.SetActive(true);
			m_UIEventMission2.transform.FindChild("Label_Mission2").gameObject.GetComponent<UILabel>().text = sTemp;
			m_UIEventMission2.transform.FindChild("Sprite_Baby").gameObject.SetActive(true);
			m_UIEventMission2.transform.FindChild("Sprite_Baby").gameObject.GetComponent<UISprite>().spriteName = "baby" + nightInfo.nm_cond1 + "_1";
		}
		else if( nightInfo.nm_type == "5" )
		{
			string sTemp = cStringTable.GetInstance().GetUIStringByIndex(25);
			sTemp += nightInfo.nm_cond1;
			sTemp += "M";
			m_UIEventMission2.transform.FindChild("Label_Mission1").gameObject.GetComponent<UILabel>().text = sTemp;
			
			m_UIEventMission2.transform.FindChild("Label_Mission2").gameObject.SetActive(false);
			m_UIEventMission2.transform.FindChild("Sprite_Baby").gameObject.SetActive(false);
		}
		else if( nightInfo.nm_type == "6" )
		{
			string sTemp = cStringTable.GetInstance().GetUIStringByIndex(30);
			// Starts at 0 out of cond1; UpdateUIMission6 rewrites it with ChickCount.
			sTemp = sTemp + "0/" + nightInfo.nm_cond1;
			m_UIEventMission2.transform.FindChild("Label_Mission1").gameObject.GetComponent<UILabel>().text = sTemp;
			
			m_UIEventMission2.transform.FindChild("Label_Mission2").gameObject.SetActive(false);
			m_UIEventMission2.transform.FindChild("Sprite_Baby").gameObject.SetActive(false);
		}
		else if( nightInfo.nm_type == "7" )
		{
			string sTemp = cStringTable.GetInstance().GetUIStringByIndex(25);
			sTemp += nightInfo.nm_cond1;
			sTemp += "M";
			m_UIEventMission2.transform.FindChild("Label_Mission1").gameObject.GetComponent<UILabel>().text = sTemp;
			
			m_UIEventMission2.transform.FindChild("Label_Mission2").gameObject.SetActive(false);
			m_UIEventMission2.transform.FindChild("Sprite_Baby").gameObject.SetActive(false);
		}
	}
	
	
	/// <summary>
	/// Sets up the item bar at the start of a run. Random reward items are applied at once and
	/// reported, and their buttons are hidden. Owned items get a visible button and set m_bItem, so
	/// the bar stays open for the player to choose. The tutorial only creates the cage bird and
	/// leaves the bar as Initialize hid it.
	/// </summary>
	public void SetStartItem()
	{
		if(GlobalGameData.GetInstance().bTutorial)
		{
			Character.GetInstance().CreateCageBird(true);
			return;
		}
		
		m_bItem = false;
		
		m_UIIngameItem.m_UIItemOnMain.SetActive(true);
		m_UIIngameItem.m_UIItemOffMain.SetActive(true);
		// The relay button belongs only to the relay prompt from OpenRelayItem2, so it is hidden
		// at the start.
		m_UIIngameItem.m_UIItemButton[2].SetActive(false);
		
		if(Character.GetInstance().m_stCharacterInfo.m_bRandomItem20000
			|| Character.GetInstance().m_stCharacterInfo.m_bRandomItem10000
		)
		{
			// When both random rocket flags are set, the 20000 rocket is used and the 10000 one is
			// ignored.
			if(Character.GetInstance().m_stCharacterInfo.m_bRandomItem20000)
			{
				Character.GetInstance().SetRocket( "20000" );
				
				string sItemInfo = Character.GetInstance().GetRandomItemSIDBYCodeID(((int)ItemKind.eGOLDENROCKET_20000).ToString());
				
				cGameNetwork.GetInstance().UseItem(sItemInfo, ((int)ItemKind.eGOLDENROCKET_20000).ToString());
			}
			else
			{
				Character.GetInstance().SetRocket("10000");
				
				string sItemInfo = Character.GetInstance().GetRandomItemSIDBYCodeID(((int)ItemKind.eGOLDENROCKET_10000).ToString());
				
				cGameNetwork.GetInstance().UseItem(sItemInfo, ((int)ItemKind.eGOLDENROCKET_10000).ToString());
			}
			
			m_UIIngameItem.m_UIItemButton[0].SetActive(false);
			m_UIIngameItem.m_UIItemButton[1].SetActive(false);
		}
		else if(Character.GetInstance().m_stCharacterInfo.m_bItem20000
			|| Character.GetInstance().m_stCharacterInfo.m_bItem10000
		)
		{
			// An owned 20000 rocket leaves button 1 in whatever state the scene has instead of
			// activating it; only the 10000 rocket's button 0 is switched on here.
			if(Character.GetInstance().m_stCharacterInfo.m_bItem20000)
			{
				m_bItem = true;
			}
			else
			{
				m_UIIngameItem.m_UIItemButton[1].SetActive(false);
			}
			
			if(Character.GetInstance().m_stCharacterInfo.m_bItem10000)
			{
				m_UIIngameItem.m_UIItemButton[0].SetActive(true);
				m_bItem = true;
			}
			else
			{
				m_UIIngameItem.m_UIItemButton[0].SetActive(false);
			}
		}
		else
		{
			m_UIIngameItem.m_UIItemButton[0].SetActive(false);
			m_UIIngameItem.m_UIItemButton[1].SetActive(false);
		}
		
		//Add Item
		
		if(Character.GetInstance().m_stCharacterInfo.m_bRandomItemBabyPlus)
		{
			Character.GetInstance().SetBabyPlus();
			
			Character.GetInstance().CreateCageBird(true);
			
			string sItemInfo = Character.GetInstance().GetRandomItemSIDBYCodeID(((int)ItemKind.eBABYPLUS).ToString());
			
			cGameNetwork.GetInstance().UseItem(sItemInfo, ((int)ItemKind.eBABYPLUS).ToString());
			
			m_UIIngameItem.m_UIItemButton[3].SetActive(false);
		}
		else if(Character.GetInstance().m_stCharacterInfo.m_bItemBabyPlus)
		{
			m_bItem = true;
			
			Character.GetInstance().CreateCageBird(true);
			
			m_UIIngameItem.m_UIItemButton[3].SetActive(true);
		}
		else
		{
			m_UIIngameItem.m_UIItemButton[3].SetActive(false);
			Character.GetInstance().CreateCageBird(true);
		}

		// A random shield is in effect at once, so its active icon is shown and the buy button
		// hidden. An owned shield shows the button instead.
		if(Character.GetInstance().m_stCharacterInfo.m_bRandomItemShield)
		{
			string sItemInfo = Character.GetInstance().GetRandomItemSIDBYCodeID(((int)ItemKind.eSHIELD).ToString());
			cGameNetwork.GetInstance().UseItem(sItemInfo, ((int)ItemKind.eSHIELD).ToString());
			
			m_UIIngameItem.m_UIItemShieldIcon.SetActive(true);
			m_UIIngameItem.m_UIItemButton[4].SetActive(false);
		}
		else if(Character.GetInstance().m_stCharacterInfo.m_bItemShield)
		{
			m_UIIngameItem.m_UIItemShieldIcon.SetActive(false);
			m_UIIngameItem.m_UIItemButton[4].SetActive(true);
			
			m_bItem = true;
		}
		else
		{
			m_UIIngameItem.m_UIItemShieldIcon.SetActive(false);
			m_UIIngameItem.m_UIItemButton[4].SetActive(false);
		}
		
		// If no item is left to choose, both bar halves are hidden; otherwise the time the bar
		// opened is recorded in m_fItem.
		if(m_bItem == false)
		{
			m_UIIngameItem.m_UIItemOnMain.SetActive(false);
			m_UIIngameItem.m_UIItemOffMain.SetActive(false);
		}
		else
		{
			m_fItem	= GlobalGameData.GetInstance().fSystemTime;
			Debug.Log("SetStartItem   Time   :     " + m_fItem );
		}
		
		// Runs after every random item flag above has been read and used.
		Character.GetInstance().ResetRandomItemList();
	}
	
	/// <summary>
	/// Opens the item bar with only the relay button (index 2) visible and records when it opened
	/// in m_fOpenRelay.
	/// </summary>
	public void OpenRelayItem2()
	{
				m_UIIngameItem.m_UIItemOnMain.SetActive(true);
				m_UIIngameItem.m_UIItemOffMain.SetActive(true);
				
				m_UIIngameItem.m_UIItemButton[0].SetActive(false);
				m_UIIngameItem.m_UIItemButton[1].SetActive(false);
				m_UIIngameItem.m_UIItemButton[2].SetActive(true);
				m_UIIngameItem.m_UIItemButton[3].SetActive(false);
				m_UIIngameItem.m_UIItemButton[4].SetActive(false);
		
		m_fOpenRelay = GlobalGameData.GetInstance().fSystemTime;
		
		m_bOpenRelay = true;
	}
	
	/// <summary>
	/// Accepts the relay from the OpenRelayItem2 bar: swaps in the relay bird, counts the relay and
	/// reports its use. The SID comes from m_PlayerItemList[3], so that list entry must hold the
	/// relay item.
	/// </summary>
	public void SetRelayItem2()
	{
		m_UIIngameItem.m_UIItemOnMain.SetActive(false);
		m_UIIngameItem.m_UIItemOffMain.SetActive(false);
		
		Character.GetInstance().ChangeRelayBird();
		
		Character.GetInstance().m_stCharacterInfo.m_iRelayCount += 1;
		
		Character.GetInstance().m_stCharacterInfo.m_bItemRelay = false;
		
		string sItemInfo = Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[3].im_sid;
		cGameNetwork.GetInstance().UseItem(sItemInfo,((int)ItemKind.eRELAY).ToString());
		
		GetInstance().m_bOpenRelay = false;
		GetInstance().m_fOpenRelay = 0.0f;
		
		GlobalGameData.GetInstance().bChangeBird = false;
		
		Character.GetInstance().m_oEffectRevive.SetActive(true);
		Character.GetInstance().m_oEffectRevive.GetComponent<tk2dSpriteAnimator>().Play("Revive");
		
		Character.GetInstance().m_oEffectRelay.SetActive(true);
		Character.GetInstance().m_oEffectRelay.GetComponent<tk2dSpriteAnimator>().Play("Relay");
		
		SceneManager.GetInstance().PlayEffectSound((int)SoundEffect_Ingame.SE_RELAY_CHANGE);
	}
	
	/// <summary>
	/// Declines the relay from the item bar: hides the bar, clears the relay flag and lets
	/// Character handle the refusal.
	/// </summary>
	public void CloseRelay2()
	{
		m_UIIngameItem.m_UIItemOnMain.SetActive(false);
		m_UIIngameItem.m_UIItemOffMain.SetActive(false);
		
		Character.GetInstance().m_stCharacterInfo.m_bItemRelay = false;
		
		Character.GetInstance().DontUseRelay();
	}
	
	/// <summary>
	/// Closes the start item bar and clears its open flag and timestamp.
	/// </summary>
	public void CloseIngameItem()
	{
		m_bItem = false;
		m_fItem = 0.0f;
		
		m_UIIngameItem.m_UIItemOnMain.SetActive(false);
		m_UIIngameItem.m_UIItemOffMain.SetActive(false);
	}
	
	/// <summary>
	/// Any value other than "20000" is treated as the 10000 rocket. Unlike SetStartItem, the SID
	/// comes from the owned item list, not the random list.
	/// </summary>
	public void SetRocket( string sMeter )
	{
		if( sMeter == "20000" )
		{
			string sSID = Character.GetInstance().GetItemSIDBYCodeID(((int)ItemKind.eGOLDENROCKET_20000).ToString());
			cGameNetwork.GetInstance().UseItem(sSID,((int)ItemKind.eGOLDENROCKET_20000).ToString());
		}
		else
		{
			string sSID = Character.GetInstance().GetItemSIDBYCodeID(((int)ItemKind.eGOLDENROCKET_10000).ToString());
			cGameNetwork.GetInstance().UseItem(sSID,((int)ItemKind.eGOLDENROCKET_10000).ToString());
		}
		
		m_UIIngameItem.m_UIItemButton[0].SetActive(false);
		m_UIIngameItem.m_UIItemButton[1].SetActive(false);
		
		// Stores the meter string on the character before Character.SetRocket runs.
		Character.GetInstance().m_stCharacterInfo.m_bRocketOn = sMeter;
		
		Character.GetInstance().SetRocket( sMeter );
	}
	
	public void ResetShild()
	{
		m_UIIngameItem.m_UIItemShieldIcon.SetActive(false);
	}
	
	/// <summary>
	/// Reports the owned shield, shows the active icon in place of the button, then turns the
	/// shield on in Character.
	/// </summary>
	public void SetShield()
	{
		string sSID = Character.GetInstance().GetItemSIDBYCodeID(((int)ItemKind.eSHIELD).ToString());
		cGameNetwork.GetInstance().UseItem(sSID,((int)ItemKind.eSHIELD).ToString());
		
		m_UIIngameItem.m_UIItemShieldIcon.SetActive(true);
		m_UIIngameItem.m_UIItemButton[4].SetActive(false);
		
		Character.GetInstance().SetShield();
	}
	
	/// <summary>
	/// Reports the owned baby plus and opens a cage through Character.OpenCage, while the
	/// start-of-run paths in SetStartItem call CreateCageBird instead.
	/// </summary>
	public void SetBabyPlus()
	{
		string sSID = Character.GetInstance().GetItemSIDBYCodeID(((int)ItemKind.eBABYPLUS).ToString());
		cGameNetwork.GetInstance().UseItem(sSID,((int)ItemKind.eBABYPLUS).ToString());
		
		m_UIIngameItem.m_UIItemButton[3].SetActive(false);
		
		Character.GetInstance().OpenCage();
	}
	
	
	/// <summary>
	/// Plays the closing animation; the tooltip object itself is not deactivated here.
	/// </summary>
	public void CloseBabyToolTip()
	{
		m_UIToolTip.m_UIToolTipMain.animation.Play("Eft_BabyToolTip1");
	}
	
	/// <summary>
	/// Fills and shows the tooltip for the pet with SID sIndex; the tutorial skips it. Each option
	/// value is fix * option percent / 100, then raised by the pet's upgrade percent: fix 10 with
	/// 50 percent gives 5, and a 20 percent upgrade makes it 6. Without pet info the upgrade stays
	/// 0 and the level label keeps its old text.
	/// </summary>
	public void ShowBabyToolTip( string sIndex )
	{
		if(GlobalGameData.GetInstance().bTutorial) return;
		
		cBirdInfoData BirdInfo = GlobalGameData.GetInstance().GetBirdInfoDataBySID(sIndex);
		
		CBirdListInfoData PetInfo = GlobalGameData.GetInstance().GetPetInfoBYCodeID("Y", (string)BirdInfo.br_code_sid);
		
		
		// The name is written before the check below, so a name of "1" updates the label but
		// returns without showing the tooltip.
		m_UIToolTip.m_UIToolTipName.text	= (string)BirdInfo.br_code_name;
		if( (string)BirdInfo.br_code_name == "1" ) return;
		
		string sTemp						= "baby"+(string)BirdInfo.br_code_sid+"_1";
		
		m_UIToolTip.m_UIToolTipSprite.spriteName	= sTemp;
		
		m_UIToolTip.m_UIToolTipMain.SetActive(true);
		
		
		string sStringNew	= string.Empty;
		string sStringTemp	= string.Empty;
		float fFix = 0.0f;
		float fStatUpgrade = 0.0f;
		float fCurOption = 0.0f;
		
		// An option id of "0" means no option, and its label is cleared.
		if( (string)BirdInfo.br_code_pet_option1 != "0" )
		{
			fFix = 0.0f;
			fStatUpgrade = 0.0f;
			fCurOption = 0.0f;
			
			cBirdOptionData OptionInfo = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID((string)BirdInfo.br_code_pet_option1);
			
			fFix = (float)System.Convert.ToDouble((string)BirdInfo.br_code_pet_option1_fix);
			
			if( PetInfo != null )
				fStatUpgrade = (float)System.Convert.ToDouble(PetInfo.br_option1_up);
				
			fCurOption = (float)System.Convert.ToDouble(OptionInfo.br_option_per);
			
			fFix = ( fFix * fCurOption ) / 100.0f;
			fFix = fFix + ( fFix * ( fStatUpgrade / 100.0f ) );
			
			// float.ToString uses the current culture, so the decimal separator can vary.
			sStringTemp = fFix.ToString() + OptionInfo.br_option_unit;
			
			// Without a unit, a zero value shows only the option name and any other value follows
			// after a space. With a unit the text becomes name +value+unit, for example name +6%.
			if( OptionInfo.br_option_unit == string.Empty )
			{
				if( sStringTemp == "0" )
				{
					sStringNew += OptionInfo.br_option_name_ko;
				}
				else
				{
					sStringNew = sStringNew + OptionInfo.br_option_name_ko + " " + sStringTemp;
				}
			}
			else
			{
				sStringNew = OptionInfo.br_option_name_ko + " +" + sStringTemp;
			}
			
			m_UIToolTip.m_UIToolTipOption1.text = sStringNew;
		}
		else
		{
			m_UIToolTip.m_UIToolTipOption1.text = string.Empty;
		}
		
		if( (string)BirdInfo.br_code_pet_option2 != "0" )
		{
			fFix = 0.0f;
			fStatUpgrade = 0.0f;
			fCurOption = 0.0f;
			
			sStringTemp = string.Empty;
			
			sStringNew = string.Empty;
			cBirdOptionData OptionInfo = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID((string)BirdInfo.br_code_pet_option2);
			
			fFix = (float)System.Convert.ToDouble((string)BirdInfo.br_code_pet_option2_fix);
			
			if( PetInfo != null )
				fStatUpgrade = (float)System.Convert.ToDouble(PetInfo.br_option2_up);
				
			fCurOption = (float)System.Convert.ToDouble(OptionInfo.br_option_per);
			
			fFix = ( fFix * fCurOption ) / 100.0f;
			fFix = fFix + ( fFix * ( fStatUpgrade / 100.0f ) );
			
			sStringTemp = fFix.ToString() + OptionInfo.br_option_unit;
			
			if( OptionInfo.br_option_unit == string.Empty )
			{
				if( sStringTemp == "0" )
				{
					sStringNew += OptionInfo.br_option_name_ko;
				}
				else
				{
					sStringNew = sStringNew + OptionInfo.br_option_name_ko + " " + sStringTemp;
				}
			}
			else
			{
				sStringNew = OptionInfo.br_option_name_ko + " +" + sStringTemp;
			}
			
			m_UIToolTip.m_UIToolTipOption2.text = sStringNew;
		}
		else
		{
			m_UIToolTip.m_UIToolTipOption2.text = string.Empty;
		}
		
		if( (string)BirdInfo.br_code_pet_option3 != "0" )
		{
			fFix = 0.0f;
			fStatUpgrade = 0.0f;
			fCurOption = 0.0f;
			
			sStringTemp = string.Empty;
			
			sStringNew = string.Empty;
			cBirdOptionData OptionInfo = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID((string)BirdInfo.br_code_pet_option3);
			
			fFix = (float)System.Convert.ToDouble((string)BirdInfo.br_code_pet_option3_fix);
			
			if( PetInfo != null )
				fStatUpgrade = (float)System.Convert.ToDouble(PetInfo.br_option3_up);
				
			fCurOption = (float)System.Convert.ToDouble(OptionInfo.br_option_per);
			
			fFix = ( fFix * fCurOption ) / 100.0f;
			fFix = fFix + ( fFix * ( fStatUpgrade / 100.0f ) );
			
			sStringTemp = fFix.ToString() + OptionInfo.br_option_unit;
			
			if( OptionInfo.br_option_unit == string.Empty )
			{
				if( sStringTemp == "0" )
				{
					sStringNew += OptionInfo.br_option_name_ko;
				}
				else
				{
					sStringNew = sStringNew + OptionInfo.br_option_name_ko + " " + sStringTemp;
				}
			}
			else
			{
				sStringNew = OptionInfo.br_option_name_ko + " +" + sStringTemp;
			}
			
			m_UIToolTip.m_UIToolTipOption3.text = sStringNew;
		}
		else
		{
			m_UIToolTip.m_UIToolTipOption3.text = string.Empty;
		}
		
		if( PetInfo != null )
		{
			m_UIToolTip.m_UIToolTipMain.transform.FindChild("Label_BirdBaby_Lv").gameObject.GetComponent<UILabel>().text = "Lv." + PetInfo.br_level;
		}
		
		// The legacy Animation component plays the show clip, then cBabyToolTip starts its timer.
		m_UIToolTip.m_UIToolTipMain.animation.Play("Eft_BabyToolTip");
		
		m_UIToolTip.m_UIToolTipMain.GetComponent<cBabyToolTip>().SetToolTipTime();
	}
	
	/// <summary>
	/// Shows the success half of the result panel and refreshes the score and distance labels so
	/// the final values are on screen.
	/// </summary>
	public void SetMissionComplete()
	{
		m_UIMissionResult.SetActive(true);
		
		m_UIMissionResult.transform.FindChild("Complete").gameObject.SetActive(true);
		m_UIMissionResult.transform.FindChild("Complete").FindChild("Complete").gameObject.animation.Play("Eft_Complete");
		
		m_UIMissionResult.transform.FindChild("Fail").gameObject.SetActive(false);
		
		SceneManager.GetInstance().PlayEffectSound((int)SoundEffect_Ingame.SE_MISSIONSUCCESS);
		
		UpdateScore();
		UpdateDistanceGage();
	}
	
	/// <summary>
	/// Shows the nested Fail/Fail child of the result panel, reusing the Eft_Complete clip on it,
	/// and hides the success half. It also clears m_bAddBirdPos.
	/// </summary>
	public void SetMissionFail()
	{
		m_UIMissionResult.SetActive(true);
		
		m_UIMissionResult.transform.FindChild("Fail").FindChild("Fail").gameObject.SetActive(true);
		m_UIMissionResult.transform.FindChild("Fail").FindChild("Fail").gameObject.animation.Play("Eft_Complete");
		
		m_UIMissionResult.transform.FindChild("Complete").gameObject.SetActive(false);
		
		GlobalGameData.GetInstance().m_bAddBirdPos = false;
		
		SceneManager.GetInstance().PlayEffectSound((int)SoundEffect_Ingame.SE_MISSIONFAIL);
	}
	
	/// <summary>
	/// Fills the three rescue target slots shown during a day run, and hides the whole panel for
	/// guests, night maps and the tutorial. A slot whose needed pet id is "0" is hidden. Otherwise
	/// it shows the sprite baby&lt;id&gt;_1 and the text current/total; ids are parsed to int
	/// first, so "007" becomes baby7_1.
	/// </summary>
	private void SetBabyInfo()
	{
		int sid = 0;
		string sTemp = string.Empty;
		GameObject objRescue = GameObject.Find("Panel_Rescue");
		if( GlobalGameData.GetInstance().bGuestLogin )
		{
			objRescue.SetActive(false);
			
			return;
		}
		
		if( ( GlobalGameData.GetInstance().bNight ) || ( GlobalGameData.GetInstance().bTutorial ) )
		{
			objRescue.SetActive(false);
			return;
		}
		
		if( Character.GetInstance().m_stCharacterInfo.m_sNeedPetID1 != "0" )
		{
			sid = System.Convert.ToInt32( Character.GetInstance().m_stCharacterInfo.m_sNeedPetID1 );
			sTemp = "baby" + sid + "_1";
			objRescue.transform.FindChild("Rescue1").FindChild("Sprite_Baby").gameObject.GetComponent<UISprite>().spriteName = sTemp;
			
			cBirdInfoData BabyInfo = GlobalGameData.GetInstance().GetBirdInfoDataBySID( Character.GetInstance().m_stCharacterInfo.m_sNeedPetID1 );
			string iMeter = Character.GetInstance().m_stCharacterInfo.m_sTargetPetCount1 + "/" +
							Character.GetInstance().m_stCharacterInfo.m_sTargetPetAllCount1;
			objRescue.transform.FindChild("Rescue1").FindChild("Label_Rescue").gameObject.GetComponent<UILabel>().text = iMeter;
		}
		else
		{
			objRescue.transform.FindChild("Rescue1").gameObject.SetActive(false);
		}
		
		if( Character.GetInstance().m_stCharacterInfo.m_sNeedPetID2 != "0" )
		{
			sid = System.Convert.ToInt32( Character.GetInstance().m_stCharacterInfo.m_sNeedPetID2 );
			sTemp = "baby" + sid + "_1";
			objRescue.transform.FindChild("Rescue2").FindChild("Sprite_Baby").gameObject.GetComponent<UISprite>().spriteName = sTemp;
			
			cBirdInfoData BabyInfo = GlobalGameData.GetInstance().GetBirdInfoDataBySID( Character.GetInstance().m_stCharacterInfo.m_sNeedPetID2 );
			string iMeter = Character.GetInstance().m_stCharacterInfo.m_sTargetPetCount2 + "/" +
							Character.GetInstance().m_stCharacterInfo.m_sTargetPetAllCount2;
			objRescue.transform.FindChild("Rescue2").FindChild("Label_Rescue").gameObject.GetComponent<UILabel>().text = iMeter;
		}
		else
		{
			objRescue.transform.FindChild("Rescue2").gameObject.SetActive(false);
		}
		
		if( Character.GetInstance().m_stCharacterInfo.m_sNeedPetID3 != "0" )
		{
			sid = System.Convert.ToInt32( Character.GetInstance().m_stCharacterInfo.m_sNeedPetID3 );
			sTemp = "baby" + sid + "_1";
			objRescue.transform.FindChild("Rescue3").FindChild("Sprite_Baby").gameObject.GetComponent<UISprite>().spriteName = sTemp;
			
			cBirdInfoData BabyInfo = GlobalGameData.GetInstance().GetBirdInfoDataBySID( Character.GetInstance().m_stCharacterInfo.m_sNeedPetID3 );
			string iMeter = Character.GetInstance().m_stCharacterInfo.m_sTargetPetCount3 + "/" +
							Character.GetInstance().m_stCharacterInfo.m_sTargetPetAllCount3;
			objRescue.transform.FindChild("Rescue3").FindChild("Label_Rescue").gameObject.GetComponent<UILabel>().text = iMeter;
		}
		else
		{
			objRescue.transform.FindChild("Rescue3").gameObject.SetActive(false);
		}
		
		// Reached only on the day path. Initialize has already hidden this panel for the other
		// cases.
		m_UIEventMission2.SetActive(false);
		
	}
	
	/// <summary>
	/// Rewrites one rescue slot (1, 2 or 3) with a new current count; other slot numbers change
	/// nothing. The panel is found by name on each call, and Find sees only active objects, so
	/// outside the tutorial the panel must still be active.
	/// </summary>
	public void SetTargetBabyInfo( int islot, int icount )
	{
		int sid = 0;
		string sTemp = string.Empty;
		
		// At night and for a guest the rescue panel was hidden in SetBabyInfo, so the method
		// returns before any lookup.
		if( GlobalGameData.GetInstance().bNight || GlobalGameData.GetInstance().bGuestLogin )
		{
			return;
		}
		
		GameObject objRescue = GameObject.Find("Panel_Rescue");
		
		if( GlobalGameData.GetInstance().bTutorial )
		{
			if( objRescue != null ) objRescue.SetActive(false);
			return;
		}
		
		if( islot == 1 )
		{
			if( Character.GetInstance().m_stCharacterInfo.m_sNeedPetID1 != "0" )
			{
				sid = System.Convert.ToInt32( Character.GetInstance().m_stCharacterInfo.m_sNeedPetID1 );
				sTemp = "baby" + sid + "_1";
				objRescue.transform.FindChild("Rescue1").FindChild("Sprite_Baby").gameObject.GetComponent<UISprite>().spriteName = sTemp;
				
				cBirdInfoData BabyInfo = GlobalGameData.GetInstance().GetBirdInfoDataBySID( Character.GetInstance().m_stCharacterInfo.m_sNeedPetID1 );
				string iMeter = icount + "/" +
								Character.GetInstance().m_stCharacterInfo.m_sTargetPetAllCount1;
				objRescue.transform.FindChild("Rescue1").FindChild("Label_Rescue").gameObject.GetComponent<UILabel>().text = iMeter;
			}
		}
		else if( islot == 2 )
		{
			if( Character.GetInstance().m_stCharacterInfo.m_sNeedPetID2 != "0" )
			{
				sid = System.Convert.ToInt32( Character.GetInstance().m_stCharacterInfo.m_sNeedPetID2 );
				sTemp = "baby" + sid + "_1";
				objRescue.transform.FindChild("Rescue2").FindChild("Sprite_Baby").gameObject.GetComponent<UISprite>().spriteName = sTemp;
				
				cBirdInfoData BabyInfo = GlobalGameData.GetInstance().GetBirdInfoDataBySID( Character.GetInstance().m_stCharacterInfo.m_sNeedPetID2 );
				string iMeter = icount + "/" +
								Character.GetInstance().m_stCharacterInfo.m_sTargetPetAllCount2;
				objRescue.transform.FindChild("Rescue2").FindChild("Label_Rescue").gameObject.GetComponent<UILabel>().text = iMeter;
			}
		}
		else if( islot == 3 )
		{
			if( Character.GetInstance().m_stCharacterInfo.m_sNeedPetID3 != "0" )
			{
				sid = System.Convert.ToInt32( Character.GetInstance().m_stCharacterInfo.m_sNeedPetID3 );
				sTemp = "baby" + sid + "_1";
				objRescue.transform.FindChild("Rescue3").FindChild("Sprite_Baby").gameObject.GetComponent<UISprite>().spriteName = sTemp;
				
				cBirdInfoData BabyInfo = GlobalGameData.GetInstance().GetBirdInfoDataBySID( Character.GetInstance().m_stCharacterInfo.m_sNeedPetID3 );
				string iMeter = icount + "/" +
								Character.GetInstance().m_stCharacterInfo.m_sTargetPetAllCount3;
				objRescue.transform.FindChild("Rescue3").FindChild("Label_Rescue").gameObject.GetComponent<UILabel>().text = iMeter;
			}
		}
	}
	
	/// <summary>
	/// Turns on the normal fever overlay; ResetFever turns it off. The second overlay,
	/// m_UIFeverObject1, is handled the same way by SetDevilFever and ResetDevilFever.
	/// </summary>
	public void SetFever()
	{
		m_UIFeverObject.SetActive(true);
	}
	
	public void SetDevilFever()
	{
		m_UIFeverObject1.SetActive(true);
	}
	
	public void ResetFever()
	{
		m_UIFeverObject.SetActive(false);
	}
	
	public void ResetDevilFever()
	{
		m_UIFeverObject1.SetActive(false);
	}
	
	/// <summary>
	/// Rewrites the type 3 progress text set up by SetMission2 as string 27 +
	/// iMissionBabyCount/cond1, only while the progress panel is active.
	/// </summary>
	public void UpdateUIMission3()
	{
		if( m_UIEventMission2.activeSelf )
		{
			cNightInfoData nightInfo = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[(int)GlobalGameData.GetInstance().iNightMapIndex];
			
			string sTemp = cStringTable.GetInstance().GetUIStringByIndex(27);
			sTemp = sTemp + GlobalGameData.GetInstance().iMissionBabyCount.ToString() + "/" + nightInfo.nm_cond1;
			m_UIEventMission2.transform.FindChild("Label_Mission1").gameObject.GetComponent<UILabel>().text = sTemp;
		}
	}
	
	/// <summary>
	/// Rewrites the type 4 counter as iMissionBabyCount/cond2, only while the progress panel is
	/// active.
	/// </summary>
	public void UpdateUIMission4()
	{
		if( m_UIEventMission2.activeSelf )
		{
			cNightInfoData nightInfo = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[(int)GlobalGameData.GetInstance().iNightMapIndex];
			
			string sTemp = string.Empty;
			sTemp = GlobalGameData.GetInstance().iMissionBabyCount.ToString() + "/" + nightInfo.nm_cond2;
			m_UIEventMission2.transform.FindChild("Label_Mission2").gameObject.GetComponent<UILabel>().text = sTemp;
		}
	}
	
	/// <summary>
	/// Rewrites the type 6 progress as string 30 + ChickCount/cond1, only while the progress panel
	/// is active.
	/// </summary>
	public void UpdateUIMission6()
	{
		if( m_UIEventMission2.activeSelf )
		{
			cNightInfoData nightInfo = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[(int)GlobalGameData.GetInstance().iNightMapIndex];
			
			string sTemp = cStringTable.GetInstance().GetUIStringByIndex(30);
			sTemp = sTemp + Character.GetInstance().ChickCount.ToString() + "/" + nightInfo.nm_cond1;
			m_UIEventMission2.transform.FindChild("Label_Mission1").gameObject.GetComponent<UILabel>().text = sTemp;
		}
	}
	
	/// <summary>
	/// Opens the tutorial on its welcome text (UI string 112), resets the step and click flags, and
	/// records Time.time for the next button.
	/// </summary>
	public void TutorialInit()
	{
		m_UITutorial.m_UITutorialMain.SetActive(true);
		
		m_eTutorialStep = eTutorialStep.eTutorialStep_Welcome;
		
		string sTemp = cStringTable.GetInstance().GetUIStringByIndex(112);
		
		m_UITutorial.m_UIMent.text = sTemp;
		
		m_bTutorialEnd = false;
		
		m_bClickCheck = false;
		
		m_bStartNextBtn = false;
		m_fStartNextBtn = (float)Time.time;
	}
	
	/// <summary>
	/// Enables the next button; ReplayTutorial does nothing until this has run.
	/// </summary>
	public void SetNextBtn()
	{
		m_bClickCheck = false;
		
		m_bStartNextBtn = true;
		m_fStartNextBtn = 0.0f;
	}
	
	/// <summary>
	/// Handles the next button once per prompt: the flag is cleared at once so repeated clicks do
	/// nothing. It unpauses and hides the panel; after the fever step it adds the held fever chick,
	/// and after the exit step it ends the tutorial and requests the Scene_WaitRoom scene.
	/// </summary>
	public void ReplayTutorial()
	{
		if( m_bStartNextBtn == false ) return;
		m_bStartNextBtn = false;
		
			GlobalGameData.GetInstance().GamePause = false;
			m_UITutorial.m_UITutorialMain.SetActive(false);
			
			if( m_eTutorialStep == eTutorialStep.eTutorialStep_FeverPlay )
			{
				Character.GetInstance().AddChick(Character.GetInstance().m_FeverTempObj, false);
			}
			else if( m_eTutorialStep == eTutorialStep.eTutorialStep_Exit )
			{
				GlobalGameData.GetInstance().bTutorial = false;
				SceneManager.GetInstance().NextScene = "Scene_WaitRoom";
			}
	}
	
	public void EndTutorial()
	{
		m_bTutorialEnd = true;
		
		m_bTutorialFeverEnd = true;
	}
	
	/// <summary>
	/// Pauses the game and shows the text for the current step as UI string 112 + step, then
	/// advances the step. The index uses the step before the increment, so the step ReplayTutorial
	/// checks next is the one after the text just shown.
	/// </summary>
	public void SetNextTutorialStep()
	{
		m_bClickCheck = true;
		
		m_bStartNextBtn = false;
		m_fStartNextBtn = (float)Time.time;
		
		GlobalGameData.GetInstance().GamePause = true;
		m_UITutorial.m_UITutorialMain.SetActive(true);
		
		string sTemp = cStringTable.GetInstance().GetUIStringByIndex(112 + ((int)m_eTutorialStep));
		
		m_UITutorial.m_UIMent.text = sTemp;
		
		//튜토리얼 스탭 증가
		m_eTutorialStep = (eTutorialStep)((int)m_eTutorialStep + 1);
	}
	
	/// <summary>
	/// Activates the first bonus score widget and starts its animation with the given amount.
	/// </summary>
	public void PlayBonusScore( int sScore )
	{
		m_UIBonusScore[0].SetActive(true);
		m_UIBonusScore[0].GetComponent<cBonusScoreController>().StartAnimation( sScore );
	}
	
	/// <summary>
	/// Offers a relay when the bird is lost. Option 1 is the owned relay item (bItem). Option 2 is
	/// a star relay, offered when the parsed m_sCaInfo is above 3 and no star relay has been used
	/// this run, so "4" with none used enables it. If neither is available the prompt closes at
	/// once; otherwise game time is frozen with fTimeScale 0.
	/// </summary>
	public void OpenRelayItem( bool bItem )
	{
		bool bItem1 = false;
		m_bRelayPause = true;
		
		if( GlobalGameData.GetInstance().bNight )
		{
			cNightInfoData nightInfo = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[(int)GlobalGameData.GetInstance().iNightMapIndex];
			
			// A type 5 night mission skips the prompt entirely and only sets the mission check
			// flag.
			if( nightInfo.nm_type == "5" )
			{
				m_bRelayPause = false;
				
				GlobalGameData.GetInstance().bMissionCheck = true;
				return;
			}
		}
		
		m_UIItemRelayPause.SetActive(true);
		
		if( bItem )
		{
			m_UIItemRelayPause.transform.FindChild("Item1_On").gameObject.SetActive(true);
			m_UIItemRelayPause.transform.FindChild("Item1_Off").gameObject.SetActive(false);
			
			bItem1 = true;
		}
		else
		{
			m_UIItemRelayPause.transform.FindChild("Item1_On").gameObject.SetActive(false);
			m_UIItemRelayPause.transform.FindChild("Item1_Off").gameObject.SetActive(true);
		}
		
		int number1 = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sCaInfo);
		
		if( number1 > 3 )
		{
			if(!Character.GetInstance().m_bUseStarRelay)
			{
				m_UIItemRelayPause.transform.FindChild("Item2_On").gameObject.SetActive(true);
				m_UIItemRelayPause.transform.FindChild("Item2_Off").gameObject.SetActive(false);
				
				bItem1 = true;
			}
			else
			{
				m_UIItemRelayPause.transform.FindChild("Item2_On").gameObject.SetActive(false);
				m_UIItemRelayPause.transform.FindChild("Item2_Off").gameObject.SetActive(true);
			}
		}
		else
		{
			m_UIItemRelayPause.transform.FindChild("Item2_On").gameObject.SetActive(false);
			m_UIItemRelayPause.transform.FindChild("Item2_Off").gameObject.SetActive(true);
		}
		
		
		// With nothing to offer, CloseRelay runs the same decline path as a refused prompt.
		if( !bItem1 )
		{
			CloseRelay();
			return;
		}
		
		GlobalGameData.GetInstance().fTimeScale = 0.0f;
	}
	
	/// <summary>
	/// Declines the relay: restores fTimeScale to 1, hides the prompt, clears the relay flag and
	/// calls DontUseRelay. On night maps it also sets the mission check flag.
	/// </summary>
	public void CloseRelay()
	{
		if( GlobalGameData.GetInstance().bNight )
		{
			GlobalGameData.GetInstance().bMissionCheck = true;
		}
		
		GlobalGameData.GetInstance().fTimeScale = 1.0f;
		
		m_UIItemRelayPause.SetActive(false);
		
		Character.GetInstance().m_stCharacterInfo.m_bItemRelay = false;
		
		Character.GetInstance().DontUseRelay();
	}
	
	/// <summary>
	/// Accepts the owned relay from the pause prompt. Besides the swap done by SetRelayItem2, it
	/// restores time, restarts the speed timer so the frozen time is not counted, and hides the
	/// collide effect.
	/// </summary>
	public void SetRelayItem()
	{
		m_bRelayStart = true;
		
		m_UIItemRelayPause.SetActive(false);
		GlobalGameData.GetInstance().fTimeScale = 1.0f;
		
		//속도값 초기화 해줌(창 띄어져 있을 시)
		Character.GetInstance().m_fSpeedStartTime = GlobalGameData.GetInstance().fSystemTime;
		
		Character.GetInstance().ChangeRelayBird();
		
		Character.GetInstance().m_stCharacterInfo.m_iRelayCount += 1;
		
		Character.GetInstance().m_stCharacterInfo.m_bItemRelay = false;
		
		// As in SetRelayItem2, m_PlayerItemList[3] must hold the relay item whose SID is reported.
		string sItemInfo = Character.GetInstance().m_stCharacterInfo.m_PlayerItemList[3].im_sid;
		cGameNetwork.GetInstance().UseItem(sItemInfo,((int)ItemKind.eRELAY).ToString());
		
		GlobalGameData.GetInstance().bChangeBird = false;
		
		Character.GetInstance().m_oEffectRevive.SetActive(true);
		Character.GetInstance().m_oEffectRevive.GetComponent<tk2dSpriteAnimator>().Play("Revive");
		
		Character.GetInstance().m_oEffectRelay.SetActive(true);
		Character.GetInstance().m_oEffectRelay.GetComponent<tk2dSpriteAnimator>().Play("Relay");
		
		SceneManager.GetInstance().PlayEffectSound((int)SoundEffect_Ingame.SE_RELAY_CHANGE);
		
		Character.GetInstance().m_oEffectCollide.SetActive(false);
	}
	
	/// <summary>
	/// Guards against sending a second star relay purchase while one is pending; RecvStarRelay
	/// clears it.
	/// </summary>
	bool m_bSendStarRelay = false;
	/// <summary>
	/// Sends the star relay purchase request; the swap itself happens in RecvStarRelay when the
	/// reply arrives.
	/// </summary>
	public void SetStarRelayItem()
	{
		if( m_bSendStarRelay ) return;
		
		m_bSendStarRelay = true;
		
		
		cGameNetwork.GetInstance().BuyItem("1110");
	}
	
	/// <summary>
	/// Declining the star relay uses the same path as declining any relay.
	/// </summary>
	public void CloseStarRelayItem()
	{
		CloseRelay();
	}
	
	/// <summary>
	/// Applies a completed star relay purchase. It stores the coin and star balances from the reply
	/// and marks the star relay used, so OpenRelayItem later shows option 2 as off. It then swaps
	/// the bird like SetRelayItem, without UseItem or a relay count, opens two cages, resets the
	/// speed item and, on night maps, reopens mission checking.
	/// </summary>
	public void RecvStarRelay( string coin, string star )
	{
		Character.GetInstance().m_stCharacterInfo.m_sCoInfo	= coin;
		Character.GetInstance().m_stCharacterInfo.m_sCaInfo = star;
		Character.GetInstance().m_bUseStarRelay	= true;
		
		m_bRelayStart = true;
		
		//속도값 초기화 해줌(창 띄어져 있을 시)
		Character.GetInstance().m_fSpeedStartTime = GlobalGameData.GetInstance().fSystemTime;
		
		// Checked for null, unlike SetRelayItem, so a reply arriving after the prompt's reference
		// is gone does not throw here.
		if( m_UIItemRelayPause != null )
		{
			m_UIItemRelayPause.SetActive(false);
		}
		
		GlobalGameData.GetInstance().fTimeScale = 1.0f;
		
		Character.GetInstance().ChangeRelayBird();
		
		GlobalGameData.GetInstance().bChangeBird = false;
		
		Character.GetInstance().m_oEffectRevive.SetActive(true);
		Character.GetInstance().m_oEffectRevive.GetComponent<tk2dSpriteAnimator>().Play("Revive");
		
		Character.GetInstance().m_oEffectRelay.SetActive(true);
		Character.GetInstance().m_oEffectRelay.GetComponent<tk2dSpriteAnimator>().Play("Relay");
		
		SceneManager.GetInstance().PlayEffectSound((int)SoundEffect_Ingame.SE_RELAY_CHANGE);
		
		if( Character.GetInstance().m_oEffectCollide != null )
		{
			Character.GetInstance().m_oEffectCollide.SetActive(false);
		}
		
		m_bSendStarRelay = false;
		
		// Restores fDeltaTime to 1 along with fTimeScale above.
		GlobalGameData.GetInstance().fDeltaTime = 1.0f;
		
		// Calls OpenCage2 twice, opening two cages as part of the star relay.
		for( int _i = 0; _i < 2; _i++ )
		{
			Character.GetInstance().OpenCage2();
		}
		
		Character.GetInstance().SetSpeedItem(null);
		
		// On night maps these three flags are cleared so the mission result is checked again for
		// the new bird.
		if( GlobalGameData.GetInstance().bNight )
		{
			GameObject.Find("Ingame").GetComponent<Ingame>().m_bMissionCheckEnd = false;
			GlobalGameData.GetInstance().bMissionCheck = false;
			Character.GetInstance().m_CharacterController.m_bScoreUpdate = false;
		}
	}
}
