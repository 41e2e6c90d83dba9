using UnityEngine;
using SmoothMoves;

/// <summary>
/// Moves left at 400 units per second and destroys itself past the left screen edge.
/// </summary>
public class enemy : MonoBehaviour {
    
    Vector3 m_vPos;
    float m_fSpeed = 400.0f;
	// Use this for initialization
	void Start () {
        m_vPos = this.transform.localPosition;
    }
	
	// Update is called once per frame
	void Update () {

        // Multiplying by the frame delta keeps the speed frame-rate independent. At 0.02 s it
        // moves 8 units.
        m_vPos.x -= GlobalGameData.GetInstance().fDeltaTime * m_fSpeed;
        this.transform.localPosition = m_vPos;

        // The edge is half the screen width, which assumes a centred local origin.
        if (this.transform.localPosition.x < -(Screen.width / 2.0f))
        {
            Destroy(this.gameObject);
        }
    }
}
