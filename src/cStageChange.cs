/*
 * Runs a two-phase stage transition. StartChange plays the Stage_Change animation and records the
 * game clock. Update later calls GameLayer.ChangeStage, then DestroyChangeStage. Both delays count
 * from the same start time: 0.8 s and 3.0 s at night, 0.3 s and 1.0 s by day.
 */
using UnityEngine;

public class cStageChange : MonoBehaviour {

	/// <summary>
	/// Phase one pending: waiting to call ChangeStage.
	/// </summary>
	bool			m_bStart;
	/// <summary>
	/// Phase two pending: waiting to call DestroyChangeStage.
	/// </summary>
	bool			m_bStart2;
	float 			m_fStartTime;
	// Update is called once per frame
	
	void Update () {
		if( m_bStart )
		{	
			if(GlobalGameData.GetInstance().bNight) {
				// bNight is read every frame, so a day/night switch mid-transition changes which
				// delay applies.
				if( (float)GlobalGameData.GetInstance().fSystemTime- 0.8f >= m_fStartTime )
				{
					GameObject.Find("GameLayer").GetComponent<GameLayer>().ChangeStage();
					m_bStart = false;
					m_bStart2 = true;
				}
			}
			else {
				if( (float)GlobalGameData.GetInstance().fSystemTime-0.3f >= m_fStartTime )
				{
					GameObject.Find("GameLayer").GetComponent<GameLayer>().ChangeStage();
					m_bStart = false;
					m_bStart2 = true;
				}
			}
		}

		if(m_bStart2) {
			if(GlobalGameData.GetInstance().bNight) {
				if( (float)GlobalGameData.GetInstance().fSystemTime- 3.0f >= m_fStartTime ) {
					GameObject.Find("GameLayer").GetComponent<GameLayer>().DestroyChangeStage();
					m_fStartTime = 0;
					m_bStart2 = false;
				}
			}
			else {
				if( (float)GlobalGameData.GetInstance().fSystemTime- 1.0f >= m_fStartTime )
				{
					GameObject.Find("GameLayer").GetComponent<GameLayer>().DestroyChangeStage();
					m_fStartTime = 0;
					m_bStart2 = false;
				}
			}
				
		}
	}
	// Use this for initialization
	void Start () {
	
	}

	public void StartChange()
	{
		m_bStart = true;
		animation.Play("Stage_Change");
		// Timing uses GlobalGameData.fSystemTime rather than Unity's Time, so both delays follow
		// that clock.
		m_fStartTime = (float)GlobalGameData.GetInstance().fSystemTime;
	}
}
