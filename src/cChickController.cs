/*
 * Drives one chick sprite through a state machine run in Update, keeping its local position in
 * m_vPos and writing it back to the transform. In Open it first picks a random stop height, then
 * drifts down and right until it reaches that height and switches to Free. Free moves the chick
 * left at a random speed while its height follows one-second quadratic Bezier segments planned
 * against the bird's position. Once the chick falls behind the bird, it requests a tooltip a
 * single time. Follow and Pet move the chick from m_vOldPos toward m_vBirdPos, a target that the
 * vBirdPos setter resets. When the Vanish flag is set, either state plays the vanish effect.
 */
using UnityEngine;
using System;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;
using LitJson;

public class cChickController : MonoBehaviour {

	void Start () 
	{
		// All states update this cached copy and then assign it to transform.localPosition.
		m_vPos = transform.localPosition;
		animSprite = this.GetComponent<tk2dSpriteAnimator>();

		// The Free state reads m_BirdController.vPos when it plans each curve.
		if(GameObject.Find("MyCharacter") != null)
		{
			m_BirdController = (cCharacterController)GameObject.Find("MyCharacter").GetComponent("cCharacterController");

		}
		// GetComponentsInChildren also returns this object's own transform. The children are
		// matched by name and hidden until they are needed.
		Transform [] foundTransforms = this.transform.gameObject.GetComponentsInChildren<Transform>();
		foreach (Transform trans in foundTransforms)
		{
			if(trans.gameObject.name == "Emoticon1")
			{
				m_oCry = trans.gameObject;
				m_oCry.SetActive(false);
			}
			else if(trans.gameObject.name == "Effect_Vanish")
			{
				m_oVanish = trans.gameObject;
				m_oVanish.SetActive(false);
			}

		}

		PlayAnimation("Bird_fly");
	}

