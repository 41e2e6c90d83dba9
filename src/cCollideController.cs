/*
 * Plays a three-part explosion on child animators Explosion1 to Explosion3. IsEnableAnimation
 * starts all three only when every part has finished its previous run, then marks them busy. Each
 * completion handler re-enables its own part when its clip ends. The return value tells the caller
 * whether a new explosion started.
 */
using UnityEngine;

public class cCollideController : MonoBehaviour {

	public tk2dSpriteAnimator	anisprite1;
	public tk2dSpriteAnimator	anisprite2;
	public tk2dSpriteAnimator	anisprite3;

	bool	m_bEnable1 = true;
	bool	m_bEnable2 = true;
	bool	m_bEnable3 = true;
	
	// Use this for initialization
	void Start () {
		// Animators assigned in the Inspector take priority, and missing ones are looked up by
		// child name.
		if(anisprite1 == null) {
			anisprite1 = transform.FindChild("Explosion1").gameObject.GetComponent<tk2dSpriteAnimator>();
		}
		if(anisprite2 == null) {
			anisprite2 = transform.FindChild("Explosion2").gameObject.GetComponent<tk2dSpriteAnimator>();
		}
		if(anisprite3 == null) {
			anisprite3 = transform.FindChild("Explosion3").gameObject.GetComponent<tk2dSpriteAnimator>();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public bool IsEnableAnimation()
	{
		// Repeats the lookup in case this is called before Start has run.
		if(anisprite1 == null) {
			anisprite1 = transform.FindChild("Explosion1").gameObject.GetComponent<tk2dSpriteAnimator>();
		}
		if(anisprite2 == null) {
			anisprite2 = transform.FindChild("Explosion2").gameObject.GetComponent<tk2dSpriteAnimator>();
		}
		if(anisprite3 == null) {
			anisprite3 = transform.FindChild("Explosion3").gameObject.GetComponent<tk2dSpriteAnimator>();
		}
		
		// If any part is still playing, nothing restarts and false is returned, so a running
		// explosion is never cut short.
		if(m_bEnable1 == true
		&& m_bEnable2 == true
		&& m_bEnable3 == true)
		{
			anisprite1.Play("ani1");
			anisprite1.AnimationCompleted = AnimationCompleteDelegate1;

			anisprite2.Play("ani2");
			anisprite2.AnimationCompleted = AnimationCompleteDelegate2;

			anisprite3.Play("ani3");
			anisprite3.AnimationCompleted = AnimationCompleteDelegate3;
		
			m_bEnable1 = false;
			m_bEnable2 = false;
			m_bEnable3 = false;

			return true;
		}
		
		return false;
	}
	
	private void AnimationCompleteDelegate1(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		if(sprite == null) return;
		// Checking the clip name ignores completions of any other clip played on this animator.
		if(clip.name == "ani1") {
			m_bEnable1 = true;
		}
	}

	private void AnimationCompleteDelegate2(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		if(sprite == null) return;
		if(clip.name == "ani2") {
			m_bEnable2 = true;
		}
	}

	private void AnimationCompleteDelegate3(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		if(sprite == null) return;
		if(clip.name == "ani3") {
			m_bEnable3 = true;
		}
	}
}
