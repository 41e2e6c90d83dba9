/*
 * Routes a click to one SceneManager action, picked by the Trigger value set on the component.
 */
using UnityEngine;


public class SceneInvoke : MonoBehaviour {

	public Trigger trigger;
	

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}


	void OnClick() {
		// Every branch also tests enabled, so a disabled component ignores clicks.
		if(enabled && trigger == Trigger.OnClickedQuitConfirmBtn)
		{
			SceneManager.GetInstance().QuitConfirm();
		}
		else if(enabled && trigger == Trigger.OnClickedQuitCancelBtn)	
		{
			SceneManager.GetInstance().QuitCancel();
		}
		else if(enabled && trigger == Trigger.OnClickedDisconnectOKBtn)	
		{
			SceneManager.GetInstance().SendRetryConnect();
		}
		else if(enabled && trigger == Trigger.OnClickedGoCafeBtn)	
		{
			SceneManager.GetInstance().SendGotoCafe();
		}
	}









	/// <summary>
	/// Each value maps to exactly one SceneManager call in OnClick.
	/// </summary>
	public enum Trigger
	{
		OnClickedQuitConfirmBtn,
		OnClickedQuitCancelBtn,
		OnClickedDisconnectOKBtn,
		OnClickedGoCafeBtn
	}
}
