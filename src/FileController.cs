/*
 * Pools Unity prefab copies in a singleton, grouped first by a stage key (the stage number as
 * text) and then by resource path. Instantiate loads each path once per stage with Resources.Load.
 * When asked for a used copy, it hands back a free pooled entry; otherwise it clones a new entry
 * and adds it to the pool. UnUseObject frees an entry by matching its GameObject reference,
 * UnLoadObject removes and destroys one entry, and UnLoadAll empties a whole stage. Every lookup
 * adds an empty stage group when the key is unknown.
 */
using UnityEngine;
using System.Collections.Generic;

public class CStageObjectGroup
{
	/// <summary>
	/// Keyed by the resource path given to Instantiate; each value holds the loaded prefab and
	/// every copy made from it.
	/// </summary>
	public Dictionary<string , CObjectGroup>	m_hLoadObject	= new Dictionary<string, CObjectGroup>();
}

public class CObjectGroup
{
	public Object					m_hBaseObject;
	public List<CGameObject>		m_hGameObject	= new List<CGameObject>();
}

public class CGameObject
{
	public bool				m_bNew;
	public eLayerObjectType	m_eType;
	public GameObject		m_hObject;
	/// <summary>
	/// Instantiate with bUse true hands out only entries where this is false; UnUseObject sets it
	/// back to false.
	/// </summary>
	public bool				m_bUse;
}

/// <summary>
/// Both name the pool key (iStage) of cFileController. The game layers take and return their
/// pieces under the literal key 1, so the objects GlobalGameData loads must sit under 1 too.
/// </summary>
public enum eLoadType
{
	eLoadType_Resources = 1,
}

public enum eFileControllerType
{
	eFileControllerType_Object = 1,
}

public class cFileController
{
	/// <summary>
	/// The outer key is the stage number as a string, e.g. stage 1 is "1". FindObject takes that
	/// string directly, so callers must pass the same text.
	/// </summary>
	Dictionary< string , CStageObjectGroup>	m_hStageLoadObjectList = new Dictionary< string , CStageObjectGroup >();

    /// <summary>
    /// Created on the first GetInstance call and shared by all later callers.
    /// </summary>
    static cFileController m_hGameLoader = null;
    public static cFileController	GetInstance()
    {
        if (m_hGameLoader == null)
        {
			m_hGameLoader = new cFileController();
        }
        return m_hGameLoader;
    }
    //!< 프리팹 생성 함수.
    public CGameObject Instantiate(int iStage, string strObject , bool bUse)
    {
		CObjectGroup	hGroup;

		CStageObjectGroup	hStageGroup;
		if( !m_hStageLoadObjectList.ContainsKey( iStage.ToString()))
		{
			hStageGroup = new CStageObjectGroup();
			m_hStageLoadObjectList.Add( iStage.ToString(), hStageGroup );
		}
		else
		{
			hStageGroup = m_hStageLoadObjectList[ iStage.ToString() ];
		}

		//! 만드는 오브젝트.
		bool isValidKey = hStageGroup.m_hLoadObject.ContainsKey( strObject );
		// The first request for a path in a stage loads its prefab. Later requests reuse it, while
		// the same path under another stage loads again into that stage's group.
		if( isValidKey == false )
		{
			hGroup = new CObjectGroup();
			hGroup.m_hBaseObject = Resources.Load( strObject );
			hStageGroup.m_hLoadObject.Add( strObject , hGroup );
		}
		else
		{
			hGroup	= hStageGroup.m_hLoadObject[strObject];
		}
		int iTotalCount = hGroup.m_hGameObject.Count;
		// With bUse false no search runs, so a new free copy is always added.
		if( bUse == true )
		{
			//! 오너십이 없는 오브젝트를 찾는다.
			for (int i = 0; i < iTotalCount; i++)
			{
				CGameObject hObject = hGroup.m_hGameObject[i];
				// The first free entry in list order wins: with entries [used, free, free], index
				// 1 is returned.
				if (hObject.m_bUse == false)
				{
					hObject.m_bUse	= true;
					hObject.m_bNew	= false;
					//! 오브젝트가 파괴 됬으면 다시 만든다.
					if (hObject.m_hObject == null)
					{
						hObject.m_hObject = ( GameObject )Object.Instantiate(hGroup.m_hBaseObject);
						hObject.m_hObject.name.IndexOf("(Clone)");
						return hObject;
					}
					return hObject;
				}
			}
		}

		if( hGroup.m_hBaseObject == null )
		{
			Debug.Log("hObject.m_hBaseObject == null   Reloaded      " + strObject );
		}
		// 클론..
		CGameObject hReturnObject		= new CGameObject();
		hReturnObject.m_hObject			= ( GameObject )Object.Instantiate( hGroup.m_hBaseObject );
		hReturnObject.m_hObject.name.IndexOf("(Clone)");
		hReturnObject.m_bUse			= bUse;
		hGroup.m_hGameObject.Add( hReturnObject );
		// True only for a fresh clone; a reused entry gets false.
		hReturnObject.m_bNew			= true;
		
		return hReturnObject;
    }

