/*
 * Streams level patterns of pooled objects onto a scrolling root in 1200-unit slots, and hands
 * them back to the pool once they have scrolled far enough. Start finds the scene objects, sets up
 * the "GameLevel" root and places the first pattern; later patterns come from CheckNextActive,
 * which reads normal stage data or, while the global fever flag is set, places a fever pattern and
 * starts a coroutine that adds two more objects every 0.02 s. Each placement is recorded as a
 * cActiveList group together with the root's x at that time, and CheckObjectLife, run every
 * Update, releases a group through cFileController.UnUseObject once the root has moved 1600 units
 * left of that x. m_iPositioncount is shared by all loaders: every object's x is offset by it
 * times 1200, and it advances once per completed pattern. SetChangeItem fills an object's mesh
 * bounds with a grid of replacement items, and SetFeverTime switches placement to the fever path.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

public class GameLayer2 : MonoBehaviour {

	/// <summary>
	/// Child named "Panel" under "GameLayer"; NextLevelInit parents the level root to it.
	/// </summary>
	private GameObject m_oGameObject;
	private float m_fSpeed;

	private XmlTextReader reader = null;

	/// <summary>
	/// Slot counter: objects are shifted right by this times 1200, and the value is also handed to
	/// GameLayerObject.iStartPos.
	/// </summary>
	private int m_iPositioncount;
	GameObject[] m_LayerBaseObject;
	private List<GameObject> m_LayerObjectList = new List<GameObject>();

	public List<int>	card=new List<int>();
	int itmp;
	private int[] m_iCardList = null;


	private GameObject m_oCamera;

	private int m_iCurrLevel;

	/// <summary>
	/// Pattern index for the next normal load, rolled in Start and again in CheckNextActive.
	/// </summary>
	private int m_iNextIndex = -1;

	/// <summary>
	/// The "GameLevel" object; every placed object is parented to it, and its local x is the scroll
	/// position that CheckObjectLife compares against.
	/// </summary>
	GameObject m_oNextRoot;

	/// <summary>
	/// One entry per placed pattern or fever group, holding its pooled objects and the root x at
	/// the time the entry was made.
	/// </summary>
	List<cActiveList>	m_ActiveList = new List<cActiveList>();

	/// <summary>
	/// Shared base object from GlobalGameData; ClearLayer moves the root's active objects back
	/// under it.
	/// </summary>
	GameObject	m_oBaseObject;

	/// <summary>
	/// Fever pattern being streamed and the index of the next object to take from it.
	/// </summary>
	int m_iFeverCurIndex;
	int m_iFeverCurCount;

	/// <summary>
	/// Fever group that currently receives streamed objects.
	/// </summary>
	cActiveList m_FeverActive;
	
	void Awake() {
	}
	
	void Start () {
		
		GlobalGameData.GetInstance().m_oBaseObject.SetActive(true);
		m_oBaseObject = GlobalGameData.GetInstance().m_oBaseObject;
		m_oBaseObject.SetActive(false);
		
		m_fSpeed = (float)GlobalGameData.GetInstance().m_fLayer5Speed;
		
		GameObject oGameObject = GameObject.Find("GameLayer");
		// GetComponentsInChildren includes the GameLayer transform itself and only active
		// children; if several children share a name, the last one found is kept.
		Transform[] transform = oGameObject.gameObject.GetComponentsInChildren<Transform>();
		

		foreach(Transform tran in transform)
		{
			if(tran.name == "Panel")
			{
				m_oGameObject = tran.gameObject;
			}
			else if(tran.name == "Camera")
			{
				m_oCamera = tran.gameObject;
			}

		}

		
		// Must be found before NextLevelInit, which reparents it under the Panel.
		m_oNextRoot = GameObject.Find("GameLevel");


		m_oBaseObject.SetActive(false);

		

		cLayerBackXmlData leveldata;
		cLayerStageBackXmlData backstagedata = null;

		// The pattern count for the first pick comes from stage entry 0, while LoadLevelData reads
		// stage m_iCurStage-1.
		backstagedata = GlobalGameData.GetInstance().m_LayerLevel5Data.m_LevelStageXmlList[0];

		leveldata = backstagedata.m_LevelXmlList[m_iCurrLevel];
		
		int imax = leveldata.m_LayerLevelData.Count;
		
		// Integer Random.Range excludes its max and this call starts at 1, so with 4 patterns it
		// yields 1, 2 or 3.
		m_iNextIndex = UnityEngine.Random.Range(1, imax);


		// The root must be set up and carry its GameLayerObject before LoadLevelData, which
		// fetches that component.
		NextLevelInit(m_iCurrLevel, m_iNextIndex);
		

		// Runs once: it loads the first pattern into slot 0 and rolls a fresh index, which
		// CheckNextActive overwrites before the next load.
		for(int i = 0;i < 1;i++)
		{
			LoadLevelData(m_iCurrLevel, m_iNextIndex);
			m_iNextIndex = UnityEngine.Random.Range(1, imax);
		}
	}

	/// <summary>
	/// Moves the root's objects back under the base object. The root is activated first because
	/// GetComponentsInChildren without includeInactive skips inactive objects.
	/// </summary>
	public void ClearLayer()
	{
		m_oNextRoot.SetActive(true);
		if(m_oNextRoot.gameObject.transform.childCount > 0)
		{
			Transform[] transforms=m_oNextRoot.gameObject.GetComponentsInChildren<Transform>();
			foreach(Transform transform in transforms)
			{
				transform.transform.parent = m_oBaseObject.transform;
			}
		}
	}

	void OnDestroy()
	{
		DestroyActiveList();
	}

	/// <summary>
	/// Returns every object of every group to pool kind 1 and empties m_ActiveList; it walks from
	/// the end so each Remove only shifts entries that were already handled.
	/// </summary>
	void DestroyActiveList()
	{
		for(int i = m_ActiveList.Count - 1;i >= 0;i--)
		{
			cActiveList item = m_ActiveList[i];
			for(int j = 0;j < item.m_ActiveObject.Count;j++)
			{
				cFileController.GetInstance().UnUseObject(1, item.m_ActiveObject[j].m_hObject);
			}
			item.m_ActiveObject.Clear();
			item.m_ActiveObject = null;
			m_ActiveList.Remove(item);
			item = null;
		}
	}

	void Update ()
	{
		CheckObjectLife();
	}
	
	/// <summary>
	/// Places the next pattern: a fever pattern plus streaming while the global fever flag is set,
	/// otherwise a random pattern of the current level.
	/// </summary>
	public void CheckNextActive()
	{
		if(GlobalGameData.GetInstance().bFever)
		{

			LoadFeaverLevelData();
			return;
		}

		// m_iCurStage counts from 1, so stage 1 reads list entry 0.
		int iStage = (int)GlobalGameData.GetInstance().m_iCurStage;
		
		cLayerStageBackXmlData backstagedata = GlobalGameData.GetInstance().m_LayerLevel5Data.m_LevelStageXmlList[iStage-1];

		cLayerBackXmlData leveldata = backstagedata.m_LevelXmlList[m_iCurrLevel];
		
		int imax = leveldata.m_LayerLevelData.Count;
		
		// Unlike the pick in Start, Range(0, imax) can return index 0 here.
		m_iNextIndex = UnityEngine.Random.Range(0, imax);
		
		LoadLevelData(m_iCurrLevel, m_iNextIndex);
	}
	
	/// <summary>
	/// Attaches the root under the Panel, adds the GameLayerObject component that the loaders later
	/// fetch by name, and places the root at local x 1200 with unit scale.
	/// </summary>
	void NextLevelInit(int iLevel, int iIndex)
	{
		m_oNextRoot.transform.parent = m_oGameObject.transform;
		m_oNextRoot.AddComponent("GameLayerObject");
		m_oNextRoot.layer = 21;
		m_oNextRoot.transform.localPosition = new Vector3(0.0f, 0, 0);
		m_oNextRoot.transform.localScale = new Vector3(1f, 1.0f, 1f);

		Vector3 nextpos = m_oNextRoot.transform.localPosition;
		nextpos.x = 1200;
		m_oNextRoot.transform.localPosition = nextpos;
	}

	/// <summary>
	/// Places at most two objects of the current fever pattern per run and then schedules itself
	/// again after 0.02 s, so a pattern streams in across frames while fever lasts. Started by
	/// name, so the StopCoroutine below leaves one chain running.
	/// </summary>
	IEnumerator LoadFeverStreaming(float fTime)
	{
		// Waits fTime before each batch; every call in this class passes 0.02.
		yield return new WaitForSeconds(fTime);
		
		StopCoroutine("LoadFeverStreaming");
		// Ends the chain once fever is off; the next CheckNextActive then loads normal patterns.
		if(!GlobalGameData.GetInstance().bFever)
			yield break;
		
		cLayerStageBackXmlData backstagedata = GlobalGameData.GetInstance().m_LayerFeverLevelData.m_LevelStageXmlList[0];
		
		cLayerBackXmlData backdata = backstagedata.m_LevelXmlList[0];
		// m_iFeverCurIndex was rolled in LoadFeaverLevelData or when the previous fever pattern
		// ran out below.
		cLevelXmlData data = backdata.m_LayerLevelData[m_iFeverCurIndex];

		
		
		// Copied so the loop bound stays fixed while m_iFeverCurCount advances inside the loop:
		// with a count of 4 this run handles objects 4 and 5.
		int icount = m_iFeverCurCount;
		for(int i = icount;i < icount + 2;i++)
		{	
			

			// Past the end of the pattern: the next run starts a new random pattern from object 0
			// in the next slot, 1200 units further right, and the rest of this run is skipped.
			if(i >= data.m_LevelObjectData.Count)
			{
				m_iFeverCurIndex = UnityEngine.Random.Range(0, backdata.m_LayerLevelData.Count);
				m_iFeverCurCount = 0;
				
				m_iPositioncount++;
				break;
			}
			
			stLevelObjectData leveldata = data.m_LevelObjectData[i];
			
			string nodename = leveldata.m_sName;
			
			
			
			Vector3 pos = data.m_LevelObjectData[i].m_vPos;
			
			
			Vector3 scale = data.m_LevelObjectData[i].m_vScale;

			
			
			// Pool kind 1 hands back either a fresh object (m_bNew) or a reused one; a null result
			// skips the entry.
			CGameObject gameobject = cFileController.GetInstance().Instantiate(1, "LevelData/" + data.m_LevelObjectData[i].m_sPath + "/" + data.m_LevelObjectData[i].m_sName, true);

			if(gameobject == null)
			{
				continue;
			}

			// Only a fresh object gets its type from its name and a full setup; a reused object
			// keeps the m_eType it was given when first made.
			if(gameobject.m_bNew)
			{
				gameobject.m_eType = SetObjectTypeByName(data.m_LevelObjectData[i].m_sName);
				gameobject.m_bNew = false;
				
				gameobject.m_hObject.transform.parent = m_oNextRoot.transform;
				gameobject.m_hObject.name = nodename;

				// Slot offset: a pattern x of 150 in slot 3 lands at 150 + 3 * 1200 = 3750 in root
				// space.
				pos.x += (m_iPositioncount) * 1200f;
				gameobject.m_hObject.transform.localPosition = pos;
				gameobject.m_hObject.transform.localScale = scale;
				gameobject.m_hObject.layer = 21;
			
				
			}
			else
			{
				pos.x += (m_iPositioncount) * 1200f;
				
				// A reused object is re-attached, renamed, scaled and re-activated only when it
				// has no parent or sits under "BaseObject"; otherwise it is only moved.
				if(gameobject.m_hObject.transform.parent == null)
				{
					gameobject.m_hObject.transform.parent = m_oNextRoot.transform;
					gameobject.m_hObject.name = nodename;
					gameobject.m_hObject.transform.localPosition = pos;
					gameobject.m_hObject.transform.localScale = scale;
					gameobject.m_hObject.layer = 21;
					gameobject.m_hObject.SetActive(true);
				}
				else                                                                           
				{
					if(gameobject.m_hObject.transform.parent.name == "BaseObject")
					{
						gameobject.m_hObject.transform.parent = m_oNextRoot.transform;
						gameobject.m_hObject.name = nodename;
						gameobject.m_hObject.transform.localPosition = pos;
						gameobject.m_hObject.transform.localScale = scale;
						gameobject.m_hObject.layer = 21;
						gameobject.m_hObject.SetActive(true);
					}
					else
					{
						gameobject.m_hObject.transform.localPosition = pos;
						gameobject.m_hObject.layer = 21;
					}
				}
				
				
				
			}

			// Objects without a tk2dSpriteAnimator skip the clip, the BaseController setup and the
			// trigger flag below.
			tk2dSpriteAnimator animSprite = gameobject.m_hObject.GetComponent<tk2dSpriteAnimator>();
			if(animSprite != null)
			{
				switch(gameobject.m_eType)
				{
				case eLayerObjectType.eLayerObjectType_Coin1_1:
				case eLayerObjectType.eLayerObjectType_Coin1_2:
				case eLayerObjectType.eLayerObjectType_Coin1_3:
				{
					// GetClipIdByName returns -1 for a clip the sprite's library lacks, so Play is
					// only called for clips that exist.
					int iId = animSprite.GetClipIdByName("Silver_Ani");
					if(iId != -1)
					{
						animSprite.Play("Silver_Ani");
					}
				}
					break;
				case eLayerObjectType.eLayerObjectType_Coin2_1:
				case eLayerObjectType.eLayerObjectType_Coin2_2:
				case eLayerObjectType.eLayerObjectType_Coin2_3:
				{
					int iId = animSprite.GetClipIdByName("Gold_Ani");
					if(iId != -1)
					{
						animSprite.Play("Gold_Ani");
					}
				}
					break;
				case eLayerObjectType.eLayerObjectType_Coin3:
				case eLayerObjectType.eLayerObjectType_Coin4:
				{
					int iId = animSprite.GetClipIdByName("Jewelry_Ani");
					if(iId != -1)
					{
						animSprite.Play("Jewelry_Ani");
					}
				}
					break;
				case eLayerObjectType.eLayerObjectType_Exp_Default:
				case eLayerObjectType.eLayerObjectType_Exp:
				{
					int iId = animSprite.GetClipIdByName("Exp");
					if(iId != -1)
					{
						animSprite.Play("Exp");
					}
				}
					break;
				case eLayerObjectType.eLayerObjectType_Gem1:
				case eLayerObjectType.eLayerObjectType_Gem2:
				{
					int iId = animSprite.GetClipIdByName("Jewelry_Ani");
					if(iId != -1)
					{
						animSprite.Play("Jewelry_Ani");
					}
				}
					break;
				case eLayerObjectType.eLayerObjectType_Feather:
				{
					int iId = animSprite.GetClipIdByName("Feather_Ani");
					if(iId != -1)
					{
						animSprite.Play("Feather_Ani");
					}
				}
					break;
				case eLayerObjectType.eLayerObjectType_Flower:
				{
					int iId = animSprite.GetClipIdByName("Flower_Ani");
					if(iId != -1)
					{
						animSprite.Play("Flower_Ani");
					}
				}
					break;
				case eLayerObjectType.eLayerObjectType_Speed:
				{
					int iId = animSprite.GetClipIdByName("Speed");
					if(iId != -1)
					{
						animSprite.Play("Speed");
					}
					break;
				}
				case eLayerObjectType.eLayerObjectType_Grow:
				{
					int iId = animSprite.GetClipIdByName("Grow");
					if(iId != -1)
					{
						animSprite.Play("Grow");
					}
					break;
				}
				case eLayerObjectType.eLayerObjectType_Less:
				{
					int iId = animSprite.GetClipIdByName("Less");
					if(iId != -1)
					{
						animSprite.Play("Less");
					}
					break;
				}
				case eLayerObjectType.eLayerObjectType_Magnet:
				{
					int iId = animSprite.GetClipIdByName("Magnet");
					if(iId != -1)
					{
						animSprite.Play("Magnet");
					}
					break;
				}
				case eLayerObjectType.eLayerObjectType_Block:
				{
					int iId = animSprite.GetClipIdByName("Block_ani1");
					if(iId != -1)
					{
						animSprite.Play("Block_ani1");
					}
				}
					break;
				case eLayerObjectType.eLayerObjectType_ChangeExp:
				{
					int iId = animSprite.GetClipIdByName("Change_Exp");
					if(iId != -1)
					{
						animSprite.Play("Change_Exp");
					}
					break;
				} 
				case eLayerObjectType.eLayerObjectType_ChangeSilver:
				{
					int iId = animSprite.GetClipIdByName("Change_Silver");
					if(iId != -1)
					{
						animSprite.Play("Change_Silver");
					}
					break;
				}
				case eLayerObjectType.eLayerObjectType_ChangeGold:
				{
					int iId = animSprite.GetClipIdByName("Change_Gold");
					if(iId != -1)
					{
						animSprite.Play("Change_Gold");
					}
					break;
				}
				}
				
				// Any object that has an animator must also carry a BaseController and a
				// MeshCollider, or the next lines throw.
				BaseController controler = gameobject.m_hObject.GetComponent<BaseController>();
				
				controler.Initialize(m_oNextRoot);
				
				MeshCollider mesh = gameobject.m_hObject.GetComponent<MeshCollider>();
				mesh.isTrigger = true;
				
			}
			
			// Streamed objects join the current fever group, released together once it scrolls
			// 1600 units past; after that a new group starts at the root's x.
			if(m_FeverActive.m_ActiveObject == null)
			{
				// CheckObjectLife sets m_ActiveObject to null when it releases a group, and that
				// is what the test above detects.
				m_FeverActive = new cActiveList();
				m_FeverActive.m_fStartPosition = m_oNextRoot.transform.localPosition.x;
				m_ActiveList.Add(m_FeverActive);
			}
			m_FeverActive.m_ActiveObject.Add(gameobject);
			
			m_iFeverCurCount++;
		}


		GameLayerObject flaylayerobject = (GameLayerObject)m_oNextRoot.GetComponent("GameLayerObject");
		// iStartPos receives the slot now being filled; during streaming it changes only when a
		// pattern ends.
		flaylayerobject.iStartPos = m_iPositioncount;

		m_oGameObject.layer = 21;
		

		flaylayerobject.m_bStart = true;
		

		// Restarted by name so that the StopCoroutine call at the top of the next run can find it.
		StartCoroutine("LoadFeverStreaming", 0.02f);
	}

	
	/// <summary>
	/// Places a whole random fever pattern at once as its own group in the next slot, then opens an
	/// empty streaming group and starts the 0.02 s stream with another random pattern.
	/// </summary>
	void LoadFeaverLevelData()
	{

		cActiveList list = new cActiveList();

		cLayerStageBackXmlData backstagedata = GlobalGameData.GetInstance().m_LayerFeverLevelData.m_LevelStageXmlList[0];
		
		cLayerBackXmlData backdata = backstagedata.m_LevelXmlList[0];


		int nextIndex = UnityEngine.Random.Range(0, backdata.m_LayerLevelData.Count);




		cLevelXmlData data = backdata.m_LayerLevelData[nextIndex];

		Vector3 pos;
		Vector3 scale;
		
		for (int i = 0; i < data.m_LevelObjectData.Count;i++ )
		{
			stLevelObjectData leveldata = data.m_LevelObjectData[i];
			
			string nodename = leveldata.m_sName;
			
			
			
			pos = data.m_LevelObjectData[i].m_vPos;
			
			
			scale = data.m_LevelObjectData[i].m_vScale;

			CGameObject gameobject = cFileController.GetInstance().Instantiate(1, ("LevelData/" + data.m_LevelObjectData[i].m_sPath + "/" + data.m_LevelObjectData[i].m_sName), true);

			if(gameobject == null)
			{
				continue;
			}

			if(gameobject.m_bNew)
			{
				gameobject.m_eType = SetObjectTypeByName(data.m_LevelObjectData[i].m_sName);
				
				gameobject.m_bNew = false;
				
				gameobject.m_hObject.transform.parent = m_oNextRoot.transform;
				gameobject.m_hObject.name = nodename;
				
				pos.x += (m_iPositioncount) * 1200f;
				gameobject.m_hObject.transform.localPosition = pos;
				gameobject.m_hObject.transform.localScale = scale;
				gameobject.m_hObject.layer = 21;


			}
			else
			{
				
				pos.x += (m_iPositioncount) * 1200f;
				
				if(gameobject.m_hObject.transform.parent == null)
				{
					gameobject.m_hObject.transform.parent = m_oNextRoot.transform;
					gameobject.m_hObject.name = nodename;
					gameobject.m_hObject.transform.localPosition = pos;
					gameobject.m_hObject.transform.localScale = scale;
					gameobject.m_hObject.layer = 21;
					gameobject.m_hObject.SetActive(true);
				}
				else
				{
					if(gameobject.m_hObject.transform.parent.name == "BaseObject")
					{
						gameobject.m_hObject.transform.parent = m_oNextRoot.transform;
						gameobject.m_hObject.name = nodename;
						gameobject.m_hObject.transform.localPosition = pos;
						gameobject.m_hObject.transform.localScale = scale;
						gameobject.m_hObject.layer = 21;
						gameobject.m_hObject.SetActive(true);
					}
					else
					{
						gameobject.m_hObject.transform.localPosition = pos;
						gameobject.m_hObject.layer = 21;
					}
				}
				
				
				
			}
			
			tk2dSpriteAnimator animSprite = gameobject.m_hObject.GetComponent<tk2dSpriteAnimator>();
			if(animSprite != null)
			{
				switch(gameobject.m_eType)
				{
				case eLayerObjectType.eLayerObjectType_Coin1_1:
				case eLayerObjectType.eLayerObjectType_Coin1_2:
				case eLayerObjectType.eLayerObjectType_Coin1_3:
				{
					int iId = animSprite.GetClipIdByName("Silver_Ani");
					if(iId != -1)
					{
						animSprite.Play("Silver_Ani");
					}
				}
					break;
				case eLayerObjectType.eLayerObjectType_Coin2_1:
				case eLayerObjectType.eLayerObjectType_Coin2_2:
				case eLayerObjectType.eLayerObjectType_Coin2_3:
				{
					int iId = animSprite.GetClipIdByName("Gold_Ani");
					if(iId != -1)
					{
						animSprite.Play("Gold_Ani");
					}
				}
					break;
				case eLayerObjectType.eLayerObjectType_Coin3:
				case eLayerObjectType.eLayerObjectType_Coin4:
				{
					int iId = animSprite.GetClipIdByName("Jewelry_Ani");
					if(iId != -1)
					{
						animSprite.Play("Jewelry_Ani");
					}
				}
					break;
				case eLayerObjectType.eLayerObjectType_Exp_Default:
				{
					int iId = animSprite.GetClipIdByName("Exp");
					if(iId != -1)
					{
						animSprite.Play("Exp");
					}
				}
					break;
				case eLayerObjectType.eLayerObjectType_Gem1:
				case eLayerObjectType.eLayerObjectType_Gem2:
				{
					int iId = animSprite.GetClipIdByName("Jewelry_Ani");
					if(iId != -1)
					{
						animSprite.Play("Jewelry_Ani");
					}
				}
					break;
				case eLayerObjectType.eLayerObjectType_Feather:
				{
					int iId = animSprite.GetClipIdByName("Feather_Ani");
					if(iId != -1)
					{
						animSprite.Play("Feather_Ani");
					}
				}
					break;
				case eLayerObjectType.eLayerObjectType_Flower:
				{
					int iId = animSprite.GetClipIdByName("Flower_Ani");
					if(iId != -1)
					{
						animSprite.Play("Flower_Ani");
					}
				}
					break;
				case eLayerObjectType.eLayerObjectType_Speed:
				{
					int iId = animSprite.GetClipIdByName("Speed");
					if(iId != -1)
					{
						animSprite.Play("Speed");
					}
					break;
				}
				case eLayerObjectType.eLayerObjectType_Grow:
				{
					int iId = animSprite.GetClipIdByName("Grow");
					if(iId != -1)
					{
						animSprite.Play("Grow");
					}
					break;
				}
				case eLayerObjectType.eLayerObjectType_Less:
				{
					int iId = animSprite.GetClipIdByName("Less");
					if(iId != -1)
					{
						animSprite.Play("Less");
					}
					break;
				}
				case eLayerObjectType.eLayerObjectType_Magnet:
				{
					int iId = animSprite.GetClipIdByName("Magnet");
					if(iId != -1)
					{
						animSprite.Play("Magnet");
					}
					break;
				}
				case eLayerObjectType.eLayerObjectType_Block:
				{
					int iId = animSprite.GetClipIdByName("Block_ani1");
					if(iId != -1)
					{
						animSprite.Play("Block_ani1");
					}
				}
					break;
				case eLayerObjectType.eLayerObjectType_ChangeExp:
				{
					int iId = animSprite.GetClipIdByName("Change_Exp");
					if(iId != -1)
					{
						animSprite.Play("Change_Exp");
					}
					break;
				} 
				case eLayerObjectType.eLayerObjectType_ChangeSilver:
				{
					int iId = animSprite.GetClipIdByName("Change_Silver");
					if(iId != -1)
					{
						animSprite.Play("Change_Silver");
					}
					break;
				}
				case eLayerObjectType.eLayerObjectType_ChangeGold:
				{
					int iId = animSprite.GetClipIdByName("Change_Gold");
					if(iId != -1)
					{
						animSprite.Play("Change_Gold");
					}
					break;
				}
				}
				
				BaseController controler = gameobject.m_hObject.GetComponent<BaseController>();
				
				controler.Initialize(m_oNextRoot);
				
				MeshCollider mesh = gameobject.m_hObject.GetComponent<MeshCollider>();
				mesh.isTrigger = true;
				
			}
			
			// Fresh and reused objects alike join this group, so every placement is released along
			// with it.
			list.m_ActiveObject.Add(gameobject);
			
		}
		GameLayerObject flaylayerobject = (GameLayerObject)m_oNextRoot.GetComponent("GameLayerObject");
		// Set before the increment below, so the component gets the slot this pattern was placed
		// in.
		flaylayerobject.iStartPos = m_iPositioncount;

		m_oGameObject.layer = 21;
		

		flaylayerobject.m_bStart = true;
		
		m_iPositioncount++;

		list.m_fStartPosition = m_oNextRoot.transform.localPosition.x;

		m_ActiveList.Add(list);

		// The streaming group records the same root x as the pattern group, so both cross the 1600
		// threshold on the same frame.
		m_FeverActive = new cActiveList();
		m_FeverActive.m_fStartPosition = m_oNextRoot.transform.localPosition.x;
		m_ActiveList.Add(m_FeverActive);
		m_iFeverCurIndex = UnityEngine.Random.Range(0, backdata.m_LayerLevelData.Count);

		StartCoroutine("LoadFeverStreaming", 0.02f);
	}
	
	/// <summary>
	/// Places every object of pattern iIndex of level iLevel of the current stage into slot
	/// m_iPositioncount, records them as one group, then advances both the level and the slot.
	/// </summary>
	void LoadLevelData(int iLevel, int iIndex)
	{
		cActiveList list = new cActiveList();

		int iStage = (int)GlobalGameData.GetInstance().m_iCurStage;
		
		cLayerStageBackXmlData backstagedata = GlobalGameData.GetInstance().m_LayerLevel5Data.m_LevelStageXmlList[iStage-1];



		cLayerBackXmlData backdata = backstagedata.m_LevelXmlList[iLevel];
		
		cLevelXmlData data = backdata.m_LayerLevelData[iIndex];
		
		Vector3 pos;
		Vector3 scale;
		
		for (int i = 0; i < data.m_LevelObjectData.Count;i++ )
		{
			stLevelObjectData leveldata = data.m_LevelObjectData[i];
			
			string nodename = leveldata.m_sName;
			
			
			
			pos = data.m_LevelObjectData[i].m_vPos;
			
			
			scale = data.m_LevelObjectData[i].m_vScale;
			
			
			// Prefab path is "LevelData/" + the entry's path + "/" + its name.
			CGameObject gameobject = cFileController.GetInstance().Instantiate(1, "LevelData/" + data.m_LevelObjectData[i].m_sPath + "/" + data.m_LevelObjectData[i].m_sName, true);
			if(gameobject == null)
			{
				continue;
			}
			
			if(gameobject.m_bNew)
			{
				gameobject.m_eType = SetObjectTypeByName(data.m_LevelObjectData[i].m_sName);
				
				gameobject.m_bNew = false;
				
				gameobject.m_hObject.transform.parent = m_oNextRoot.transform;
				gameobject.m_hObject.name = nodename;
				
				pos.x += (m_iPositioncount) * 1200f;
				gameobject.m_hObject.transform.localPosition = pos;
				gameobject.m_hObject.transform.localScale = scale;
				gameobject.m_hObject.layer = 21;
				
				
			}
			else
			{
				
				pos.x += (m_iPositioncount) * 1200f;
				
				if(gameobject.m_hObject.transform.parent == null)
				{
					gameobject.m_hObject.transform.parent = m_oNextRoot.transform;
					gameobject.m_hObject.name = nodename;
					gameobject.m_hObject.transform.localPosition = pos;
					gameobject.m_hObject.transform.localScale = scale;
					gameobject.m_hObject.layer = 21;
					gameobject.m_hObject.SetActive(true);
				}
				else
				{
					if(gameobject.m_hObject.transform.parent.name == "BaseObject")
					{
						gameobject.m_hObject.transform.parent = m_oNextRoot.transform;
						gameobject.m_hObject.name = nodename;
						gameobject.m_hObject.transform.localPosition = pos;
						gameobject.m_hObject.transform.localScale = scale;
						gameobject.m_hObject.layer = 21;
						gameobject.m_hObject.SetActive(true);
					}
					else
					{
						gameobject.m_hObject.transform.localPosition = pos;
						gameobject.m_hObject.layer = 21;
					}
				}
				
				
				
			}

			tk2dSpriteAnimator animSprite = gameobject.m_hObject.GetComponent<tk2dSpriteAnimator>();
			if(animSprite != null)
			{
				switch(gameobject.m_eType)
				{
				case eLayerObjectType.eLayerObjectType_Coin1_1:
				case eLayerObjectType.eLayerObjectType_Coin1_2:
				case eLayerObjectType.eLayerObjectType_Coin1_3:
				{
					int iId = animSprite.GetClipIdByName("Silver_Ani");
					if(iId != -1)
					{
						animSprite.Play("Silver_Ani");
					}
				}
					break;
				case eLayerObjectType.eLayerObjectType_Coin2_1:
				case eLayerObjectType.eLayerObjectType_Coin2_2:
				case eLayerObjectType.eLayerObjectType_Coin2_3:
				{
					int iId = animSprite.GetClipIdByName("Gold_Ani");
					if(iId != -1)
					{
						animSprite.Play("Gold_Ani");
					}
				}
					break;
				case eLayerObjectType.eLayerObjectType_Coin3:
				case eLayerObjectType.eLayerObjectType_Coin4:
				{
					int iId = animSprite.GetClipIdByName("Jewelry_Ani");
					if(iId != -1)
					{
						animSprite.Play("Jewelry_Ani");
					}
				}
					break;
				case eLayerObjectType.eLayerObjectType_Exp_Default:
				{
					int iId = animSprite.GetClipIdByName("Exp");
					if(iId != -1)
					{
						animSprite.Play("Exp");
					}
				}
					break;
				case eLayerObjectType.eLayerObjectType_Gem1:
				case eLayerObjectType.eLayerObjectType_Gem2:
				{
					int iId = animSprite.GetClipIdByName("Jewelry_Ani");
					if(iId != -1)
					{
						animSprite.Play("Jewelry_Ani");
					}
				}
					break;
				case eLayerObjectType.eLayerObjectType_Feather:
				{
					int iId = animSprite.GetClipIdByName("Feather_Ani");
					if(iId != -1)
					{
						animSprite.Play("Feather_Ani");
					}
				}
					break;
				case eLayerObjectType.eLayerObjectType_Flower:
				{
					int iId = animSprite.GetClipIdByName("Flower_Ani");
					if(iId != -1)
					{
						animSprite.Play("Flower_Ani");
					}
				}
					break;
				case eLayerObjectType.eLayerObjectType_Speed:
				{
					int iId = animSprite.GetClipIdByName("Speed");
					if(iId != -1)
					{
						animSprite.Play("Speed");
					}
					break;
				}
				case eLayerObjectType.eLayerObjectType_Grow:
				{
					int iId = animSprite.GetClipIdByName("Grow");
					if(iId != -1)
					{
						animSprite.Play("Grow");
					}
					break;
				}
				case eLayerObjectType.eLayerObjectType_Less:
				{
					int iId = animSprite.GetClipIdByName("Less");
					if(iId != -1)
					{
						animSprite.Play("Less");
					}
					break;
				}
				case eLayerObjectType.eLayerObjectType_Magnet:
				{
					int iId = animSprite.GetClipIdByName("Magnet");
					if(iId != -1)
					{
						animSprite.Play("Magnet");
					}
					break;
				}
				case eLayerObjectType.eLayerObjectType_Block:
				{
					int iId = animSprite.GetClipIdByName("Block_ani1");
					if(iId != -1)
					{
						animSprite.Play("Block_ani1");
					}
				}
					break;
				case eLayerObjectType.eLayerObjectType_ChangeExp:
				{
					int iId = animSprite.GetClipIdByName("Change_Exp");
					if(iId != -1)
					{
						animSprite.Play("Change_Exp");
					}
					break;
				} 
				case eLayerObjectType.eLayerObjectType_ChangeSilver:
				{
					int iId = animSprite.GetClipIdByName("Change_Silver");
					if(iId != -1)
					{
						animSprite.Play("Change_Silver");
					}
					break;
				}
				case eLayerObjectType.eLayerObjectType_ChangeGold:
				{
					int iId = animSprite.GetClipIdByName("Change_Gold");
					if(iId != -1)
					{
						animSprite.Play("Change_Gold");
					}
					break;
				}
				}
				
				BaseController controler = gameobject.m_hObject.GetComponent<BaseController>();
				
				controler.Initialize(m_oNextRoot);
				
				MeshCollider mesh = gameobject.m_hObject.GetComponent<MeshCollider>();
				mesh.isTrigger = true;
				
			}
			
			list.m_ActiveObject.Add(gameobject);
			
		}
	
		GameLayerObject flaylayerobject = (GameLayerObject)m_oNextRoot.GetComponent("GameLayerObject");
		flaylayerobject.iStartPos = m_iPositioncount;
		
		
		m_oGameObject.layer = 21;
		
		// Levels cycle: with 5 levels m_iCurrLevel runs 0 to 4, and after level 4 loads it returns
		// to 0 and the in-game distance is reset.
		m_iCurrLevel++;
		int imax = GlobalGameData.GetInstance().m_LayerLevel5Data.m_LevelStageXmlList[iStage-1].m_LevelXmlList.Count;

		if(m_iCurrLevel >= imax)
		{
			m_iCurrLevel = 0;
			
			UIIngame.GetInstance().ResetDistance();
		}
		
		flaylayerobject.m_bStart = true;
		// The next pattern lands 1200 units further right.
		m_iPositioncount++;

		list.m_iStage = iStage;
		list.m_iLevel = iLevel;
		list.m_iLevelIndex = iIndex;

		// Root x at load time; CheckObjectLife measures how far the root has scrolled from this
		// value.
		list.m_fStartPosition = m_oNextRoot.transform.localPosition.x;
		m_ActiveList.Add(list);
	}
	
	
	/// <summary>
	/// Releases each group once the root has moved 1600 or more units left of where it was when the
	/// group was made: a group started at x 1200 is released when the root reaches -400. It walks
	/// from the end so that removing an entry does not skip the next one.
	/// </summary>
	public void CheckObjectLife()
	{
		float fcurpos = m_oNextRoot.transform.localPosition.x;
		for(int i = m_ActiveList.Count - 1;i >= 0;i--)
		{
			cActiveList item = m_ActiveList[i];
			
			if(fcurpos - item.m_fStartPosition <= -1600)
			{
				// Objects go back to pool kind 1, the same kind the loaders pass to Instantiate.
				for(int j = 0;j < item.m_ActiveObject.Count;j++)
				{
					cFileController.GetInstance().UnUseObject(1, item.m_ActiveObject[j].m_hObject);
				}
				item.m_ActiveObject.Clear();
				item.m_ActiveObject = null;
				m_ActiveList.Remove(item);
				item = null;
			}
		}
	}
	
		/// <summary>
		/// Fills m_iCardList with a random order of 0 to imax-1, each draw taken from all the
		/// cards still left.
		/// </summary>
		public void MapShuffle(int imax)
		{
			m_iCardList = new int[imax];
			
	
				for (int i = 0; i < imax; i++) {
					// Appends 0 to imax-1 to whatever card already holds; the Clear at the end
					// leaves it empty for the next call.
					card.Add (i);
				}
	
				for (int i = 0; i < imax; i++) {
					// With imax 3 the first draw comes from [0,1,2]; index 1 gives card 1 and
					// leaves [0,2]. Because the values are distinct, Remove by value deletes
					// exactly the card that was drawn.
					itmp = get_Rand (card.Count);
					m_iCardList [i] = card [itmp];
					card.Remove (card [itmp]);
				}
				card.Clear ();
		}
		private int get_Rand(int imax)
		{
		// An empty range returns 0 instead of drawing.
		if (imax == 0)
			return 0;
		
		int irand = UnityEngine.Random.Range (0, imax);
		return irand;
		}

	/// <summary>
	/// Maps a name to a type by the first substring that matches, so order matters: a name holding
	/// both "Default" and "Exp" becomes Exp_Default, and "Change_Exp" is tested before the plain
	/// "Exp" it contains. Names that match none give eLayerObjectType_None.
	/// </summary>
	eLayerObjectType SetObjectTypeByName(string name)
	{
		if (name.Contains ("Coin1_1")) 
		{
			return eLayerObjectType.eLayerObjectType_Coin1_1;
		} 
		else if (name.Contains ("Coin1_2")) 
		{
			return eLayerObjectType.eLayerObjectType_Coin1_2;
		} 
		else if (name.Contains ("Coin1_3")) 
		{
			return eLayerObjectType.eLayerObjectType_Coin1_3;
		} 
		else if (name.Contains("Coin2_1"))
		{
			return eLayerObjectType.eLayerObjectType_Coin2_1;
		} 			
		else if (name.Contains ("Coin2_2")) 
		{
			return eLayerObjectType.eLayerObjectType_Coin2_2;
		} 			
		else if (name.Contains ("Coin2_3")) 
		{
			return eLayerObjectType.eLayerObjectType_Coin2_3;
		} 			
		else if (name.Contains ("Coin3")) 
		{
			return eLayerObjectType.eLayerObjectType_Coin3;
		} 
		else if (name.Contains ("Coin4")) 
		{
			return eLayerObjectType.eLayerObjectType_Coin4;
		} 
		else if(name.Contains ("Default"))
		{
			return eLayerObjectType.eLayerObjectType_Exp_Default;
		} 
		else if (name.Contains ("Feather")) 
		{
			return eLayerObjectType.eLayerObjectType_Feather;
		} 
		else if (name.Contains ("Flower")) 
		{
			return eLayerObjectType.eLayerObjectType_Flower;
		} 
		
		else if (name.Contains ("Coin3")) 
		{
			return eLayerObjectType.eLayerObjectType_Gem1;
		}
		else if(name.Contains ("Coin4"))
		{
			return eLayerObjectType.eLayerObjectType_Gem2;
		} 
		else if (name.Contains ("Block")) 
		{
			return eLayerObjectType.eLayerObjectType_Block;
		}
		else if (name.Contains ("Change_Exp")) 
		{
			return eLayerObjectType.eLayerObjectType_ChangeExp;
		}
		else if (name.Contains ("Exp")) 
		{
			return eLayerObjectType.eLayerObjectType_Exp;
		} 
		else if (name.Contains ("Change_Silver")) 
		{
			return eLayerObjectType.eLayerObjectType_ChangeSilver;
		}
		else if (name.Contains ("Change_Gold")) 
		{
			return eLayerObjectType.eLayerObjectType_ChangeGold;
		}
		
		return eLayerObjectType.eLayerObjectType_None;
	}

	public void SetChangeItem(GameObject obj, string desttype)
	{
		MeshCollider mesh = (MeshCollider)obj.GetComponent(typeof(MeshCollider));
		// Mesh width times 100 is rounded up to a multiple of 20, turned into a count of 20-unit
		// cells and lowered to an even number: a width of 0.7 gives 70, then 80, then 4 cells, and
		// 0.5 gives 50, then 60, then 3, then 2 cells.
		int width = (int)(mesh.sharedMesh.bounds.size.x * 100);
		if(width % 20 > 0)
		{
			width += 20 - (width % 20);
		}
		int widthcheck = 20;
		int hight = (int)(mesh.sharedMesh.bounds.size.y * 100);
		if(hight % 20 > 0)
		{
			hight += 20 - (hight % 20);
		}
		int hightcheck = 20;

		int iwidth = width / widthcheck;
		if(iwidth % 2 > 0)
		{
			iwidth--;
		}
		int ihight = hight / hightcheck;
		if(ihight % 2 > 0)
		{
			ihight--;
		}

		Vector3 orignpos = obj.transform.localPosition;
		// Centres the 28-unit grid on the object: with 4 columns the start is 28 * 1 + 14 = 42 to
		// the left, so columns sit at -42, -14, 14 and 42; with 2 columns they sit at -14 and 14.
		orignpos.x -= 28 * (iwidth/2 - 1) + 14;
		orignpos.y -= 28 * (ihight/2 - 1) + 14;

		// A size that rounds up to only 20 gives one cell, which becomes 0, so no items are made.
		for(int i = 0;i < iwidth;i++)
		{
			Vector3 pos = orignpos;
			for(int j = 0;j < ihight;j++)
			{
				pos.x = orignpos.x + i * 28f;
				pos.y = orignpos.y + j * 28f;
				
				// Every item is placed at z 0.1, whatever the z of obj.
				pos.z = 0.1f;

				// Here desttype is the prefab path itself, with no "LevelData/" prefix, and it
				// also feeds SetObjectTypeByName.
				CGameObject gameobject = cFileController.GetInstance().Instantiate(1, desttype, true);

				if(gameobject == null)
				{
					continue;
				}
				
				if(gameobject.m_bNew)
				{
					gameobject.m_eType = SetObjectTypeByName(desttype);
					
					gameobject.m_bNew = false;
					
				
					gameobject.m_hObject.transform.parent = m_oNextRoot.transform;
					gameobject.m_hObject.name = desttype;

					gameobject.m_hObject.transform.localPosition = pos;
					gameobject.m_hObject.transform.localScale = new Vector3(200f, 200f, 1f);
					gameobject.m_hObject.layer = 21;
					
					
				}
				else
				{

					// Reused objects are not renamed in this branch; the switch below gives the
					// coin and exp kinds a fixed name.
					if(gameobject.m_hObject.transform.parent == null)
					{
						gameobject.m_hObject.transform.parent = m_oNextRoot.transform;
						gameobject.m_hObject.transform.localPosition = pos;
						gameobject.m_hObject.transform.localScale = new Vector3(200f, 200f, 1f);
						gameobject.m_hObject.layer = 21;
						gameobject.m_hObject.SetActive(true);
					}
					else
					{
						if(gameobject.m_hObject.transform.parent.name == "BaseObject")
						{
							gameobject.m_hObject.transform.parent = m_oNextRoot.transform;
							gameobject.m_hObject.transform.localPosition = pos;
							gameobject.m_hObject.transform.localScale = new Vector3(200f, 200f, 1f);
							gameobject.m_hObject.layer = 21;
							gameobject.m_hObject.SetActive(true);
						}
						else
						{
							gameobject.m_hObject.transform.localPosition = pos;
							gameobject.m_hObject.layer = 21;
						}
					}
					
					
					
				}
				
				
				
				tk2dSpriteAnimator anim = gameobject.m_hObject.GetComponent<tk2dSpriteAnimator>();
				if(anim != null)
				{
					switch(gameobject.m_eType)
					{
					case eLayerObjectType.eLayerObjectType_Coin1_1:
					case eLayerObjectType.eLayerObjectType_Coin1_2:
					case eLayerObjectType.eLayerObjectType_Coin1_3:
					{
						int iId = anim.GetClipIdByName("Silver_Ani");
						if(iId != -1)
						{
							anim.Play("Silver_Ani");
						}
						gameobject.m_hObject.name = "Coin1_1";
					}
						break;
					case eLayerObjectType.eLayerObjectType_Coin2_1:
					case eLayerObjectType.eLayerObjectType_Coin2_2:
					case eLayerObjectType.eLayerObjectType_Coin2_3:
					{
						int iId = anim.GetClipIdByName("Gold_Ani");
						if(iId != -1)
						{
							anim.Play("Gold_Ani");
						}
						gameobject.m_hObject.name = "Coin2_1";
					}
						break;
					case eLayerObjectType.eLayerObjectType_Coin3:
					case eLayerObjectType.eLayerObjectType_Coin4:
					{
						int iId = anim.GetClipIdByName("Jewelry_Ani");
						if(iId != -1)
						{
							anim.Play("Jewelry_Ani");
						}
					}
						break;
					case eLayerObjectType.eLayerObjectType_Exp_Default:
					case eLayerObjectType.eLayerObjectType_Exp:
					{
						int iId = anim.GetClipIdByName("Exp");
						if(iId != -1)
						{
							anim.Play("Exp");
						}
						
						gameobject.m_hObject.name = "Exp";
					}
						break;
					}

				}
				
				
			}
		}

		// Once the cells are placed, "Block_ani3" is played on the source object, which must carry
		// an EnemyController.
		obj.GetComponent<EnemyController>().PlayAnimation("Block_ani3");

	}
	/// <summary>
	/// Turns fever on and lifts every object in all groups to local y 1000, leaving them in their
	/// groups for CheckObjectLife to release. It then passes the switch to the root's
	/// GameLayerObject; from here on CheckNextActive takes the fever path.
	/// </summary>
	public void SetFeverTime()
	{
		GlobalGameData.GetInstance().bFever = true;

		for(int i = 0;i < m_ActiveList.Count;i++)
		{
			cActiveList list = m_ActiveList[i];
			for(int j = 0;j < list.m_ActiveObject.Count;j++)
			{
				Vector3 pos = list.m_ActiveObject[j].m_hObject.transform.localPosition;
				pos.y = 1000;
				list.m_ActiveObject[j].m_hObject.transform.localPosition = pos;
			}
		}

		GameLayerObject layer = (GameLayerObject)m_oNextRoot.GetComponent("GameLayerObject");
		layer.SetFeverTime();
	}
	
}
