/*
 * Initializes the result UI on wake, stopping in-game music if the music option is on, and
 * destroys that UI on teardown.
 */
using UnityEngine;

public class Result : MonoBehaviour {

    void Awake()
    {
        UIResult.GetInstance().Initialize();

        if (GlobalGameData.GetInstance().m_bOptionMusic == true)
        {
            SceneManager.GetInstance().StopMusicSound("Ingame");
        }
    }

	void Start () {
	
	}
	
	void Update () {
	
	}

    void OnDestroy()
    {
        UIResult.GetInstance().Destroy();
    }
}
