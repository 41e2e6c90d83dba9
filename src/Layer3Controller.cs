/*
 * Layer with an 11 s first check and -1000 recycle threshold.
 */
using UnityEngine;

public class Layer3Controller : LayerController {
	
	void Awake() {
		m_fBaseDelay = 11.0f;
		m_fDistance = -1000.0f;
	}
}
