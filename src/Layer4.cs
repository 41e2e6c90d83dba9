/*
 * Builds the layer-4 level strip at startup and afterwards manages the segment list kept in
 * GlobalGameData. Start finds the Panel and Camera under Layer4Root. It shuffles the level-data
 * indices for the current stage and instantiates one GameLevel per index, with Layer4Object
 * attached. Only the first instance starts active. Each frame, CheckNextActive activates the
 * segment after any segment flagged m_bNext, and CheckObjectLife destroys a segment flagged
 * m_bLifeOver.
 */
using UnityEngine;
using System;
using System.Xml;
using System.IO;
using System.Globalization;
using System.Collections.Generic;

public class Layer4 : MonoBehaviour {

	GameObject m_oGameObject=null;
	float m_fSpeed;
	XmlTextReader reader;
	int m_iPositioncount=0;
	List<GameObject> m_LayerObjectList = new List<GameObject>();

	GameObject[] m_LayerBaseObject;
	int itmp=0;
	/// <summary>
	/// Shuffled order of level-data indices filled by MapShuffle and consumed in order by Start.
	/// </summary>
	int[] m_iCardList;
	public List<int> card = new List<int>();
	
	/// <summary>
	/// Instances built so far. Every one after the first is created inactive.
	/// </summary>
	int count=0;
	GameObject m_oCamera;
	
	// Use this for initialization
	void Start () {
		count=0;
		m_fSpeed = (float)GlobalGameData.GetInstance().m_fLayer4Speed;

		GameObject obj = GameObject.Find("Layer4Root");
		
		Component[] objArray = obj.gameObject.GetComponentsInChildren<Transform>() as Transform[];
		foreach(Transform comp in objArray) 
		{	
			if(comp.name=="Panel")
			{
				m_oGameObject = comp.gameObject;
			}
			else if(comp.name=="Camera")
			{
				m_oCamera = comp.gameObject;
			}
		}

		int iCount = GlobalGameData.GetInstance().m_LayerLevel4Data.m_LevelStageXmlList.Count;
		if(iCount>0)
		{
			// m_iCurStage is treated as 1-based, so stage 1 reads list index 0. It must lie
			// between 1 and the stage count.
			int iStage = (int)GlobalGameData.GetInstance().m_iCurStage;
			int levelImax=0;
			
			levelImax = (int)GlobalGameData.GetInstance().m_LayerLevel4Data.m_LevelStageXmlList[iStage-1].m_LevelXmlList.Count;

			// Only the first level entry of the stage supplies data, and its count sets how many
			// segments are built.
			int dataImax = (int)GlobalGameData.GetInstance().m_LayerLevel4Data.m_LevelStageXmlList[iStage-1].m_LevelXmlList[0].m_LayerLevelData.Count;

			MapShuffle(dataImax);
			for(int i = 0;i<dataImax;i++)
			{
				LoadLevelData(m_iCardList[i]);
			}
			// LoadLevelData never changes m_iPositioncount, so every segment built here gets x =
			// Screen.width + 0.
			m_iPositioncount =0;
		}
	}
	
	void OnDestroy()
	{
	}
	
	// Update is called once per frame
	void Update () {

		
		CheckNextActive();
		CheckObjectLife();
	}
	
