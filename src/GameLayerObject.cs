/*
 * Scrolls one game layer to the left each frame and keeps the shared distance counters in
 * GlobalGameData in step with it. Start reads the base speed and starting offsets from
 * GlobalGameData. Update runs only while bChangeBird and bGameOver are false and m_bStart is true;
 * it recomputes the speed, moves the transform and adds the same frame distance to several global
 * accumulators. Every 1200 units of m_fAccumPos, the overshoot is pushed back onto the layer and
 * the bird counters. SetFeverTime saves the position that ResetFeverTime later restores, so it has
 * to run first.
 */
using UnityEngine;

public class GameLayerObject : MonoBehaviour {

	private Vector3 m_vPos;
	public bool m_bLifeOver; 
	public bool m_bNext; 
	private int m_iStartPos; 
	private int m_iLifePos;

	private float m_fSpeed = 10.0f;

	private float m_fStartTime;
	/// <summary>
	/// Distance scrolled since the last 1200-unit wrap, with GlobalSpeed applied; Update,
	/// SetFeverTime and ResetFeverTime set it back to 0.
	/// </summary>
	private float m_fAccumPos;
	private float m_fAccumLifePos;

	public bool m_bNextEnd;

	public bool m_bStart;

	private GameLayer m_GameLayer;
	private GameObject m_GameLevel;

	/// <summary>
	/// Written by SetFeverTime and read back by ResetFeverTime; it stays the zero vector until
	/// SetFeverTime has run.
	/// </summary>
	private Vector3 m_vOldPos;
	private float m_vOldBirdPos;

	public int iStartPos { set { m_iStartPos = value; } get { return m_iStartPos; } }
	// Use this for initialization
	void Start () {

		m_fStartTime = (float)GlobalGameData.GetInstance().fSystemTime;

		m_vPos = transform.localPosition;

		m_fSpeed = (float)GlobalGameData.GetInstance().m_fLayer5Speed;

		m_GameLayer = (GameLayer)GameObject.Find("GameLayer").GetComponent("GameLayer");

		m_GameLevel = (GameObject)GameObject.Find("GameLevel");

		if (GlobalGameData.GetInstance().bNight)
		{
			Character.GetInstance().CreateCageBird(true);

			UIIngame.GetInstance().SetMission();
		}
		else
		{
			UIIngame.GetInstance().SetStartItem();
		}

		// Tutorial and day runs start both layer counters at m_fOffsetXpos and add it to
		// fBirdAccumPos. Night runs zero all three, so night distance counts from the start of the
		// scene.
		if (GlobalGameData.GetInstance().bTutorial)
		{
			m_fAccumPos = GlobalGameData.GetInstance().m_fOffsetXpos;
			m_fAccumLifePos = GlobalGameData.GetInstance().m_fOffsetXpos;
			GlobalGameData.GetInstance().fBirdAccumPos += GlobalGameData.GetInstance().m_fOffsetXpos;
		}
		else if (GlobalGameData.GetInstance().bNight)
		{
			m_fAccumPos = 0;
			m_fAccumLifePos = 0;
			GlobalGameData.GetInstance().fBirdAccumPos = 0;
		}
		else
		{
			m_fAccumPos = GlobalGameData.GetInstance().m_fOffsetXpos;
			m_fAccumLifePos = GlobalGameData.GetInstance().m_fOffsetXpos;
			GlobalGameData.GetInstance().fBirdAccumPos += GlobalGameData.GetInstance().m_fOffsetXpos;
		}
	}
	
	void OnDestroy()
	{
	}

