/*
 * Routes in-game button clicks: each instance holds one Trigger value, and OnClick runs the
 * matching action, mostly by forwarding to UIIngame. The pause and exit actions also set GamePause
 * and choose the next scene here.
 */
using UnityEngine;

public class IngameInvoke : MonoBehaviour {
	/// <summary>
	/// One value per button action; trigger is public, so Unity serializes it and each button
	/// object can hold its own value.
	/// </summary>
	public enum Trigger
	{
		OnClickedPauseBtn,
		OnClickedContinueBtn,
		OnClickedExitBtn,
		OnClickedUseItem10000Btn,
		OnClickedUseItem20000Btn,
		OnClickedUseItemRelayBtn,
		OnClickedUseItemBabyPlusBtn,
		OnClickedUseItemShieldBtn,
        OnClickedTutorialNextBtn,
		OnClickedUseStarRelayBtn,
		OnClickedCloseStarRelayBtn
	};

	public Trigger trigger = Trigger.OnClickedPauseBtn;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnClick()
	{
		// A disabled component ignores the click.
		if(enabled == false)
			return;

		if(trigger == Trigger.OnClickedPauseBtn)
		{
			GlobalGameData.GetInstance().GamePause = true;
			UIIngame.GetInstance().SetPauseWindow (true);
		}
		else if(trigger == Trigger.OnClickedContinueBtn)
		{
			// Continue does not clear GamePause here; it closes the window and starts
			// SceneManager's resume count.
			UIIngame.GetInstance().SetPauseWindow (false);
			SceneManager.GetInstance().SetResumeCount();
		}
		else if(trigger == Trigger.OnClickedExitBtn)
		{
			// Exit empties both layers before the scene change, as Ingame does after a game over.
			// Guests return to login and everyone else to the wait room, and a night run also sets
			// bOpenMission.
			UIIngame.GetInstance().SetPauseWindow (false);

			GlobalGameData.GetInstance().GamePause = false;

	        GameLayer gl = GameObject.Find("GameLayer").GetComponent<GameLayer>();
	        gl.ClearLayer();

			Layer3 l3 = GameObject.Find("Layer3Root").GetComponent<Layer3>();
	        l3.ClearLayer();

            if (GlobalGameData.GetInstance().bGuestLogin)
            {
            	SceneManager.GetInstance().NextScene = "Scene_Login";
            }
            else
            {
            	
				if(GlobalGameData.GetInstance().bNight)
				{
					GlobalGameData.GetInstance().bOpenMission = true;
				}

				SceneManager.GetInstance().NextScene = "Scene_WaitRoom";
			}
		}
		else if(trigger == Trigger.OnClickedUseItem10000Btn)
		{
			// Both rocket buttons call SetRocket and differ only in the string they pass.
			UIIngame.GetInstance().SetRocket("10000");
		}
		else if(trigger == Trigger.OnClickedUseItem20000Btn)
		{
			UIIngame.GetInstance().SetRocket("20000");
		}
		else if(trigger == Trigger.OnClickedUseItemRelayBtn)
		{
			UIIngame.GetInstance().SetRelayItem();
		}
		else if(trigger == Trigger.OnClickedUseItemBabyPlusBtn)
		{
			UIIngame.GetInstance().SetBabyPlus();
		}
		else if(trigger == Trigger.OnClickedUseItemShieldBtn)
		{
			UIIngame.GetInstance().SetShield();
		}
        else if (trigger == Trigger.OnClickedTutorialNextBtn)
        {
            UIIngame.GetInstance().ReplayTutorial();
        }
		else if(trigger == Trigger.OnClickedUseStarRelayBtn)
		{
			UIIngame.GetInstance().SetStarRelayItem();
		}
		else if(trigger == Trigger.OnClickedCloseStarRelayBtn)
		{
			UIIngame.GetInstance().CloseStarRelayItem();
		}
	}
}
