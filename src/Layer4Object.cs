/*
 * Scrolls one layer-4 level segment left each frame, with speed derived from global speeds, fever
 * and night flags and character offsets. Every 1200 units covered, it calls CheckNext4Active on
 * the Layer3 component. Layer4 creates these segments and keeps them in the shared list. Movement
 * stays frozen until another component sets m_bStart, and it pauses during a bird change or game
 * over.
 */
using UnityEngine;

public class Layer4Object : MonoBehaviour {
	
	Vector3 m_vPos;
	
	public bool m_bLifeOver=false;
	public bool m_bNext=false;
	int m_iStartPos=0;
	int m_iLifePos=0;
	float m_fStartTime=0;
	/// <summary>
	/// Distance since the last 1200-unit boundary, reset there and by ChangeStage.
	/// </summary>
	float m_fAccumPos=0;
	/// <summary>
	/// Running total of travel without the GlobalSpeed factor. It is never reset.
	/// </summary>
	float m_fAccumLifePos=0;
	public bool m_bNextEnd = false;
	public bool m_bStart=false;
	float m_fSpeed=10;
	
	Layer3 m_Layer3;
	GameObject m_Game4Level;
	
	public int iStartPos
	{
		get{return m_iStartPos;}
		set{m_iStartPos=value;}
	}
	
	// Use this for initialization
	void Start () {
		m_fStartTime = (float)GlobalGameData.GetInstance().fSystemTime;
		m_vPos = transform.localPosition;
		m_fSpeed = (float)GlobalGameData.GetInstance().m_fLayer4Speed;
		m_Layer3 = (Layer3)GameObject.Find("Layer3Root").GetComponent("Layer3");
		m_Game4Level = GameObject.Find("Game4Level");
	}
	