	/// <summary>
	/// This is assigned as the vanish effect's AnimationCompleted handler, and only the Vanish clip
	/// triggers the deletion.
	/// </summary>
	private void VanishEnd(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		if(clip.name == "Vanish")
		{
			Character.GetInstance().DeleteChickComplete();
		}
	}
	void Update ()
	{
		switch(m_eChickState)
		{
			case eChickState.eChickState_Open:
				// The first Open frame only picks the random stop height between -190 and 100, and
				// movement starts on the next frame.
				if(m_bOpen == false)
				{
				 	 m_fStartY = UnityEngine.Random.Range(-190.0f, 100.0f);
					 m_bOpen = true;
				}
				else
				{
					// The chick moves 250 units down and 100 units right per unit of fDeltaTime.
					// For example, with fDeltaTime at 0.02 that is 5 down and 2 right.
					m_vPos.y -= (float)GlobalGameData.GetInstance().fDeltaTime*250.0f;
					m_vPos.x += (float)GlobalGameData.GetInstance().fDeltaTime*100.0f;
					transform.localPosition = m_vPos;

					if(m_vPos.y <= m_fStartY)
					{
						eChick = eChickState.eChickState_Free;
					}
				}

				break;
			case eChickState.eChickState_Free:
					// Leftward speed starts at the default of 50 until the first curve picks a
					// value from 30 to 100.
					m_vPos.x -= (float)GlobalGameData.GetInstance().fDeltaTime*m_fRandTime;
				
					if(m_bCurve == false)
					{
						m_fRandTime = UnityEngine.Random.Range(30.0f, 100.0f);
						// The vertical step grows with x. For example, x = 200 gives a ratio of
						// 0.5 and a gap of 75, while x = 0 gives a gap of 50.
						float fRatio = m_vPos.x / 400.0f;
						float fYGap = 50.0f + (50.0f*fRatio);

						m_fAccumTime = 0.0f;					
						m_vBirdPos = m_BirdController.vPos;
						m_vOldPos = m_vPos;

						m_vStartPos = m_vPos;
						m_vEndPos = m_vBirdPos;						
						
						m_vEndPos.x = m_vStartPos.x - UnityEngine.Random.Range(50.0f, 100.0f);
						
						// If the chick is more than 200 units ahead of the bird, it steps fYGap
						// toward the bird's height; otherwise the step is a fixed 30.
						if(m_vPos.x - m_vBirdPos.x > 200.0f)
						{
							if(m_vPos.y > m_vBirdPos.y)	
							{
								m_vEndPos.y = m_vPos.y - fYGap;
							}
							else
							{
								m_vEndPos.y = m_vPos.y + fYGap;
							}
						}
						else
						{
							if(m_vPos.y > m_vBirdPos.y)	
							{
								m_vEndPos.y = m_vPos.y - 30.0f;
							}
							else
							{
								m_vEndPos.y = m_vPos.y + 30.0f;
							}
						}
		

						m_vMiddlePos.x = ((m_vEndPos.x - m_vStartPos.x)*0.5f) + UnityEngine.Random.Range(-10.0f, 10.0f);

						// 아래에서 위로뜨면 Bezier 곡선이 위로 올라가고 위에서 아래까지는 곡선이 아래로 하강하게 
						if(m_vPos.y <= m_vBirdPos.y)
						{
							m_vMiddlePos.y = m_vStartPos.y + UnityEngine.Random.Range(30.0f, 50.0f);
						}
						else
						{
							m_vMiddlePos.y = m_vStartPos.y + UnityEngine.Random.Range(-30.0f, -50.0f);
						}
						
						m_bCurve = true;
				}
				else
				{
					// The accumulated time is the Bezier parameter t, so each segment lasts one
					// unit of time and then a new one is planned.
					m_fAccumTime += (float)GlobalGameData.GetInstance().fDeltaTime;

					if(m_fAccumTime > 1.0f)
					{
						m_bCurve = false;
						m_fAccumTime = 0.0f;
					}
					else
					{
						mu2 = m_fAccumTime*m_fAccumTime;
						mum1 = 1.0f-m_fAccumTime;
						mum12 = mum1*mum1;
					
						// This is a quadratic Bezier on y. For example, start 0, middle 40, end 30
						// at t = 0.5 give 0 + 20 + 7.5 = 27.5.
						m_vPos.y = m_vStartPos.y * mum12 + 2*m_vMiddlePos.y * mum1 * m_fAccumTime + m_vEndPos.y * mu2;
						transform.localPosition = m_vPos;
					}
				}


				if(m_vPos.x < (m_vBirdPos.x - 20.0f) && m_bEnd == false)
				{
					m_bEnd = true;
				}

				// The chick is destroyed once it leaves the screen past x = -700.
				if(m_vPos.x < -700.0f)
				{
					Destroy(this.transform.gameObject);
				}


				if(m_oCry != null)
				{
					// This fires once, when the chick is more than 50 units left of the bird.
					// Substring(5) passes the object name without its first five characters, and a
					// shorter name throws.
					if(m_bCry == false && m_vPos.x < m_vBirdPos.x && m_vBirdPos.x - m_vPos.x > 50.0f )
					{
						m_oCry.SetActive(true);
						m_bCry = true;

						string sChick = this.transform.gameObject.name.Substring(5);
						Character.GetInstance().CheckToolTip(sChick);
					}
				}
				else 
				{
					if(m_bCry == false && m_vPos.x < m_vBirdPos.x && m_vBirdPos.x - m_vPos.x > 50.0f )
					{
						string sChick = this.transform.gameObject.name.Substring(5);
						Character.GetInstance().CheckToolTip(sChick);

						m_bCry = true;
					}
					
				}

			break;

			case eChickState.eChickState_Follow :
				
				m_fAccumTime += (float)GlobalGameData.GetInstance().fDeltaTime;

				
				// This moves y only, interpolating linearly from m_vOldPos over 0.2. For example,
				// a gap of 40 with fDeltaTime 0.02 gives 4 per frame for 10 frames.
				float ydelta = ((m_vBirdPos.y - m_vOldPos.y)*(float)GlobalGameData.GetInstance().fDeltaTime)/0.2f;
				m_vPos.y += ydelta;

					
				transform.localPosition = m_vPos;

				// Every 0.2, the chick hands its target to the chick at index m_iPosition. The
				// value already includes this chick's fYOffset, and the receiving setter adds its
				// own offset on top.
				if(m_iPosition < (int)Character.GetInstance().ChickCount && m_fAccumTime >= 0.2f)
				{
					Character.GetInstance().m_ChickData[m_iPosition].m_ChickController.vBirdPos = vBirdPos;	
					m_fAccumTime = 0.0f;
					m_fMoveTime = (float)GlobalGameData.GetInstance().fSystemTime;
		
				}


				// The flag is consumed once: the effect is shown and played, and VanishEnd runs
				// when it completes.
				if(m_bVanish == true)
				{	
					m_bVanish = false;
					m_oVanish.SetActive(true);

					m_oVanish.GetComponent<tk2dSpriteAnimator>().Play("Vanish");		
					m_oVanish.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = VanishEnd;
				}	
				
				break;

			case eChickState.eChickState_Pet:
				m_fAccumTime += (float)GlobalGameData.GetInstance().fDeltaTime;

				// Pet interpolates both axes over 0.3 instead of 0.2.
				ydelta = ((m_vBirdPos.y - m_vOldPos.y)*(float)GlobalGameData.GetInstance().fDeltaTime)/0.3f;
				float xdelta = ((m_vBirdPos.x - m_vOldPos.x)*(float)GlobalGameData.GetInstance().fDeltaTime)/0.3f;

				m_vPos.x += xdelta;
				m_vPos.y += ydelta;
				
				
				transform.localPosition = m_vPos;
				
				// Every 0.3 a new target is picked: the global bird x plus a value from -65 to
				// -35, clamped to between -265 and -235. For example, bird x -200 with a random
				// -10 gives -260. The target y is jittered by ±10.
				if(m_fAccumTime >= 0.3f)
				{
					Vector3 pet = GlobalGameData.GetInstance().vBirdPos;
					float fRandX = UnityEngine.Random.Range(-15.0f, 15.0f);

					fRandX -= 50.0f;
					pet.x += fRandX;
					if(pet.x < -265.0f)
					{
						pet.x = -265.0f;
					}
					else if(pet.x > -235.0f)
					{
						pet.x = -235.0f;
					}
	
					float fRandY = UnityEngine.Random.Range(-10.0f, 10.0f);
					pet.y += fRandY;

					vBirdPos = pet;

					
					m_fAccumTime = 0.0f;
					m_fMoveTime = (float)GlobalGameData.GetInstance().fSystemTime;
				}


				if(m_bVanish == true)
				{	
					m_bVanish = false;
					m_oVanish.SetActive(true);

					m_oVanish.GetComponent<tk2dSpriteAnimator>().Play("Vanish");		
					m_oVanish.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = VanishEnd;
				}	

			break;
		}


	}

