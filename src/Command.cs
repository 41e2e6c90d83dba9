using UnityEngine;

public class Command : MonoBehaviour
{
	void Awake()
	{
		// Passing the component keeps its whole GameObject across scene loads.
		DontDestroyOnLoad(this);	
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