	void CheckBirdPos()
	{
		// Maps bird height 0..330 linearly to orthographic size 1..1.5 and panel y 0..-125. For y
		// = 165, the ratio is 0.5, which gives size 1.25 and y -62.5. Heights outside the range
		// clamp to the nearer end.
		Vector3 vBirdPos = GlobalGameData.GetInstance().vBirdPos;
		
		if(vBirdPos.y>=0&&vBirdPos.y<=330)
		{
			float fRadio = vBirdPos.y/330;
			float fSize = 1+fRadio*0.5f;
			m_oCamera.camera.orthographicSize =  fSize;
			
			Vector3 vPos=m_oGameObject.transform.localPosition;
			vPos.y = -125*fRadio;
			m_oGameObject.transform.localPosition=vPos;
		}
		else if(vBirdPos.y<0)
		{
			if(m_oCamera.camera.orthographicSize >1)
			{
				m_oCamera.camera.orthographicSize=1;
			}
			Vector3 vPos = m_oGameObject.transform.localPosition;
			if(vPos.y<0)
			{
				vPos.y=0;
				m_oGameObject.transform.localPosition=vPos;
			}
		}
		else if(vBirdPos.y>330)
		{
			if(m_oCamera.camera.orthographicSize <1.5f)
			{
				m_oCamera.camera.orthographicSize= 1.5f;
			}
			Vector3 vPos = m_oGameObject.transform.localPosition;
			if(vPos.y>-125)
			{
				vPos.y=-125;
				m_oGameObject.transform.localPosition=vPos;
			}
		}
		
	}
	
	void CheckNextActive()
	{
		for(int i=0;i<GlobalGameData.GetInstance().m_LayerLevel4Data.m_LayerObjectList.Count;i++)
		{
			GameObject obj = GlobalGameData.GetInstance().m_LayerLevel4Data.m_LayerObjectList[i];
			Layer4Object oScript = (Layer4Object)obj.GetComponent("Layer4Object");
			// Activation is by list order, so the list order is the play order of segments.
			if(oScript.m_bNext)
			{
				if(i+1 < GlobalGameData.GetInstance().m_LayerLevel4Data.m_LayerObjectList.Count)
				{
					GlobalGameData.GetInstance().m_LayerLevel4Data.m_LayerObjectList[i+1].SetActive(true);
				}
			}
		}
		
	}
	
	void CheckObjectLife()
	{
		for(int i=0;i<GlobalGameData.GetInstance().m_LayerLevel4Data.m_LayerObjectList.Count;i++)
		{
			GameObject obj = GlobalGameData.GetInstance().m_LayerLevel4Data.m_LayerObjectList[i];
			Layer4Object oScript = (Layer4Object)obj.GetComponent("Layer4Object");
			// At most one segment is removed per call, because break ends the loop after Remove
			// has shifted the indices. A second expired segment waits for the next frame.
			if(oScript.m_bLifeOver)
			{		
				GlobalGameData.GetInstance().m_LayerLevel4Data.m_LayerObjectList.Remove(obj);
				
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
				oScript= null;
				break;
			}
			
		}
		
	}
	
	void LoadLevelXml(string name,int irand)
	{
		TextAsset textAsset = (TextAsset) Resources.Load("LevelData/"+ name);
		
		TextReader textReader = new StringReader(textAsset.text);
		
		reader = new XmlTextReader(textReader);
		reader.WhitespaceHandling = WhitespaceHandling.None; 
		// With a null resolver, the reader does not fetch external DTDs or entities.
		reader.XmlResolver = null;
		
		XmlDocument doc = new XmlDocument();
		doc.Load(reader);
		// 取得根節點  
		XmlElement root = doc.DocumentElement;
		// A document without a root element adds nothing to the list.
		if (root == null )
			return;
		
		cLevelXmlData oLevelXmlData =new cLevelXmlData();
				
				XmlNodeList XmlLeafnodes = root.ChildNodes;
				foreach (XmlNode node in XmlLeafnodes)
				{
					switch (node.Name)
					{
					case "Object":
						// Only Object nodes are read. Position and scale are parsed with the
						// invariant culture's number format.
						stLevelObjectData data = new stLevelObjectData();
						// A missing child element makes the indexer return null, so InnerText
						// throws.
						data.m_sName = node["Name"].InnerText;
						data.m_iIndex =irand;
						data.m_vPos.x = float.Parse( node[ "XPosition" ].InnerText, CultureInfo.InvariantCulture );
						data.m_vPos.y = float.Parse( node[ "YPosition" ].InnerText, CultureInfo.InvariantCulture );
						data.m_vPos.z = float.Parse( node[ "ZPosition" ].InnerText, CultureInfo.InvariantCulture );
						data.m_vScale.x = float.Parse( node[ "XScale" ].InnerText, CultureInfo.InvariantCulture );
						data.m_vScale.y = float.Parse( node[ "YScale" ].InnerText, CultureInfo.InvariantCulture );
						data.m_vScale.z = float.Parse( node[ "ZScale" ].InnerText, CultureInfo.InvariantCulture );
						oLevelXmlData.m_LevelObjectData.Add(data);
						break;
					}
				}
				// Appended once per file; irand records the level index on each object entry.
				GlobalGameData.GetInstance().m_LayerLevel4Data.m_LayerLevelXmlData.Add(oLevelXmlData);
		
	}
	
