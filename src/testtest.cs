/*
 * Stress test that spawns 100,000 clones of obj at random positions between -100 and 100 on each
 * axis, spread over 1,000 frames. An on-screen label and button show progress and that the app
 * still responds.
 */
using UnityEngine;
using System.Collections;

public class testtest : MonoBehaviour {
	
	/// <summary>
	/// Yields after every 100 spawns, so each frame adds 100 objects; 10 × 100 × 100 = 100,000 in
	/// all.
	/// </summary>
	IEnumerator DoLoading() {
		for(int i=0; i<10; ++i)
		{
			for(int j=0; j<100; ++j)
			{
				for (int k = 0; k < 100; ++k)
				{
					float x = Random.Range(-100f,100f);
					float y = Random.Range(-100f,100f);
					float z = Random.Range(-100f,100f);
					Instantiate(obj, new Vector3(x,y,z), Quaternion.Euler(0f, 0f, 0f));
					number++;
				}
				yield return null;
			}
		}
		Debug.Log ("Loading Done");
	}

	void Awake() {


	}
	/// <summary>
	/// Returning the iterator makes Unity run Start as a coroutine.
	/// </summary>
	IEnumerator Start ()
	{
		return DoLoading();
	}

	void Update ()
	{
	}

	int number = 0;
	int buttonCount = 0;
	void OnGUI () {
		
		loadingStatus = "loading : " + number.ToString() + "/100000, Button pressed: " + buttonCount ;
		GUI.Label (new Rect (0, 0, 256, 32), loadingStatus);
		
		//Just for example to show Application still active
		if (GUI.Button (new Rect (0, 48, 256, 32), "Button"))
		{
			buttonCount++;
		}
	}

	string loadingStatus = string.Empty;		
	public GameObject obj;
}