	// Update is called once per frame
	void Update () 
	{
		if (GlobalGameData.GetInstance().bChangeBird)
			return;

		if (GlobalGameData.GetInstance().bGameOver)
			return;

		if(!m_bStart)
			return;

		bool bFevering = GlobalGameData.GetInstance().bFever;
		float fbirdpos;

		// Distance bonus: whole thousands of fBirdAccumPos times 1% of m_fLayer5Speed, capped at
		// 1.2 times the base and then at 100. With base 200 and 25000 units this gives 25 × 2 =
		// 50; with 80000 units it gives 160, which is under the 240 cap but is then clamped to
		// 100.
		if ((int)((float)GlobalGameData.GetInstance().fBirdAccumPos/1000.0f) * ((float)GlobalGameData.GetInstance().m_fLayer5Speed * 0.01f) > GlobalGameData.GetInstance().m_fLayer5Speed * 1.2f)
			fbirdpos = GlobalGameData.GetInstance().m_fLayer5Speed * 1.2f;
		else
			fbirdpos = (int)((float)GlobalGameData.GetInstance().fBirdAccumPos/1000.0f) * ((float)GlobalGameData.GetInstance().m_fLayer5Speed * 0.01f);

		if (fbirdpos > 100.0f)
			fbirdpos = 100.0f;

		// Every branch assigns m_fSpeed from scratch, so percentage cuts apply to the base on each
		// frame. Day speed is base + bonus − DecreasePerSpeed% of base, plus FeverAddPerSpeed% of
		// base while fevering, and then the item and fever extras. For example, base 200, bonus 50
		// and a 10% decrease give 230 before the extras. Night applies DecreaseNightPerSpeed only
		// when it is positive.
		if (!GlobalGameData.GetInstance().bNight)
		{
			if (bFevering)
			{
				m_fSpeed = GlobalGameData.GetInstance().m_fLayer5Speed + fbirdpos - GlobalGameData.GetInstance().m_fLayer5Speed * Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fDecreasePerSpeed/100.0f + GlobalGameData.GetInstance().m_fLayer5Speed * Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fFeverAddPerSpeed/100.0f;
				m_fSpeed += GlobalGameData.GetInstance().fAddItemSpeed + GlobalGameData.GetInstance().fAddFeverSpeed;
			}
			else
			{
				m_fSpeed = GlobalGameData.GetInstance().m_fLayer5Speed + fbirdpos - GlobalGameData.GetInstance().m_fLayer5Speed * Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fDecreasePerSpeed/100.0f;
				m_fSpeed += GlobalGameData.GetInstance().fAddItemSpeed + GlobalGameData.GetInstance().fAddFeverSpeed;
			}
		}
		else
		{
			if (Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fDecreaseNightPerSpeed > 0)
			{
				m_fSpeed = GlobalGameData.GetInstance().m_fLayer5Speed + fbirdpos  - GlobalGameData.GetInstance().m_fLayer5Speed * Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fDecreaseNightPerSpeed/100.0f;
				m_fSpeed += GlobalGameData.GetInstance().fAddItemSpeed + GlobalGameData.GetInstance().fAddFeverSpeed;
			}
			else
			{
				m_fSpeed = GlobalGameData.GetInstance().m_fLayer5Speed + fbirdpos;
				m_fSpeed += GlobalGameData.GetInstance().fAddItemSpeed + GlobalGameData.GetInstance().fAddFeverSpeed;
			}
		}

		m_vPos.x -= GlobalGameData.GetInstance().fDeltaTime * m_fSpeed * GlobalGameData.GetInstance().GlobalSpeed;

		transform.localPosition = m_vPos;

		m_fAccumPos += GlobalGameData.GetInstance().fDeltaTime * m_fSpeed * GlobalGameData.GetInstance().GlobalSpeed;

		m_fAccumLifePos += GlobalGameData.GetInstance().fDeltaTime * m_fSpeed;

		if (GlobalGameData.GetInstance().m_bStartDash)
		{
			GlobalGameData.GetInstance().m_fStartDashAccum += GlobalGameData.GetInstance().fDeltaTime * m_fSpeed * GlobalGameData.GetInstance().GlobalSpeed;
		}

		if (GlobalGameData.GetInstance().bNight)
		{
			GlobalGameData.GetInstance().fBirdAccumPos += GlobalGameData.GetInstance().fDeltaTime * m_fSpeed * GlobalGameData.GetInstance().GlobalSpeed;
		}
		else
		{
			GlobalGameData.GetInstance().fBirdAccumPos += GlobalGameData.GetInstance().fDeltaTime * m_fSpeed * GlobalGameData.GetInstance().GlobalSpeed;
		}

		// Fever distance is left out of the UI and score counters, so stage progress and score
		// distance count only normal play.
		if (!bFevering)
		{
			GlobalGameData.GetInstance().fUIBirdCurStageAccumPos += GlobalGameData.GetInstance().fDeltaTime * m_fSpeed * GlobalGameData.GetInstance().GlobalSpeed;
			GlobalGameData.GetInstance().fUIBirdAccumPos += GlobalGameData.GetInstance().fDeltaTime * m_fSpeed * GlobalGameData.GetInstance().GlobalSpeed;
			GlobalGameData.GetInstance().fUIScoreAccumPos += GlobalGameData.GetInstance().fDeltaTime * m_fSpeed * GlobalGameData.GetInstance().GlobalSpeed;
		}

		// On reaching 1200, the part past 1200 goes back onto the layer and comes off the bird
		// counters. For example, 1205 moves x by +5 and subtracts 5. fUIScoreAccumPos and
		// fUIBirdCurStageAccumPos are not adjusted.
		if (m_fAccumPos >= 1200)
		{
			if (m_fAccumPos > 1200) // 나머지만큼 보정
			{
				float fRemainder = m_fAccumPos - 1200;
				m_vPos.x += fRemainder;
				
				GlobalGameData.GetInstance().fBirdAccumPos -= fRemainder;
				GlobalGameData.GetInstance().fUIBirdAccumPos -= fRemainder;
			}

			m_fAccumPos = 0;
		}

		if (!GlobalGameData.GetInstance().bFever && m_GameLayer.bChangeStage)
		{
			m_GameLayer.fChangeStage += GlobalGameData.GetInstance().fDeltaTime * m_fSpeed * GlobalGameData.GetInstance().GlobalSpeed;
		}
	}
	
