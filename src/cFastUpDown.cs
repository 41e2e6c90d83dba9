/*
 * Detects a quick vertical swipe on this object and nudges the character. A press records the
 * start time and the mouse position. A drag of at least 150 screen pixels up or down then shifts
 * the character's vPos and sets nAddValue. Update closes the window once the button is released or
 * 0.3 seconds have passed since the press.
 */
using UnityEngine;

public class cFastUpDown : MonoBehaviour {

	//===================================================
	//Variable
	//===================================================

	public Camera m_Camera;
	
	public Vector3 m_StartPos;

	public Vector3 m_EndPos;
	
	/// <summary>
	/// The flag is true while a swipe can still trigger; a press time of 0 means no window is open.
	/// </summary>
	bool m_bCheckDrag;
	float m_fCheckDrag;

	//===================================================
	//Function
	//===================================================

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(m_bCheckDrag)
		{
			if(!Input.GetMouseButton(0))
			{
				m_bCheckDrag = false;
			}
		}

		if(m_fCheckDrag != 0.0f)
		{
			// For example, a press at 10.0 followed by an Update at 10.31 gives a difference over
			// 0.3, so the swipe is cancelled.
			if(GlobalGameData.GetInstance().fSystemTime-m_fCheckDrag > 0.3f)
			{
				m_bCheckDrag = false;
				m_fCheckDrag = 0.0f;
			}
		}
	}

	void OnPress()
	{
		if(Input.GetMouseButton(0))
		{
			m_bCheckDrag = true;
			m_fCheckDrag = (float)GlobalGameData.GetInstance().fSystemTime;
			m_StartPos = Input.mousePosition;
		}
	}
	
	void OnDrag(Vector2 delta)
	{
		if(m_bCheckDrag && Input.GetMouseButton(0))
		{
			m_EndPos = Input.mousePosition;
			if(m_EndPos.y > m_StartPos.y)
			{
				float rSoonHeighits = m_EndPos.y-m_StartPos.y;
				// For example, a start y of 200 and a current y of 360 give 160, which passes the
				// threshold. An upward swipe raises y by 40 and sets nAddValue to -15.
				if(rSoonHeighits >= 150.0f)
				{
					Vector3 vPos = Character.GetInstance().m_oCharacter.GetComponent<cCharacterController>().vPos;
					Character.GetInstance().m_oCharacter.GetComponent<cCharacterController>().nAddValue = -15.0f;
					vPos.y += 40.0f;
					Character.GetInstance().m_oCharacter.GetComponent<cCharacterController>().vPos = vPos;
					// Clearing both fields limits each press to a single nudge.
					m_bCheckDrag = false;
					m_fCheckDrag = 0.0f;
				}
			}
			else if(m_StartPos.y > m_EndPos.y)
			{
				// A downward swipe of the same size lowers y by 50 and sets nAddValue to 10.
				float rSoonHeighits = m_StartPos.y-m_EndPos.y;
				if(rSoonHeighits >= 150.0f)
				{
					Vector3 vPos = Character.GetInstance().m_oCharacter.GetComponent<cCharacterController>().vPos;
					Character.GetInstance().m_oCharacter.GetComponent<cCharacterController>().nAddValue = 10.0f;
					vPos.y -= 50.0f;
					Character.GetInstance().m_oCharacter.GetComponent<cCharacterController>().vPos = vPos;
					m_bCheckDrag = false;
					m_fCheckDrag = 0.0f;
				}
			}
		}
	}
}
