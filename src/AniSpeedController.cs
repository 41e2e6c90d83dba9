/*
 * Slows the named legacy animation by the character's move-block decrease percentage at start, and
 * reapplies it once whenever the shared m_bAniSpeed flag is cleared.
 */
using UnityEngine;

public class AniSpeedController : MonoBehaviour {

	public string aniname;

	// Use this for initialization
	void Start () {
		// Example: a decrease of 20 gives speed 1 - 20/100 = 0.8.
		animation[aniname].speed = 1.0f - 1.0f*(float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fMoveBlockDecreasePerSpeed/100.0f;
	}
	
	// Update is called once per frame
	void Update () {
		if(!Character.GetInstance().m_stCharacterInfo.m_bAniSpeed)
		{
			animation[aniname].speed = 1.0f - 1.0f*(float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fMoveBlockDecreasePerSpeed/100.0f;
			Character.GetInstance().m_stCharacterInfo.m_bAniSpeed = true;
		}
	}
}
