/*
 * Reloads the current scene by its build index when Reload runs.
 */
using UnityEngine;

[AddComponentMenu("2D Toolkit/Demo/tk2dDemoReloadController")]
public class tk2dDemoReloadController : MonoBehaviour           
{
    void Reload()
    {
		Application.LoadLevel(Application.loadedLevel);
	}
}
