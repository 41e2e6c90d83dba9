/*
 * Layer with an 8 s first check and -800 recycle threshold.
 */
using UnityEngine;

public class Layer5Controller : LayerController {
	
	void Awake() {
		m_fBaseDelay = 8.0f;
		m_fDistance = -800.0f;
	}
}
