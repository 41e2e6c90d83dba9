/*
 * Recycles scrolling background pieces once they pass a left threshold. Each enable starts a
 * coroutine that waits the base delay plus a staggered offset. It then compares the piece's x plus
 * its parent's x with m_fDistance, and rechecks every 2 s until the sum falls below it and the
 * piece returns to the pool.
 */
using UnityEngine;
using System.Collections;

public class LayerController : MonoBehaviour {
	/// <summary>
	/// Static, so every layer shares the offset. Each enable adds 0.2 s, and it wraps to 0 once it
	/// exceeds 5, which spreads the checks out.
	/// </summary>
	private static float m_nDelay = 0;

	private Transform				m_hTranform;
	protected float					m_fBaseDelay = 10.0f;				// 미리 정의하지 않아도 되도록
	protected float					m_fDistance = -1000.0f;
	public string m_strStatus = string.Empty;
		
	void Start() {
	}
	
	void Update () {
	}
														  
	
	void OnEnable() {
		m_hTranform = transform;
		
		m_nDelay += 0.2f;
		if(m_nDelay > 5.0f)
		{
			m_nDelay = 0;
		}
		StartCoroutine(CheckLifeCycle(m_fBaseDelay+m_nDelay));
	}	
	
	private IEnumerator CheckLifeCycle(float fTime) {
		
		yield return new WaitForSeconds(fTime);
		
		float fparent = m_hTranform.parent.localPosition.x;
		float fpos = m_hTranform.localPosition.x;
		
		float fCheckPoint = (fpos + fparent);
		
		if(fCheckPoint < m_fDistance) {
			UnUseObject();
			
			StopCoroutine("CheckLifeCycle");
		}
		else {
			StartCoroutine(CheckLifeCycle(2.0f));
		}
	}

	private void UnUseObject() {
		cFileController.GetInstance().UnUseObject( (int)eFileControllerType.eFileControllerType_Object, m_hTranform.gameObject);
		
		if(m_hTranform.name.Contains("layer4")) {
			m_hTranform.parent = GlobalGameData.GetInstance().m_oBaseObject4.transform;
		}
		else {
			m_hTranform.parent = GlobalGameData.GetInstance().m_oBaseObject.transform;
		}
		m_hTranform.gameObject.SetActive(false);
	}
	
	//---------------------------------------------------------------------------------------------------
	public void Initialize() {
	}
	public void Invisible() {
		UnUseObject();
	}
}
