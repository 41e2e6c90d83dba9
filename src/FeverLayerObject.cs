using UnityEngine;

/// <summary>
/// Scrolls the fever root ("FeverLevel") toward negative x while fever runs, as GameLayerObject
/// scrolls the normal root, at the speed the normal layer has in fever. GameLayer lays the fever
/// segments out under it and frees each one once the root has passed it.
/// </summary>
public class FeverLayerObject : MonoBehaviour {

	private Vector3 m_vPos;

	private float m_fSpeed = 0.0f;

	public bool m_bStart;

	public int iStartPos;

	// Update is called once per frame
	void Update () 
	{
		if (GlobalGameData.GetInstance().bChangeBird)
			return;

		if (GlobalGameData.GetInstance().bGameOver)
			return;

		if (!m_bStart)
			return;

		float fBaseSpeed = GlobalGameData.GetInstance().m_fLayer5Speed;

		// The same distance bonus as the normal layer: 1% of the base speed per whole 1000 units
		// flown, at most 1.2 times the base speed and at most 100.
		float fbirdpos = (int)((float)GlobalGameData.GetInstance().fBirdAccumPos/1000.0f) * (fBaseSpeed * 0.01f);
		fbirdpos = System.Math.Min(fbirdpos, fBaseSpeed * 1.2f);
		fbirdpos = System.Math.Min(fbirdpos, 100.0f);

		m_fSpeed = fBaseSpeed + fbirdpos - fBaseSpeed * Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fDecreasePerSpeed/100.0f + fBaseSpeed * Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fFeverAddPerSpeed/100.0f;
		m_fSpeed += GlobalGameData.GetInstance().fAddItemSpeed + GlobalGameData.GetInstance().fAddFeverSpeed;

		m_vPos.x -= GlobalGameData.GetInstance().fDeltaTime * m_fSpeed * GlobalGameData.GetInstance().GlobalSpeed;

		transform.localPosition = m_vPos;
	}

	/// <summary>
	/// Fever starts from where the root stands; scrolling begins once GameLayer has laid out the
	/// first segment and set m_bStart.
	/// </summary>
	public void SetFeverTime()
	{
		m_bStart = false;
		m_vPos = transform.localPosition;
	}

	/// <summary>
	/// Stops scrolling and takes the position GameLayer has put the root back to.
	/// </summary>
	public void ResetFeverTime()
	{
		m_bStart = false;
		m_vPos = transform.localPosition;
	}
}
