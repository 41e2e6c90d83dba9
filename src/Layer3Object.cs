/*
 * Scrolls one layer-3 segment left each frame at a speed rebuilt from global game state, and
 * notifies the Layer3 component each time the segment has covered another 1200 units. Start caches
 * the starting position, the base speed and the Layer3 component. Update does nothing until
 * m_bStart is set from outside, and it pauses during a bird change or game over. ChangeStage
 * shifts the segment back, and DecreaseSpeed scales the current speed.
 */
using UnityEngine;

public class Layer3Object : MonoBehaviour {
	
	Vector3 m_vPos;
	public bool m_bLifeOver=false;
	public bool m_bNext=false;
	int m_iStartPos=0;
	int m_iLifePos=0;
	float m_fStartTime=0;
	/// <summary>
	/// Distance covered since the last 1200-unit boundary. It returns to zero at each boundary and
	/// in ChangeStage.
	/// </summary>
	float m_fAccumPos=0;
    float m_fAccumLifePos = 0;
	public bool m_bNextEnd = false;
	public bool m_bStart=false;
	float m_fSpeed=10;
	
	Layer3 m_Layer3;
	GameObject m_Game3Level;
	
	public int iStartPos
	{
		get{return m_iStartPos;}
		set{m_iStartPos=value;}
	}
	
	// Use this for initialization
	void Start () {
		m_fStartTime =(float)GlobalGameData.GetInstance().fSystemTime;
		m_vPos = transform.localPosition;
		m_fSpeed = (float)GlobalGameData.GetInstance().m_fLayer3Speed;
		m_Layer3 = (Layer3)GameObject.Find("Layer3Root").GetComponent("Layer3");
		m_Game3Level = GameObject.Find("Game3Level");
	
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
		// Distance bonus is whole thousands of fBirdAccumPos times 1% of the base speed, capped at
		// 1.2 times the base. With base 100 and fBirdAccumPos 25000, this gives 25 * 1 = 25, which
		// is under the cap of 120.
		if((int)((float)GlobalGameData.GetInstance().fBirdAccumPos/1000)*((float)GlobalGameData.GetInstance().m_fLayer3Speed*0.01f)>(float)GlobalGameData.GetInstance().m_fLayer3Speed*1.2f)
		{
			fSpeed = (float)GlobalGameData.GetInstance().m_fLayer3Speed*1.2f;	
		}
		else
		{
			fSpeed = (int)((float)GlobalGameData.GetInstance().fBirdAccumPos/1000)*((float)GlobalGameData.GetInstance().m_fLayer3Speed*0.01f);
		}

		// A second cap scales with the ratio to the layer-5 speed. Layer-3 speed 100 and layer-5
		// speed 50 give a cap of 200.
		float fMaxSpeed = 100 * (float)GlobalGameData.GetInstance().m_fLayer3Speed/(float)GlobalGameData.GetInstance().m_fLayer5Speed;
		if(fSpeed > fMaxSpeed)
			fSpeed = fMaxSpeed;

		// Every branch adds the capped bonus, then the same bonus term again without a cap, then
		// character percentage offsets, then the item and fever add-ons.
		if(!GlobalGameData.GetInstance().bNight)
		{
			if(GlobalGameData.GetInstance().bFever)
			{
				m_fSpeed = (float)GlobalGameData.GetInstance().m_fLayer3Speed + fSpeed
					+ (int)((float)GlobalGameData.GetInstance().fBirdAccumPos/1000)*((float)GlobalGameData.GetInstance().m_fLayer3Speed*0.01f)
					- (float)GlobalGameData.GetInstance().m_fLayer4Speed * (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fDecreasePerSpeed/100
				   + (float)GlobalGameData.GetInstance().m_fLayer3Speed*(float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fFeverAddPerSpeed/100;
				// Doubling applies before the item and fever add-ons, so those two are not
				// doubled.
				m_fSpeed *= 2;
								
				m_fSpeed += (float)GlobalGameData.GetInstance().fAddItemSpeed;
				m_fSpeed += (float)GlobalGameData.GetInstance().fAddFeverSpeed;
			}
			else
			{
				m_fSpeed = (float)GlobalGameData.GetInstance().m_fLayer3Speed + fSpeed
					+ (int)((float)GlobalGameData.GetInstance().fBirdAccumPos/1000)*((float)GlobalGameData.GetInstance().m_fLayer3Speed*0.01f)
					- (float)GlobalGameData.GetInstance().m_fLayer4Speed * (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fDecreasePerSpeed/100;
				
				m_fSpeed += (float)GlobalGameData.GetInstance().fAddItemSpeed;
				m_fSpeed += (float)GlobalGameData.GetInstance().fAddFeverSpeed;
					
			}
		}
		else
		{
			// At night, the night percentage of the layer-3 base replaces the daytime decrease,
			// and only when it is positive.
			if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fDecreaseNightPerSpeed>0)
			{
				m_fSpeed = (float)GlobalGameData.GetInstance().m_fLayer3Speed + fSpeed
					+ (int)((float)GlobalGameData.GetInstance().fBirdAccumPos/1000)*((float)GlobalGameData.GetInstance().m_fLayer3Speed*0.01f)
						- (float)GlobalGameData.GetInstance().m_fLayer3Speed * (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fDecreaseNightPerSpeed/100;
				
				m_fSpeed += (float)GlobalGameData.GetInstance().fAddItemSpeed;
				m_fSpeed += (float)GlobalGameData.GetInstance().fAddFeverSpeed;
			}
			else
			{
				m_fSpeed = (float)GlobalGameData.GetInstance().m_fLayer3Speed + fSpeed
					+ (int)((float)GlobalGameData.GetInstance().fBirdAccumPos/1000)*((float)GlobalGameData.GetInstance().m_fLayer3Speed*0.01f);
				
				m_fSpeed += (float)GlobalGameData.GetInstance().fAddItemSpeed;
				m_fSpeed += (float)GlobalGameData.GetInstance().fAddFeverSpeed;
			}

		}
		
		m_vPos.x -= (float)GlobalGameData.GetInstance().fDeltaTime * m_fSpeed * GlobalGameData.GetInstance().GlobalSpeed;
		transform.localPosition = m_vPos;


        m_fAccumPos += (float)GlobalGameData.GetInstance().fDeltaTime * m_fSpeed * GlobalGameData.GetInstance().GlobalSpeed;
		// Overshoot past 1200 is added back to the stored x so boundaries stay 1200 apart; for
		// example, 1203 adds 3. The transform picks this up on the next Update.
		if(m_fAccumPos >=1200)
		{
			if(m_fAccumPos > 1200)
			{
				float fCompensation = m_fAccumPos-1200;
				m_vPos.x += fCompensation;
			}
			
			m_fAccumPos = 0;
			
			m_Layer3.CheckNext3Active();
		}
	}

	
	void OnBecameInvisible()
	{
	}
	
	public void ChangeStage()
	{
		// With m_fAccumPos 300, x gains 300 and then loses 2400, for a net shift of -2100. The
		// reset and notification then act as a boundary crossing would.
		float fDis = m_fAccumPos%1200;
		m_vPos.x += fDis;
		m_vPos.x -= 2400;
		transform.localPosition = m_vPos;
	
		m_fAccumPos = 0;
		m_Layer3.CheckNext3Active();
	}
	
	public void DecreaseSpeed(float perspeed)
	{
		// Percentage cut: 20 turns 150 into 120. Each running Update rebuilds m_fSpeed from
		// scratch.
		m_fSpeed -= m_fSpeed *perspeed/100;
	}
}