	void LoadLevelData(int iIndex)
	{

		if(GlobalGameData.GetInstance().m_LevelRoot==null)
		{
			// The prefab is loaded lazily and shared through GlobalGameData so later calls reuse
			// it.
			GlobalGameData.GetInstance().m_LevelRoot = (GameObject)Resources.Load("Prefabs/GameLevel");
		}
		
		GameObject obj = (GameObject)Instantiate(GlobalGameData.GetInstance().m_LevelRoot);
		obj.transform.parent = m_oGameObject.transform;
		obj.AddComponent("Layer4Object");
		// Here name is this component's own GameObject name, not a level name.
		obj.name = "GameLevel_"+name;
		obj.transform.localPosition = new Vector3(0,-125f,0);
		obj.transform.localScale = new Vector3(1,1,1);
		Vector3 vPos = obj.transform.localPosition;
		// Segments are meant to sit 1200 units apart, starting one screen width to the right.
		vPos.x=Screen.width+(m_iPositioncount*1200);
		obj.transform.localPosition = vPos;
		// Layer 19 is applied to the segment, its children and the panel so one camera culling
		// mask can target them.
		obj.layer = 19;
		int iStage = (int)GlobalGameData.GetInstance().m_iCurStage;
		
		cLevelXmlData LCell = GlobalGameData.GetInstance().m_LayerLevel4Data.m_LevelStageXmlList[iStage-1].m_LevelXmlList[0].m_LayerLevelData[iIndex];
		
		
		for(int i =0;i<LCell.m_LevelObjectData.Count;i++)
		{
			string sName = LCell.m_LevelObjectData[i].m_sName;
			Vector3 vChildPos = LCell.m_LevelObjectData[i].m_vPos;
			Vector3 vScale = LCell.m_LevelObjectData[i].m_vScale;

		
			// GetGameObject resolves the prefab by the name read from the XML.
			GameObject child = (GameObject)Instantiate(GlobalGameData.GetInstance().GetGameObject(sName));
			child.transform.parent = obj.transform;
			child.name = sName;
			child.transform.localPosition = vChildPos;
			child.transform.localScale = vScale;
			child.layer = 19;
		}

		Layer4Object LOScript = (Layer4Object) obj.GetComponent("Layer4Object");
		// Records the slot index on the segment before it joins the shared list.
		LOScript.iStartPos = m_iPositioncount;

		
		GlobalGameData.GetInstance().m_LayerLevel4Data.m_LayerObjectList.Add(obj);
		
		m_oGameObject.layer = 19;
		
		if(count>0)
		{
			obj.SetActive(false);
		}
		
		count++;
	}
	
	public void MapShuffle(int imax)
	{
		m_iCardList = new int[imax];
		for(int i=0;i<imax;i++)
		{
			card.Add(i);
		}
		for(int i=0;i<imax;i++)
		{	
			itmp = get_Rand(card.Count-1);
			m_iCardList[i] = card[itmp];
			// Remove deletes the first matching value, which is the drawn slot because the values
			// are unique.
			card.Remove(card[itmp]);
		}
		// Clearing lets a later call start from an empty deck.
		card.Clear();
	}
	
	int get_Rand(int imax)
	{
		if(imax==0)
			return 0;
		
		// The integer Range excludes its upper bound, so the result spans 0..imax inclusive.
		int iRand = UnityEngine.Random.Range(0,imax+1);
		return iRand;
	}
}
