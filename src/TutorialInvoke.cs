/*
 * Click handler for the tutorial's next button: when enabled, it advances the tutorial by one
 * step.
 */
using UnityEngine;


public class TutorialInvoke : MonoBehaviour 
{
	public enum Trigger
	{
		OnClickedNextStepBtn,
	}
		
	public Trigger trigger = Trigger.OnClickedNextStepBtn;
	
	void Start ()
	{
	}
	
	void Update ()
	{
	}
	
	void OnClick ()
	{
		if (enabled && trigger == Trigger.OnClickedNextStepBtn)
        {
        	UITutorial.GetInstance().NextTutorial();
        }
	}
}
