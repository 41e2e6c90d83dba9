using UnityEngine;

/// <summary>
/// Holds no logic; only its presence on a GameObject matters.
/// </summary>
public class UINoticeWindow : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
