/*
 * Runs the back-most background layer. Start caches the GameLevel prefab in GlobalGameData, finds
 * the Panel under Layer1Root and collects five stage backdrops; a backdrop is shown at local
 * (0,0,0) and parked at y 700. EventChangeStage jumps to a given stage and ChangeStage steps
 * through the five in a loop, sharing m_iStageCount. CheckObjectLife and LoadLevelData recycle
 * level roots kept in GlobalGameData's shared list, spacing them 1200 units apart with
 * m_iPositioncount.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

using ObscuredInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredInt;
using ObscuredFloat = CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat;
using ObscuredBool = CodeStage.AntiCheat.ObscuredTypes.ObscuredBool;

public class Layer1 : MonoBehaviour {

	private float	m_fRandTime;

	GameObject m_oGameObject;
	float m_fSpeed = 0;
	/// <summary>
	/// Number of level roots placed: LoadLevelData adds one and CheckObjectLife takes one off, and
	/// it sets each new root's x offset.
	/// </summary>
	int m_iPositioncount = 0;
	/// <summary>
	/// 0-based index into m_StageBackList of the backdrop now shown.
	/// </summary>
	int m_iStageCount = 0;

	XmlTextReader reader;


	List< GameObject > m_LayerObjectList = new List< GameObject >();
	/// <summary>
	/// Five backdrops in stage order; slot 0 is the sky.
	/// </summary>
	List< GameObject > m_StageBackList = new List< GameObject >();

	// Use this for initialization
	void Start () {

		// Stored globally; Layer2.LoadLevelData loads the same prefab only when this field is
		// still null.
		GlobalGameData.GetInstance().m_LevelRoot = Resources.Load( "Prefabs/GameLevel" ) as GameObject;

		m_fSpeed = (float)GlobalGameData.GetInstance().m_fLayer5Speed;

		// Level roots made by LoadLevelData go under the layer's Panel, as in the other layers.
		Transform[] ts = GameObject.Find( "Layer1Root" ).GetComponentsInChildren<Transform>();
		foreach(Transform target in ts)
		{
			if( target.name == "Panel" ) { m_oGameObject = target.gameObject; }
		}

		// EventChangeStage fills the list the same way if it runs before Start, so this guard
		// keeps the five entries from being added twice.
		if( m_StageBackList.Count == 0 )
		{
			m_StageBackList.Add( GameObject.Find( "layer1_Sky" ) );
			m_StageBackList.Add( GameObject.Find( "layer1_Village" ) );
			m_StageBackList.Add( GameObject.Find( "layer1_Forest" ) );
			m_StageBackList.Add( GameObject.Find( "layer1_Village_Night" ) );
			m_StageBackList.Add( GameObject.Find( "layer1_Halloween" ) );
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// iStage is 1-based here (1..5), unlike ChangeStage, which keeps m_iStageCount as a 0-based
	/// index. After this call m_iStageCount holds iStage - 1, the 0-based slot just shown, which
	/// ChangeStage then hides before advancing.
	/// </summary>
	public void EventChangeStage( int iStage )
	{
		if( m_StageBackList.Count == 0 )
		{
			m_StageBackList.Add( GameObject.Find( "layer1_Sky" ) );
			m_StageBackList.Add( GameObject.Find( "layer1_Village" ) );
			m_StageBackList.Add( GameObject.Find( "layer1_Forest" ) );
			m_StageBackList.Add( GameObject.Find( "layer1_Village_Night" ) );
			m_StageBackList.Add( GameObject.Find( "layer1_Halloween" ) );
		}
		// Slot 0 is parked before the target is shown, so with iStage 1 the next line puts it
		// straight back; with iStage 3 the forest backdrop is shown and m_iStageCount becomes 2.
		m_StageBackList[0].transform.localPosition = new Vector3( 0.0f, 700.0f, 0.0f );
		m_StageBackList[iStage-1].transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );
		m_iStageCount = iStage - 1;
	}

	public void ChangeStage( int iStage )
	{
		// -1 shows slot 0 without parking the current backdrop or changing m_iStageCount.
		if( iStage == -1 )
		{
			m_StageBackList[0].transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );
		}
		else
		{
			m_StageBackList[m_iStageCount].transform.localPosition = new Vector3( 0.0f, 700.0f, 0.0f );
			m_iStageCount++;

			// Wraps after the last backdrop: from 4 the count reaches 5 and resets to 0, so the
			// sky is shown again.
			if( m_iStageCount >= 5 )
			{
				m_iStageCount = 0;
			}
			m_StageBackList[m_iStageCount].transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );
		}
	}

	private void CheckObjectLife() 
	{
		// Walks backwards so removing entry i does not shift entries still to be visited.
		for( int i = GlobalGameData.GetInstance().m_LayerObjectList.Count - 1; i >= 0; --i )
		{
			GameObject pLevelRoot = GlobalGameData.GetInstance().m_LayerObjectList[i];
			GameLayerObject pObject = pLevelRoot.GetComponent( "GameLayerObject" ) as GameLayerObject;
			if( pObject.m_bLifeOver == true ) 
			{
				GlobalGameData.GetInstance().m_LayerObjectList.Remove( pLevelRoot );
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
				pObject = null;

				// Integer Range excludes its upper bound, so iRand is 1 to 4.
				int iRand = UnityEngine.Random.Range( 1, 5 );
				string name = "Scene1_" + iRand;
				GlobalGameData.GetInstance().m_LevelXmlData.Remove( GlobalGameData.GetInstance().m_LevelXmlData[i] );
				// Decremented first so the replacement reuses the freed slot: with three roots the
				// count drops to 2, LoadLevelData reads m_LevelXmlData[2], places the root at
				// Screen.width + 2400 and raises the count back to 3.
				m_iPositioncount--;
				LoadLevelXml( name, iRand);
				LoadLevelData( m_iPositioncount );
			}
		}
	}

	void LoadLevelXml( string name, int irand )
	{
	}

	private void LoadLevelData( int iIndex )
	{
		GameObject pLevelRoot = Instantiate( GlobalGameData.GetInstance().m_LevelRoot ) as GameObject;
		pLevelRoot.transform.parent = m_oGameObject.transform;
		pLevelRoot.AddComponent( "GameLayerObject" );
		 
		pLevelRoot.name = "GameLevel_" + this.name;
		pLevelRoot.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );
		pLevelRoot.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
		 
		Vector3 vVector = pLevelRoot.transform.localPosition;
		// With a screen 1280 wide and two roots already placed, x is 1280 + 2 * 1200 = 3680.
		vVector.x = Screen.width + m_iPositioncount * 1200;
		pLevelRoot.transform.localPosition = vVector;

		GameObject pBaseObject = null;
		Transform[] ts = pLevelRoot.gameObject.GetComponentsInChildren<Transform>();
		foreach( Transform pChild in ts )
		{
			if( pChild.name == "Object" )
			{
				pBaseObject = pChild.gameObject;
			}
		}
		
		cLevelXmlData pXmlData = GlobalGameData.GetInstance().m_LevelXmlData[iIndex] ;
		for( int j = 0; j < pXmlData.m_LevelObjectData.Count; ++j )
		{
			String sObejctName = pXmlData.m_LevelObjectData[j].m_sName;
		}

		GameLayerObject pLayerObject = pLevelRoot.GetComponent( "GameLayerObject" ) as GameLayerObject;
		// Stored 1-based here, one more than the slot used for the x offset.
		pLayerObject.iStartPos = m_iPositioncount+1;
		GlobalGameData.GetInstance().m_LayerObjectList.Add( pLevelRoot );
		m_iPositioncount++;
	}
}
