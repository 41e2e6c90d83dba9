/*
 * Plays two star animations on named children, then hides the whole object once more than three
 * seconds have passed.
 */
using UnityEngine;

public class cLevelUpController : MonoBehaviour {

	float m_fStartTime;
	bool m_bStartTime = false;
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		if( m_bStartTime )
		{
			if( Time.time > m_fStartTime + 3.0f )
			{
				m_bStartTime = false;
				m_fStartTime = 0.0f;
				transform.gameObject.SetActive( false );
			}
		}
	}

	/// <summary>
	/// Children named EffectStar and EffectStar01 with tk2dSpriteAnimator components must exist.
	/// The recorded time starts the countdown that Update checks.
	/// </summary>
	public void PlayLevelUp()
	{
		transform.FindChild( "EffectStar" ).gameObject.GetComponent<tk2dSpriteAnimator>().Play( "Reward_star" );
		transform.FindChild( "EffectStar01" ).gameObject.GetComponent<tk2dSpriteAnimator>().Play( "Reward_star01" );

		m_fStartTime = Time.time;
		m_bStartTime = true;
	}
}
