/*
 * Keeps per-root state for layer 1: Start records the global system time, the starting local
 * position and the layer-1 speed, while m_bLifeOver and iStartPos stay open to other components.
 */
using UnityEngine;

using ObscuredInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredInt;
using ObscuredFloat = CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat;

public class Layer1Object : MonoBehaviour {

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
		m_vPos = transform.localPosition;
		m_fSpeed = (float)GlobalGameData.GetInstance().m_fLayer1Speed;
	}
	
	void OnDestroy()
	{
	}
	
	
	// Update is called once per frame
	void Update () {
		
	}
}