	void FixedUpdate()
	{		
	}

	/// <summary>
	/// Snaps the layer back by its distance past the last 1200 wrap and removes that distance from
	/// the bird counters. It then saves the position and bird distance for ResetFeverTime.
	/// </summary>
	public void SetFeverTime()
	{
		float fRatePos = m_fAccumPos % 1200;

		m_vPos.x += fRatePos;
		transform.localPosition = m_vPos;

		m_vOldPos = m_vPos;

		GlobalGameData.GetInstance().fBirdAccumPos -= fRatePos;
		GlobalGameData.GetInstance().fUIBirdAccumPos -= fRatePos;

		m_vOldBirdPos = GlobalGameData.GetInstance().fBirdAccumPos;

		m_fAccumPos = 0;

		m_GameLayer.CheckNextActive();
	}

	/// <summary>
	/// Restores the saved layer position, then shifts it left by m_fOffsetXpos and sets
	/// fBirdAccumPos to the saved value plus that offset. The shift is skipped only when tutorial
	/// and night are both set. CheckNextActive runs twice here and once in SetFeverTime.
	/// </summary>
	public void ResetFeverTime()
	{
		m_vPos = m_vOldPos;

		if ((!GlobalGameData.GetInstance().bTutorial) || (!GlobalGameData.GetInstance().bNight))
		{
			m_vPos.x = m_vPos.x - GlobalGameData.GetInstance().m_fOffsetXpos;
			
			GlobalGameData.GetInstance().fBirdAccumPos = m_vOldBirdPos;
			GlobalGameData.GetInstance().fBirdAccumPos += GlobalGameData.GetInstance().m_fOffsetXpos;
		}

		transform.localPosition = m_vPos;

		m_fAccumPos = 0;

		int iCount = 0;

		while (iCount < 2)
		{
			m_GameLayer.CheckNextActive();
			iCount++;
		}
	}

	/// <summary>
	/// Cuts m_fSpeed by a percentage: 300 with perspeed 20 becomes 240. Update reassigns m_fSpeed
	/// on every frame that passes its early returns, so the cut holds only until then.
	/// </summary>
	public void DecreaseSpeed(float perspeed)
	{
		m_fSpeed -= m_fSpeed * perspeed / 100.0f; 
	}
}
