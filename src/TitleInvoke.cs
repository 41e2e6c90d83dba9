/*
 * Click handler for the title button: when enabled, it sends the scene manager to the wait room
 * scene.
 */
using UnityEngine;


public class TitleInvoke : MonoBehaviour 
{
	public enum Trigger
	{
		OnClickedTitleBtn,
	}
		
	public Trigger trigger = Trigger.OnClickedTitleBtn;
	
	void Start ()
	{
	}
	
	void Update ()
	{
	}
	
	void OnClick ()
	{
		if (enabled && trigger == Trigger.OnClickedTitleBtn)
        {
            SceneManager.GetInstance().NextScene = "Scene_WaitRoom";
        }
	}
}
