/*
 * Drives a staged result screen through UIResult. SetScoreAni starts a count-up of the score on a
 * label, and Update then steps through an optional label pause and level-up pause before opening
 * the OK button. m_eResult selects the stage, m_bAniScore gates it, and m_fTime plus m_fTick
 * decide when the next step fires.
 */
using UnityEngine;
using System;

public class cResultScoreController : MonoBehaviour {

	string m_sAccum = "0";
	bool m_bAniScore = false;
	int m_iScore;
	float m_fTime;
	float m_fTick;
	public GameObject m_LabelObject;
	UILabel m_UILabel;
	int m_iCount;
	int m_iSize;

	eResult m_eResult;

	public void SetScoreAni(UILabel label, int iScore)
	{
		m_eResult = eResult.eResult_Score;
		m_UILabel = m_LabelObject.GetComponent<UILabel>();
		m_iScore = iScore;
		m_iCount = 0;
		// m_iSize is one twentieth of the score by integer division. For example, 1005 gives 50,
		// so the ticks show 0 up to 1,000.
		m_iSize = m_iScore / 20;
		m_fTime = Time.time;
		m_fTick = 0.05f;
		m_bAniScore = true;
	}

	void Update()
	{
		switch(m_eResult)
		{
		case eResult.eResult_None:

			break;

		case eResult.eResult_Score:

			if(m_bAniScore)	
				CalcScoreString();

			break;

		case eResult.eResult_Label:

			if(m_bAniScore)	
				CalcLabelTime();
			break;

		case eResult.eResult_LevelUp:

			if(m_bAniScore)	
				CalcLevelUpTime();
			break;
		}


	}

	void CalcScoreString()
	{
		// Ticks come 0.05 seconds apart, and each one plays an effect sound.
		if( Time.time >= m_fTime+m_fTick)
		{
			// Counts 0 through 20 give 21 partial values. The next tick writes the exact score,
			// since integer division can drop a remainder.
			if( m_iCount <= 20 )
			{
				m_sAccum = (m_iSize * m_iCount).ToString();
				Int32 iScore = Convert.ToInt32( m_sAccum );
				string sScore = string.Format("{0:n0}", iScore);
				m_UILabel.text = sScore;

				m_fTime = Time.time;
				m_iCount++;

				SceneManager.GetInstance().PlayEffectSound(37);
			}
			else
			{
				m_sAccum = m_iScore.ToString();
				Int32 iScore = Convert.ToInt32( m_sAccum );
				string sScore = string.Format("{0:n0}", iScore);
				m_UILabel.text = sScore;
				m_bAniScore = true;
				// ResultNextStep decides whether a 1.5 second label stage follows. If it does not,
				// ResultNextStep2 decides on a level-up stage, and if neither applies, the
				// animation ends and the OK button opens.
				Boolean Next = UIResult.GetInstance().ResultNextStep();
				if(Next == true)
				{
					m_fTime = Time.time;
					m_fTick = 1.5f;
					m_eResult = eResult.eResult_Label;
				}
				else
				{
					Next = UIResult.GetInstance().ResultNextStep2();
					if(Next == true)
					{
						m_fTime = Time.time;
						m_fTick = 1.5f;
						m_eResult = eResult.eResult_LevelUp;
					}
					else
					{
						m_bAniScore = false;
						m_eResult = eResult.eResult_None;
						UIResult.GetInstance().OpenOKBtn();
					}

				}
			}
		}
	}

	void CalcLabelTime()
	{
		if( Time.time >= m_fTime+m_fTick)
		{
			m_bAniScore = true;

			Boolean Next = UIResult.GetInstance().ResultNextStep2();
			if(Next == true)
			{
				m_fTime = Time.time;
				m_fTick = 1.5f;
				m_eResult = eResult.eResult_LevelUp;
			}
			else
			{
				m_bAniScore = false;
				m_eResult = eResult.eResult_None;
				UIResult.GetInstance().OpenOKBtn();
			}
		}
	}

	void CalcLevelUpTime()
	{
		// The sequence ends 1.5 seconds after the level-up stage began, resetting the level-up
		// effect before the OK button opens.
		if( Time.time >= m_fTime+m_fTick)
		{
			m_bAniScore = false;
			m_eResult = eResult.eResult_None;
			UIResult.GetInstance().ResetLevelUpEffect();
			UIResult.GetInstance().OpenOKBtn();

		}
	}

}
