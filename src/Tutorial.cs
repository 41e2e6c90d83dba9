using UnityEngine;
	
/// <summary>
/// Sets up the tutorial UI when the scene starts.
/// </summary>
public class Tutorial : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		UITutorial.GetInstance().Initialize();
	}

	// Update is called once per frame
	void Update () 
	{
		
	}
}
