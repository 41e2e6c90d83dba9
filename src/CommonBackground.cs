/*
 * Keeps one shared background object on the layer of the most recently enabled window. Each
 * enabled instance pushes its layer onto the static list. Disabling pops the last entry and moves
 * the background to the entry below it, or hides the background when one entry was left.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommonBackground : MonoBehaviour
{
	bool	isApplicationQuitting	= false;
	bool	isStart					= false;
	
	Transform	hTransform	= null;

	public	static List<int>	m_hBackLayerList	= new List<int>();

	void Awake()
	{
		hTransform	= transform;
		isStart		= true;
	}

	void OnEnable()
	{
		ShowWindowBG( true );
	}

	void OnApplicationQuit()
	{
		isApplicationQuitting	= true;
	}

	void OnDisable()
	{
		if(hTransform == null)
		{
			return;
		}

		if(!isStart)	
		{
			return;
		}

		// No pop happens before Awake has run or once the application is quitting.
		if(isApplicationQuitting)
		{
			return;
		}

		if(SceneManager.GetInstance()					== null		||
		   SceneManager.GetInstance().CommonBg	== null)
		{
			return;
		}

		ShowWindowBG( false );
	}


	void ShowWindowBG( bool bNew )
	{
		if(SceneManager.GetInstance()				== null		||
		   SceneManager.GetInstance().CommonBg	== null		||
		   this																== null		||
		   this.gameObject													== null)
		{
			return;
		}
		
		int iLayer = this.gameObject.layer;
		
		int iCnt = m_hBackLayerList.Count;
		
		if(bNew)
		{
			m_hBackLayerList.Add( iLayer );
		}
		// 제거 
		else
		{
			if(iCnt < 2)
			{
				SceneManager.GetInstance().CommonBg.SetActive( false );
				m_hBackLayerList.RemoveAt( iCnt-1 );
				return;
			}
			else
			{
				// For example, with the list [5, 8], disabling gives layer 5 and leaves [5]. The
				// last entry is popped whichever window is disabled.
				iLayer	= m_hBackLayerList[iCnt-2];
				m_hBackLayerList.RemoveAt( iCnt-1 );
			}
		}
		
		SceneManager.GetInstance().CommonBg.SetActive(true);
		
		SceneManager.GetInstance().CommonBg.layer = iLayer;
		SceneManager.GetInstance().CommonBg.GetComponent<CommonBackgroundUI>().Background.layer = iLayer;
		
		iCnt = m_hBackLayerList.Count;

	}


}
