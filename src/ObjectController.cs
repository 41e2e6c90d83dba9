/*
 * Plays tk2d animations for pickup objects and turns clip completion into object state. The listed
 * pickup clips set Normal at once and have no completion handler. Other clips wait for completion,
 * and Twinkle parks the object off-screen as Waiting. Effect clips use a separate handler that
 * deactivates the object after Feather_Ani.
 */
using UnityEngine;

public class ObjectController : BaseController {
	
	//------------------------------------------------------------------------------------------------
	void Start () {
		aniSprite = gameObject.GetComponent<tk2dSpriteAnimator>();
	}
	
	//------------------------------------------------------------------------------------------------
	public void PlayAnimation(string sAniname) {
		aniSprite.Play(sAniname);
		if(sAniname == "Silver_Ani" || sAniname == "Gold_Ani" || sAniname == "Jewelry_Ani" || 
			sAniname == "Exp" || sAniname == "Feather_Ani" || sAniname == "Magnet" || sAniname == "Grow" ||
			sAniname == "Speed" || sAniname == "Flower_Ani") {
			
			// Clearing the handler stops a handler left over from an earlier clip from changing
			// this object's state.
			aniSprite.AnimationCompleted = null;
			ObjectState = eObjectState.eObjectState_Normal;
		}
		else {
			aniSprite.AnimationCompleted = AnimationCompleteDelegate;
		}
	}
	
	public void PlayEffectAnimation(string sAniname) {
		aniSprite.Play(sAniname);
		aniSprite.AnimationCompleted = EffectAnimationCompleteDelegate;
	}
	//------------------------------------------------------------------------------------------------
	private void AnimationCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		if(sprite == null) return;
		if(clip.name == "Twinkle") {
			// This is the same off-screen spot and Waiting state that EnemyController uses after
			// its last block clip.
			gameObject.transform.localPosition = new Vector3(1000.0f, 1000.0f, 0.0f);
			ObjectState = eObjectState.eObjectState_Waiting;
		}
	}
	
	private void EffectAnimationCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		if(sprite == null) return;
		if(clip.name == "Feather_Ani") {
			gameObject.SetActive(false);
			ObjectState = eObjectState.eObjectState_Waiting;
		}
	}
	
	//------------------------------------------------------------------------------------------------
	public override void Initialize(GameObject oParent) {
		base.Initialize(oParent);
	}
	
	//------------------------------------------------------------------------------------------------
	public override void ResetObject() {
		base.ResetObject();
	}
}
