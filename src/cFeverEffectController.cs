using UnityEngine;

public class cFeverEffectController : MonoBehaviour {

	private float m_fStartTime = 0.0f;
	private static bool m_bStart = true; // 최초에 한번만 시간을 가져오게 하기 위함.
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The flag is static and shared by all instances; resetting it on hide restarts timing for
		// the next activation.
		if(m_bStart == true)
		{
			m_fStartTime = (float)GlobalGameData.GetInstance().fSystemTime;
			m_bStart = false;
		}
	
		if( GlobalGameData.GetInstance().fSystemTime-2.0f > m_fStartTime )
		{
			m_bStart = true;
			transform.gameObject.SetActive(false);
		}
	}
}
