/*
 * Base for sprite objects that holds a tk2d animator, a collision flag, a ready flag and an object
 * state. ResetObject stops the animator and clears the animation flag, and Initialize clears the
 * collision flag. Subclasses override Update, Initialize and ResetObject.
 */
using UnityEngine;

public class BaseController : MonoBehaviour {
	private bool m_bAnimation;
	[HideInInspector] public tk2dSpriteAnimator aniSprite;
	[HideInInspector] public bool m_bCollided;
	[HideInInspector] public bool m_bReady = true;
	private	eObjectState	m_eState;
	
	public eObjectState ObjectState {
		get {
			return m_eState;
		}
		set {
			m_eState = value;
		}
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}

	void OnWillRenderObject() {
	}
	
	void OnBecameInvisible () {
		if(aniSprite != null && m_bAnimation) {
			m_bAnimation = false;
			aniSprite.Stop();
		}
	}

	public virtual void Initialize(GameObject oParent) {
		m_bCollided = false;
	}
	
	public virtual void ResetObject() {
		if(aniSprite != null ) {
			aniSprite.Stop();
		}
		m_bAnimation = false;
	}
}
