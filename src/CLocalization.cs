/*
 * Swaps a sprite's atlas for the scene-wide localized atlas when the language is not Korean.
 * Korean keeps the atlas set in the scene, and types other than sprite are left alone.
 */
using UnityEngine;

public class CLocalization : MonoBehaviour {
    public eControllType m_eControllType;
	// Use this for initialization
	void Awake () {
        if (SceneManager.GetInstance().m_eLocalization == eLocalization.eLocalization_Kor)
            return;

        if (m_eControllType == eControllType.eControllType_Sprite)
        {
            gameObject.transform.GetComponent<UISprite>().atlas = SceneManager.GetInstance().m_oUILocalization;
        }
	}
	
	void Start () {
	
	}

    void Update()
    {
    }
}
