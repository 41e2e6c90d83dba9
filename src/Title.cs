using UnityEngine;
	
/// <summary>
/// Frees assets left over from earlier scenes when the title scene starts.
/// </summary>
public class Title : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Resources.UnloadUnusedAssets();
	}

    // Update is called once per frame
	void Update ()
	{
	
	}
}
