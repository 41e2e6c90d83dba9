/*
 * Layer with a 12 s first check and -800 recycle threshold.
 */
using UnityEngine;

public class Layer4Controller : LayerController {

	void Awake () {
		m_fBaseDelay = 12.0f;
		m_fDistance = -800.0f;
	}
}
