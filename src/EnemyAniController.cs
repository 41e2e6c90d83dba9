/*
 * Sends an animated enemy back to the pool. Invisible climbs through parents that carry this
 * component. At the topmost one it releases the object to the file controller, deactivates it and
 * reparents it under the base object.
 */
using UnityEngine;

public class EnemyAniController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Invisible() {
		EnemyAniController parent = transform.parent.gameObject.GetComponent<EnemyAniController>();
		if(parent == null) {
			UnityEngine.Vector3 pos = gameObject.transform.localPosition;
			pos.x = 0.0f;
			pos.y = 1000.0f;
			cFileController.GetInstance().UnUseObject((int)eFileControllerType.eFileControllerType_Object, transform.gameObject);
			gameObject.SetActive(false);
			transform.parent = GlobalGameData.GetInstance().m_oBaseObject.transform;
		}
		else {
			parent.Invisible();
		}
	}
}
