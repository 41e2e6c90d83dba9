/*
 * Moves an enemy up and down between y = 200 and y = -220 at its own speed, reversing at each
 * limit. It freezes while fever mode is on. OnEnable picks the starting direction and applies the
 * character's slowdown percentage. Initialize reparents the object and rerolls the speed.
 */
using UnityEngine;

public class CurveEnemyController : BaseController {

	private float m_fSpeed = 200.0f;
	private float m_fRandTime = 50.0f;
	private UnityEngine.Vector3 m_vOldPos;
	private float m_fAccumTime = 0.0f;
	private UnityEngine.Vector3 m_vPos;
	private float mum1;
	private float mum12;
	private float mu2;
	private float m_fFlyTime = 0.0f;
	private bool m_bCurve = false;
	private bool m_bEnd = false;
	private UnityEngine.Vector3 m_vStartPos;
	private UnityEngine.Vector3 m_vMiddlePos;
	private UnityEngine.Vector3 m_vEndPos;
	private UnityEngine.Vector3 m_vBirdPos;
	private cCharacterController m_BirdController;
	private float m_fTargetYpos;
	private bool m_bUpdown = false;
	
	// Use this for initialization
	void Start () {
	}

	void OnEnable() {
		m_vPos = transform.localPosition;
		m_vPos.y = UnityEngine.Random.Range(-200.0f, 200.0f);
		GameObject pBird = GameObject.Find("MyCharacter");
		if(pBird != null) m_BirdController = (cCharacterController)GameObject.Find("MyCharacter").GetComponent("cCharacterController");
		// Integer Range excludes 100, so 1-49 (49 values) start downward and 50-99 (50 values)
		// start upward.
		int iRand = UnityEngine.Random.Range(1, 100);
		if(iRand >= 1 && iRand < 50) {
			m_bUpdown = false;
		}
		else {
			m_bUpdown = true;
		}

		if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fMoveBlockDecreasePerSpeed > 0.0f)
		{
			// Example: speed 200 with a 25 percent decrease becomes 200 - 50 = 150. This scales
			// the current m_fSpeed, so each enable without a fresh Initialize reduces it again.
			m_fSpeed = (m_fSpeed) - (m_fSpeed)*(float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fMoveBlockDecreasePerSpeed/100.0f;
		}
	}
	
	// Update is called once per frame
	public override void Update () {
		// Returns before reading the position, so the enemy holds still for the whole fever.
		if(GlobalGameData.GetInstance().bFever) return;

		m_vPos = transform.localPosition;
		// The first frame of each leg only picks a direction-dependent target and sets m_bCurve,
		// so movement starts on the next frame.
		if(!m_bCurve) {
			if(m_bUpdown) {
				m_fTargetYpos = UnityEngine.Random.Range(70.0f, 200.0f);
			}
			else {
				m_fTargetYpos = UnityEngine.Random.Range(-70.0f, -220.0f);
			}
			m_bCurve = true;
		}
		else {
			// Per-frame step, for example speed 150 with a delta of 0.02 s moves y by 3 units.
			float ff = (float)GlobalGameData.GetInstance().fDeltaTime * m_fSpeed;
			if(m_bUpdown) {
				m_vPos.y += ff;
				// Reaching a limit flips the direction and clears m_bCurve, which costs one still
				// frame for the next pick.
				if(m_vPos.y >= 200.0f) {
					m_bUpdown = false;
					m_bCurve = false;
				}
			}
			else {
				m_vPos.y -= ff;
				if(m_vPos.y <= -220.0f) {
					m_bUpdown = true;
					m_bCurve = false;
				}
			}
			transform.localPosition = m_vPos;
		}
	}
	
	public override void Initialize(GameObject oParent) {
		transform.parent = oParent.transform.parent;

		// Rerolls the speed between 50 and 400 before the slowdown is applied, replacing the 200
		// default.
		m_fSpeed = UnityEngine.Random.Range(50.0f, 400f);

		if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fMoveBlockDecreasePerSpeed > 0.0f)
		{
			m_fSpeed = (m_fSpeed) - (m_fSpeed)*(float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fMoveBlockDecreasePerSpeed/100.0f;
		}
	}

}
