/*
 * Drives a block enemy's tk2d animation and turns clip completion into object state. Block_ani1
 * ends as Normal and Block_ani2 ends as Twinkle. Block_ani3 moves the object off-screen and sets
 * it to Waiting.
 */
using UnityEngine;

public class EnemyController : BaseController {

	// Use this for initialization
	void Start () {
		aniSprite = gameObject.GetComponent<tk2dSpriteAnimator>();
		// Disabling the component stops Unity from calling Update, but PlayAnimation still works
		// when called.
		enabled = false;
	}
	
	public bool PlayAnimation(string sAniname) {
		gameObject.collider.isTrigger = false;
		if(aniSprite == null) return false;

		// Returns false when this clip is already current, so it is not restarted. An unknown clip
		// name still returns true.
		if(aniSprite.CurrentClip != null && aniSprite.CurrentClip.name == sAniname) return false;

		int id = aniSprite.GetClipIdByName(sAniname);
		if(id != -1) {
			aniSprite.Play(sAniname);
			aniSprite.AnimationCompleted = AnimationCompleteDelegate;
		}
		
		return true;
	}
	
	private void AnimationCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		if(sprite == null) return;
		if(clip.name == "Block_ani1") {
			ObjectState = eObjectState.eObjectState_Normal;
		}
		else if(clip.name == "Block_ani2") {
			ObjectState = eObjectState.eObjectState_Twinkle;
		}
		else if(clip.name == "Block_ani3") {
			gameObject.transform.localPosition = new Vector3(1000.0f, 1000.0f, 0.0f);
			ObjectState = eObjectState.eObjectState_Waiting;
		}
	}
	
	public override void Initialize(GameObject oParent) {
		base.Initialize(oParent);
	}
	
	public override void ResetObject() {
		base.ResetObject();
	}
}
