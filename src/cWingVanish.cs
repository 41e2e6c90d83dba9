using UnityEngine;

public class cWingVanish : MonoBehaviour {

	public UISpriteAnimationEx aniSprite;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	

	/// <summary>
	/// Sets the completion handler before playing, so the end of the wing animation starts the
	/// game; always returns true.
	/// </summary>
	public bool PlayAnimation()
	{
		aniSprite.SetCompleteHandler(new OnCompleteAnimation(AnimationCompleteDelegate));
		aniSprite.PlayAnimation();
		
		return true;		
	}

	private void AnimationCompleteDelegate()
	{
		UIWaitRoom.GetInstance().StartGameWing();
	}
}
