/*
 * Runs the second background layer. Start collects five stage backdrops, shows the first and
 * attaches a Layer2Object to it, so only the shown backdrop scrolls, and ChangeStage moves that
 * scroller along the loop. LoadLevelXml reads level chunks from XML resources into
 * GlobalGameData's layer-2 data, and LoadLevelData builds a chunk on render layer 17, 1200 units
 * right of the previous one. CheckBirdPos zooms the camera and shifts the panel with the bird's
 * height, and MapShuffle builds a random order of indices.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Globalization;
using UnityEngine;

using ObscuredInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredInt;
using ObscuredFloat = CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat;
using ObscuredBool = CodeStage.AntiCheat.ObscuredTypes.ObscuredBool;

public class Layer2 : MonoBehaviour {

	GameObject m_oGameObject;
	float m_fSpeed = 0;
	int m_iPositioncount = 0;

	XmlTextReader reader;

	GameObject[] m_LayerBaseObject;
	List< GameObject > m_LayerObjectList = new List< GameObject >();
	List< GameObject > m_StageBackList = new List< GameObject >();

	int itmp = 0;

	/// <summary>
	/// Filled by MapShuffle with a permutation of 0 to imax - 1.
	/// </summary>
	int[] m_iCardList;
	/// <summary>
	/// Scratch deck for MapShuffle, left empty after each call.
	/// </summary>
	public List<int> card = new List<int>();
	GameObject m_oCamera;

	int m_iStageCount = 0;

	// Use this for initialization
	void Start () {
		m_fSpeed = (float)GlobalGameData.GetInstance().m_fLayer2Speed;
		
		m_StageBackList.Add( GameObject.Find( "layer2_1_Sky" ) );
		m_StageBackList.Add( GameObject.Find( "layer2_1_Village" ) );
		m_StageBackList.Add( GameObject.Find( "layer2_1_Forest" ) );
		m_StageBackList.Add( GameObject.Find( "layer2_1_Village_Night" ) );
		m_StageBackList.Add( GameObject.Find( "layer2_1_Halloween" ) );

		m_StageBackList[0].transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );
		// Backdrops without a Layer2Object stay still.
		m_StageBackList[0].AddComponent<Layer2Object>();
	}

	void OnDestroy()
	{
	}
	// Update is called once per frame
	void Update () {
	}

	public void ChangeStage()
	{
		m_StageBackList[m_iStageCount].transform.localPosition = new Vector3( 0.0f, 700.0f, 0.0f );
		// Removing the scroller stops the outgoing backdrop; the incoming one gets a fresh
		// Layer2Object whose Start captures the origin it was just moved to.
		Destroy( m_StageBackList[m_iStageCount].GetComponent<Layer2Object>() );

		m_iStageCount++;
		if( m_iStageCount >= 5 )
		{
			m_iStageCount = 0;
		}

		m_StageBackList[m_iStageCount].transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );
		m_StageBackList[m_iStageCount].AddComponent<Layer2Object>();
	}

	private void CheckBirdPos()
	{
		Vector3 vPos = GlobalGameData.GetInstance().vBirdPos;

		if( vPos.y >= 0 && vPos.y <= 330 ) 
		{

			// Heights 0 to 330 map linearly: y 165 gives 0.5, so the orthographic size is 1.25 and
			// the panel sits at y -62.5.
			float fPosPer = vPos.y / 330.0f;

			float fSize = 1 + (fPosPer*0.5f);
			m_oCamera.camera.orthographicSize = fSize;

			Vector3 vChange = m_oGameObject.transform.localPosition;
			vChange.y =  -125.0f * fPosPer;
			m_oGameObject.transform.localPosition = vChange;
		}
		else if( vPos.y < 0 )
		{
			// Below 0 the size is capped at 1 and the panel's y is raised to at most 0, the values
			// at height 0.
			if( m_oCamera.camera.orthographicSize > 1.0f )
			{
				m_oCamera.camera.orthographicSize = 1;
			}
			Vector3 vChange = m_oGameObject.transform.localPosition;
			if( vChange.y < 0 )
			{
				vChange.y = 0;
				m_oGameObject.transform.localPosition = vChange;
			}
		}
		else if( vPos.y > 330 )
		{
			// Above 330 the size is raised to at least 1.5 and the panel's y lowered to at most
			// -125, the values at height 330.
			if( m_oCamera.camera.orthographicSize < 1.5f )
			{
				m_oCamera.camera.orthographicSize = 1.5f;
			}
			Vector3 vChange = m_oGameObject.transform.localPosition;
			if( vChange.y > -125.0f )
			{
				vChange.y = -125.0f;
				m_oGameObject.transform.localPosition = vChange;
			}
		}
	}

	private void CheckObjectLife() 
	{
		// Walks backwards so Remove does not shift unvisited entries.
		for( int i = m_LayerObjectList.Count - 1; i >= 0; --i )
		{
			GameObject pLevelRoot = m_LayerObjectList[i];
			Layer2Object pObject = pLevelRoot.GetComponent( "Layer2Object" ) as Layer2Object;
			if( pObject.m_bLifeOver == true ) {
				m_LayerObjectList.Remove( pLevelRoot );
				Transform[] ts = pLevelRoot.GetComponentsInChildren<Transform>();
				foreach(Transform target in ts)
				{
					for(int j = target.transform.childCount, k=0; k<j ; ++k) 
					{
						Transform destroyObj = target.GetChild(k);
						destroyObj = null;
					}
				}
				
				Destroy( pLevelRoot );
				pLevelRoot = null;
			}
			pObject = null;
		}
	}

	void LoadLevelXml( string name, int irand )
	{
		TextAsset asset = (TextAsset)Resources.Load("LevelData/" + name);
		TextReader tr = new StringReader(asset.text);
		reader = new XmlTextReader(tr);
		// With no resolver, external DTDs and entities are not fetched; whitespace-only nodes are
		// dropped next.
		reader.XmlResolver = null;
		reader.WhitespaceHandling = WhitespaceHandling.None;
		XmlDocument doc = new XmlDocument();
		doc.Load(reader);
		XmlElement root = doc.DocumentElement;// ドキュメントのrootを撮ってくる
		// A document with no root element adds nothing to the layer data.
		if (root == null)
		{
			return;
		}
		cLevelXmlData pLevelXmlData = new cLevelXmlData();
		
		XmlNodeList nodeList = root.ChildNodes;
		foreach (XmlNode xn in nodeList)
		{
			switch (xn.Name)
			{
			// Only Object children are read; each needs Name and the six position and scale
			// elements, since a missing one gives a null indexer result.
			case "Object":
			{
				stLevelObjectData stObjectData = new stLevelObjectData();
				stObjectData.m_sName = xn["Name"].InnerText;
				// Keeps the irand passed in, not a position in the list.
				stObjectData.m_iIndex = irand;
				// float.Parse uses the invariant culture, so values like "1.5" read the same on a
				// device whose culture uses a decimal comma.
				stObjectData.m_vPos.x = float.Parse(xn["XPosition"].InnerText, CultureInfo.InvariantCulture);
				stObjectData.m_vPos.y = float.Parse(xn["YPosition"].InnerText, CultureInfo.InvariantCulture);
				stObjectData.m_vPos.z = float.Parse(xn["ZPosition"].InnerText, CultureInfo.InvariantCulture);
				stObjectData.m_vScale.x = float.Parse(xn["XScale"].InnerText, CultureInfo.InvariantCulture);
				stObjectData.m_vScale.y = float.Parse(xn["YScale"].InnerText, CultureInfo.InvariantCulture);
				stObjectData.m_vScale.z = float.Parse(xn["ZScale"].InnerText, CultureInfo.InvariantCulture);
				
				pLevelXmlData.m_LevelObjectData.Add( stObjectData );
			}
				break;
			}
		}

		GlobalGameData.GetInstance().m_LayerLevel2Data.m_LayerLevelXmlData.Add( pLevelXmlData );
	}

	private void LoadLevelData( int iIndex )
	{
		// Loads the prefab only if Layer1 has not stored it already.
		if( GlobalGameData.GetInstance().m_LevelRoot == null )
		{
			GlobalGameData.GetInstance().m_LevelRoot = Resources.Load( "Prefabs/GameLevel" ) as GameObject;
		}
		
		GameObject pLevelRoot = Instantiate( GlobalGameData.GetInstance().m_LevelRoot ) as GameObject;
		pLevelRoot.transform.parent = m_oGameObject.transform;
		pLevelRoot.AddComponent( "Layer2Object" );
		 
		pLevelRoot.name = "GameLevel_" + this.name;
		pLevelRoot.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );
		pLevelRoot.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
		 
		Vector3 vVector = pLevelRoot.transform.localPosition;
		// With a screen 1280 wide and one chunk placed, x is 1280 + 1200 = 2480.
		vVector.x = Screen.width + m_iPositioncount * 1200;
		pLevelRoot.transform.localPosition = vVector;
		pLevelRoot.layer = 17;
		
		GameObject pBaseObject = null;
		Transform[] ts = pLevelRoot.gameObject.GetComponentsInChildren<Transform>();
		foreach( Transform pChild in ts )
		{
			if( pChild.name == "Object" )
			{
				pBaseObject = pChild.gameObject;
				// Takes the first child named Object as the parent for spawned pieces.
				break;
			}
		}

		int iStageIndex = (int)GlobalGameData.GetInstance().m_iCurStage;

		// m_iCurStage is 1-based, hence the -1; only level list 0 is used, and iIndex picks the
		// chunk within it.
		cLevelXmlData pXmlData = GlobalGameData.GetInstance().m_LayerLevel2Data.m_LevelStageXmlList[iStageIndex-1].m_LevelXmlList[0].m_LayerLevelData[iIndex];

		for( int j = 0; j < pXmlData.m_LevelObjectData.Count; ++j )
		{
			String sObejctName = pXmlData.m_LevelObjectData[j].m_sName;
			Vector3 vPos =  pXmlData.m_LevelObjectData[j].m_vPos;
			Vector3 vSclae = pXmlData.m_LevelObjectData[j].m_vScale;
			
			// Each piece is a fresh instance of the named prefab, put under Object with the XML
			// position and scale.
			GameObject pObject = Instantiate( GlobalGameData.GetInstance().GetGameObject( sObejctName ) ) as GameObject;
			
			pObject.transform.parent = pBaseObject.transform;
			pObject.name = sObejctName;
			pObject.transform.localPosition = vPos;
			pObject.transform.localScale = vSclae;
			pObject.layer = 17;
		}

		Layer2Object pLayerObject = pLevelRoot.GetComponent( "Layer2Object" ) as Layer2Object;
		// Stored 0-based here, unlike Layer1, which adds one.
		pLayerObject.iStartPos = m_iPositioncount;
		GlobalGameData.GetInstance().m_LayerLevel2Data.m_LayerObjectList.Add( pLevelRoot );
		m_oGameObject.layer = 17;
		m_iPositioncount++;
	}

	public void MapShuffle( int imax )
	{
		m_iCardList = new int[imax];
		
		for( int i = 0; i < imax; ++i )
		{
			card.Add( i );
		}
		
		// Draws without replacement: with imax 3 the deck is 0,1,2; drawing index 1 yields 1 and
		// leaves 0,2, and so on until the deck is empty.
		for( int i = 0; i < imax; ++i )
		{
			// Passes Count as an exclusive bound, so every remaining card can be drawn; once one
			// card is left, get_Rand returns 0 and takes it.
			itmp = get_Rand( card.Count );
			m_iCardList[i] = card[itmp];
			card.Remove( card[itmp] );
		}
		card.Clear();
	}
	
	int get_Rand(int imax)
	{
		int iRand = 0;
		// Random.Range(0, 0) would also return 0; the early return just makes the zero-bound case
		// explicit.
		if( imax == 0 ) return iRand;
		
		iRand = UnityEngine.Random.Range( 0, imax );
		
		return iRand;
	}
}
