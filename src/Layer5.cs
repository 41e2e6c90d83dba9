/*
 * Manages the far background layer: it finds the Panel under Layer5Root and removes pieces whose
 * Layer5Object has expired. CheckNewLayerObject spawns a random piece once a randomly timed
 * deadline passes and then schedules the next one.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Collections.Generic;

public class Layer5 : MonoBehaviour {
	
	float m_fRandTime;
	GameObject m_oGameObject=null;
	float m_fSpeed;
	XmlTextReader reader;
	int m_iPositioncount=0;
	List<GameObject> m_LayerObjectList = new List<GameObject>();
	
	// Use this for initialization
	void Start () {
		
		
		m_fSpeed = (float)GlobalGameData.GetInstance().m_fLayer5Speed;
		// Time to cross one screen width at layer-5 speed. Width 800 at speed 100 gives 8, so the
		// delay is drawn from 6..9 seconds.
		float fLength = Screen.width / m_fSpeed;
		m_fRandTime = UnityEngine.Random.Range(fLength-2,fLength+1);
		m_fRandTime +=(float) GlobalGameData.GetInstance().fSystemTime;
		
		GameObject obj = GameObject.Find("Layer5Root");
		
		Component[] objArray = obj.gameObject.GetComponentsInChildren<Transform>() as Transform[];
		foreach(Transform comp in objArray) 
		{	
			if(comp.name=="Panel")
			{
				m_oGameObject = comp.gameObject;
				break;
			}
		}
	}
	
	
	// Update is called once per frame
	void Update () {

		
		CheckObjectLife();
	}
	
	void CheckNewLayerObject()
	{
		if(m_fRandTime<Time.time)
		{
			// The integer Range excludes its upper bound, so the suffix is 1 to 4.
			int iRand = UnityEngine.Random.Range(1,5);
			string pathname = "Prefabs/layer5_"+iRand;
			
			GameObject obj = (GameObject)Instantiate(Resources.Load (pathname));
			obj.transform.parent = m_oGameObject.transform;
			obj.AddComponent("Layer5Object");
			
			Layer5Object oScript = (Layer5Object)obj.GetComponent("Layer5Object");
			oScript.m_oLayerObject = obj;
			
			Vector3 Lpos = obj.transform.localPosition;
			obj.transform.localScale = new Vector3(1,1,1);
			BoxCollider coll = (BoxCollider)obj.GetComponent("BoxCollider"); 
			float Sizex =coll.size.x;
			// Starts the piece one collider width beyond x = Screen.width / 2.
			Lpos.x =(Screen.width/2)+Sizex;
			
			obj.transform.localPosition=Lpos;		
			
			obj.layer = 20;
			m_oGameObject.layer = 20;
			m_LayerObjectList.Add(obj);
			
			float fLength = Screen.width / m_fSpeed;
			m_fRandTime = UnityEngine.Random.Range(fLength-2,fLength+1);
			m_fRandTime +=(float) GlobalGameData.GetInstance().fSystemTime;
		}
		
	}
	
	void CheckObjectLife()
	{
		// Walks backwards so Remove does not shift entries that have not been visited yet.
		for(int i=m_LayerObjectList.Count;i>0;i--)
		{
			GameObject obj = m_LayerObjectList[i-1].gameObject;
			Layer5Object oScript = (Layer5Object)obj.GetComponent("Layer5Object");
			if(oScript.m_bLifeOver)
			{
				m_LayerObjectList.Remove(obj);
				Transform[] t = obj.GetComponentsInChildren<Transform>();

				foreach(Transform trans in t)
				{
					int iCount=trans.transform.childCount;
					for(int iChild=0;iChild<iCount;iChild++)
					{
						Transform trans2 = trans.GetChild(iChild);
						trans2=null;
					}
				}
				GameObject.Destroy(obj);
				obj=null;
			}	
			oScript=null;
		}
		
	}

}