	//!< Loads a free copy into the pool ahead of play; Instantiate(iStage, strObject, true) later hands it out.
	public CGameObject Instantiate(int iStage, string strObject)
	{
		return Instantiate(iStage, strObject, false);
	}





	/// <summary>
	/// Does a linear search over every copy of every path in the stage, comparing references, and
	/// returns null when none match.
	/// </summary>
	public CGameObject FindObject( string iStage , Object hObject )
    {
		CStageObjectGroup	hStageGroup;
		if( !m_hStageLoadObjectList.ContainsKey( iStage ) )
		{
			hStageGroup = new CStageObjectGroup();
			m_hStageLoadObjectList.Add( iStage, hStageGroup );
		}
		else
		{
			hStageGroup = m_hStageLoadObjectList[ iStage ];
		}

        //! Map과 비교를 수행 합니다.
        foreach ( var iter in hStageGroup.m_hLoadObject )
        {
			int iTotalCount = iter.Value.m_hGameObject.Count;
			for( int i = 0 ; i < iTotalCount ; i++ ) 
            {
				if (iter.Value.m_hGameObject[i].m_hObject == hObject)
				{
					return iter.Value.m_hGameObject[i];
				}
            }
        }
        return null;
    }
    public void UnUseObject( int iStage , Object hObject)
    {
        // Only marks the entry free; the GameObject stays alive in the pool.
        CGameObject hGameObject = FindObject(iStage.ToString() , hObject);
        if (hGameObject != null)
        {
            hGameObject.m_bUse = false;
        }
    }
	public void UnLoadObject( int iStage , Object hObject)
	{
		CStageObjectGroup	hStageGroup;
		if( !m_hStageLoadObjectList.ContainsKey( iStage.ToString() ) )
		{
			hStageGroup = new CStageObjectGroup();
			m_hStageLoadObjectList.Add( iStage.ToString(), hStageGroup );
		}
		else
		{
			hStageGroup = m_hStageLoadObjectList[ iStage.ToString() ];
		}

		//! Map과 비교를 수행 합니다.
		foreach ( var iter in hStageGroup.m_hLoadObject )
		{
			int iTotalCount = iter.Value.m_hGameObject.Count;
			for( int i = 0 ; i < iTotalCount ; i++ ) 
			{
				if (iter.Value.m_hGameObject[i].m_hObject == hObject)
				{
					CGameObject hGameObject = iter.Value.m_hGameObject[i];
					// Returning right after Remove keeps the loop from indexing past the list's
					// new, shorter length.
					iter.Value.m_hGameObject.Remove( hGameObject );

					Object.Destroy(hGameObject.m_hObject);

					return;
				}
			}
		}
	}
    public void UnLoadAll( int iStage)
    {
		CStageObjectGroup	hStageGroup;
		if( !m_hStageLoadObjectList.ContainsKey( iStage.ToString() ))
		{
			hStageGroup = new CStageObjectGroup();
			m_hStageLoadObjectList.Add( iStage.ToString(), hStageGroup );
		}
		else
		{
			hStageGroup = m_hStageLoadObjectList[ iStage.ToString() ];
		}

		//! Map과 비교를 수행 합니다.
		foreach ( var iter in hStageGroup.m_hLoadObject )
		{
			int iTotalCount = iter.Value.m_hGameObject.Count;
			for( int i = 0 ; i < iTotalCount ; i++ ) 
			{
				// Destroys every copy, then clears the list and the path map, so a later
				// Instantiate loads the prefab again.
				Object.Destroy(iter.Value.m_hGameObject[i].m_hObject);
			}
			iter.Value.m_hGameObject.Clear();
		}
		hStageGroup.m_hLoadObject.Clear();
    }
}