	/// <summary>
	/// This relies on animSprite, which is assigned in Start.
	/// </summary>
	public void PlayAnimation(string sAnimationname)
	{
		animSprite.Play(sAnimationname);
	}
		
	public void PlayAnimationQueued(string sAnimationname)
	{
	}

	bool m_bVanish = false;
	public bool Vanish
	{set{m_bVanish = value;}
		get{return m_bVanish;}}
	Vector3 m_vPos;
	/// <summary>
	/// Setting the position also resets m_vOldPos, so the next interpolation starts from the placed
	/// point.
	/// </summary>
	public Vector3 vPos
	{
		set
		{
			m_vPos = value;
			m_vOldPos = m_vPos;
		}
		get
		{
			return m_vPos;
		}
	}
		
	/// <summary>
	/// This is the index into Character's m_ChickData of the chick that Follow passes its target
	/// to.
	/// </summary>
	int m_iPosition;
	public int iPosition
	{
		set
		{
			m_iPosition = value;
		}
		get
		{
			return m_iPosition;
		}
	}

	Vector3 m_vOldPos;
	private float m_fAccumTime;

	cCharacterController m_BirdController;
	Vector3 m_vBirdPos;
	/// <summary>
	/// The setter adds fYOffset, zeros the timer and records the current position as m_vOldPos,
	/// which restarts the Follow or Pet interpolation from where the chick is.
	/// </summary>
	public Vector3 vBirdPos
	{
		set
		{
			m_vBirdPos = value;
			m_vBirdPos.y += m_fYOffset;
			m_bMove = true;

			m_fMoveTime = (float)GlobalGameData.GetInstance().fSystemTime;
			m_fAccumTime = 0f;
			m_vOldPos = m_vPos;
		}

		get{return m_vBirdPos;}
	}
	float m_fFlyTime = 0.0f;
	bool m_bCurve;
	bool m_bEnd;
	Vector3 m_vStartPos;
	Vector3 m_vMiddlePos;
	Vector3 m_vEndPos;
	
	float mum1;
	float mum12;
	float mu2;
	public GameObject m_oCry;

	bool m_bCry;
	
	GameObject m_oVanish;
	float m_fVanish;

	
	GameObject m_Camera;

	int m_iBabyIndex;
	public float fYOffset
	{ 
		get{return m_fYOffset;}
		set{m_fYOffset = value;}
	}
	float m_fYOffset;
	bool m_bMove;

	float m_fMoveTime;

	eChickState m_eChickState;

	public eChickState eChick
	{
		get{return m_eChickState;}
		set{m_eChickState = value;}
	}
	
	tk2dSpriteAnimator animSprite;

	bool m_bOpen = false;
	float m_fStartY;
	float nGravity = 7.0f;
	float m_fRandTime = 50;
}
