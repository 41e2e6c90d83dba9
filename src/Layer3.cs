/*
 * Drives background layers 3 and 4, which share the Panel under Layer3Root. Each layer has one
 * root, Game3Level or Game4Level, carrying a Layer3Object or Layer4Object. Load3LevelData and
 * Load4LevelData fill that root with pooled objects from cFileController, shift each chunk 1200
 * units right of the last and cycle through the current stage's level lists. CheckNext3Active and
 * CheckNext4Active pick a random chunk to load, and Start preloads two layer-4 chunks. ClearLayer
 * hands layer-4 objects back to the pool parent, and the wind and night effects are toggled here.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

using ObscuredInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredInt;
using ObscuredFloat = CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat;
using ObscuredBool = CodeStage.AntiCheat.ObscuredTypes.ObscuredBool;

public class Layer3 : MonoBehaviour {

	GameObject m_oGameObject;

	/// <summary>
	/// Chunks loaded per layer so far; each chunk's x offset is this count times 1200.
	/// </summary>
	int m_i3Positioncount = 0;
	int m_i4Positioncount = 0;

	float m_fSpeed3 = 0;

	XmlTextReader reader;

	/// <summary>
	/// Level list used by the next layer-3 load; it wraps to 0 after the stage's last list.
	/// </summary>
	int m_iCurr3Level = 0;
	int m_iNext3Index = -1;

	GameObject m_oNext3Root;
	GameObject m_oBaseObject3;
	GameObject m_oBaseObject4;

	float m_fSpeed4 = 0;
	int m_iCurr4Level = 0;
	int m_iNext4Index = -1;

	GameObject m_oNext4Root;

	List< GameObject > m_LayerObjectList = new List< GameObject >();

	List<cActiveList> m_ActiveList3 = new List<cActiveList>();
	List<cActiveList> m_ActiveList4 = new List<cActiveList>();

	GameObject m_oEffectNight;

	GameObject m_WindEffect = null;
	GameObject m_FeverBg = null;

	public List<int> card = new List<int>();

	void Start () {
		GlobalGameData.GetInstance().m_oBaseObject4.SetActive( true );
		m_oBaseObject4 = GlobalGameData.GetInstance().m_oBaseObject4;
		// Kept inactive, so pooled objects parked under it do not show.
		m_oBaseObject4.SetActive( false );

		m_fSpeed3 = (float)GlobalGameData.GetInstance().m_fLayer3Speed;
		m_fSpeed4 = (float)GlobalGameData.GetInstance().m_fLayer4Speed;
		
		GameObject pTmp = GameObject.Find( "Layer3Root" );
		Transform[] ts = pTmp.gameObject.GetComponentsInChildren<Transform>();
		foreach(Transform target in ts)
		{
			if( target.name == "Panel" )
			{
				m_oGameObject = target.gameObject;
			}
			else if( target.name == "EffectNight" )
			{
				m_oEffectNight = target.gameObject;
			}
		}
		m_oBaseObject4.SetActive( false );


		// 1-based stage, used with -1 as a list index below.
		int v_iCurStage = (int)GlobalGameData.GetInstance().m_iCurStage;

		// The layer-3 root is set up idle: it loads and moves once CheckNext3Active is called.
		m_oNext3Root = GameObject.Find( "Game3Level" );
		Next3LevelInit( m_iCurr3Level, m_iNext3Index );

		m_oNext4Root = GameObject.Find( "Game4Level" );
		int iCount = GlobalGameData.GetInstance().m_LayerLevel4Data.m_LevelStageXmlList[v_iCurStage-1].m_LevelXmlList[m_iCurr4Level].m_LayerLevelData.Count;
		// Integer Range excludes its upper bound, so with 4 chunks the pick is 1 to 3 and chunk 0
		// is never preloaded.
		m_iNext4Index = UnityEngine.Random.Range( 1, iCount );
		Next4LevelInit( m_iCurr4Level, m_iNext4Index );//처음에 한번.
		// Each load advances m_iCurr4Level and m_i4Positioncount, so the two chunks come from
		// successive level lists at offsets 0 and 1200.
		for( int i = 0; i < 2; ++i )
		{
			Load4LevelData( m_iCurr4Level, m_iNext4Index );
			m_iNext4Index = UnityEngine.Random.Range( 1, iCount );
		}

		m_WindEffect = GameObject.Find( "WindEffect" );
		m_WindEffect.SetActive( false );

		m_FeverBg = GameObject.Find( "Fever_Bg" );
		m_FeverBg.SetActive( false );

		// The night effect stays active only for night stages.
		if( GlobalGameData.GetInstance().bNight == false )
		{
			m_oEffectNight.SetActive( false );
		}
	}
	
	public void ClearLayer()
	{
		// Activated first because GetComponentsInChildren skips inactive objects by default.
		m_oNext4Root.SetActive( true );
		if( m_oNext4Root.gameObject.transform.childCount > 0 )
		{
			Transform[] ts = m_oNext4Root.gameObject.GetComponentsInChildren<Transform>();
			foreach(Transform target in ts)
			{
				// GetComponentsInChildren also returns the root's own transform, which must stay
				// put.
				if( target.transform.name == "Game4Level" ) { continue; }
				
				target.transform.parent = m_oBaseObject4.transform;
				target.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );
				// Released with the same first argument, 1, that the loads pass to Instantiate.
				cFileController.GetInstance().UnUseObject( 1, target );
			}
		}
	}

	void OnDestroy()
	{
	}
	// Update is called once per frame
	void Update () {
	}

	private void Next3LevelInit( int iLevel, int iIndex )
	{
		// Parents the root under the Panel and resets it to the origin at unit scale on render
		// layer 18; the index arguments are not read.
		m_oNext3Root.transform.parent = m_oGameObject.transform;
		m_oNext3Root.AddComponent( "Layer3Object" );
		m_oNext3Root.layer = 18;
		m_oNext3Root.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );
		m_oNext3Root.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
		Vector3 vVector = m_oNext3Root.transform.localPosition;
		m_oNext3Root.transform.localPosition = vVector;
	}

	private void Next4LevelInit( int iLevel, int iIndex )
	{
		m_oNext4Root.transform.parent = m_oGameObject.transform;
		m_oNext4Root.AddComponent( "Layer4Object" );
		m_oNext4Root.layer = 18;
		m_oNext4Root.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );
		m_oNext4Root.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
		Vector3 vVector = m_oNext4Root.transform.localPosition;
		m_oNext4Root.transform.localPosition = vVector;
	}

	public void CheckNext3Active()
	{
		int iStageIndex = (int)GlobalGameData.GetInstance().m_iCurStage;
		cLayerStageBackXmlData pStageData = GlobalGameData.GetInstance().m_LayerLevel3Data.m_LevelStageXmlList[iStageIndex-1];
		cLayerBackXmlData pLevelData = pStageData.m_LevelXmlList[m_iCurr3Level];
		int iCount = pLevelData.m_LayerLevelData.Count;
		// Any chunk, 0 to iCount - 1, of the current level list can be picked here.
		m_iNext3Index = UnityEngine.Random.Range( 0, iCount );
		Load3LevelData( m_iCurr3Level, m_iNext3Index );
	}
	public void CheckNext4Active()
	{
		int iStageIndex = (int)GlobalGameData.GetInstance().m_iCurStage;
		cLayerStageBackXmlData pStageData = GlobalGameData.GetInstance().m_LayerLevel4Data.m_LevelStageXmlList[iStageIndex-1];
		cLayerBackXmlData pLevelData = pStageData.m_LevelXmlList[m_iCurr4Level];
		int iCount = pLevelData.m_LayerLevelData.Count;
		m_iNext4Index = UnityEngine.Random.Range( 0, iCount );
		Load4LevelData( m_iCurr4Level, m_iNext4Index );
	}



	private void CheckObjectLife() 
	{
		if(m_oNext4Root != null ) 
		{
			float fTmp = m_oNext4Root.transform.localPosition.x;

			for( int i = m_ActiveList4.Count - 1; i >= 0; --i )
			{
				cActiveList pList = m_ActiveList4[i];
				// A chunk is released once the root has moved 1600 or more units left of its
				// start: a root at -2000 with a start of -300 gives -1700.
				if( fTmp - pList.m_fStartPosition <= -1600.0f )
				{
					for( int j = 0; j < pList.m_ActiveObject.Count; ++j )
					{
						Vector3 vVector = pList.m_ActiveObject[j].m_hObject.transform.localPosition;
						// Moved to y 1000 before release so it does not stay in view.
						vVector.y = 1000;
						pList.m_ActiveObject[j].m_hObject.transform.localPosition = vVector;
						cFileController.GetInstance().UnUseObject( 1, pList.m_ActiveObject[j].m_hObject );
					}
					pList.m_ActiveObject.Clear();
					pList.m_ActiveObject = null;
					m_ActiveList4.Remove( pList );
					pList = null;
				}
			}
		}
	}

	private void Load3LevelData( int iLevel, int iIndex )
	{
		Vector3 vPos, vScale;
		cActiveList cA = new cActiveList();

		int iStageIndex = (int)GlobalGameData.GetInstance().m_iCurStage;

		cLayerStageBackXmlData pStageData = GlobalGameData.GetInstance().m_LayerLevel3Data.m_LevelStageXmlList[iStageIndex-1];
		cLayerBackXmlData pLevelData = pStageData.m_LevelXmlList[iLevel];
		cLevelXmlData pXmlData = pLevelData.m_LayerLevelData[iIndex] ;

		for( int j = 0; j < pXmlData.m_LevelObjectData.Count; ++j )
		{
			stLevelObjectData oStageData = pXmlData.m_LevelObjectData[j];
			String sObejctName = pXmlData.m_LevelObjectData[j].m_sName;
			vPos = pXmlData.m_LevelObjectData[j].m_vPos;
			vScale = pXmlData.m_LevelObjectData[j].m_vScale;

			CGameObject pObject = cFileController.GetInstance().Instantiate( 1, "LevelData/" + pXmlData.m_LevelObjectData[j].m_sPath + "/" + pXmlData.m_LevelObjectData[j].m_sName, true );
			// A null result skips that piece and leaves the rest of the chunk loading.
			if( pObject == null ) { continue; }

			if( pObject.m_bNew == true ) 
			{
				pObject.m_bNew = false;
				pObject.m_hObject.transform.parent = m_oNext3Root.transform;
				pObject.m_hObject.name = sObejctName;
				// A piece at x 150 in chunk 2 lands at 150 + 2 * 1200 = 2550.
				vPos.x = vPos.x + (m_i3Positioncount * 1200);
				pObject.m_hObject.transform.localPosition = vPos;
				pObject.m_hObject.transform.localScale = vScale;
				pObject.m_hObject.layer = 18;
				pObject.m_hObject.SetActive( true );
			}
			else
			{
				vPos.x = vPos.x + (m_i3Positioncount * 1200);
				// A reused piece still parked under the pool parent is re-parented and rescaled;
				// otherwise it keeps its parent and scale and is only shown and moved.
				if( pObject.m_hObject.transform.parent.name == "BaseObject3" ) 
				{
					pObject.m_hObject.transform.parent = m_oNext3Root.transform;
					pObject.m_hObject.transform.localPosition = vPos;
					pObject.m_hObject.transform.localScale = vScale;
					pObject.m_hObject.layer = 18;
					pObject.m_hObject.SetActive( true );
				}
				else
				{
					pObject.m_hObject.SetActive( true );
					pObject.m_hObject.transform.localPosition = vPos;
					pObject.m_hObject.layer = 18;
				}
			}
		}

		Layer3Object pLayerObject = m_oNext3Root.GetComponent( "Layer3Object" ) as Layer3Object;
		pLayerObject.iStartPos = m_i3Positioncount;
		m_iCurr3Level++;
		int iMax = GlobalGameData.GetInstance().m_LayerLevel3Data.m_LevelStageXmlList[iStageIndex-1].m_LevelXmlList.Count;
		// Wraps the level cycle: with 3 lists, level 2 is followed by level 0.
		if( m_iCurr3Level >= iMax )
		{
			m_iCurr3Level = 0;
		}
		pLayerObject.m_bStart = true;
		m_i3Positioncount++;
	}

	private void Load4LevelData( int iLevel, int iIndex )
	{
		Vector3 vPos, vScale;
		cActiveList cA = new cActiveList();
		
		int iStageIndex = (int)GlobalGameData.GetInstance().m_iCurStage;
		
		cLayerStageBackXmlData pStageData = GlobalGameData.GetInstance().m_LayerLevel4Data.m_LevelStageXmlList[iStageIndex-1];
		cLayerBackXmlData pLevelData = pStageData.m_LevelXmlList[iLevel];
		cLevelXmlData pXmlData = pLevelData.m_LayerLevelData[iIndex] ;
		
		for( int j = 0; j < pXmlData.m_LevelObjectData.Count; ++j )
		{
			stLevelObjectData oStageData = pXmlData.m_LevelObjectData[j];
			String sObejctName = pXmlData.m_LevelObjectData[j].m_sName;
			vPos = pXmlData.m_LevelObjectData[j].m_vPos;
			vScale = pXmlData.m_LevelObjectData[j].m_vScale;
			
			CGameObject pObject = cFileController.GetInstance().Instantiate( 1, "LevelData/" + pXmlData.m_LevelObjectData[j].m_sPath + "/" + pXmlData.m_LevelObjectData[j].m_sName, true );
			if( pObject == null ) { continue; }
			
			if( pObject.m_bNew == true ) 
			{
				pObject.m_bNew = false;
				pObject.m_hObject.transform.parent = m_oNext4Root.transform;
				pObject.m_hObject.name = sObejctName;
				vPos.x = vPos.x + (m_i4Positioncount * 1200);
				pObject.m_hObject.transform.localPosition = vPos;
				pObject.m_hObject.transform.localScale = vScale;
				pObject.m_hObject.layer = 18;
				pObject.m_hObject.SetActive( true );
			}
			else
			{
				vPos.x = vPos.x + (m_i4Positioncount * 1200);
				// Same placement rules as Load3LevelData, checking the layer-4 pool parent's name.
				if( pObject.m_hObject.transform.parent.name == "BaseObject4" ) 
				{
					pObject.m_hObject.transform.parent = m_oNext4Root.transform;
					pObject.m_hObject.transform.localPosition = vPos;
					pObject.m_hObject.transform.localScale = vScale;
					pObject.m_hObject.layer = 18;
					pObject.m_hObject.SetActive( true );
				}
				else
				{
					pObject.m_hObject.SetActive( true );
					pObject.m_hObject.transform.localPosition = vPos;
					pObject.m_hObject.layer = 18;
				}
			}
		}

		Layer4Object pLayerObject = m_oNext4Root.GetComponent( "Layer4Object" ) as Layer4Object;
		pLayerObject.iStartPos = m_i4Positioncount;
		m_iCurr4Level++;
		int iMax = GlobalGameData.GetInstance().m_LayerLevel4Data.m_LevelStageXmlList[iStageIndex-1].m_LevelXmlList.Count;
		if( m_iCurr4Level >= iMax )
		{
			m_iCurr4Level = 0;
		}
		pLayerObject.m_bStart = true;
		m_i4Positioncount++;
	}

	public void ChangeStage()
	{
		Layer4Object pLayerObject = m_oNext4Root.GetComponent( "Layer4Object" ) as Layer4Object;
		pLayerObject.ChangeStage();
		// The new chunk is read from whatever m_iCurStage holds at this point.
		CheckNext4Active();
	}

	public void SetFeverTime()
	{
		m_WindEffect.SetActive( true );
	}

	public void ResetFeverTime()
	{
		m_WindEffect.SetActive( false );
	}

	public void DecreaseSpeed( float perspeed )
	{
		Layer4Object pLayerObject = m_oNext4Root.GetComponent( "Layer4Object" ) as Layer4Object;
		// Passes perspeed straight to the layer-4 scroller; layer 3 is left as it is.
		pLayerObject.DecreaseSpeed( perspeed );
	}
}
