/*
 * Streams level segments described by XML level data onto a scrolling root for normal, night-map
 * and tutorial play, and onto a separate root during fever. Start lays the first two segments
 * whole. After that, Update runs CheckObjectLife or CheckFeverObjectLife: each retires a segment
 * record once its root has scrolled 1200 units past the record's start mark, queues a new record,
 * and starts a coroutine that places two or three objects of the next segment per tick.
 * m_iPositioncount shifts each segment 1200 units further along x, while m_iCurrLevel,
 * m_iNextIndex and m_iNextCount track the streaming position in the data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Needs active scene objects named GameLayer (with Panel and Camera descendants), FeverLevel,
/// GameLevel, MyCharacter, Eft_Fever_Start, Eft_Fever_End, Layer1Root and Layer3Root.
/// GameObject.Find skips inactive objects, and the results are used without null checks. Objects
/// are drawn from and returned to pool 1 of cFileController.
/// </summary>
public class GameLayer : MonoBehaviour
{
    /// <summary>
    /// The Panel descendant found in Start. GameLevel is parented under it, and its layer is set to
    /// 21 every time a segment is laid or a streaming tick reschedules.
    /// </summary>
    GameObject m_oGameObject = null;
    GameObject m_oCamera = null;

    /// <summary>
    /// Pool holder. ClearLayer parks fever objects under it. The load methods treat a reused object
    /// whose parent is named BaseObject as parked and re-home it under the active root. Start
    /// replaces the inspector value with GlobalGameData's shared object when one exists.
    /// </summary>
    public GameObject m_oBaseObject;
    /// <summary>
    /// GameLevel root that holds normal, night and tutorial segments. CheckObjectLife reads its
    /// local x as the scroll position. NextLevelInit gives it the GameLayerObject component that
    /// the load methods look up by type name.
    /// </summary>
    GameObject m_oNextRoot;
    /// <summary>
    /// FeverLevel root for fever segments, kept inactive outside fever. Its local x is the fever
    /// scroll position. SetFeverTime and ResetFeverTime toggle it against m_oNextRoot.
    /// </summary>
    GameObject m_oFeverRoot;

    /// <summary>
    /// Current Stage_Change prefab instance, created in Update and destroyed by DestroyChangeStage.
    /// A second creation before that destroy replaces this reference.
    /// </summary>
    GameObject m_oStageChange = null;
    /// <summary>
    /// The fever visuals are the character's Effect_Fever child plus the start and end effect
    /// objects. All three are hidden in Start and shown by SetFeverTime or ResetFeverTime.
    /// </summary>
    GameObject m_FeverEffect = null;
    GameObject m_FeverStartEffect = null;
    GameObject m_FeverEndEffect = null;
    List<GameObject> m_LayerObjectList = new List<GameObject>();
    GameObject[] m_LayerBaseObject = null;

    /// <summary>
    /// Copied from GlobalGameData.m_fLayer5Speed in Start.
    /// </summary>
    float m_fSpeed = 0.0f;

    XmlTextReader reader;

    /// <summary>
    /// Index into the current stage's m_LevelXmlList. Whole-segment loads and end-of-variant
    /// handling in the streaming ticks advance it and wrap it to 0 at the list count.
    /// </summary>
    int m_iCurrLevel = 0;

    /// <summary>
    /// Cursor inside the current variant's m_LevelObjectData. Each streaming tick resumes from
    /// here, and the cursor is reset to 0 when a variant ends or a new segment is rewound.
    /// </summary>
    int m_iNextCount = 0;
    /// <summary>
    /// Number of the next segment slot. A segment in slot n has its objects shifted by n × 1200 on
    /// x, and its record's start mark is −n × 1200. It starts at 1 and only ever grows.
    /// </summary>
    int m_iPositioncount = 1;
    /// <summary>
    /// Fever counterpart of m_iPositioncount, shared by LoadFeaverLevelData and LoadFeverStreaming.
    /// ResetFeverTime sets it back to 1.
    /// </summary>
    int m_iFeverPositioncount = 1;

    /// <summary>
    /// Snapshot of m_iPositioncount, written through the iOldPositioncount setter. CheckNextActive
    /// reads 0 as "no snapshot yet".
    /// </summary>
    int m_iOldPositioncount = 0;

    /// <summary>
    /// Which variant (entry of m_LayerLevelData) the next segment uses. It is random in normal and
    /// fever play and sequential in night and tutorial play. The −1 is overwritten in Start before
    /// any use.
    /// </summary>
    int m_iNextIndex = -1;

    /// <summary>
    /// Fever equivalents of m_iNextIndex and m_iNextCount. LoadFeverStreaming resumes at
    /// m_iFeverCurCount inside variant m_iFeverCurIndex.
    /// </summary>
    int m_iFeverCurIndex = 0;
    int m_iFeverCurCount = 0;

    /// <summary>
    /// Set to m_iPositioncount whenever an object-life check starts a night, tutorial or normal
    /// refill chain.
    /// </summary>
    int m_iBackupPosition;
    int m_iBackupStage = 1;

    cActiveList m_FeverActive;
    /// <summary>
    /// Record created by the object-life checks for the segment about to stream. LoadFeverStreaming
    /// appends every object it places to this record's list.
    /// </summary>
    cActiveList m_NextActive;

    /// <summary>
    /// Set by a streaming tick when it reaches the end of its variant, which ends the tick chain.
    /// CheckObjectLife clears it when it queues the next segment. CheckObjectLife also refuses to
    /// retire records while m_bStartStreaming is set and this is still false.
    /// </summary>
    bool m_bReadyNext = false;
    /// <summary>
    /// Set whenever a streaming tick reschedules itself or a refill is started. Together with
    /// m_bReadyNext it tells CheckObjectLife that a segment is only partly placed.
    /// </summary>
    bool m_bStartStreaming = false;

    /// <summary>
    /// Fever copies of the two flags above, used the same way by LoadFeverStreaming and
    /// CheckFeverObjectLife and reset by CheckNextActive during fever.
    /// </summary>
    bool m_bFeverReadyNext = false;
    bool m_bFeverStartStreaming = false;

    GameObject m_oChangeStage = null;
    /// <summary>
    /// Raised by a streaming tick after the stage counter moved on. Update spawns the Stage_Change
    /// prefab once m_fChangeStage reaches 1200, then clears both values.
    /// </summary>
    bool m_bChangeStage = false;
    float m_fChangeStage = 0.0f;

    /// <summary>
    /// Set when a streaming tick consumes GlobalGameData.m_bReadyChangeStage. Start and the
    /// non-night branch of ChangeStage clear it.
    /// </summary>
    bool m_bStartedNewStageStreaming = false;

    /// <summary>
    /// Records of live GameLevel segments in creation order, each with its start mark.
    /// CheckObjectLife walks them newest first, and DestroyActiveList releases their objects.
    /// </summary>
    List<cActiveList> m_ActiveList = new List<cActiveList>();
    /// <summary>
    /// Fever segment records. ResetFeverTime and DestroyActiveList return the objects listed in
    /// them to the pool.
    /// </summary>
    List<cActiveList> m_FeverActiveList = new List<cActiveList>();

    /// <summary>
    /// Stage number captured by SetFeverTime when fever begins.
    /// </summary>
    int m_iFeverStage = 0;

    /// <summary>
    /// Scratch deck for MapShuffle. MapShuffle appends to it without clearing first, so it must be
    /// empty on entry for m_iCardList to be a permutation of 0 … imax−1.
    /// </summary>
    public List<int> card = new List<int>();
    int itmp = 0;
    /// <summary>
    /// Output of MapShuffle: the drawn order of the deck, one entry per draw.
    /// </summary>
    int[] m_iCardList;

    /// <summary>
    /// The setter ignores the assigned value and copies m_iPositioncount, so iOldPositioncount = 0
    /// in CheckNextActive records the current slot. m_iPositioncount starts at 1 and only grows, so
    /// the getter returns 0 only until the setter has run once.
    /// </summary>
    public int iOldPositioncount
    {
        set { m_iOldPositioncount = m_iPositioncount; }
        get { return m_iOldPositioncount; }
    }

    /// <summary>
    /// Lets other components raise or cancel the pending stage change that Update checks each
    /// frame.
    /// </summary>
    public bool bChangeStage
    {
        get { return m_bChangeStage; }
        set { m_bChangeStage = value; }
    }

    /// <summary>
    /// Progress compared against 1200 in Update. This class only ever resets it to 0, so the
    /// threshold can only be reached through this setter.
    /// </summary>
    public float fChangeStage
    {
        get { return m_fChangeStage; }
        set { m_fChangeStage = value; }
    }

    // Use this for initialization
    void Awake()
    {
        // Runs in Awake so the fever root is found while still active, because Find skips inactive
        // objects. FeverLevelInit then hides it. The cached reference is the only way later fever
        // calls reach the root.
        m_oFeverRoot = GameObject.Find("FeverLevel");
        FeverLevelInit();
    }

    /// <summary>
    /// Builds the opening layout. It picks up shared objects, finds scene parts, hides effects,
    /// then lays the first two segments for the current mode. Night play is tested before tutorial,
    /// and any other play lays random variants from the normal level data.
    /// </summary>
    void Start()
    {
        // Adopts GlobalGameData's base object when present. It is activated and then deactivated
        // again, so it ends up inactive.
        if (GlobalGameData.GetInstance().m_oBaseObject != null)
        {
            GlobalGameData.GetInstance().m_oBaseObject.SetActive(true);
            m_oBaseObject = GlobalGameData.GetInstance().m_oBaseObject;
            m_oBaseObject.SetActive(false);
        }

        m_fSpeed = GlobalGameData.GetInstance().m_fLayer5Speed;

        GameObject gameObject = GameObject.Find("GameLayer");

        // Walks every descendant of GameLayer by name. If several share the name Panel or Camera,
        // the last one visited is kept.
        var comp = gameObject.gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform c in comp)
        {
            if (c.name == "Panel")
            {
                m_oGameObject = c.gameObject;
            }
            else if (c.name == "Camera")
            {
                m_oCamera = c.gameObject;
            }
        }

        // Clears stage-change state so the scene starts with no pending Stage_Change prefab.
        m_bStartedNewStageStreaming = false;

        m_bChangeStage = false;
        m_fChangeStage = 0.0f;

        GameObject MyCharacter = GameObject.Find("MyCharacter");
        // FindChild returns null when no child has that name, and the result is dereferenced
        // directly. MyCharacter therefore needs a direct child named Effect_Fever.
        m_FeverEffect = MyCharacter.transform.FindChild("Effect_Fever").gameObject;
        m_FeverEffect.SetActive(false);

        // Both effect objects must be active when Start runs, because Find skips inactive objects.
        // They are hidden right away, and later fever calls reach them only through these cached
        // references.
        m_FeverStartEffect = GameObject.Find("Eft_Fever_Start");
        m_FeverStartEffect.SetActive(false);
        m_FeverEndEffect = GameObject.Find("Eft_Fever_End");
        m_FeverEndEffect.SetActive(false);

        // 다음에 그려야할 공간 만들어줌
        m_oNextRoot = GameObject.Find("GameLevel");
        
        // Hidden again so the pool holder is inactive even when GlobalGameData supplied none.
        m_oBaseObject.SetActive(false);

        if (GlobalGameData.GetInstance().bNight)
        {
            // The map count comes from the selected NIGHT_LIST entry. Convert.ToInt32 throws on
            // text that is not an integer. The value is stored globally, and
            // LoadNightLevelStreaming uses it to decide when the map's sequence of variants is
            // used up.
            cNightInfoData nightinfo = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[GlobalGameData.GetInstance().iNightMapIndex];
            int mapcount = System.Convert.ToInt32(nightinfo.nm_mapcnt);
            GlobalGameData.GetInstance().iNightMapCount = mapcount;

            // Empties the night level data from an earlier run before reloading. The guard only
            // clears when the first stage has at least one level list.
            if (GlobalGameData.GetInstance().m_LayerNightMapLevelData.m_LevelStageXmlList != null &&
                GlobalGameData.GetInstance().m_LayerNightMapLevelData.m_LevelStageXmlList.Count > 0 &&
                GlobalGameData.GetInstance().m_LayerNightMapLevelData.m_LevelStageXmlList[0].m_LevelXmlList != null &&
                 GlobalGameData.GetInstance().m_LayerNightMapLevelData.m_LevelStageXmlList[0].m_LevelXmlList.Count > 0)
            {
                GlobalGameData.GetInstance().m_LayerNightMapLevelData.m_LevelStageXmlList[0].m_LevelXmlList.Clear();
                GlobalGameData.GetInstance().m_LayerNightMapLevelData.m_LevelStageXmlList.Clear();
            }

            m_iCurrLevel = 0;
            m_iNextIndex = 0;
            m_iNextCount = 0;
            // LoadNightMapXml refills m_LayerNightMapLevelData. The reads below need it to yield
            // at least one stage with at least one level.
            XmlDatabase.GetInstance().LoadNightMapXml(GlobalGameData.GetInstance().iNightMapIndex);

            cLayerStageBackXmlData backstagedata = GlobalGameData.GetInstance().m_LayerNightMapLevelData.m_LevelStageXmlList[0];
            cLayerBackXmlData backdata = backstagedata.m_LevelXmlList[0];
            int count = backdata.m_LayerLevelData.Count;
            // Stores the number of variants in night level 0 as the stage's level count.
            GlobalGameData.GetInstance().m_iCurrStageLevelCount = count;
            m_iNextIndex = 0;
            NextLevelInit(m_iCurrLevel, m_iNextIndex);

            // Night segments are laid in sequence. Each pass uses the current m_iNextIndex and
            // then sets it to n + 1, so variants 0 and 1 are laid and streaming continues with
            // variant 2. LoadNightLevelData advances m_iCurrLevel itself.
            for (int n = 0; n < 2; ++n)
            {
                m_iNextCount = 0;
                LoadNightLevelData(m_iCurrLevel, m_iNextIndex, m_iNextCount);

                m_iNextIndex = n + 1;
            }

            Layer1 layer1 = GameObject.Find("Layer1Root").GetComponent<Layer1>();

            nightinfo = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[GlobalGameData.GetInstance().iNightMapIndex];
            // Picks Layer1's background stage from the map's nm_image value. Any value other than
            // the three tested leaves Layer1 as it is.
            if (nightinfo.nm_image == "1")
                layer1.EventChangeStage(4);
            else if (nightinfo.nm_image == "2")
                layer1.EventChangeStage(3);
            else if (nightinfo.nm_image == "3")
                layer1.EventChangeStage(5);
        }
        else if(GlobalGameData.GetInstance().bTutorial)
        {
            // The loop does not advance m_iNextIndex because LoadTutorialLevelData increments it
            // after each segment. Variants 0 and 1 are laid, and tutorial streaming resumes at
            // variant 2.
            m_iNextIndex = 0;
            NextLevelInit(m_iCurrLevel, m_iNextIndex);
            for (int n = 0; n < 2; ++n)
            {
                m_iNextCount = 0;
                LoadTutorialLevelData(m_iCurrLevel, m_iNextIndex, m_iNextCount);
            }
        }
        else
        {
            // Random.Range with int arguments excludes the upper bound, so a level with 4 variants
            // yields 0 to 3.
            int count = GlobalGameData.GetInstance().m_LayerLevel5Data.m_LevelStageXmlList[0].m_LevelXmlList[(int)m_iCurrLevel].m_LayerLevelData.Count;
            m_iNextIndex = Random.Range(0, count);

            NextLevelInit(m_iCurrLevel, m_iNextIndex);

            // Two segments are laid up front. After each one, a fresh variant is rolled for the
            // level that LoadLevelData has just moved m_iCurrLevel to, so each segment draws from
            // the level it is placed in.
            for (int n = 0; n < 2; ++n)
            {
                m_iNextCount = 0;
                LoadLevelData(m_iCurrLevel, m_iNextIndex, m_iNextCount);

                cLayerStageBackXmlData backstagedata = GlobalGameData.GetInstance().m_LayerLevel5Data.m_LevelStageXmlList[0];
                cLayerBackXmlData backdata = backstagedata.m_LevelXmlList[(int)m_iCurrLevel];
                count = backdata.m_LayerLevelData.Count;
                m_iNextIndex = Random.Range(0, count);
            }
        }
    }

    /// <summary>
    /// Returns the objects placed directly under the fever root to the pool. Each is re-parented
    /// under the base object, zeroed, released with UnUseObject, has its controllers reinitialised
    /// and its collider made a trigger. The root is activated first because GetComponentsInChildren
    /// without includeInactive skips inactive objects. The returned array is a snapshot, so
    /// re-parenting inside the loop does not disturb the iteration.
    /// </summary>
    public void ClearLayer()
    {
        m_oFeverRoot.SetActive(true);

        if (m_oFeverRoot.gameObject.transform.childCount > 0)
        {
            var comp = m_oFeverRoot.gameObject.GetComponentsInChildren<Transform>();
            foreach (Transform c in comp)
            {
                // The FeverLayer object keeps its place under the root.
                if (c.transform.name == "FeverLayer")
                {
                    continue;
                }

                // Only direct children of FeverLevel are released. Deeper descendants, such as the
                // sprite child of an animated object, move along with their parent.
                if (c.transform.parent.gameObject.name != "FeverLevel")
                {
                    continue;
                }

                c.transform.parent = m_oBaseObject.transform;
                c.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                cFileController.GetInstance().UnUseObject(1, c);

                BaseController bc = c.GetComponent<BaseController>();

                // Only objects with a BaseController are reinitialised. Such objects also need a
                // Layer5Controller, since that lookup is used without a check.
                if (bc != null)
                {
                    c.GetComponent<Layer5Controller>().Initialize();
                    c.GetComponent<BaseController>().Initialize(m_oFeverRoot);
                }

                // Colliders are left as triggers so released objects are ready for the next
                // placement.
                Collider mesh = c.collider;
                if (mesh != null)
                {
                    mesh.isTrigger = true;
                }
            }
        }

        m_oFeverRoot.SetActive(false);
    }

    /// <summary>
    /// Releases every pooled object still listed in segment records when the component goes away.
    /// </summary>
    void OnDestroy()
    {
        DestroyActiveList();
    }

    /// <summary>
    /// Walks both record lists from the end, so RemoveAt never shifts an entry not yet visited.
    /// Each record's objects are released with UnUseObject before the record is dropped and its
    /// list nulled.
    /// </summary>
    void DestroyActiveList()
    {
        for (int k = m_ActiveList.Count - 1; k >= 0; --k)
        {
            cActiveList pActive = m_ActiveList[k];

            for (int i = 0; i < pActive.m_ActiveObject.Count; ++i)
            {
                cFileController.GetInstance().UnUseObject(1,
                    pActive.m_ActiveObject[i].m_hObject);
            }

            pActive.m_ActiveObject.Clear();
            pActive.m_ActiveObject = null;

            m_ActiveList.RemoveAt(k);
            pActive = null;
        }

        for (int k = m_FeverActiveList.Count - 1; k >= 0; --k)
        {
            cActiveList pActive = m_FeverActiveList[k];

            for (int i = 0; i < pActive.m_ActiveObject.Count; ++i)
            {
                cFileController.GetInstance().UnUseObject(1,
                    pActive.m_ActiveObject[i].m_hObject);
            }

            pActive.m_ActiveObject.Clear();
            pActive.m_ActiveObject = null;

            m_FeverActiveList.RemoveAt(k);

            pActive = null;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Exactly one object-life check runs per frame: the fever records while bFever is set,
        // otherwise the GameLevel records.
        if (GlobalGameData.GetInstance().bFever)
        {
            CheckFeverObjectLife();
        }
        else
        {
            CheckObjectLife();
        }

        // A pending stage change becomes a Stage_Change prefab under Layer3Root once progress
        // reaches 1200. Both values are cleared in the same frame, so each raise yields one
        // prefab.
        if (m_bChangeStage && m_fChangeStage >= 1200.0f)
        {
            // 스테이지가 바뀔때 처리
            m_oStageChange = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/Stage_Change"));
            GameObject gameObject1 = GameObject.Find("Layer3Root");

            m_oStageChange.transform.parent = gameObject1.transform;
            m_oStageChange.GetComponent<cStageChange>().StartChange();

            m_bChangeStage = false;
            m_fChangeStage = 0.0f;
        }

        // Night missions can also ask for the Stage_Change prefab. Both mission flags are cleared,
        // so the request fires once until another component sets them again.
        if (GlobalGameData.GetInstance().bNight
            && GlobalGameData.GetInstance().m_bCheckMissionOnce == true
            && GlobalGameData.GetInstance().bMissionChangeStage == true)
        {
            GlobalGameData.GetInstance().bMissionChangeStage = false;

            m_oStageChange = (GameObject)Instantiate(Resources.Load("Prefabs/Ui/Stage_Change"));
            GameObject gameObject1 = GameObject.Find("Layer3Root");

            m_oStageChange.transform.parent = gameObject1.transform;
            m_oStageChange.GetComponent<cStageChange>().StartChange();

            GlobalGameData.GetInstance().m_bCheckMissionOnce = false;
        }
    }

    /// <summary>
    /// Resets the streaming cursor for the active mode. In fever it clears both fever flags and
    /// rolls a new fever variant, starting at object 0. In other play it rewinds to the start of a
    /// segment only while no snapshot exists, since iOldPositioncount is non-zero once written. It
    /// then lays a whole segment with LoadNightLevelData or LoadLevelData and takes the snapshot.
    /// </summary>
    public void CheckNextActive()
    {
        if (GlobalGameData.GetInstance().bFever)
        {
            m_bFeverStartStreaming = false;
            m_bFeverReadyNext = false;

            cLayerStageBackXmlData backstagedata = GlobalGameData.GetInstance().m_LayerFeverLevelData.m_LevelStageXmlList[0];
            cLayerBackXmlData backdata = backstagedata.m_LevelXmlList[0];
            m_iFeverCurIndex = Random.Range(0, backdata.m_LayerLevelData.Count);
            m_iFeverCurCount = 0;
        }
        else if (GlobalGameData.GetInstance().bNight)
        {
            if (iOldPositioncount == 0)
            {
                int iCurStage = (int)GlobalGameData.GetInstance().m_iCurStage;
                cLayerStageBackXmlData backstagedata = GlobalGameData.GetInstance().m_LayerNightMapLevelData.m_LevelStageXmlList[iCurStage - 1];
                cLayerBackXmlData backdata = backstagedata.m_LevelXmlList[m_iCurrLevel];
                int imapcount = backdata.m_LayerLevelData.Count;
                m_iNextCount = 0;
            }

            // Night play keeps m_iNextIndex as is, so the segment laid is the variant the night
            // sequence is currently on.
            LoadNightLevelData(m_iCurrLevel, m_iNextIndex, m_iNextCount);
            iOldPositioncount = 0;
        }
        else
        {
            if (iOldPositioncount == 0)
            {
                int iCurStage = (int)GlobalGameData.GetInstance().m_iCurStage;

                cLayerStageBackXmlData backstagedata = GlobalGameData.GetInstance().m_LayerLevel5Data.m_LevelStageXmlList[iCurStage - 1];
                cLayerBackXmlData backdata = backstagedata.m_LevelXmlList[m_iCurrLevel];
                int imapcount = backdata.m_LayerLevelData.Count;

                // The variant is re-rolled only together with the cursor reset. Later calls, which
                // skip this block, lay the variant chosen last time at the current cursor value.
                m_iNextIndex = Random.Range(0, imapcount);
                m_iNextCount = 0;
            }

            LoadLevelData(m_iCurrLevel, m_iNextIndex, m_iNextCount);
            iOldPositioncount = 0;
        }
    }

    /// <summary>
    /// Attaches GameLevel under the Panel, adds its GameLayerObject and layer 21, and shifts it
    /// left by a per-mode offset that is mirrored in GlobalGameData.m_fOffsetXpos. The offset is
    /// 1000 for tutorial, 0 for night and 480 otherwise. Tutorial is tested before night here,
    /// unlike in Start. iLevel and iIndex are not read. It must run before any load, since the
    /// loads look up GameLayerObject.
    /// </summary>
    void NextLevelInit(int iLevel, int iIndex)
    {
        m_oNextRoot.transform.parent = m_oGameObject.transform;
        m_oNextRoot.AddComponent("GameLayerObject");
        m_oNextRoot.layer = 21;

        if (GlobalGameData.GetInstance().bTutorial)
        {
            GlobalGameData.GetInstance().m_fOffsetXpos = 1000.0f;
            m_oNextRoot.transform.localPosition = new Vector3(-1000.0f, 0.0f, 0.0f);
        }
        else if (GlobalGameData.GetInstance().bNight)
        {
            GlobalGameData.GetInstance().m_fOffsetXpos = 0.0f;
            m_oNextRoot.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        }
        else
        {
            GlobalGameData.GetInstance().m_fOffsetXpos = 480.0f;
            m_oNextRoot.transform.localPosition = new Vector3(-480.0f, 0.0f, 0.0f);
        }

        m_oNextRoot.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }

    /// <summary>
    /// Adds the FeverLayerObject that the fever loads look up by type name, puts the root on layer
    /// 21 and hides it until SetFeverTime.
    /// </summary>
    void FeverLevelInit()
    {
        m_oFeverRoot.AddComponent("FeverLayerObject");
        m_oFeverRoot.layer = 21;

        m_oFeverRoot.SetActive(false);
    }

    /// <summary>
    /// One fever streaming tick. After fTime seconds it places the next batch of variant
    /// m_iFeverCurIndex from m_iFeverCurCount and reschedules itself 0.04 s later. At the end of
    /// the variant it rolls a new one, moves to the next fever slot and sets m_bFeverReadyNext,
    /// ending the chain until CheckFeverObjectLife starts it again. Example with 5 objects and
    /// batch 2: the ticks place 0–1, then 2–3, then 4, and that third tick meets the end.
    /// </summary>
    IEnumerator LoadFeverStreaming(float fTime)
    {
        yield return new WaitForSeconds(fTime);
        StopCoroutine("LoadFeverStreaming");

        // Nothing is placed if fever ended while the tick was waiting.
        if (GlobalGameData.GetInstance().bFever)
        {
            cLayerStageBackXmlData backstagedata = GlobalGameData.GetInstance().m_LayerFeverLevelData.m_LevelStageXmlList[0];
            cLayerBackXmlData backdata = backstagedata.m_LevelXmlList[0];
            cLevelXmlData data = backdata.m_LayerLevelData[m_iFeverCurIndex];
            int icount = m_iFeverCurCount;

            int count3 = 0;
            // eState is a bit mask. Only the speed bit is tested, and it raises the batch from 2
            // objects to 3 per tick.
            if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Speed) != 0)
                count3 = 3;
            else
                count3 = 2;

            for (int k = icount; k < icount + count3; k++)
            {
                if (m_bFeverReadyNext == true)
                    break;

                // End of the variant. The next variant's objects will land 1200 units further on
                // because the fever slot advances here.
                if (k >= data.m_LevelObjectData.Count)
                {
                    int imapcount = GlobalGameData.GetInstance().m_LayerFeverLevelData.m_LevelStageXmlList[0].m_LevelXmlList[0].m_LayerLevelData.Count;
                    m_iFeverCurIndex = Random.Range(0, imapcount);
                    m_iFeverCurCount = 0;
                    
                    m_iFeverPositioncount += 1;
                    m_bFeverReadyNext = true;

                    break;
                }

                stLevelObjectData leveldata = data.m_LevelObjectData[k];
                string nodename = leveldata.m_sName;
                Vector3 pos = data.m_LevelObjectData[k].m_vPos;
                Vector3 scale = data.m_LevelObjectData[k].m_vScale;

                string defaultname = string.Empty;
                
                // A Default entry becomes an Exp prefab chosen by the character's night map. A map
                // number below 1 gives Exp1, and map m gives Exp followed by NIGHT_LIST[m −
                // 1].nm_flower. For example, m_sNightMap "2" uses the nm_flower of the second list
                // entry.
                if (data.m_LevelObjectData[k].m_sName == "Default")
                {
                    int iMap = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sNightMap);

                    if (iMap < 1)
                    {
                        defaultname = "Exp" + 1;
                    }
                    else
                    {
                        cNightInfoData fever = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[iMap - 1];
                        defaultname = "Exp" + fever.nm_flower;
                    }
                }
                else
                {
                    defaultname = data.m_LevelObjectData[k].m_sName;
                }

                // The pool returns a fresh instance (m_bNew set) or a reused one. A null result
                // skips the entry without placing anything.
                CGameObject gameobject = cFileController.GetInstance().Instantiate(1, "LevelData/" + data.m_LevelObjectData[k].m_sPath + "/" + defaultname, true);

                if (gameobject == null)
                {
                    continue;
                }

                // A fresh instance gets its type once: from its tag when the level path contains
                // Enemy, otherwise from the entry's name. Clearing m_bNew makes later reuse skip
                // this step. Its x is shifted by slot × 1200, so an entry at x 150 lands at 2550
                // in slot 2.
                if (gameobject.m_bNew == true)
                {
                    if (data.m_LevelObjectData[k].m_sPath.Contains("Enemy") == true)
                    {
                        gameobject.m_eType = SetObjectTypeByName(gameobject.m_hObject.tag);
                    }
                    else
                    {
                        gameobject.m_eType = SetObjectTypeByName(data.m_LevelObjectData[k].m_sName);
                    }

                    gameobject.m_bNew = false;

                    gameobject.m_hObject.transform.parent = m_oFeverRoot.transform;
                    gameobject.m_hObject.name = nodename;
                    pos.x += m_iFeverPositioncount * 1200;
                    gameobject.m_hObject.transform.localPosition = pos;
                    gameobject.m_hObject.transform.localScale = scale;
                    gameobject.m_hObject.layer = 21;
                }
                else
                {
                    // A reused instance is re-homed with name, position, scale and layer only if
                    // it has no parent or sits under a parent named BaseObject. Otherwise it keeps
                    // its parent and scale, and is only moved and activated.
                    pos.x = pos.x + (m_iFeverPositioncount * 1200.0f);
                    if (gameobject.m_hObject == null)
                    {
                        gameobject = cFileController.GetInstance().Instantiate(1,
                            "LevelData/" + data.m_LevelObjectData[k].m_sPath + "/" + data.m_LevelObjectData[k].m_sName, true);
                    }

                    if (gameobject.m_hObject.transform.parent == null)
                    {
                        gameobject.m_hObject.transform.parent = m_oFeverRoot.transform;
                        gameobject.m_hObject.name = nodename;
                        gameobject.m_hObject.transform.localPosition = pos;
                        gameobject.m_hObject.transform.localScale = scale;
                        gameobject.m_hObject.layer = 21;
                        gameobject.m_hObject.SetActive(true);
                    }
                    else if (gameobject.m_hObject.transform.parent.name == "BaseObject")
                    {
                        gameobject.m_hObject.transform.parent = m_oFeverRoot.transform;
                        gameobject.m_hObject.name = nodename;
                        gameobject.m_hObject.transform.localPosition = pos;
                        gameobject.m_hObject.transform.localScale = scale;
                        gameobject.m_hObject.layer = 21;
                        gameobject.m_hObject.SetActive(true);
                    }
                    else
                    {
                        gameobject.m_hObject.SetActive(true);
                        gameobject.m_hObject.transform.localPosition = pos;
                        gameobject.m_hObject.layer = 21;
                    }
                }

                // Tags containing _Ani mark objects whose animator, controllers and collider sit
                // on the first child. In fever, only block-typed objects start an animation,
                // Block_ani1, and only when the library has that clip; GetClipIdByName gives −1
                // for an unknown name.
                if (gameobject.m_hObject.tag.Contains("_Ani") == true)
                {
                    tk2dSpriteAnimator animSprite = gameobject.m_hObject.transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>();
                    if (animSprite != null)
                    {
                        switch (gameobject.m_eType)
                        {
                            case eLayerObjectType.eLayerObjectType_Block:
                                {
                                    int iani = animSprite.GetClipIdByName("Block_ani1");
                                    if (iani != -1)
                                    {
                                        animSprite.Play("Block_ani1");
                                    }
                                }
                                break;
                        }

                        gameobject.m_hObject.transform.GetChild(0).gameObject.GetComponent<Layer5Controller>().Initialize();
                        gameobject.m_hObject.transform.GetChild(0).gameObject.GetComponent<BaseController>().Initialize(m_oFeverRoot);

                        Collider mesh = gameobject.m_hObject.transform.GetChild(0).gameObject.collider;
                        mesh.isTrigger = true;
                    }
                    else
                    {
                        Collider mesh = gameobject.m_hObject.collider;
                        mesh.isTrigger = true;
                    }
                }
                else
                {
                    // Plain objects with a tk2dSpriteAnimator play their default clip and are
                    // bound to the fever root through BaseController. Objects without an animator
                    // are placed, but are neither initialised nor given trigger colliders here.
                    tk2dSpriteAnimator animSprite = gameobject.m_hObject.GetComponent<tk2dSpriteAnimator>();

                    if (animSprite != null)
                    {
                        animSprite.Play(animSprite.DefaultClip.name);

                        gameobject.m_hObject.GetComponent<BaseController>().Initialize(m_oFeverRoot);
                        gameobject.m_hObject.GetComponent<Layer5Controller>().Initialize();

                        Collider mesh = gameobject.m_hObject.collider;
                        mesh.isTrigger = true;
                    }
                }

                // Placed objects go into m_NextActive, the record CheckFeverObjectLife created for
                // this segment. The in-variant cursor moves only past entries that were actually
                // placed.
                m_NextActive.m_ActiveObject.Add(gameobject);
                m_iFeverCurCount += 1;
            }

            // Reschedules while the variant still has objects, refreshing the fever layer's start
            // slot and start flag on every tick.
            if (m_bFeverReadyNext == false)
            {
                FeverLayerObject layer = (FeverLayerObject)m_oFeverRoot.GetComponent("FeverLayerObject");
                layer.iStartPos = m_iFeverPositioncount;
                m_oGameObject.layer = 21;
                layer.m_bStart = true;
                m_bFeverStartStreaming = true;
                StartCoroutine(LoadFeverStreaming(0.04f));
            }
            else
            {
                StopCoroutine("LoadFeverStreaming");
            }
        }
    }

    /// <summary>
    /// Lays a whole random fever variant at once in the current fever slot, then adds a fever
    /// record with that slot's start mark and advances m_iFeverPositioncount. SetFeverTime calls it
    /// twice, so fever opens with slots 1 and 2 filled. Animated objects here play their default
    /// clip whatever their type, unlike in the streaming tick.
    /// </summary>
    void LoadFeaverLevelData()
    {
        cActiveList pActive = new cActiveList();

        int iCurStage = (int)GlobalGameData.GetInstance().m_iCurStage;

        cLayerStageBackXmlData backstagedata = GlobalGameData.GetInstance().m_LayerFeverLevelData.m_LevelStageXmlList[0];
        cLayerBackXmlData backdata = backstagedata.m_LevelXmlList[0];
        m_iFeverCurIndex = Random.Range(0, backdata.m_LayerLevelData.Count);
        m_iFeverCurCount = 0;

        cLevelXmlData data = backdata.m_LayerLevelData[m_iFeverCurIndex];

        for (int k = 0; k < data.m_LevelObjectData.Count; ++k)
        {
            string nodename = data.m_LevelObjectData[k].m_sName;
            Vector3 pos = data.m_LevelObjectData[k].m_vPos;
            Vector3 scale = data.m_LevelObjectData[k].m_vScale;

            string defaultname = string.Empty;

            if (data.m_LevelObjectData[k].m_sName == "Default")
            {
                int iMap = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sNightMap);

                if (iMap < 1)
                {
                    defaultname = "Exp" + 1;
                }
                else
                {
                    cNightInfoData data2 = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[iMap - 1];
                    defaultname = "Exp" + data2.nm_flower;
                }
            }
            else
            {
                defaultname = data.m_LevelObjectData[k].m_sName;
            }

            CGameObject gameobject = cFileController.GetInstance().Instantiate(1, "LevelData/" + data.m_LevelObjectData[k].m_sPath + "/" + defaultname, true);

            if (gameobject == null)
            {
                continue;
            }

            // Same fresh-or-reused handling as the fever tick, placing into the current fever slot
            // under the fever root.
            if (gameobject.m_bNew == true)
            {
                if (data.m_LevelObjectData[k].m_sPath.Contains("Enemy") == true)
                {
                    gameobject.m_eType = SetObjectTypeByName(gameobject.m_hObject.tag);
                }
                else
                {
                    gameobject.m_eType = SetObjectTypeByName(data.m_LevelObjectData[k].m_sName);
                }

                gameobject.m_bNew = false;

                gameobject.m_hObject.transform.parent = m_oFeverRoot.transform;
                gameobject.m_hObject.name = nodename;
                pos.x += m_iFeverPositioncount * 1200;
                gameobject.m_hObject.transform.localPosition = pos;
                gameobject.m_hObject.transform.localScale = scale;
                gameobject.m_hObject.layer = 21;
            }
            else
            {
                pos.x = pos.x + (m_iFeverPositioncount * 1200.0f);
                if (gameobject.m_hObject == null)
                {
                    gameobject = cFileController.GetInstance().Instantiate(1,
                        "LevelData/" + data.m_LevelObjectData[k].m_sPath + "/" + data.m_LevelObjectData[k].m_sName, true);
                }

                if (gameobject.m_hObject.transform.parent == null)
                {
                    gameobject.m_hObject.transform.parent = m_oFeverRoot.transform;
                    gameobject.m_hObject.name = nodename;
                    gameobject.m_hObject.transform.localPosition = pos;
                    gameobject.m_hObject.transform.localScale = scale;
                    gameobject.m_hObject.layer = 21;
                    gameobject.m_hObject.SetActive(true);
                }
                else if (gameobject.m_hObject.transform.parent.name == "BaseObject")
                {
                    gameobject.m_hObject.transform.parent = m_oFeverRoot.transform;
                    gameobject.m_hObject.name = nodename;
                    gameobject.m_hObject.transform.localPosition = pos;
                    gameobject.m_hObject.transform.localScale = scale;
                    gameobject.m_hObject.layer = 21;
                    gameobject.m_hObject.SetActive(true);
                }
                else
                {
                    gameobject.m_hObject.SetActive(true);
                    gameobject.m_hObject.transform.localPosition = pos;
                    gameobject.m_hObject.layer = 21;
                }
            }

            // For animated objects in a whole fever variant, both controllers are initialised on
            // the first child and that child's collider becomes a trigger.
            if (gameobject.m_hObject.tag.Contains("_Ani") == true)
            {
                tk2dSpriteAnimator animSprite = gameobject.m_hObject.transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>();
                if (animSprite != null)
                {
                    animSprite.Play(animSprite.DefaultClip.name);

                    gameobject.m_hObject.transform.GetChild(0).gameObject.GetComponent<Layer5Controller>().Initialize();
                    gameobject.m_hObject.transform.GetChild(0).gameObject.GetComponent<BaseController>().Initialize(m_oFeverRoot);

                    Collider mesh = gameobject.m_hObject.transform.GetChild(0).gameObject.collider;
                    mesh.isTrigger = true;
                }
                else
                {
                    Collider mesh = gameobject.m_hObject.collider;
                    mesh.isTrigger = true;
                }
            }
            else
            {
                tk2dSpriteAnimator animSprite = gameobject.m_hObject.GetComponent<tk2dSpriteAnimator>();

                if (animSprite != null)
                {
                    animSprite.Play(animSprite.DefaultClip.name);

                    gameobject.m_hObject.GetComponent<Layer5Controller>().Initialize();
                    gameobject.m_hObject.GetComponent<BaseController>().Initialize(m_oFeverRoot);

                    Collider mesh = gameobject.m_hObject.collider;
                    mesh.isTrigger = true;
                }
            }
        }

        FeverLayerObject layer = (FeverLayerObject)m_oFeverRoot.GetComponent("FeverLayerObject");
        layer.iStartPos = m_iFeverPositioncount;

        m_oGameObject.layer = 21;

        int icount = GlobalGameData.GetInstance().m_LayerLevel5Data.m_LevelStageXmlList[iCurStage - 1].m_LevelXmlList.Count;

        layer.m_bStart = true;

        pActive.m_iStage = iCurStage;
        pActive.m_iLevelIndex = m_iFeverCurIndex;
        // The start mark is the negative slot offset. Slot 1 gives −1200, which
        // CheckFeverObjectLife passes once the fever root's x is −2400 or lower.
        pActive.m_fStartPosition = -(m_iFeverPositioncount * 1200.0f);

        m_FeverActiveList.Add(pActive);

        m_iFeverPositioncount += 1;
    }

    /// <summary>
    /// One normal-play streaming tick. It uses the same batching as the fever tick, placing objects
    /// of variant m_iNextIndex of level m_iCurrLevel in stage m_iCurStage under GameLevel. At the
    /// end of a variant it moves to the next level, wrapping into the next stage after the last
    /// level and back to stage 1 after stage 5. It then rolls a random variant there and sets
    /// m_bReadyNext to end the chain.
    /// </summary>
    IEnumerator LoadLevelStreaming(float fTime)
    {
        yield return new WaitForSeconds(fTime);
        StopCoroutine("LoadLevelStreaming");

        // A stage wrap flagged on an earlier tick is consumed here. This tick raises
        // m_bChangeStage with progress reset, which Update later turns into the Stage_Change
        // prefab.
        if (GlobalGameData.GetInstance().m_bReadyChangeStage == true)
        {
            GlobalGameData.GetInstance().m_bReadyChangeStage = false;
            m_bStartedNewStageStreaming = true;
            m_bChangeStage = true;
            m_fChangeStage = 0.0f;
        }

        int icurstage = (int)GlobalGameData.GetInstance().m_iCurStage;

        cLayerStageBackXmlData backstagedata = GlobalGameData.GetInstance().m_LayerLevel5Data.m_LevelStageXmlList[icurstage - 1];

        cLayerBackXmlData backdata = backstagedata.m_LevelXmlList[m_iCurrLevel];

        if (m_iNextIndex >= backdata.m_LayerLevelData.Count)
        {
            m_iCurrLevel++;
        }

        cLevelXmlData data = backdata.m_LayerLevelData[m_iNextIndex];

        // The cursor is copied so the loop bound stays fixed while m_iNextCount moves during the
        // batch.
        int icount = m_iNextCount;

        int count3 = 0;
        if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Speed) != 0)
            count3 = 3;
        else
            count3 = 2;

        for (int k = icount; k < icount + count3; k++)
        {
            if (m_bReadyNext == true)
                break;

            // Example: in stage 5 with 3 levels, finishing level 2 makes m_iCurrLevel 3, which is
            // not below 3. Level and variant reset to 0, m_bReadyChangeStage is set, and the stage
            // moves to 6, then to 1 with m_bOneCycle set.
            if (k >= data.m_LevelObjectData.Count)
            {
                m_iCurrLevel++;

                if (m_iCurrLevel >= backstagedata.m_LevelXmlList.Count)
                {
                    m_iCurrLevel = 0;
                    m_iNextIndex = 0;

                    GlobalGameData.GetInstance().m_bReadyChangeStage = true;
                    GlobalGameData.GetInstance().m_iCurStage += 1;
                    if (GlobalGameData.GetInstance().m_iCurStage > 5)
                    {
                        GlobalGameData.GetInstance().m_bOneCycle = true;
                        GlobalGameData.GetInstance().m_iCurStage = 1;
                    }

                    icurstage = (int)GlobalGameData.GetInstance().m_iCurStage;
                }

                // For this roll the stage number is clamped to the number of loaded stages.
                // m_iCurStage itself is left unchanged.
                if (icurstage > GlobalGameData.GetInstance().m_LayerLevel5Data.m_LevelStageXmlList.Count)
                {
                    icurstage = GlobalGameData.GetInstance().m_LayerLevel5Data.m_LevelStageXmlList.Count;
                }
                int count = GlobalGameData.GetInstance().m_LayerLevel5Data.m_LevelStageXmlList[icurstage - 1].m_LevelXmlList.Count;

                int imapcount = GlobalGameData.GetInstance().m_LayerLevel5Data.m_LevelStageXmlList[icurstage - 1].m_LevelXmlList[m_iCurrLevel].m_LayerLevelData.Count;
                m_iNextIndex = Random.Range(0, imapcount);

                m_iNextCount = 0;

                m_iPositioncount += 1;
                m_bReadyNext = true;
                break;
            }

            stLevelObjectData leveldata = data.m_LevelObjectData[k];
            string nodename = leveldata.m_sName;
            Vector3 pos = data.m_LevelObjectData[k].m_vPos;
            Vector3 scale = data.m_LevelObjectData[k].m_vScale;

            string defaultname = string.Empty;

            if (data.m_LevelObjectData[k].m_sName == "Default")
            {
                int iMap = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sNightMap);

                if (iMap < 1)
                {
                    defaultname = "Exp" + 1;
                }
                else
                {
                    cNightInfoData data2 = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[iMap - 1];
                    defaultname = "Exp" + data2.nm_flower;
                }
            }
            else
            {
                defaultname = data.m_LevelObjectData[k].m_sName;
            }

            CGameObject gameobject = cFileController.GetInstance().Instantiate(1, "LevelData/" + data.m_LevelObjectData[k].m_sPath + "/" + defaultname, true);

            // A missing prefab still advances m_iNextCount, so the next tick starts past that
            // entry.
            if (gameobject == null)
            {
                m_iNextCount += 1;
            }
            else
            {
                if (gameobject.m_bNew == true)
                {
                    if (data.m_LevelObjectData[k].m_sPath.Contains("Enemy") == true)
                    {
                        gameobject.m_eType = SetObjectTypeByName(gameobject.m_hObject.tag);
                    }
                    else
                    {
                        gameobject.m_eType = SetObjectTypeByName(data.m_LevelObjectData[k].m_sName);
                    }

                    gameobject.m_bNew = false;

                    gameobject.m_hObject.transform.parent = m_oNextRoot.transform;
                    gameobject.m_hObject.name = nodename;
                    pos.x += m_iPositioncount * 1200;
                    gameobject.m_hObject.transform.localPosition = pos;
                    gameobject.m_hObject.transform.localScale = scale;
                    gameobject.m_hObject.layer = 21;
                }
                else
                {
                    // Reused objects are shifted by the same slot × 1200 offset as fresh ones
                    // before being re-homed or moved.
                    pos.x = pos.x + (m_iPositioncount * 1200.0f);
                    if (gameobject == null || gameobject.m_hObject == null)
                    {
                        continue;
                    }

                    if (gameobject.m_hObject.transform.parent == null)
                    {
                        gameobject.m_hObject.transform.parent = m_oNextRoot.transform;
                        gameobject.m_hObject.name = nodename;
                        gameobject.m_hObject.transform.localPosition = pos;
                        gameobject.m_hObject.transform.localScale = scale;
                        gameobject.m_hObject.layer = 21;
                        gameobject.m_hObject.SetActive(true);
                    }
                    else if (gameobject.m_hObject.transform.parent.name == "BaseObject")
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
                        gameobject.m_hObject.SetActive(true);
                    }
                }

                // Animated objects here initialise the Layer5Controller on the object itself and
                // the BaseController on its first child, and make the child's collider a trigger.
                if (gameobject.m_hObject.tag.Contains("_Ani") == true)
                {
                    tk2dSpriteAnimator animSprite = gameobject.m_hObject.transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>();
                    if (animSprite != null)
                    {
                        animSprite.Play(animSprite.DefaultClip.name);

                        gameobject.m_hObject.GetComponent<Layer5Controller>().Initialize();
                        gameobject.m_hObject.transform.GetChild(0).gameObject.GetComponent<BaseController>().Initialize(m_oNextRoot);

                        Collider mesh = gameobject.m_hObject.transform.GetChild(0).gameObject.collider;
                        mesh.isTrigger = true;
                    }
                    else
                    {
                        Collider mesh = gameobject.m_hObject.collider;
                        mesh.isTrigger = true;
                    }
                }
                else
                {
                    tk2dSpriteAnimator animSprite = gameobject.m_hObject.GetComponent<tk2dSpriteAnimator>();

                    if (animSprite != null)
                    {
                        animSprite.Play(animSprite.DefaultClip.name);

                        gameobject.m_hObject.GetComponent<Layer5Controller>().Initialize();
                        gameobject.m_hObject.GetComponent<BaseController>().Initialize(m_oNextRoot);

                        Collider mesh = gameobject.m_hObject.collider;
                        mesh.isTrigger = true;
                    }
                }

                // The cursor advances for every entry handled, so the next tick starts right after
                // the last one placed.
                m_iNextCount += 1;
            }
        }

        // Ticks repeat every 0.04 s until the variant ends, and GameLayerObject receives the
        // current slot as iStartPos each time.
        if (m_bReadyNext == false)
        {
            GameLayerObject layer = (GameLayerObject)m_oNextRoot.GetComponent("GameLayerObject");
            layer.iStartPos = m_iPositioncount;
            m_oGameObject.layer = 21;
            layer.m_bStart = true;
            m_bStartStreaming = true;
            StartCoroutine(LoadLevelStreaming(0.04f));
        }
        else
        {
            StopCoroutine("LoadLevelStreaming");
        }
    }

    /// <summary>
    /// Lays a whole normal-play segment at once; Start and CheckNextActive use it. Every object of
    /// the variant goes under GameLevel in slot m_iPositioncount, and a record with start mark
    /// −slot × 1200 is added. The slot and level then advance. An index past the end of the level's
    /// variants falls back to the last variant. iCount is not read.
    /// </summary>
    void LoadLevelData(int iLevel, int iIndex, int iCount)
    {
        cActiveList pActive = new cActiveList();

        int iCurStage = (int)GlobalGameData.GetInstance().m_iCurStage;

        cLayerStageBackXmlData backstagedata = GlobalGameData.GetInstance().m_LayerLevel5Data.m_LevelStageXmlList[iCurStage - 1];

        cLayerBackXmlData backdata = backstagedata.m_LevelXmlList[iLevel];

        cLevelXmlData data;
        if (iIndex >= backdata.m_LayerLevelData.Count)
        {
            data = backdata.m_LayerLevelData[backdata.m_LayerLevelData.Count - 1];
        }
        else
        {
            data = backdata.m_LayerLevelData[iIndex];
        }

        for (int k = 0; k < data.m_LevelObjectData.Count; ++k)
        {
            string nodename = data.m_LevelObjectData[k].m_sName;
            Vector3 pos = data.m_LevelObjectData[k].m_vPos;
            Vector3 scale = data.m_LevelObjectData[k].m_vScale;

            string defaultname = string.Empty;

            if (data.m_LevelObjectData[k].m_sName == "Default")
            {
                // Guest logins resolve Default entries to Exp1 without reading the character's
                // night map.
                if (GlobalGameData.GetInstance().bGuestLogin == true)
                {
                    defaultname = "Exp1";
                }
                else
                {
                    int iMap = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sNightMap);

                    if (iMap < 1)
                    {
                        defaultname = "Exp" + 1;
                    }
                    else
                    {
                        cNightInfoData data2 = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[iMap - 1];
                        defaultname = "Exp" + data2.nm_flower;
                    }
                }
            }
            else
            {
                defaultname = data.m_LevelObjectData[k].m_sName;
            }

            CGameObject gameobject = cFileController.GetInstance().Instantiate(1, "LevelData/" + data.m_LevelObjectData[k].m_sPath + "/" + defaultname, true);

            if (gameobject == null)
            {
                continue;
            }

            if (gameobject.m_bNew == true)
            {
                if (data.m_LevelObjectData[k].m_sPath.Contains("Enemy") == true)
                {
                    gameobject.m_eType = SetObjectTypeByName(gameobject.m_hObject.tag);
                }
                else
                {
                    gameobject.m_eType = SetObjectTypeByName(data.m_LevelObjectData[k].m_sName);
                }

                gameobject.m_bNew = false;

                gameobject.m_hObject.transform.parent = m_oNextRoot.transform;
                gameobject.m_hObject.name = nodename;
                pos.x = pos.x + (m_iPositioncount * 1200.0f);
                gameobject.m_hObject.transform.localPosition = pos;
                gameobject.m_hObject.transform.localScale = scale;
                gameobject.m_hObject.layer = 21;
            }
            else
            {
                pos.x = pos.x + (m_iPositioncount * 1200.0f);
                if (gameobject == null)
                {
                    UnityEngine.Debug.Log(data.m_LevelObjectData[k].m_sName + "   Not Found");
                    ++m_iNextCount;
                    continue;
                }

                // A reused pool entry whose GameObject is gone is requested again by the entry's
                // own m_sName rather than the resolved Default name.
                if (gameobject.m_hObject == null)
                {
                    gameobject = cFileController.GetInstance().Instantiate(1,
                        "LevelData/" + data.m_LevelObjectData[k].m_sPath + "/" + data.m_LevelObjectData[k].m_sName, true);

                    UnityEngine.Debug.Log("LevelData/" + data.m_LevelObjectData[k].m_sPath + "/" + data.m_LevelObjectData[k].m_sName + "   ??????????????");
                }

                if (gameobject.m_hObject.transform.parent == null)
                {
                    gameobject.m_hObject.transform.parent = m_oNextRoot.transform;
                    gameobject.m_hObject.name = nodename;
                    gameobject.m_hObject.transform.localPosition = pos;
                    gameobject.m_hObject.transform.localScale = scale;
                    gameobject.m_hObject.layer = 21;
                    gameobject.m_hObject.SetActive(true);
                }
                else if (gameobject.m_hObject.transform.parent.name == "BaseObject")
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
                    gameobject.m_hObject.SetActive(true);
                    gameobject.m_hObject.transform.localPosition = pos;
                    gameobject.m_hObject.layer = 21;
                }
            }

            if (gameobject.m_hObject.tag.Contains("_Ani") == true)
            {
                tk2dSpriteAnimator animSprite = gameobject.m_hObject.transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>();
                if (animSprite != null)
                {
                    animSprite.Play(animSprite.DefaultClip.name);

                    gameobject.m_hObject.GetComponent<Layer5Controller>().Initialize();
                    gameobject.m_hObject.transform.GetChild(0).gameObject.GetComponent<BaseController>().Initialize(m_oNextRoot);

                    Collider mesh = gameobject.m_hObject.transform.GetChild(0).gameObject.collider;
                    mesh.isTrigger = true;
                }
                else
                {
                    Collider mesh = gameobject.m_hObject.collider;
                    mesh.isTrigger = true;
                }
            }
            else
            {
                tk2dSpriteAnimator animSprite = gameobject.m_hObject.GetComponent<tk2dSpriteAnimator>();

                if (animSprite != null)
                {
                    animSprite.Play(animSprite.DefaultClip.name);

                    gameobject.m_hObject.GetComponent<Layer5Controller>().Initialize();
                    gameobject.m_hObject.GetComponent<BaseController>().Initialize(m_oNextRoot);

                    Collider mesh = gameobject.m_hObject.collider;
                    mesh.isTrigger = true;
                }
            }
        }

        GameLayerObject layer = (GameLayerObject)m_oNextRoot.GetComponent("GameLayerObject");
        layer.iStartPos = m_iPositioncount;

        m_oGameObject.layer = 21;

        // The level advances here, so the next variant roll by Start or CheckNextActive reads the
        // following level.
        m_iCurrLevel++;

        int icount = GlobalGameData.GetInstance().m_LayerLevel5Data.m_LevelStageXmlList[iCurStage - 1].m_LevelXmlList.Count;

        // Example: in a stage with 4 levels, laying level 3 makes m_iCurrLevel 4. It returns to 0,
        // m_iCurStage goes up by one and the distance display restarts.
        if (m_iCurrLevel >= icount)
        {
            m_iCurrLevel = 0;
            GlobalGameData.GetInstance().m_iCurStage += 1;
            UIIngame.GetInstance().ResetDistance();
        }
        layer.m_bStart = true;

        pActive.m_iStage = iCurStage;
        pActive.m_iLevel = iLevel;
        pActive.m_iLevelIndex = iIndex;
        pActive.m_fStartPosition = -(m_iPositioncount * 1200.0f);

        m_ActiveList.Add(pActive);

        m_iPositioncount += 1;
    }

    /// <summary>
    /// Tutorial streaming tick. It uses the same batching and placement as the normal tick but
    /// reads the tutorial level data, and it takes variants in order. At the end of a variant,
    /// m_iNextIndex goes up by one and the level wraps within the stage without changing the stage.
    /// It reschedules every 0.02 s.
    /// </summary>
    IEnumerator LoadTutorialLevelStreaming(float fTime)
    {
        yield return new WaitForSeconds(fTime);
        StopCoroutine("LoadTutorialLevelStreaming");

        if (GlobalGameData.GetInstance().m_bReadyChangeStage == true)
        {
            GlobalGameData.GetInstance().m_bReadyChangeStage = false;
            m_bStartedNewStageStreaming = true;
            m_bChangeStage = true;
            m_fChangeStage = 0.0f;
        }

        int icurstage = (int)GlobalGameData.GetInstance().m_iCurStage;

        cLayerStageBackXmlData backstagedata = GlobalGameData.GetInstance().m_LayerTutorialMapLevelData.m_LevelStageXmlList[icurstage - 1];
        cLayerBackXmlData backdata = backstagedata.m_LevelXmlList[m_iCurrLevel];
        cLevelXmlData data = backdata.m_LayerLevelData[m_iNextIndex];

        UnityEngine.Debug.Log("LoadTutorialLevelStreaming   stage   " + icurstage.ToString() + "    Level     " + m_iCurrLevel.ToString() + "      Index     " + m_iNextIndex.ToString());

        int icount = m_iNextCount;

        int count3 = 0;
        if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Speed) != 0)
            count3 = 3;
        else
            count3 = 2;

        for (int k = icount; k < icount + count3; k++)
        {
            if (m_bReadyNext == true)
                break;

            // End of the variant. The level wraps to 0 after the stage's last level, and the next
            // variant index is simply the following one.
            if (k >= data.m_LevelObjectData.Count)
            {
                m_iCurrLevel++;

                int count = GlobalGameData.GetInstance().m_LayerTutorialMapLevelData.m_LevelStageXmlList[icurstage - 1].m_LevelXmlList.Count;

                if (m_iCurrLevel >= count)
                {
                    m_iCurrLevel = 0;
                }

                int imapcount = GlobalGameData.GetInstance().m_LayerTutorialMapLevelData.m_LevelStageXmlList[icurstage - 1].m_LevelXmlList[m_iCurrLevel].m_LayerLevelData.Count;

                m_iNextIndex += 1;
                m_iNextCount = 0;

                m_iPositioncount += 1;
                m_bReadyNext = true;
                break;
            }

            stLevelObjectData leveldata = data.m_LevelObjectData[k];
            string nodename = leveldata.m_sName;
            Vector3 pos = data.m_LevelObjectData[k].m_vPos;
            Vector3 scale = data.m_LevelObjectData[k].m_vScale;

            string defaultname = string.Empty;

            if (data.m_LevelObjectData[k].m_sName == "Default")
            {
                int iMap = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sNightMap);

                if (iMap < 1)
                {
                    defaultname = "Exp" + 1;
                }
                else
                {
                    cNightInfoData data2 = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[iMap - 1];
                    defaultname = "Exp" + data2.nm_flower;
                }
            }
            else
            {
                defaultname = data.m_LevelObjectData[k].m_sName;
            }

            CGameObject gameobject = cFileController.GetInstance().Instantiate(1, "LevelData/" + data.m_LevelObjectData[k].m_sPath + "/" + defaultname, true);

            // A missing prefab is logged by name and its entry counted as handled, so streaming
            // moves on past it.
            if (gameobject == null)
            {
                UnityEngine.Debug.Log(data.m_LevelObjectData[k].m_sName + "   Not Found");
                m_iNextCount += 1;
            }
            else
            {
                if (gameobject.m_bNew == true)
                {
                    UnityEngine.Debug.Log("New Object Load    :      " + gameobject.m_hObject.name);
                    if (data.m_LevelObjectData[k].m_sPath.Contains("Enemy") == true)
                    {
                        gameobject.m_eType = SetObjectTypeByName(gameobject.m_hObject.tag);
                    }
                    else
                    {
                        gameobject.m_eType = SetObjectTypeByName(data.m_LevelObjectData[k].m_sName);
                    }

                    gameobject.m_bNew = false;

                    gameobject.m_hObject.transform.parent = m_oNextRoot.transform;
                    gameobject.m_hObject.name = nodename;
                    pos.x += m_iPositioncount * 1200;
                    gameobject.m_hObject.transform.localPosition = pos;
                    gameobject.m_hObject.transform.localScale = scale;
                    gameobject.m_hObject.layer = 21;
                }
                else
                {
                    pos.x = pos.x + (m_iPositioncount * 1200.0f);
                    if (gameobject == null || gameobject.m_hObject == null)
                    {
                        continue;
                    }

                    if (gameobject.m_hObject.transform.parent == null)
                    {
                        gameobject.m_hObject.transform.parent = m_oNextRoot.transform;
                        gameobject.m_hObject.name = nodename;
                        gameobject.m_hObject.transform.localPosition = pos;
                        gameobject.m_hObject.transform.localScale = scale;
                        gameobject.m_hObject.layer = 21;
                        gameobject.m_hObject.SetActive(true);
                    }
                    else if (gameobject.m_hObject.transform.parent.name == "BaseObject")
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
                        gameobject.m_hObject.SetActive(true);
                    }
                }

                if (gameobject.m_hObject.tag.Contains("_Ani") == true)
                {
                    tk2dSpriteAnimator animSprite = gameobject.m_hObject.transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>();
                    if (animSprite != null)
                    {
                        animSprite.Play(animSprite.DefaultClip.name);

                        gameobject.m_hObject.GetComponent<Layer5Controller>().Initialize();
                        gameobject.m_hObject.transform.GetChild(0).gameObject.GetComponent<BaseController>().Initialize(m_oNextRoot);

                        Collider mesh = gameobject.m_hObject.transform.GetChild(0).gameObject.collider;
                        mesh.isTrigger = true;
                    }
                    else
                    {
                        Collider mesh = gameobject.m_hObject.collider;
                        mesh.isTrigger = true;
                    }
                }
                else
                {
                    tk2dSpriteAnimator animSprite = gameobject.m_hObject.GetComponent<tk2dSpriteAnimator>();

                    if (animSprite != null)
                    {
                        animSprite.Play(animSprite.DefaultClip.name);

                        // Logs the name of an animated object that has no BaseController just
                        // before that component is used.
                        if (gameobject.m_hObject.GetComponent<BaseController>() == null)
                        {
                            UnityEngine.Debug.Log(gameobject.m_hObject.name);
                        }

                        gameobject.m_hObject.GetComponent<Layer5Controller>().Initialize();
                        gameobject.m_hObject.GetComponent<BaseController>().Initialize(m_oNextRoot);

                        Collider mesh = gameobject.m_hObject.collider;
                        mesh.isTrigger = true;
                    }
                }

                m_iNextCount += 1;
            }
        }

        if (m_bReadyNext == false)
        {
            GameLayerObject layer = (GameLayerObject)m_oNextRoot.GetComponent("GameLayerObject");
            layer.iStartPos = m_iPositioncount;
            m_oGameObject.layer = 21;
            layer.m_bStart = true;
            m_bStartStreaming = true;
            StartCoroutine(LoadTutorialLevelStreaming(0.02f));
        }
        else
        {
            StopCoroutine("LoadTutorialLevelStreaming");
        }
    }

    /// <summary>
    /// Lays a whole tutorial segment at once. It works like LoadLevelData but reads the tutorial
    /// data and advances m_iNextIndex instead of m_iCurrLevel, so repeated calls walk variants 0,
    /// 1, 2 of the same level. An index past the end uses the last variant. iCount is not read.
    /// </summary>
    void LoadTutorialLevelData(int iLevel, int iIndex, int iCount)
    {
        cActiveList pActive = new cActiveList();
        
        int iCurStage = (int)GlobalGameData.GetInstance().m_iCurStage;

        cLayerStageBackXmlData backstagedata = GlobalGameData.GetInstance().m_LayerTutorialMapLevelData.m_LevelStageXmlList[iCurStage - 1];

        cLayerBackXmlData backdata = backstagedata.m_LevelXmlList[iLevel];

        cLevelXmlData data;
        if (iIndex >= backdata.m_LayerLevelData.Count)
        {
            data = backdata.m_LayerLevelData[backdata.m_LayerLevelData.Count - 1];
        }
        else
        {
            data = backdata.m_LayerLevelData[iIndex];
        }

        for (int k = 0; k < data.m_LevelObjectData.Count; ++k)
        {
            string nodename = data.m_LevelObjectData[k].m_sName;
            Vector3 pos = data.m_LevelObjectData[k].m_vPos;
            Vector3 scale = data.m_LevelObjectData[k].m_vScale;

            string defaultname = string.Empty;

            if (data.m_LevelObjectData[k].m_sName == "Default")
            {
                int iMap = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sNightMap);

                if (iMap < 1)
                {
                    defaultname = "Exp" + 1;
                }
                else
                {
                    cNightInfoData data2 = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[iMap - 1];
                    defaultname = "Exp" + data2.nm_flower;
                }
            }
            else
            {
                defaultname = data.m_LevelObjectData[k].m_sName;
            }

            CGameObject gameobject = cFileController.GetInstance().Instantiate(1, "LevelData/" + data.m_LevelObjectData[k].m_sPath + "/" + defaultname, true);

            if (gameobject == null)
            {
                continue;
            }

            if (gameobject.m_bNew == true)
            {
                if (data.m_LevelObjectData[k].m_sPath.Contains("Enemy") == true)
                {
                    gameobject.m_eType = SetObjectTypeByName(gameobject.m_hObject.tag);
                }
                else
                {
                    gameobject.m_eType = SetObjectTypeByName(data.m_LevelObjectData[k].m_sName);
                }

                gameobject.m_bNew = false;

                gameobject.m_hObject.transform.parent = m_oNextRoot.transform;
                gameobject.m_hObject.name = nodename;
                pos.x = pos.x + (m_iPositioncount * 1200.0f);
                gameobject.m_hObject.transform.localPosition = pos;
                gameobject.m_hObject.transform.localScale = scale;
                gameobject.m_hObject.layer = 21;
            }
            else
            {
                pos.x = pos.x + (m_iPositioncount * 1200.0f);
                if (gameobject == null)
                {
                    UnityEngine.Debug.Log(data.m_LevelObjectData[k].m_sName + "   Not Found");
                    ++m_iNextCount;
                    continue;
                }

                if (gameobject.m_hObject == null)
                {
                    gameobject = cFileController.GetInstance().Instantiate(1,
                        "LevelData/" + data.m_LevelObjectData[k].m_sPath + "/" + data.m_LevelObjectData[k].m_sName, true);

                    UnityEngine.Debug.Log("LevelData/" + data.m_LevelObjectData[k].m_sPath + "/" + data.m_LevelObjectData[k].m_sName + "   ??????????????");
                }

                if (gameobject.m_hObject.transform.parent == null)
                {
                    gameobject.m_hObject.transform.parent = m_oNextRoot.transform;
                    gameobject.m_hObject.name = nodename;
                    gameobject.m_hObject.transform.localPosition = pos;
                    gameobject.m_hObject.transform.localScale = scale;
                    gameobject.m_hObject.layer = 21;
                    gameobject.m_hObject.SetActive(true);
                }
                else if (gameobject.m_hObject.transform.parent.name == "BaseObject")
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
                    gameobject.m_hObject.SetActive(true);
                    gameobject.m_hObject.transform.localPosition = pos;
                    gameobject.m_hObject.layer = 21;
                }
            }

            if (gameobject.m_hObject.tag.Contains("_Ani") == true)
            {
                tk2dSpriteAnimator animSprite = gameobject.m_hObject.transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>();
                if (animSprite != null)
                {
                    animSprite.Play(animSprite.DefaultClip.name);

                    gameobject.m_hObject.GetComponent<Layer5Controller>().Initialize();
                    gameobject.m_hObject.transform.GetChild(0).gameObject.GetComponent<BaseController>().Initialize(m_oNextRoot);

                    Collider mesh = gameobject.m_hObject.transform.GetChild(0).gameObject.collider;
                    mesh.isTrigger = true;
                }
                else
                {
                    Collider mesh = gameobject.m_hObject.collider;
                    mesh.isTrigger = true;
                }
            }
            else
            {
                tk2dSpriteAnimator animSprite = gameobject.m_hObject.GetComponent<tk2dSpriteAnimator>();

                if (animSprite != null)
                {
                    animSprite.Play(animSprite.DefaultClip.name);

                    gameobject.m_hObject.GetComponent<Layer5Controller>().Initialize();
                    gameobject.m_hObject.GetComponent<BaseController>().Initialize(m_oNextRoot);

                    Collider mesh = gameobject.m_hObject.collider;
                    mesh.isTrigger = true;
                }
            }
        }

        GameLayerObject layer = (GameLayerObject)m_oNextRoot.GetComponent("GameLayerObject");
        layer.iStartPos = m_iPositioncount;
        m_oGameObject.layer = 21;

        // The stage advances here only if m_iCurrLevel has already reached the stage's level
        // count; this method does not change m_iCurrLevel.
        int icount = GlobalGameData.GetInstance().m_LayerTutorialMapLevelData.m_LevelStageXmlList[iCurStage - 1].m_LevelXmlList.Count;

        if (m_iCurrLevel >= icount)
        {
            m_iCurrLevel = 0;
            GlobalGameData.GetInstance().m_iCurStage += 1;
            UIIngame.GetInstance().ResetDistance();
        }
        layer.m_bStart = true;

        // Moving to the next variant here is what lets Start's tutorial loop lay two different
        // segments without touching the index itself.
        m_iNextIndex += 1;

        pActive.m_iStage = iCurStage;
        pActive.m_iLevel = iLevel;
        pActive.m_iLevelIndex = iIndex;
        pActive.m_fStartPosition = -(m_iPositioncount * 1200.0f);

        m_ActiveList.Add(pActive);

        m_iPositioncount += 1;
    }

    /// <summary>
    /// Night streaming tick. It does nothing during fever or after the night map has ended.
    /// Otherwise it places the next batch of night variant m_iNextIndex from level 0 of night stage
    /// 0, then reschedules every 0.04 s. When a variant ends it steps to the next variant and slot.
    /// Once m_iNextIndex reaches iNightMapCount, the map restarts at variant 0 when nm_repeat is
    /// "1", or is marked ended through bEndNightMap.
    /// </summary>
    IEnumerator LoadNightLevelStreaming(float fTime)
    {
        yield return new WaitForSeconds(fTime);
        StopCoroutine("LoadNightLevelStreaming");

        if (GlobalGameData.GetInstance().bFever == false)
        {
            if (GlobalGameData.GetInstance().m_bReadyChangeStage == true)
            {
                GlobalGameData.GetInstance().m_bReadyChangeStage = false;
                m_bStartedNewStageStreaming = true;
                m_bChangeStage = true;
                m_fChangeStage = 0.0f;
            }

            cLayerStageBackXmlData backstagedata = GlobalGameData.GetInstance().m_LayerNightMapLevelData.m_LevelStageXmlList[0];
            cLayerBackXmlData backdata = backstagedata.m_LevelXmlList[0];
            // Once bEndNightMap is set, no further night objects are placed and the tick does not
            // reschedule.
            if (GlobalGameData.GetInstance().bEndNightMap == false)
            {
                cLevelXmlData data = backdata.m_LayerLevelData[m_iNextIndex];

                int icount = m_iNextCount;

                int count3 = 0;
                if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Speed) != 0)
                    count3 = 3;
                else
                    count3 = 2;

                for (int k = icount; k < icount + count3; k++)
                {
                    if (m_bReadyNext == true)
                        break;

                    if (k >= data.m_LevelObjectData.Count)
                    {
                        int imapcount = GlobalGameData.GetInstance().m_LayerNightMapLevelData.m_LevelStageXmlList[0].m_LevelXmlList[m_iCurrLevel].m_LayerLevelData.Count;

                        m_iNextIndex += 1;
                        m_iNextCount = 0;

                        m_iPositioncount += 1;
                        
                        // Example: with iNightMapCount 3, finishing variant 2 makes m_iNextIndex
                        // 3. A repeating map returns to 0. Otherwise bEndNightMap stops later
                        // ticks and lets CheckObjectLife raise bMissionCheck once the last record
                        // is retired.
                        if (m_iNextIndex >= GlobalGameData.GetInstance().iNightMapCount)
                        {
                            if (GlobalGameData.GetInstance().bNight == true)
                            {
                                if(GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[GlobalGameData.GetInstance().iNightMapIndex].nm_repeat == "1")
                                {
                                    m_iNextIndex = 0;
                                    m_iNextCount = 0;
                                    m_bReadyNext = true;
                                }
                                else
                                {
                                    m_bReadyNext = true;
                                    GlobalGameData.GetInstance().bEndNightMap = true;
                                }
                            }
                            else
                            {
                                m_bReadyNext = true;
                                GlobalGameData.GetInstance().bEndNightMap = true;
                            }
                        }
                        else
                        {
                            m_bReadyNext = true;
                        }
                        break;
                    }

                    stLevelObjectData leveldata = data.m_LevelObjectData[k];
                    string nodename = leveldata.m_sName;
                    Vector3 pos = data.m_LevelObjectData[k].m_vPos;
                    Vector3 scale = data.m_LevelObjectData[k].m_vScale;

                    string defaultname = string.Empty;

                    if (data.m_LevelObjectData[k].m_sName == "Default")
                    {
                        int iMap = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sNightMap);

                        if (iMap < 1)
                        {
                            defaultname = "Exp" + 1;
                        }
                        else
                        {
                            cNightInfoData data2 = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[iMap - 1];
                            defaultname = "Exp" + data2.nm_flower;
                        }
                    }
                    else
                    {
                        defaultname = data.m_LevelObjectData[k].m_sName;
                    }

                    CGameObject gameobject = cFileController.GetInstance().Instantiate(1, "LevelData/" + data.m_LevelObjectData[k].m_sPath + "/" + defaultname, true);

                    if (gameobject == null)
                    {
                        UnityEngine.Debug.Log(data.m_LevelObjectData[k].m_sName + "   Not Found");
                        m_iNextCount += 1;
                    }
                    else
                    {
                        if (gameobject.m_bNew == true)
                        {
                            if (data.m_LevelObjectData[k].m_sPath.Contains("Enemy") == true)
                            {
                                gameobject.m_eType = SetObjectTypeByName(gameobject.m_hObject.tag);
                            }
                            else
                            {
                                gameobject.m_eType = SetObjectTypeByName(data.m_LevelObjectData[k].m_sName);
                            }

                            gameobject.m_bNew = false;

                            gameobject.m_hObject.transform.parent = m_oNextRoot.transform;
                            gameobject.m_hObject.name = nodename;
                            pos.x += m_iPositioncount * 1200;
                            gameobject.m_hObject.transform.localPosition = pos;
                            gameobject.m_hObject.transform.localScale = scale;
                            gameobject.m_hObject.layer = 21;
                        }
                        else
                        {
                            pos.x = pos.x + (m_iPositioncount * 1200.0f);
                            if (gameobject == null)
                            {
                                UnityEngine.Debug.Log(data.m_LevelObjectData[k].m_sName + "   Not Found");
                                ++m_iNextCount;
                                continue;
                            }

                            if (gameobject.m_hObject == null)
                            {
                                gameobject = cFileController.GetInstance().Instantiate(1,
                                    "LevelData/" + data.m_LevelObjectData[k].m_sPath + "/" + data.m_LevelObjectData[k].m_sName, true);

                                UnityEngine.Debug.Log("LevelData/" + data.m_LevelObjectData[k].m_sPath + "/" + data.m_LevelObjectData[k].m_sName + "   ??????????????");
                            }

                            if (gameobject.m_hObject.transform.parent == null)
                            {
                                gameobject.m_hObject.transform.parent = m_oNextRoot.transform;
                                gameobject.m_hObject.name = nodename;
                                gameobject.m_hObject.transform.localPosition = pos;
                                gameobject.m_hObject.transform.localScale = scale;
                                gameobject.m_hObject.layer = 21;
                                gameobject.m_hObject.SetActive(true);
                            }
                            else if (gameobject.m_hObject.transform.parent.name == "BaseObject")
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
                                gameobject.m_hObject.SetActive(true);
                                gameobject.m_hObject.transform.localPosition = pos;
                                gameobject.m_hObject.layer = 21;
                            }
                        }

                        if (gameobject.m_hObject.tag.Contains("_Ani") == true)
                        {
                            tk2dSpriteAnimator animSprite = gameobject.m_hObject.transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>();
                            if (animSprite != null)
                            {
                                animSprite.Play(animSprite.DefaultClip.name);

                                gameobject.m_hObject.GetComponent<Layer5Controller>().Initialize();
                                gameobject.m_hObject.transform.GetChild(0).gameObject.GetComponent<BaseController>().Initialize(m_oNextRoot);

                                Collider mesh = gameobject.m_hObject.transform.GetChild(0).gameObject.collider;
                                mesh.isTrigger = true;
                            }
                            else
                            {
                                Collider mesh = gameobject.m_hObject.collider;
                                mesh.isTrigger = true;
                            }
                        }
                        else
                        {
                            tk2dSpriteAnimator animSprite = gameobject.m_hObject.GetComponent<tk2dSpriteAnimator>();

                            if (animSprite != null)
                            {
                                animSprite.Play(animSprite.DefaultClip.name);

                                if (gameobject.m_hObject.GetComponent<BaseController>() == null)
                                {
                                    UnityEngine.Debug.Log(gameobject.m_hObject.name + " is null");
                                }

                                gameobject.m_hObject.GetComponent<Layer5Controller>().Initialize();
                                gameobject.m_hObject.GetComponent<BaseController>().Initialize(m_oNextRoot);

                                Collider mesh = gameobject.m_hObject.collider;
                                mesh.isTrigger = true;
                            }
                        }

                        m_iNextCount += 1;
                    }
                }

                if (m_bReadyNext == false)
                {
                    GameLayerObject layer = (GameLayerObject)m_oNextRoot.GetComponent("GameLayerObject");
                    layer.iStartPos = m_iPositioncount;
                    m_oGameObject.layer = 21;
                    layer.m_bStart = true;
                    m_bStartStreaming = true;
                    StartCoroutine(LoadNightLevelStreaming(0.04f));
                }
                else
                {
                    StopCoroutine("LoadNightLevelStreaming");
                }
            }
        }
    }

    /// <summary>
    /// Lays a whole night segment at once from night stage 0, level iLevel, variant iIndex, falling
    /// back to the last variant when iIndex is past the end. It records the segment's start mark,
    /// advances the slot, and advances m_iCurrLevel. iCount is not read.
    /// </summary>
    void LoadNightLevelData(int iLevel, int iIndex, int iCount)
    {
        cActiveList pActive = new cActiveList();

        int iCurStage = (int)GlobalGameData.GetInstance().m_iCurStage;

        cLayerStageBackXmlData backstagedata = GlobalGameData.GetInstance().m_LayerNightMapLevelData.m_LevelStageXmlList[0];

        cLayerBackXmlData backdata = backstagedata.m_LevelXmlList[iLevel];

        cLevelXmlData data;
        if (iIndex >= backdata.m_LayerLevelData.Count)
        {
            data = backdata.m_LayerLevelData[backdata.m_LayerLevelData.Count - 1];
        }
        else
        {
            data = backdata.m_LayerLevelData[iIndex];
        }

        for (int k = 0; k < data.m_LevelObjectData.Count; ++k)
        {
            string nodename = data.m_LevelObjectData[k].m_sName;
            Vector3 pos = data.m_LevelObjectData[k].m_vPos;
            Vector3 scale = data.m_LevelObjectData[k].m_vScale;

            string defaultname = string.Empty;

            if (data.m_LevelObjectData[k].m_sName == "Default")
            {
                int iMap = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sNightMap);

                if (iMap < 1)
                {
                    defaultname = "Exp" + 1;
                }
                else
                {
                    cNightInfoData data2 = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[iMap - 1];
                    defaultname = "Exp" + data2.nm_flower;
                }
            }
            else
            {
                defaultname = data.m_LevelObjectData[k].m_sName;
            }

            // Whole-segment loads do not use the streaming cursor, so a missing prefab is skipped
            // without counting.
            CGameObject gameobject = cFileController.GetInstance().Instantiate(1, "LevelData/" + data.m_LevelObjectData[k].m_sPath + "/" + defaultname, true);

            if (gameobject == null)
            {
                continue;
            }

            if (gameobject.m_bNew == true)
            {
                if (data.m_LevelObjectData[k].m_sPath.Contains("Enemy") == true)
                {
                    gameobject.m_eType = SetObjectTypeByName(gameobject.m_hObject.tag);
                }
                else
                {
                    gameobject.m_eType = SetObjectTypeByName(data.m_LevelObjectData[k].m_sName);
                }

                gameobject.m_bNew = false;

                gameobject.m_hObject.transform.parent = m_oNextRoot.transform;
                gameobject.m_hObject.name = nodename;
                pos.x = pos.x + (m_iPositioncount * 1200.0f);
                gameobject.m_hObject.transform.localPosition = pos;
                gameobject.m_hObject.transform.localScale = scale;
                gameobject.m_hObject.layer = 21;
            }
            else
            {
                pos.x = pos.x + (m_iPositioncount * 1200.0f);

                if (gameObject == null)
                {
                    UnityEngine.Debug.Log("LevelData/" + data.m_LevelObjectData[k].m_sPath + "/" + data.m_LevelObjectData[k].m_sName + "   ??????????????");
                }

                if (gameobject.m_hObject == null)
                {
                    gameobject = cFileController.GetInstance().Instantiate(1,
                        "LevelData/" + data.m_LevelObjectData[k].m_sPath + "/" + data.m_LevelObjectData[k].m_sName, true);

                    UnityEngine.Debug.Log("LevelData/" + data.m_LevelObjectData[k].m_sPath + "/" + data.m_LevelObjectData[k].m_sName + "   ??????????????");
                }

                if (gameobject.m_hObject.transform.parent == null)
                {
                    gameobject.m_hObject.transform.parent = m_oNextRoot.transform;
                    gameobject.m_hObject.name = nodename;
                    gameobject.m_hObject.transform.localPosition = pos;
                    gameobject.m_hObject.transform.localScale = scale;
                    gameobject.m_hObject.layer = 21;
                    gameobject.m_hObject.SetActive(true);
                }
                else if (gameobject.m_hObject.transform.parent.name == "BaseObject")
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
                    gameobject.m_hObject.SetActive(true);
                    gameobject.m_hObject.transform.localPosition = pos;
                    gameobject.m_hObject.layer = 21;
                }
            }

            if (gameobject.m_hObject.tag.Contains("_Ani") == true)
            {
                tk2dSpriteAnimator animSprite = gameobject.m_hObject.transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>();
                if (animSprite != null)
                {
                    animSprite.Play(animSprite.DefaultClip.name);

                    gameobject.m_hObject.GetComponent<Layer5Controller>().Initialize();
                    gameobject.m_hObject.transform.GetChild(0).gameObject.GetComponent<BaseController>().Initialize(m_oNextRoot);

                    Collider mesh = gameobject.m_hObject.transform.GetChild(0).gameObject.collider;
                    mesh.isTrigger = true;
                }
                else
                {
                    Collider mesh = gameobject.m_hObject.collider;
                    mesh.isTrigger = true;
                }
            }
            else
            {
                tk2dSpriteAnimator animSprite = gameobject.m_hObject.GetComponent<tk2dSpriteAnimator>();

                if (animSprite != null)
                {
                    animSprite.Play(animSprite.DefaultClip.name);

                    if (gameobject.m_hObject.GetComponent<BaseController>() == null)
                    {
                        UnityEngine.Debug.Log(gameobject.m_hObject.name + " is null");
                    }

                    gameobject.m_hObject.GetComponent<Layer5Controller>().Initialize();
                    gameobject.m_hObject.GetComponent<BaseController>().Initialize(m_oNextRoot);

                    Collider mesh = gameobject.m_hObject.collider;
                    mesh.isTrigger = true;
                }
            }
        }

        GameLayerObject layer = (GameLayerObject)m_oNextRoot.GetComponent("GameLayerObject");
        layer.iStartPos = m_iPositioncount;

        m_oGameObject.layer = 21;

        // The night level wraps to 0 after the last level and resets the distance display, but the
        // stage number is left unchanged.
        m_iCurrLevel++;

        int icount = GlobalGameData.GetInstance().m_LayerNightMapLevelData.m_LevelStageXmlList[0].m_LevelXmlList.Count;

        if (m_iCurrLevel >= icount)
        {
            m_iCurrLevel = 0;
            UIIngame.GetInstance().ResetDistance();
        }
        layer.m_bStart = true;

        pActive.m_iStage = iCurStage;
        pActive.m_iLevel = iLevel;
        pActive.m_iLevelIndex = iIndex;
        pActive.m_fStartPosition = -(m_iPositioncount * 1200.0f);

        m_ActiveList.Add(pActive);

        m_iPositioncount += 1;
    }

    /// <summary>
    /// Retires fever records the fever root has scrolled past, newest first, and queues the next
    /// one. A record is dropped once the root's x is at least 1200 below its start mark; the slot-2
    /// record (mark −2400) goes at x −3600. After a drop it adds an empty record for the current
    /// fever slot and starts LoadFeverStreaming. If the night map has ended, it instead raises
    /// bMissionCheck once no record is left.
    /// </summary>
    public void CheckFeverObjectLife()
    {
        float fpos = m_oFeverRoot.transform.localPosition.x;

        for (int i = m_FeverActiveList.Count - 1; i >= 0; --i)
        {
            bool deleted = false;

            if (GlobalGameData.GetInstance().bFever)
            {
                if ((fpos + 1200.0f) <= m_FeverActiveList[i].m_fStartPosition)
                {
                    deleted = true;
                }
            }

            if (deleted)
            {
                if (m_bFeverStartStreaming && m_bFeverReadyNext == false)
                {
                    // Returning rather than skipping leaves every record in place until the
                    // variant being streamed has been fully placed.
                    return;
                }

                // Only the record's references are dropped. The objects stay under the fever root,
                // where ClearLayer finds them when fever ends.
                m_FeverActiveList[i].m_ActiveObject.Clear();
                m_FeverActiveList[i].m_ActiveObject = null;
                m_FeverActiveList[i].m_fStartPosition = 0.0f;
                m_FeverActiveList.RemoveAt(i);

                if (GlobalGameData.GetInstance().bEndNightMap == true)
                {
                    if (m_FeverActiveList.Count == 0)
                    {
                        GlobalGameData.GetInstance().bMissionCheck = true;
                    }
                }
                else
                {
                    // The new record carries the mark of the slot about to be streamed, so it is
                    // retired 1200 units after that slot's start.
                    m_NextActive = new cActiveList();

                    m_NextActive.m_fStartPosition = -(m_iFeverPositioncount * 1200.0f);

                    m_FeverActiveList.Add(m_NextActive);

                    m_bFeverReadyNext = false;

                    if (GlobalGameData.GetInstance().bFever)
                    {
                        int icount = GlobalGameData.GetInstance().m_LayerLevel5Data.m_LevelStageXmlList[(int)GlobalGameData.GetInstance().m_iCurStage - 1].m_LevelXmlList[(int)m_iCurrLevel].m_LayerLevelData.Count;

                        m_bFeverStartStreaming = true;
                        StartCoroutine(LoadFeverStreaming(0.04f));
                    }
                    else if (GlobalGameData.GetInstance().bNight)
                    {
                        m_bFeverStartStreaming = true;
                        StartCoroutine(LoadNightLevelStreaming(0.04f));
                        m_iBackupPosition = m_iPositioncount;
                    }
                    else if (GlobalGameData.GetInstance().bTutorial)
                    {
                        m_bFeverStartStreaming = true;
                        StartCoroutine(LoadTutorialLevelStreaming(0.02f));
                        m_iBackupPosition = m_iPositioncount;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies the same retirement rule to GameLevel records, using the GameLevel root's x; all
    /// three mode branches use the same test. After a drop it queues a record for the current slot
    /// and starts the refill chain for the mode. Night and tutorial continue their sequences, while
    /// normal play first rolls a random variant of the current level. When the night map has ended
    /// it refills nothing and raises bMissionCheck once the list is empty.
    /// </summary>
    public void CheckObjectLife()
    {
        float fpos = m_oNextRoot.transform.localPosition.x;

        for (int i = m_ActiveList.Count - 1; i >= 0; --i)
        {
            bool deleted = false;

            if (GlobalGameData.GetInstance().bFever)
            {
                if ((fpos + 1200.0f) <= m_ActiveList[i].m_fStartPosition)
                {
                    deleted = true;
                }
            }
            else if (GlobalGameData.GetInstance().bNight)
            {
                if ((fpos + 1200.0f) <= m_ActiveList[i].m_fStartPosition)
                {
                    deleted = true;
                }
            }
            else
            {
                if ((fpos + 1200.0f) <= m_ActiveList[i].m_fStartPosition)
                {
                    deleted = true;
                }
            }

            // A retired record is handled only when no streaming chain is mid-segment, as checked
            // just below.
            if (deleted)
            {
                if (m_bStartStreaming && m_bReadyNext == false)
                {
                    return;
                }

                // Dropping the record does not release its objects; they remain under GameLevel.
                m_ActiveList[i].m_ActiveObject.Clear();
                m_ActiveList[i].m_ActiveObject = null;
                m_ActiveList[i].m_fStartPosition = 0.0f;
                m_ActiveList.RemoveAt(i);


                if (GlobalGameData.GetInstance().bEndNightMap == true)
                {
                    if (m_ActiveList.Count == 0)
                    {
                        GlobalGameData.GetInstance().bMissionCheck = true;
                    }
                }
                else
                {
                    m_NextActive = new cActiveList();

                    m_NextActive.m_fStartPosition = -(m_iPositioncount * 1200.0f);

                    m_ActiveList.Add(m_NextActive);

                    m_bReadyNext = false;

                    if (GlobalGameData.GetInstance().bNight)
                    {
                        m_bStartStreaming = true;
                        StartCoroutine(LoadNightLevelStreaming(0.04f));
                        m_iBackupPosition = m_iPositioncount;
                    }
                    else if (GlobalGameData.GetInstance().bTutorial)
                    {
                        m_bStartStreaming = true;
                        StartCoroutine(LoadTutorialLevelStreaming(0.02f));
                        m_iBackupPosition = m_iPositioncount;
                    }
                    else
                    {
                        // Rolls the variant of the level LoadLevelStreaming will read next; a
                        // level with 5 variants gives 0 to 4.
                        int icount = GlobalGameData.GetInstance().m_LayerLevel5Data.m_LevelStageXmlList[(int)GlobalGameData.GetInstance().m_iCurStage - 1].m_LevelXmlList[(int)m_iCurrLevel].m_LayerLevelData.Count;
                        m_iNextIndex = Random.Range(0, icount);

                        m_bStartStreaming = true;
                        StartCoroutine(LoadLevelStreaming(0.04f));
                        m_iBackupPosition = m_iPositioncount;
                    }
                }
            }
        }
    }

     /// <summary>
     /// Builds m_iCardList by drawing without replacement. The deck 0 … imax−1 is filled into card,
     /// and each step removes one random remaining card. Example with imax 3: deck [0,1,2], draw
     /// index 1 gives 1 and leaves [0,2]; draw 1 gives 2; the last gives 0, so the result is
     /// [1,2,0]. The deck is emptied at the end, and imax 0 gives an empty array.
     /// </summary>
     public void MapShuffle(int imax)
	{
		m_iCardList = new int[imax];
			
		for(int i = 0 ; i < imax ; ++i)
		{
			card.Add(i);
		}

        for (int j = 0; j < imax; ++j)
		{
			itmp = get_Rand(card.Count);
			m_iCardList[j] = card[itmp]; 
			// Remove deletes the first card equal to the drawn value, which is the card at itmp
			// because all cards are distinct.
			card.Remove(card[itmp]);
		}

		card.Clear();
    }

	/// <summary>
	/// Returns a uniform index in 0 … imax−1 through Unity's integer Random.Range, which excludes
	/// the upper bound. An empty range returns 0 without drawing.
	/// </summary>
	int get_Rand(int imax)
	{
		if(imax == 0)
			return 0;

        int ret = UnityEngine.Random.Range(0, imax);

        return ret;
    }

    /// <summary>
    /// Classifies by substring, and the first match wins, so test order decides overlaps. Exp2L,
    /// Exp3L and Exp6L are tested before Change_Exp, and Change_Exp before plain Exp, so
    /// "Change_Exp" gives ChangeExp while "Exp1" gives Exp. Names containing Default count as
    /// Exp_Default before any Exp test. Block and Enemy both give the block type, and unmatched
    /// names give None.
    /// </summary>
    eLayerObjectType SetObjectTypeByName(string name)
    {
        if (name.Contains("Coin1_1") == true)
        {
            return eLayerObjectType.eLayerObjectType_Coin1_1;
        }
        if (name.Contains("Coin1_2") == true)
        {
            return eLayerObjectType.eLayerObjectType_Coin1_2;
        }
        else if (name.Contains("Coin1_3") == true)
        {
            return eLayerObjectType.eLayerObjectType_Coin1_3;
        }
        else if (name.Contains("Coin2_1") == true)
        {
            return eLayerObjectType.eLayerObjectType_Coin2_1;
        }
        else if (name.Contains("Coin2_2") == true)
        {
            return eLayerObjectType.eLayerObjectType_Coin2_2;
        }
        else if (name.Contains("Coin2_3") == true)
        {
            return eLayerObjectType.eLayerObjectType_Coin2_3;
        }
        else if (name.Contains("Default") == true)
        {
            return eLayerObjectType.eLayerObjectType_Exp_Default;
        }
        else if (name.Contains("Exp2L") == true)
        {
            return eLayerObjectType.eLayerObjectType_Exp_2L;
        }
        else if (name.Contains("Exp3L") == true)
        {
            return eLayerObjectType.eLayerObjectType_Exp_3L;
        }
        else if (name.Contains("Exp6L") == true)
        {
            return eLayerObjectType.eLayerObjectType_Exp_6L;
        }
        else if (name.Contains("Feather") == true)
        {
            return eLayerObjectType.eLayerObjectType_Feather;
        }
        else if (name.Contains("Flower") == true)
        {
            return eLayerObjectType.eLayerObjectType_Flower;
        }
        else if (name.Contains("Coin3") == true)
        {
            return eLayerObjectType.eLayerObjectType_Gem1;
        }
        else if (name.Contains("Coin4") == true)
        {
            return eLayerObjectType.eLayerObjectType_Gem2;
        }
        else if (name.Contains("Block") == true)
        {
            return eLayerObjectType.eLayerObjectType_Block;
        }
        else if (name.Contains("Enemy") == true)
        {
            return eLayerObjectType.eLayerObjectType_Block;
        }
        else if (name.Contains("Change_Exp") == true)
        {
            return eLayerObjectType.eLayerObjectType_ChangeExp;
        }
        else if (name.Contains("Exp") == true)
        {
            return eLayerObjectType.eLayerObjectType_Exp;
        }
        else if (name.Contains("Change_Silver") == true)
        {
            return eLayerObjectType.eLayerObjectType_ChangeSilver;
        }
        else if (name.Contains("Change_Gold") == true)
        {
            return eLayerObjectType.eLayerObjectType_ChangeGold;
        }

        return eLayerObjectType.eLayerObjectType_None;
    }

    /// <summary>
    /// Covers obj's collider bounds with a grid of desttype pool objects spaced 28 units apart and
    /// centred on obj's local position, then plays Block_ani3 on obj's EnemyController. Each bounds
    /// dimension is multiplied by 100, rounded up to a multiple of 20 and divided by 20 to give a
    /// cell count. An odd count of 3 or more is then reduced by one.
    /// </summary>
    public void SetChangeItem(GameObject obj, string desttype)
    {
        Collider objtemp = obj.collider;
        objtemp.isTrigger = true;

        // Example: width 1.3 gives 130, rounded up to 140, which is 7 cells, reduced to 6. The x
        // start is 28 × (3 − 1) + 14 = 70 left of centre, so the cells sit at −70, −42, −14, 14,
        // 42 and 70.
        int xwidth = (int)(objtemp.bounds.size.x * 100);
        if (xwidth % 20 > 0)
            xwidth += 20 - (xwidth % 20);

        int xsize = 20;

        int ywidth = (int)(objtemp.bounds.size.y * 100);
        if (ywidth % 20 > 0)
            ywidth += 20 - (ywidth % 20);

        int ysize = 20;

        int cx = xwidth / xsize;
        if(cx / 2 != 0 && cx % 2 > 0)
        {
            cx -= 1;
        }

        int cy = ywidth / ysize;
        if (cy / 2 != 0 && cy % 2 > 0)
        {
            cy -= 1;
        }

        Vector3 pos = obj.transform.localPosition;
        // For a single cell, 28 × (0.5 − 1) + 14 = 0, so the one object sits exactly on obj's
        // position.
        pos.x = pos.x - (28.0f * ((cx / 2.0f) - 1) + 14.0f);
        pos.y = pos.y - (28.0f * ((cy / 2.0f) - 1) + 14.0f);

        for (int a = 0; a < cx; ++a)
        {
            Vector3 temppos = pos;
            for (int b = 0; b < cy; ++b)
            {
                temppos.x = pos.x + (a * 28.0f);
                temppos.y = pos.y + (b * 28.0f);
				// Every grid object is placed at z 0.1. Those that are parented or re-homed also
				// get scale 200 × 200 × 1.
				temppos.z = 0.1f;

                string obstacle = string.Empty;

                CGameObject gameobject = cFileController.GetInstance().Instantiate(1, desttype, true);
                if (gameobject == null)
                {
                    continue;
                }

                if (gameobject.m_bNew == true)
                {
                    // The type comes from obj's tag when that tag contains Enemy, otherwise from
                    // the desttype path.
                    if (obj.tag.Contains("Enemy") == true)
                    {
                        gameobject.m_eType = SetObjectTypeByName(obj.tag);
                    }
                    else
                    {
                        gameobject.m_eType = SetObjectTypeByName(desttype);
                    }

                    gameobject.m_bNew = false;

                    gameobject.m_hObject.transform.parent = m_oNextRoot.transform;
                    gameobject.m_hObject.name = desttype;
                    gameobject.m_hObject.transform.localPosition = temppos;
                    gameobject.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
                    gameobject.m_hObject.layer = 21;
                }
                else
                {
                    if (gameobject == null)
                    {
                        m_iNextCount++;
                        continue;
                    }

                    if (gameobject.m_hObject.transform.parent == null)
                    {
                        gameobject.m_hObject.transform.parent = m_oNextRoot.transform;
                        gameobject.m_hObject.transform.localPosition = temppos;
                        gameobject.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
                        gameobject.m_hObject.layer = 21;
                        gameobject.m_hObject.SetActive(true);
                    }
                    else if (gameobject.m_hObject.transform.parent.name == "BaseObject")
                    {
                        gameobject.m_hObject.transform.parent = m_oNextRoot.transform;
                        gameobject.m_hObject.transform.localPosition = temppos;
                        gameobject.m_hObject.transform.localScale = new Vector3(200.0f, 200.0f, 1.0f);
                        gameobject.m_hObject.layer = 21;
                        gameobject.m_hObject.SetActive(true);
                    }
                    else
                    {
                        // A reused object already under another parent is only moved; this path
                        // does not reactivate it.
                        gameobject.m_hObject.transform.localPosition = temppos;
                        gameobject.m_hObject.layer = 21;
                    }
                }

                if (gameobject.m_hObject.tag.Contains("_Ani") == true)
                {
                    tk2dSpriteAnimator animSprite = gameobject.m_hObject.transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>();
                    if (animSprite != null)
                    {
                        animSprite.Play(animSprite.DefaultClip.name);

                        gameobject.m_hObject.GetComponent<Layer5Controller>().Initialize();
                        gameobject.m_hObject.transform.GetChild(0).gameObject.GetComponent<BaseController>().Initialize(m_oNextRoot);

                        objtemp = gameobject.m_hObject.transform.GetChild(0).gameObject.collider;
                        objtemp.isTrigger = true;
                    }
                    else
                    {
                        objtemp = gameobject.m_hObject.collider;
                        objtemp.isTrigger = true;
                    }
                }
                else
                {
                    tk2dSpriteAnimator animSprite = gameobject.m_hObject.GetComponent<tk2dSpriteAnimator>();

                    if (animSprite != null)
                    {
                        animSprite.Play(animSprite.DefaultClip.name);

                        if (gameobject.m_hObject.GetComponent<BaseController>() == null)
                        {
                            UnityEngine.Debug.Log(gameobject.m_hObject.name + " is null");
                        }

                        gameobject.m_hObject.GetComponent<Layer5Controller>().Initialize();
                        gameobject.m_hObject.GetComponent<BaseController>().Initialize(m_oNextRoot);

                        objtemp = gameobject.m_hObject.collider;
                        objtemp.isTrigger = true;
                    }
                }
            }
        }

        // obj must carry an EnemyController, since that lookup is used without a check.
        obj.GetComponent<EnemyController>().PlayAnimation("Block_ani3");
    }

    /// <summary>
    /// Switches to fever. It hides GameLevel, shows the fever root, stops the normal streaming
    /// chain, stores the stage and sets bFever, so Update switches to CheckFeverObjectLife from the
    /// next frame. It then starts the fever effects and lays two whole fever variants in the first
    /// two fever slots.
    /// </summary>
    public void SetFeverTime()
    {
        m_oNextRoot.SetActive(false);
        m_oFeverRoot.SetActive(true);

        StopCoroutine("LoadLevelStreaming");

        m_iFeverStage = (int)GlobalGameData.GetInstance().m_iCurStage;

        GlobalGameData.GetInstance().bFever = true;

        m_FeverEffect.SetActive(true);
        cFeverEffect feverEffect = m_FeverEffect.GetComponent<cFeverEffect>();
        feverEffect.PlayAnimation("Fever");

        m_FeverStartEffect.SetActive(true);
        m_FeverStartEffect.animation.Play("Eft_fever_start");

        FeverLayerObject layer = m_oFeverRoot.GetComponent<FeverLayerObject>();
        layer.SetFeverTime();

        // Two variants fill fever slots 1 and 2 before streaming takes over for later slots.
        for (int n = 0; n < 2; ++n)
        {
            LoadFeaverLevelData();
        }
    }

    /// <summary>
    /// Leaves fever. It clears bFever, stops the fever chain, shows GameLevel and restarts its
    /// streaming tick: the night tick for night play, the normal tick otherwise. The fever root and
    /// slot counter then return to the start.
    /// </summary>
    public void ResetFeverTime()
    {
        GlobalGameData.GetInstance().bFever = false;

        StopCoroutine("LoadFeverStreaming");

        m_oNextRoot.SetActive(true);

        if (GlobalGameData.GetInstance().bNight)
        {
            StartCoroutine(LoadNightLevelStreaming(0.04f));
        }
        else
        {
            StartCoroutine(LoadLevelStreaming(0.04f));
        }

        // ClearLayer returns everything still under the fever root to the pool before the root is
        // reset and hidden.
        ClearLayer();

        m_oFeverRoot.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        m_iFeverPositioncount = 1;
        m_oFeverRoot.SetActive(false);

        m_FeverEffect.SetActive(false);

        m_FeverEndEffect.SetActive(true);
        m_FeverEndEffect.animation.Play("Eft_fever_end");

        // Objects still listed in fever records are moved to y 1000 and released, after which
        // every fever record is dropped.
        for (int i = 0; i < m_FeverActiveList.Count; ++i)
        {
            cActiveList pActive = m_FeverActiveList[i];

            for (int j = 0; j < pActive.m_ActiveObject.Count; ++j)
            {
                Vector3 pos = pActive.m_ActiveObject[j].m_hObject.transform.localPosition;
                pos.y = 1000.0f;
                pActive.m_ActiveObject[j].m_hObject.transform.localPosition = pos;
                
                cFileController.GetInstance().UnUseObject(1, m_FeverActiveList[i].m_ActiveObject[j].m_hObject);
            }

            pActive.m_ActiveObject.Clear();
        }

        m_FeverActiveList.Clear();

        FeverLayerObject layer = (FeverLayerObject)m_oFeverRoot.GetComponent("FeverLayerObject");
        layer.ResetFeverTime();

        // m_NextActive may hold a GameLevel record at this point; only its object list is emptied.
        if (m_NextActive != null)
        {
            m_NextActive.m_ActiveObject.Clear();
        }
    }

    /// <summary>
    /// Applies a stage change to the other layers. Night play sends −1 to Layer1 and hides
    /// GameLevel plus Layer3's Game3Level and Game4Level. Other play sends 0 to Layer1, lets Layer3
    /// change stage, clears the new-stage flag, stores the current stage's level count and resets
    /// the distance display.
    /// </summary>
    public void ChangeStage()
    {
        if (GlobalGameData.GetInstance().bNight)
        {
            Layer1 layer1 = GameObject.Find("Layer1Root").GetComponent<Layer1>();
            layer1.ChangeStage(-1);

            Layer3 layer3 = GameObject.Find("Layer3Root").GetComponent<Layer3>();

            // The path Camera/Anchor/Panel/GameLevel must exist under this object, because
            // FindChild returns null at the first missing step.
            GameObject tempobject = transform.FindChild("Camera").FindChild("Anchor").FindChild("Panel").FindChild("GameLevel").gameObject;
            tempobject.SetActive(false);

            tempobject = layer3.transform.FindChild("Camera").FindChild("Anchor").FindChild("Panel").FindChild("Game3Level").gameObject;
            tempobject.SetActive(false);

            tempobject = layer3.transform.FindChild("Camera").FindChild("Anchor").FindChild("Panel").FindChild("Game4Level").gameObject;
            tempobject.SetActive(false);
        }
        else
        {
            Layer1 layer1 = GameObject.Find("Layer1Root").GetComponent<Layer1>();
            layer1.ChangeStage(0);

            Layer3 layer3 = GameObject.Find("Layer3Root").GetComponent<Layer3>();
            layer3.ChangeStage();


            int iCurStage = (int)GlobalGameData.GetInstance().m_iCurStage;
            m_bStartedNewStageStreaming = false;
            GlobalGameData.GetInstance().m_iCurrStageLevelCount = GlobalGameData.GetInstance().m_LayerLevel5Data.m_LevelStageXmlList[iCurStage - 1].m_LevelXmlList.Count;
            UIIngame.GetInstance().ResetDistance();
        }
    }

    /// <summary>
    /// Removes the Stage_Change prefab created in Update. In night play it then shows the mission
    /// result according to bMissionComplete.
    /// </summary>
    public void DestroyChangeStage()
    {
        Object.Destroy(m_oStageChange);
        m_oStageChange = null;

        if (GlobalGameData.GetInstance().bNight)
        {
            if (GlobalGameData.GetInstance().bMissionComplete)
            {
                UIIngame.GetInstance().SetMissionComplete();
            }
            else
            {
                UIIngame.GetInstance().SetMissionFail();
            }
        }
    }

    /// <summary>
    /// Passes the speed reduction to GameLevel's GameLayerObject.
    /// </summary>
    public void DecreaseSpeed (float perspeed)
    {
        GameLayerObject layer = (GameLayerObject)m_oNextRoot.GetComponent("GameLayerObject");
        layer.DecreaseSpeed(perspeed);
    }
}
