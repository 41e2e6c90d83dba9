/*
 * Shows a UI feather animation. The object starts hidden, PlayAnimation activates it and plays a
 * clip, and when Feather1 finishes it hides again and notifies Character.
 */
using UnityEngine;

public class UIFeatherController : BaseController {

	// Use this for initialization
	void Awake () {
		// The animator is cached before deactivation, so PlayAnimation can use it before Start
		// runs.
		aniSprite = gameObject.GetComponent<tk2dSpriteAnimator>();
		gameObject.SetActive(false);
	}
	
	void Start() {
	}
	
	public bool PlayAnimation(string sAniname) {
		if(!transform.gameObject.activeSelf) transform.gameObject.SetActive(true);
		aniSprite.Play(sAniname);
		aniSprite.AnimationCompleted = AnimationCompleteDelegate;
		return true;
	}
	
	private void AnimationCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		if(sprite == null) return;
		if(clip.name == "Feather1") {
			transform.gameObject.SetActive(false);
			Character.GetInstance().UIFeatherAniEnd();
		}
	}
	
	public override void Initialize(GameObject oParent) {
		base.Initialize(oParent);
	}
}
