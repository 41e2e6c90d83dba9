/*
 * Sets a fixed width-to-height ratio on up to six cameras assigned in the Inspector, once when the
 * component starts.
 */
using UnityEngine;

public class CameraSetting : MonoBehaviour {

	/// <summary>
	/// Each slot may be left empty in the Inspector.
	/// </summary>
	public	Camera			m_Camera1;
	public	Camera			m_Camera2;
	public	Camera			m_Camera3;
	public	Camera			m_Camera4;
	public	Camera			m_Camera5;
	public	Camera			m_Camera6;

	// Use this for initialization
	void Start () {
		// Empty slots are skipped, and each assigned camera gets 4.0 / 2.4 ≈ 1.667, a 5:3 ratio,
		// whatever the screen's own shape.
		if( m_Camera1 != null )
			m_Camera1.aspect = 4.0f / 2.4f;
		if( m_Camera2 != null )
			m_Camera2.aspect = 4.0f / 2.4f;
		if( m_Camera3 != null )
			m_Camera3.aspect = 4.0f / 2.4f;
		if( m_Camera4 != null )
			m_Camera4.aspect = 4.0f / 2.4f;
		if( m_Camera5 != null )
			m_Camera5.aspect = 4.0f / 2.4f;
		if( m_Camera6 != null )
			m_Camera6.aspect = 4.0f / 2.4f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
