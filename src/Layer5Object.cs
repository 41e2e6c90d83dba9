/*
 * Moves one background piece left at the layer-5 speed on the shared frame delta, with no
 * GlobalSpeed factor. It sets m_bLifeOver once its right edge passes the left screen bound, for
 * Layer5 to destroy it.
 */
using UnityEngine;
using System.Xml.Serialization;

public class Layer5Object : MonoBehaviour {

	Vector3 m_vPos;
	GameObject m_Camera;
	public bool m_bLifeOver=false;
	public GameObject m_oLayerObject;
	float m_fSpeed=10;
	
	// Use this for initialization
	void Start () {
		
		
		if(GlobalGameData.GetInstance().bGameOver)
			return;
		
		m_vPos = transform.localPosition;

		m_fSpeed = (float)GlobalGameData.GetInstance().m_fLayer5Speed;
		
		GameObject obj = GameObject.Find("Layer5Root");
		
		Component[] objArray = obj.gameObject.GetComponentsInChildren<Transform>() as Transform[];
		foreach(Transform comp in objArray) 
		{	
			if(comp.name=="Camera")
			{
				m_Camera = comp.gameObject;
				break;
			}
		}
	}
	
	void OnDestroy()
	{
		m_Camera=null;
		m_oLayerObject=null;
	}
	
	// Update is called once per frame
	void Update () {
		
		m_vPos.x -= (float)GlobalGameData.GetInstance().fDeltaTime * m_fSpeed;
		transform.localPosition = m_vPos;
		
		if(transform.localPosition.x < -(Screen.width/2f))
		{
			// m_oLayerObject must carry a BoxCollider; Layer5 sets it to the piece itself. The
			// collider width puts the edge test at x + width.
			BoxCollider coll = (BoxCollider)m_oLayerObject.GetComponent("BoxCollider");
			float fSizeX = coll.size.x;
			if(transform.localPosition.x+fSizeX < -(Screen.width/2f))
			{
				m_bLifeOver=true;
			}
		}
			
	}

	void OnBecameInvisible()
	{
	}
	
}
