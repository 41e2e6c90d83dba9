/*
 * Click handler for notice-dialog buttons. On click it reads the current scene name and forwards
 * the button's Trigger to the matching UIWaitRoom or UIResult singleton method. In any other
 * scene, or while this component is disabled, the click does nothing.
 */
using UnityEngine;

public class cNoticeInvoke : MonoBehaviour 
{
    /// <summary>
    /// Set per button in the inspector; it picks which handler a click reaches.
    /// </summary>
    public enum Trigger
    {
        OnClickedConfirmBtn,
        OnClickedCancelBtn,
        OnClickedOKBtn,
        OnClickedCloseBtn
    }
    public Trigger trigger;

	// Use this for initialization
	void Start () 
    {
	    
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnClick()
    {
		if (SceneManager.GetInstance().GetCurScene() == "Scene_WaitRoom") {
						if (this.enabled && trigger == Trigger.OnClickedConfirmBtn) {
								UIWaitRoom.GetInstance ().OnClickedConfirmBtn ();
						} else if (this.enabled && trigger == Trigger.OnClickedCancelBtn) {
								// In the wait room, Cancel and Close both lead to CloseNotice.
								UIWaitRoom.GetInstance ().CloseNotice ();
						} else if (this.enabled && trigger == Trigger.OnClickedOKBtn) {
								UIWaitRoom.GetInstance ().NoticeOKBtn ();
						} else if (this.enabled && trigger == Trigger.OnClickedCloseBtn) {
								UIWaitRoom.GetInstance ().CloseNotice ();
						}
				} else if (SceneManager.GetInstance().GetCurScene() == "Scene_Result") {
					if (this.enabled && trigger == Trigger.OnClickedConfirmBtn) {
								UIResult.GetInstance ().ConfirmNotice ();
						} else if (this.enabled && trigger == Trigger.OnClickedCancelBtn) {
								UIResult.GetInstance ().CancelNotice ();
						} else if (this.enabled && trigger == Trigger.OnClickedOKBtn) {
								UIResult.GetInstance ().OkNotice ();
						} else if (this.enabled && trigger == Trigger.OnClickedCloseBtn) {
								UIResult.GetInstance ().CloseNotice ();
						}
				}
    }
}