	void OnDestroy()
	{
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(GlobalGameData.GetInstance().bChangeBird)
			return;

		if(GlobalGameData.GetInstance().bGameOver)
			return;
		
		if(!m_bStart)
			return;
		
		float fSpeed = 0;
		// Whole thousands of fBirdAccumPos times 1% of the layer-4 base, capped at 1.2 times the
		// base. With base 50 and fBirdAccumPos 3999, this gives 3 * 0.5 = 1.5.
		if((int)((float)GlobalGameData.GetInstance().fBirdAccumPos/1000)*((float)GlobalGameData.GetInstance().m_fLayer4Speed*0.01f)>(float)GlobalGameData.GetInstance().m_fLayer4Speed*1.2f)
		{
			fSpeed = (float)GlobalGameData.GetInstance().m_fLayer4Speed*1.2f;	
		}
		else
		{
			fSpeed = (int)((float)GlobalGameData.GetInstance().fBirdAccumPos/1000)*((float)GlobalGameData.GetInstance().m_fLayer4Speed*0.01f);
		}
		
		// Secondary cap tied to the layer-5 speed; base 50 against layer-5 speed 25 caps the bonus
		// at 200.
		float fMaxSpeed = 100 * (float)GlobalGameData.GetInstance().m_fLayer4Speed/(float)GlobalGameData.GetInstance().m_fLayer5Speed;
		if(fSpeed > fMaxSpeed)
			fSpeed = fMaxSpeed;
		
		// All four branches add the capped bonus plus the uncapped bonus term, and all finish by
		// adding the item and fever add-ons.
		if(!GlobalGameData.GetInstance().bNight)
		{
			if(GlobalGameData.GetInstance().bFever)
			{
				m_fSpeed = (float)GlobalGameData.GetInstance().m_fLayer4Speed + fSpeed
					+ (int)((float)GlobalGameData.GetInstance().fBirdAccumPos/1000)*((float)GlobalGameData.GetInstance().m_fLayer4Speed*0.01f)
						- (float)GlobalGameData.GetInstance().m_fLayer4Speed * (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fDecreasePerSpeed/100
						+ (float)GlobalGameData.GetInstance().m_fLayer4Speed*(float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fFeverAddPerSpeed/100;
				// Fever doubles the sum before the add-ons, so the add-ons are not doubled.
				m_fSpeed *= 2;
				
				
				m_fSpeed += (float)GlobalGameData.GetInstance().fAddItemSpeed;
				m_fSpeed += (float)GlobalGameData.GetInstance().fAddFeverSpeed;
			}
			else
			{
				m_fSpeed = (float)GlobalGameData.GetInstance().m_fLayer4Speed + fSpeed
					+ (int)((float)GlobalGameData.GetInstance().fBirdAccumPos/1000)*((float)GlobalGameData.GetInstance().m_fLayer4Speed*0.01f)
						- (float)GlobalGameData.GetInstance().m_fLayer4Speed * (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fDecreasePerSpeed/100;
				
				m_fSpeed += (float)GlobalGameData.GetInstance().fAddItemSpeed;
				m_fSpeed += (float)GlobalGameData.GetInstance().fAddFeverSpeed;
				
			}
		}
		else
		{
			// The night decrease only applies when the character's night percentage is positive.
			// Otherwise night uses the plain formula without any decrease.
			if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fDecreaseNightPerSpeed>0)
			{
				m_fSpeed = (float)GlobalGameData.GetInstance().m_fLayer4Speed + fSpeed
					+ (int)((float)GlobalGameData.GetInstance().fBirdAccumPos/1000)*((float)GlobalGameData.GetInstance().m_fLayer4Speed*0.01f)
						- (float)GlobalGameData.GetInstance().m_fLayer4Speed * (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fDecreaseNightPerSpeed/100;
				
				m_fSpeed += (float)GlobalGameData.GetInstance().fAddItemSpeed;
				m_fSpeed += (float)GlobalGameData.GetInstance().fAddFeverSpeed;
			}
			else
			{
				m_fSpeed = (float)GlobalGameData.GetInstance().m_fLayer4Speed + fSpeed
					+ (int)((float)GlobalGameData.GetInstance().fBirdAccumPos/1000)*((float)GlobalGameData.GetInstance().m_fLayer4Speed*0.01f);

				m_fSpeed += (float)GlobalGameData.GetInstance().fAddItemSpeed;
				m_fSpeed += (float)GlobalGameData.GetInstance().fAddFeverSpeed;
			}
			
		}
		
		
		m_vPos.x -= (float)GlobalGameData.GetInstance().fDeltaTime * m_fSpeed* GlobalGameData.GetInstance().GlobalSpeed;
		transform.localPosition = m_vPos;
		
		
		// Uses the same step as the position update, so m_fAccumPos tracks the actual
		// displacement.
		m_fAccumPos += (float)GlobalGameData.GetInstance().fDeltaTime * m_fSpeed * GlobalGameData.GetInstance().GlobalSpeed;
		m_fAccumLifePos += (float)GlobalGameData.GetInstance().fDeltaTime * m_fSpeed;
		// Any overshoot is returned to the stored x; 1205 moves x right by 5. The transform
		// catches up on the next Update, and the segment reports to Layer3.
		if(m_fAccumPos>=1200)
		{
			if(m_fAccumPos>1200)
			{
				float fCompensation = m_fAccumPos-1200;
				m_vPos.x +=fCompensation;
			}
			
			m_fAccumPos=0;
			
			
			m_Layer3.CheckNext4Active();
		}
	}
	
	void OnBecameInvisible()
	{
	}
	
	public void ChangeStage()
	{
		// With 400 already covered, x shifts by +400 and then -2400. It resets the counter and
		// reports just like a boundary crossing.
		float fDis = m_fAccumPos%1200;
		m_vPos.x += fDis;
		m_vPos.x -= 2400;
		transform.localPosition = m_vPos;
		
		m_fAccumPos = 0;
		m_Layer3.CheckNext4Active();
	}
	
	public void DecreaseSpeed(float perspeed)
	{
		// Multiplies speed by (100 - perspeed) / 100. Any running Update then recomputes m_fSpeed
		// from scratch.
		m_fSpeed -= m_fSpeed *perspeed/100;
	}
}
