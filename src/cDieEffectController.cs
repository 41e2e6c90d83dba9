/*
 * Hides a death effect after a set time. Init records the system time and the duration, and Update
 * deactivates the object once more than that time has passed.
 */
using UnityEngine;

public class cDieEffectController : MonoBehaviour {

	bool		m_bStart = false;
	float		m_fStartTime = 0.0f;
	float		m_fTime = 0.0f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(m_bStart)
		{
			if(((float)GlobalGameData.GetInstance().fSystemTime - m_fStartTime) > m_fTime)
			{
				m_bStart = false;
				m_fStartTime = 0.0f;
				gameObject.SetActive(false);
			}
		}
	}

	public void Init(float fTime) {
		m_bStart = true;
		m_fTime = fTime;
		m_fStartTime = (float)GlobalGameData.GetInstance().fSystemTime;
	}

}
