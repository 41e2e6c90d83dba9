/*
 * Flies a feather from the bird's stored position to the UI slot for its feather value over half a
 * second of game time. It then hands the object and value to UIIngame and stops.
 */
using UnityEngine;

public class FeatherMoveController : MonoBehaviour {
	
	float m_fStartTime;
	bool m_bStart;
	UnityEngine.Vector3 m_vStartPos;
	UnityEngine.Vector3 m_vDestPos;
	float m_fFeather;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(m_bStart)
		{
			m_fStartTime += (float)GlobalGameData.GetInstance().fDeltaTime;
			if(m_fStartTime >= 0.5f)
			{
				UIIngame.GetInstance().EndMoveFeather(gameObject, m_fFeather);
				m_bStart = false;
				m_fStartTime = 0;
			}
			else
			{
				float fx, fy, fz;
				
				// Linear interpolation, so at 0.25 s the feather is halfway there. Its start z is
				// kept.
				fx = m_vStartPos.x + (m_vDestPos.x - m_vStartPos.x) * m_fStartTime / 0.5f;
				fy = m_vStartPos.y + (m_vDestPos.y - m_vStartPos.y) * m_fStartTime / 0.5f;
				fz =  m_vStartPos.z;
				transform.localPosition = new UnityEngine.Vector3(fx, fy, fz);
			}
		}
	}
	
	public void StartMove(float iFeather)
	{
		m_bStart = true;
		m_fFeather = iFeather;
		m_vStartPos = GlobalGameData.GetInstance().vBirdPos;
		m_vDestPos = UIIngame.GetInstance().GetFeatherPosition(iFeather);
	}
}
