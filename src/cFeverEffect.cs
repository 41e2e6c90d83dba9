/*
 * Plays a fever animation on a tk2d animator; the object deactivates itself at Start and again
 * when the Fever clip completes.
 */
using UnityEngine;

public class cFeverEffect : MonoBehaviour {

	void Start ()
	{
		aniSprite = this.gameObject.GetComponent<tk2dSpriteAnimator>();
		
		this.gameObject.SetActive (false);
	}
	void Update ()
	{
	}
	
	private float m_fStartTime;
	
	public tk2dSpriteAnimator aniSprite;

	public bool PlayAnimation(string sAniname)
	{
		aniSprite.Play(sAniname);
		// The handler is reassigned on every play, which replaces any earlier delegate.
		aniSprite.AnimationCompleted = AnimationCompleteDelegate;
		
		return true;
	}

	
	private void AnimationCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		// Clips other than Fever leave the object active.
		if (sprite == null)
		{
			return;
		}
		
		if (clip.name == "Fever")
		{
			this.transform.gameObject.SetActive (false);
		}
	}
}
