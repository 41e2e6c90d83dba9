/*
 * Blinks the shop speech bubble, which it finds by name. The bubble stays hidden for a random 5 to
 * 10 seconds, then shows for 2 seconds, timed on the global system time.
 */
using UnityEngine;

public class cShopSpeechBubble : MonoBehaviour {
	private float 			m_fStartTime;
	private float 			m_fEndTime;
	private GameObject		m_oShopCharacter;
	private bool			m_bVisible;
	
	void Start()
	{
		m_oShopCharacter = GameObject.Find( "Bird_SpeechBuble" );
		m_oShopCharacter.SetActive( false );
	}
	
	// Update is called once per frame
	void Update () {
		// m_fEndTime is a duration, not a point in time. With both fields at zero, the bubble
		// first appears once the system time is at least zero, unless SetShopBubbleTime ran first.
		if( m_bVisible )
		{
			if( ( (float)GlobalGameData.GetInstance().fSystemTime - m_fStartTime ) >= m_fEndTime )
			{
				m_fStartTime = (float)GlobalGameData.GetInstance().fSystemTime;
				m_fEndTime = Random.Range( 5.0f, 10.0f );
				
				m_oShopCharacter.SetActive( false );					
				m_bVisible = false;					
			}			
		}
		else
		{
			if( ( (float)GlobalGameData.GetInstance().fSystemTime - m_fStartTime ) >= m_fEndTime )
			{
				m_fStartTime = (float)GlobalGameData.GetInstance().fSystemTime;
				m_fEndTime = 2.0f;
				
				m_oShopCharacter.SetActive( true );					
				m_bVisible = true;					
			}			
		}
	}
	
	/// <summary>
	/// Restarts the current phase from now with a random length of 5 to 10 seconds; visibility is
	/// not changed.
	/// </summary>
	public void SetShopBubbleTime()
	{
		m_fStartTime = (float)GlobalGameData.GetInstance().fSystemTime;
		m_fEndTime = Random.Range( 5.0f, 10.0f );
	}
}
