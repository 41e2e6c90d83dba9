/*
 * Scrolls the object it sits on to the left each frame at the layer-2 speed, scaled by
 * GlobalGameData's delta time and GlobalSpeed, and pauses while the bird is changing or the game
 * is over.
 */
using UnityEngine;

using ObscuredInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredInt;
using ObscuredFloat = CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat;

public class Layer2Object : MonoBehaviour {

	Vector3 	m_vPos;
	public bool m_bLifeOver = false;
	int 		m_iStartPos = 0;
	float		m_fStartTime = 0;
	float		m_fAccumPos = 0;

	float m_fSpeed = 10.0f;
	
	public int iStartPos
	{
		get { return m_iStartPos; }
		set { m_iStartPos = value; }
	}

	// Use this for initialization
	void Start () {
		m_fStartTime = (float)GlobalGameData.GetInstance().fSystemTime;
		// The position is kept here and written back each frame, so y and z stay as captured and
		// outside moves along x are overwritten.
		m_vPos = transform.localPosition;

		m_fSpeed = (float)GlobalGameData.GetInstance().m_fLayer2Speed;
	}
	
	void OnDestroy()
	{
	}


	// Update is called once per frame
	void Update () {
		if( GlobalGameData.GetInstance().bChangeBird == true )
		{
			return;
		}
		if( GlobalGameData.GetInstance().bGameOver == true ) 
		{
			return;
		}
		// With delta 0.02, speed 50 and GlobalSpeed 1, x drops 1 unit per frame.
		m_vPos.x -= (float)GlobalGameData.GetInstance().fDeltaTime * m_fSpeed * (float)GlobalGameData.GetInstance().GlobalSpeed;
		transform.localPosition = m_vPos;
	}
	void OnBecameInvisible() {
		
	}
}
