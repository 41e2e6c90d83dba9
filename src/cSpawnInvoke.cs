/*
 * Sends a click on a spawn-egg button to the wait room; the trigger field chooses which action the
 * button performs.
 */
using UnityEngine;

public class cSpawnInvoke : MonoBehaviour
{
	public enum Trigger
	{
		OnClickedSpawnOKBtn,
		OnClickedSpawnCancelBtn,
		OnClickedSpawnCompleteBtn,
		OnClickedSpawnSellBtn,
		OnClickedSpawnEggBtn,
		OnClickedSpawnHatchBtn,
	}
	
	/// <summary>
	/// Set per button; defaults to the OK action.
	/// </summary>
	public Trigger trigger = Trigger.OnClickedSpawnOKBtn;

	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnClick()
	{
		// Each branch also checks enabled, so a disabled component ignores clicks.
		if (enabled && trigger == Trigger.OnClickedSpawnOKBtn)
		{
			// The OK and Complete buttons advance the tutorial before running their own spawn
			// step.
			UIWaitRoom.GetInstance().NextWiatRoomTutorial();
			
			UIWaitRoom.GetInstance().SpawnEgg( eSpawnStep.eSpawnStep_2_1 );
			return;
		}		
		
		if (enabled && trigger == Trigger.OnClickedSpawnCancelBtn)
		{
			UIWaitRoom.GetInstance().CloseSpawnEgg();
			return;
		}		
		
		if (enabled && trigger == Trigger.OnClickedSpawnCompleteBtn)
		{
    		UIWaitRoom.GetInstance().NextWiatRoomTutorial();
			UIWaitRoom.GetInstance().CloseSpawnEgg3();
			return;
		}		
		
		if (enabled && trigger == Trigger.OnClickedSpawnSellBtn)
		{
			UIWaitRoom.GetInstance().SellSpawnEgg();
			return;
		}		
		
		// The Egg and Hatch buttons go straight to steps 2_2 and 3 without touching the tutorial.
		if (enabled && trigger == Trigger.OnClickedSpawnEggBtn)
		{
			UIWaitRoom.GetInstance().SpawnEgg( eSpawnStep.eSpawnStep_2_2 );
			return;
		}		
		
		if (enabled && trigger == Trigger.OnClickedSpawnHatchBtn)
		{
			UIWaitRoom.GetInstance().SpawnEgg( eSpawnStep.eSpawnStep_3 );
			return;
		}		
	}
}
