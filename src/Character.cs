using System;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Singleton of CharacterBase. Most methods reach shared data either directly or through
/// GetInstance(), which returns this same object once it exists, so both forms read and write the
/// same fields.
/// </summary>
public class Character : CharacterBase
{
    //각 캐릭터의 대한 것
    //  기본 스텟 (포인트, 코인등등)
    //	캐릭터 모션 
    //	오브젝트와 충돌시 정보
    //	아이템 정보
    //	중첩 된 아이템 처리방식
    //	병아리 정보

    // 캐릭터 움직이는 컨트롤러
    public cCharacterController m_CharacterController = null;
    /// <summary>
    /// Holds the free baby that AutoFeverBaby creates through AutoAddChick(1, false). It is only
    /// written in this class.
    /// </summary>
    public GameObject m_FeverTempObj = null;

    /// <summary>
    /// Effect objects below are located by name in Initialize and switched off there. They stay
    /// null until Initialize runs, so any method that calls SetActive on one of them needs
    /// Initialize to have run first.
    /// </summary>
    protected GameObject m_oEffectMagnet = null;
    protected GameObject m_oEffectProtect = null;
    public GameObject m_oEffectRelay = null;
    public GameObject m_oEffectRevive = null;
    public GameObject m_oEffectBlueRocket = null;
    public GameObject m_oEffectRedRocket = null;
    protected GameObject m_oEffectSpeed = null;
    protected GameObject m_oEffectGrow = null;
    protected GameObject m_oEffectOptionMagnet = null;
    protected GameObject m_oEffectDie = null;
    public GameObject m_oEffectBurn = null;
    public GameObject m_oEffectShield = null;
    public GameObject m_oEffectCollide = null;
    protected GameObject m_oEffectBalloon = null;
    protected GameObject m_oEffectEvade = null;
    protected GameObject m_oEffectAddFeather = null;
    protected GameObject m_oEffectAddPoint = null;
    protected GameObject m_oEffectAddCoin = null;
    /// <summary>
    /// The baby currently shown in the bird house cage. CreateCageBird puts a new instance here,
    /// OpenCage moves it onto the play panel, and SetBabyPlus reuses the field for the baby it
    /// appends to the chain.
    /// </summary>
    protected GameObject m_oCageBird = null;

    /// <summary>
    /// Chain of following chicks. Entries 0 to ChickCount-1 are in use, in order. Entry i targets
    /// vBirdPos.x - (i+1)*50, so with vBirdPos.x = -200 the three slots target -250, -300 and -350.
    /// The chain holds at most three, and DeleteChickComplete removes entry 0 and shifts the others
    /// down.
    /// </summary>
    public stChickData[] m_ChickData = new stChickData[3];
    protected GameObject[] m_oFreeChicks = new GameObject[3];
    /// <summary>
    /// Model object of the bird. Initialize instantiates it. SetStoneItem stores the live AniObject
    /// here before it swaps in the stone model, so that ResetStoneItem can put it back.
    /// </summary>
    protected GameObject ani;

    /// <summary>
    /// Set by the first SetLessItem call. Later calls see it and snap the bird to the current
    /// target scale before they shrink it again.
    /// </summary>
    protected bool m_bLessing = false;

    /// <summary>
    /// Plain accessor for m_bLessing. Nothing else is attached to the get or set.
    /// </summary>
    public bool Lessing
    {
        get { return m_bLessing; }
        set { m_bLessing = value; }
    }

    /// <summary>
    /// SetLessItem stops adding steps at 3. SetGrowItem and ResetLess set the count back to 0.
    /// </summary>
    public ObscuredInt m_iLessStep = 0; //작아지는 스텝
    /// <summary>
    /// Captured from the character transform's localScale.x in Initialize, before any grow or
    /// shrink item applies.
    /// </summary>
    public ObscuredFloat m_vBaseScale = 0; // 기본 크기
    /// <summary>
    /// Each shrink step multiplies this by 0.7. A base of 1.0 goes to 0.7, then 0.49, then 0.343 at
    /// the third and last step.
    /// </summary>
    public ObscuredFloat m_vCurScale = 0; // 현재 크기
    /// <summary>
    /// Receives m_vCurScale just before each 0.7 step, so it always holds the scale one step
    /// behind. SetGrowItem sets both back to the base scale.
    /// </summary>
    public ObscuredFloat m_vOldScale = 0; // 이전 크기

    /// <summary>
    /// Size of the character's BoxCollider as found in Initialize, before any grow or shrink
    /// changes the transform.
    /// </summary>
    public Vector3 m_vBaseCollideBox;

    /// <summary>
    /// Parent object named Bird_House. New babies sit under it in the cage state before they are
    /// moved onto the play panel.
    /// </summary>
    public GameObject m_oBirdHouse = null;

    /// <summary>
    /// SetAddMagnetArea reads m_BirdSize as the base size that it enlarges by a percentage. This
    /// class does not assign these three fields itself.
    /// </summary>
    public BoxCollider m_BirdBox = null;
    public Vector3 m_BirdCenter = Vector3.zero;
    public Vector3 m_BirdSize = Vector3.zero;

    protected GameObject m_oLayer3 = null;
    /// <summary>
    /// Set in Initialize to the child named Game4Level under Layer3Root. SetFeverTime hides it and
    /// ResetFeverTime shows it again, so both need it to have been found.
    /// </summary>
    protected GameObject m_oLayer4 = null;

    // 슬롯 펫
    protected string m_sDiePet1 = ((int)0).ToString();
    /// <summary>
    /// String flags that tell DeleteChickComplete which pet to remove. "0" means no removal is
    /// pending, while "1" or "2" marks the slot 1 or slot 2 pet as the next one removed.
    /// DeleteChickComplete writes "0" back after it destroys that pet.
    /// </summary>
    protected string m_sDiePet2 = ((int)0).ToString();
    /// <summary>
    /// Pet instances created by EquipBaby. They are removed only through the m_sDiePet flags in
    /// DeleteChickComplete.
    /// </summary>
    protected GameObject m_oSlot1Pet = null;
    protected GameObject m_oSlot2Pet = null;

    /// <summary>
    /// Code of the baby whose tooltip OpenCage last showed. AddChick and CheckToolTip close the
    /// tooltip when that code is picked up, except for code "1", which never gets a tooltip.
    /// </summary>
    protected string m_sToolTipIndex = string.Empty;


    /// <summary>
    /// SID of the bird whose options are active right now. ChangeRelayBird strips that bird's
    /// options before it replaces this value with the relay bird's SID.
    /// </summary>
    protected string m_sCurBirdIndex = string.Empty;
    /// <summary>
    /// Initialize sets this to the relay bird SID, or to "0" when relays are off. ChangeRelayBird
    /// sets it to "1" after the first switch. Any value other than "1" makes the next switch use
    /// m_oRelayBird and apply its options, while "1" makes it use m_oRelayBird2.
    /// </summary>
    public string m_sRelayBirdSID = ((int)1).ToString();
    /// <summary>
    /// Prefab of the chosen relay bird, loaded in Initialize. It stays null when the bird info
    /// lookup fails.
    /// </summary>
    protected GameObject m_oRelayBird = null;
    /// <summary>
    /// Prefab Char_1, loaded in Initialize. It is used for every relay after the first.
    /// </summary>
    protected GameObject m_oRelayBird2 = null;

    /// <summary>
    /// Object found by name in Initialize. CheckFastUpDown shows it only while the m_nFastUpAndDown
    /// offset is positive.
    /// </summary>
    protected GameObject m_FastUpDown;

    public GameObject m_CollideEffect = null;
    public GameObject m_CollideEffect2 = null;

    /// <summary>
    /// Set by the LongAlpha option. While it is set, SetAlphaTime(0) starts the alpha state even if
    /// grow or speed is active. ResetAlphaTime clears it.
    /// </summary>
    protected bool m_bAlphaType = false;
    /// <summary>
    /// Set by FireGameOver. DeleteChickComplete then skips the fever normally started by option
    /// 1041, and clears the flag once it has been consumed. Only the first such removal after
    /// FireGameOver is affected.
    /// </summary>
    protected bool m_bFireGameOver = false;
    /// <summary>
    /// Set when a random-item relay is consumed. If a later death finds m_bItemRelay, this flag
    /// switches it from offering the relay UI with true to the m_sCaInfo check.
    /// </summary>
    protected bool m_bLastRelay = false;
    /// <summary>
    /// Set by DeleteChickComplete when the removed baby has option 1040. ChangeAddBaby acts only
    /// while it is set, spawns one replacement baby and then clears it.
    /// </summary>
    protected bool m_bChangeBaby = false;
    /// <summary>
    /// Not set in this class. The death branches read it: when it is true, night runs go straight
    /// to the mission check and day runs go straight to the death sequence, with no relay UI.
    /// </summary>
    public bool m_bUseStarRelay = false;
    public bool m_bAutoCheckBird = false;
    public bool m_bWingCheckBird = false;
    /// <summary>
    /// Set by ResetBirdOption when the relay bird has the BirdCopy option in any of its three
    /// slots. ChangeRelayBird then keeps the current model and options and clears the flag.
    /// </summary>
    protected bool m_bCopyBird = false;

    /// <summary>
    /// Private, so only GetInstance creates the object. The constructor gives the inherited
    /// character info a fresh stIngameOffset, because ResetBirdOption and most option checks write
    /// into it.
    /// </summary>
    private Character()
    {
        m_stCharacterInfo.m_stIngameOffset = new stIngameOffset();
    }

    // 전역 객체
    private static Character _instance = null;

    /// <summary>
    /// Creates the instance on the first call and returns the same one afterwards. It never resets
    /// anything, so per-run state has to be cleared through Initialize, ResetGameInfo and
    /// ResetBirdOption.
    /// </summary>
    public static Character GetInstance()
    {
        if (null == _instance)
        {
            _instance = new Character();
        }
        return _instance;
    }

    /// <summary>
    /// Second name for m_CharacterController. Reading or writing it touches the same field.
    /// </summary>
    public cCharacterController charController
    {
        get { return m_CharacterController; }
        set { m_CharacterController = value; }
    }

    /// <summary>
    /// Sets up a run in the ingame scene. It finds MyCharacter, loads the bird model (Char_1 for
    /// guest or tutorial, otherwise the bird's br_code_sid), stores base scale and collider, finds
    /// and hides every effect, zeroes counters, equips pets, reapplies options and loads relay
    /// prefabs. It needs every named object to exist and be active in the scene, because each
    /// result is used without a null check.
    /// </summary>
    public void Initialize()
    {
        // Relay and baby-change flags are cleared first, so nothing from an earlier run carries
        // into the relay logic below.
        m_bLastRelay = false;
        m_bUseStarRelay = false;
        m_bChangeBaby = false;

        // Drops the relay prefabs loaded by a previous run. The end of this method loads them
        // again when relays are on.
        if (m_oRelayBird != null) m_oRelayBird = null;
        if (m_oRelayBird2 != null) m_oRelayBird2 = null;
        m_oCharacter = GameObject.Find("MyCharacter");
        // BirdIndex is looked up even for guest and tutorial runs, but the looked-up info is only
        // used in the last branch, which loads the owned bird's model.
        int iResBird = (int)GetInstance().BirdIndex;
        CBirdListInfoData birdinfo = GlobalGameData.GetInstance().GetBirdInfoBYSID(iResBird.ToString());
        // Guest and tutorial runs always use the Char_1 model, whatever bird is selected.
        if (GlobalGameData.GetInstance().bGuestLogin == true)
            ani = GameObject.Instantiate(Resources.Load("Bird/Character/Char_" + (1))) as GameObject;
        else if (GlobalGameData.GetInstance().bTutorial == true)
            ani = GameObject.Instantiate(Resources.Load("Bird/Character/Char_" + (1))) as GameObject;
        else
            ani = GameObject.Instantiate(Resources.Load("Bird/Character/Char_" + birdinfo.br_code_sid)) as GameObject;

        // The freshly instantiated model becomes the controller's AniObject and is parented under
        // MyCharacter at local (0, 0, -0.5) with unit scale. ChangeRelayBird repeats this same
        // placement for relay models.
        m_CharacterController = m_oCharacter.GetComponent<cCharacterController>();
        m_CharacterController.AniObject = ani;
        m_CharacterController.AniObject.transform.parent = m_oCharacter.transform;
        m_CharacterController.AniObject.transform.localPosition = new Vector3(0, 0, -0.5f);
        m_CharacterController.AniObject.transform.localScale = new Vector3(1, 1, 1);
        m_CharacterController.AniObject.layer=21;

        // Base size and scale are read here, before any item changes them. SetGrowItem and
        // SetLessItem later measure their changes against m_vBaseScale.
        m_vBaseCollideBox = m_oCharacter.GetComponent<BoxCollider>().size;
        m_vBaseScale = m_oCharacter.transform.localScale.x;
        m_vCurScale = m_vBaseScale;
        m_vOldScale = m_vBaseScale;

        // The stone model is hidden until SetStoneItem swaps it in as the AniObject.
        m_oStoneCharacter = m_oCharacter.transform.FindChild("StoneCharacter").gameObject;
        m_oStoneCharacter.SetActive(false);

        m_FastUpDown = GameObject.Find("FastUpDown");

        // Default chick prefab. CreateChick uses it, and CreateCageBird and SetBabyPlus replace it
        // with the baby prefab they load.
        m_oChickObject = Resources.Load("Bird/Bird_baby") as GameObject;

        // GameObject.Find returns only active objects, so each effect must be active when
        // Initialize runs. Once it is deactivated here, it can only be reached through its field.
        m_oEffectMagnet = GameObject.Find("Effect_Magnet");
        m_oEffectMagnet.SetActive(false);

        m_oEffectProtect = GameObject.Find("Effect_Protect");
        m_oEffectProtect.SetActive(false);

        m_oEffectRelay = GameObject.Find("Effect_Relay");
        m_oEffectRelay.SetActive(false);

        m_oEffectRevive = GameObject.Find("Effect_Revive");
        m_oEffectRevive.SetActive(false);

        m_oEffectBlueRocket = GameObject.Find("Item_BlueRocket");
        m_oEffectBlueRocket.SetActive(false);

        m_oEffectRedRocket = GameObject.Find("Item_RedRocket");
        m_oEffectRedRocket.SetActive(false);

        m_oEffectSpeed = GameObject.Find("Item_Speed");
        m_oEffectSpeed.SetActive(false);

        m_oEffectGrow = GameObject.Find("Eft_Grow_Start");
        m_oEffectGrow.SetActive(false);

        m_oEffectCollide = GameObject.Find("Eft_Collide");
        m_oEffectCollide.SetActive(false);

        m_oEffectDie = GameObject.Find("Eft_die");
        m_oEffectDie.SetActive(false);

        m_oEffectShield = GameObject.Find("Effect_Shield");
        m_oEffectShield.SetActive(false);

        m_oEffectBurn = GameObject.Find("Effect_Burn");
        m_oEffectBurn.SetActive(false);

        m_oEffectBalloon = GameObject.Find("Effect_Balloon");
        m_oEffectBalloon.SetActive(false);

        m_oEffectEvade = GameObject.Find("effect_evade");
        m_oEffectEvade.SetActive(false);

        m_oEffectAddFeather = GameObject.Find("effect_bonus_feather");
        m_oEffectAddFeather.SetActive(false);

        m_oEffectAddPoint = GameObject.Find("effect_bonus_score");
        m_oEffectAddPoint.SetActive(false);

        m_oEffectAddCoin = GameObject.Find("effect_bonus_coin");
        m_oEffectAddCoin.SetActive(false);

        // Number of relays used this run. Each relay switch adds one, and the random-item branch
        // of DeleteAllChick only switches while the count is still 0.
        m_stCharacterInfo.m_iRelayCount = 0;

        m_oBirdHouse = GameObject.Find("Bird_House");

        m_CollideEffect = null;
        m_CollideEffect2 = null;

        // Run counters start at zero. CoinScore is also the base that the PlusTouchCoin option
        // takes its percentage of.
        FeatherCount = 0.0f;
        ChickCount = 0;
        CoinScore = 0;
        GameScore = 0;
        m_bFireGameOver = false;

        // Plain assignment, not OR, so every state bit left from an earlier run is cleared.
        eState = eCharacterState.eCharacterState_Normal;

        // Anchor that chick and pet positions are measured from. Chick slots target x = -250, -300
        // and -350, and pets sit at (-250, 50) and (-250, -50).
        GlobalGameData.GetInstance().vBirdPos = new Vector3(-200, 0, -0.5f);

        // Pets are equipped only for logged-in, non-tutorial runs. A pet SID that converts to 0 or
        // less means the slot is empty, and Convert.ToInt32 returns 0 for a null string.
        if (GlobalGameData.GetInstance().bGuestLogin == false && GlobalGameData.GetInstance().bTutorial == false)
        {
            int val = Convert.ToInt32(m_stCharacterInfo.m_sPet1);
            if (val > 0) EquipBaby("1", m_stCharacterInfo.m_sPet1);

            val = Convert.ToInt32(m_stCharacterInfo.m_sPet2);
            if (val > 0) EquipBaby("2", m_stCharacterInfo.m_sPet2);
        }


        int count = 0;
        // Looks for Game4Level under Layer3Root. GetComponentsInChildren without arguments skips
        // inactive children, so the object must be active at this point.
        foreach (Transform child in GameObject.Find("Layer3Root").GetComponentsInChildren<Transform>())
        {
            if (child.name == "Game4Level")
            {
                m_oLayer4 = child.gameObject;
                break;
            }
        }

        // SetNormal ORs in the normal bit. ResetBirdOption then zeroes every offset before it
        // re-applies the bird and pet options, so the offsets match the current bird and pets.
        SetNormal();
        ResetBirdOption();

        // Runs after ResetBirdOption so that it sees the m_nFastUpAndDown value that the options
        // have just set.
        CheckFastUpDown();

        //릴레이 새 세팅
        bool bRelay = false;
        // A relay bird SID of null or "0" means no relay bird has been chosen.
        if (m_stCharacterInfo.m_sRelayBird != null && m_stCharacterInfo.m_sRelayBird != ((int)0).ToString())
        {
            if (m_stCharacterInfo.m_stIngameOffset.m_nRelayOneTime > 0)
            {
                bRelay = true;
            }
            else if (m_stCharacterInfo.m_bRandomItemRelay == true)
            {
                bRelay = true;
            }
            else if (m_stCharacterInfo.m_bItemRelay == true)
            {
                bRelay = true;
            }
        }
        else //옵션으로 건 경우가 있으니...
        {
            // With no relay bird chosen, this picks the first owned bird whose br_code_sid is "1"
            // and writes its SID into m_sRelayBird. Later relay lookups then find that bird.
            for (int i = 0; i < m_stCharacterInfo.m_MyBirdList.Count; i++)
            {
                if (m_stCharacterInfo.m_MyBirdList[i].br_code_sid == 1.ToString())
                {
                    m_stCharacterInfo.m_sRelayBird = m_stCharacterInfo.m_MyBirdList[i].br_sid;
                    bRelay = true;
                    break;
                }
            }
        }


        // This is the value that decides the block below: relay prefabs are loaded for every
        // logged-in, non-tutorial run, and tutorial or guest runs get none.
        if (GlobalGameData.GetInstance().bTutorial == true || GlobalGameData.GetInstance().bGuestLogin == true) bRelay = false;
        else bRelay = true;

        if (bRelay == true)
        {
            // If the relay SID has no bird info, m_oRelayBird stays null, but m_sRelayBirdSID is
            // still set and m_oRelayBird2 is still loaded.
            birdinfo = GlobalGameData.GetInstance().GetBirdInfoBYSID(Character.GetInstance().m_stCharacterInfo.m_sRelayBird);
            if (birdinfo != null) m_oRelayBird = Resources.Load("Bird/Character/Char_" + birdinfo.br_code_sid) as GameObject;
            m_sRelayBirdSID = Character.GetInstance().m_stCharacterInfo.m_sRelayBird;
            // Char_1 is loaded as m_oRelayBird2. ChangeRelayBird instantiates it for every relay
            // after the first.
            m_oRelayBird2 = Resources.Load("Bird/Character/Char_1") as GameObject;
        }
        else
        {
            // "0" tells ChangeRelayBird that the first switch has not happened. Any value other
            // than "1" makes it take the m_oRelayBird path.
            m_sRelayBirdSID = ((int)0).ToString();
        }
        // Remembered so that the first ChangeRelayBird can strip this bird's options before it
        // applies the relay bird's.
        m_sCurBirdIndex = iResBird.ToString();
        m_bLastRelay = false;
    }

    public void SetMyCharacter()
    {
    }


    /// <summary>
    /// Drops references only. No scene object is destroyed, and the singleton itself stays alive
    /// until Initialize fills the fields again.
    /// </summary>
    public void Destroy()
    {
        m_oCharacter = null;
        m_CharacterController = null;

        m_oChickObject = null;

        m_oEffectMagnet = null;
        m_oEffectProtect = null;
        m_oEffectRelay = null;
        m_oEffectRevive = null;
        m_oEffectBlueRocket = null;
        m_oEffectRedRocket = null;
        m_oEffectSpeed = null;
        m_oEffectGrow = null;
        m_oEffectOptionMagnet = null;
        m_oEffectCollide = null;
        m_oEffectBurn = null;
        m_oEffectDie = null;

        m_oRelayBird = null;
    }


    /// <summary>
    /// Handles a baby touching the bird. The baby's name is "Baby_&lt;code&gt;". Code 51 clears the
    /// chain, and other codes apply the baby's one-shot options and join the chain unless bRes is
    /// true or an option sets it. Afterwards it updates target counts, night mission counters, the
    /// tooltip and the pickup sound.
    /// </summary>
    public void AddChick(GameObject oChick, bool bRes)
    {
        // A disabled collider means this baby was already taken or must not be taken. Returning
        // here stops the same object from being processed twice.
        Collider getcollider = oChick.collider;

        if (getcollider.enabled == false) return;

        // Substring(5) strips the five-character "Baby_" prefix, so "Baby_12" gives "12". A name
        // shorter than five characters would throw ArgumentOutOfRangeException.
        string sCode = oChick.name.Substring(5);

        CBirdListInfoData birdinfo = null;

        // Code 51 never joins the chain, because the join block below excludes it.
        if (sCode == "51")
        {
            // When m_nDevilAndClearPass is 0, code 51 removes every chick and both pets, plays the
            // bird animation and disables its own collider so it cannot be taken again. Any other
            // value only plays the evade effect.
            if ((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nDevilAndClearPass == 0)
            {
                DeleteAllChickCageBaby();
                BarsBird(oChick);
                bRes = true;
                getcollider.enabled = false;
            }
            else
            {
                PlayEvadeEffect();
            }
        }
        else
        {
            // During fever with a full chain of three, the baby is converted into 100000 points
            // and destroyed. The early return skips target counts, night missions, the tooltip and
            // the sound.
            if (GlobalGameData.GetInstance().bFever == true && ChickCount == 3)
            {
                AddScore(100000);
                PlayAddScoreEffect(100000);
                UnityEngine.Object.Destroy(oChick);
                return;
            }
            else
            {
                // Bird info is looked up by code, with "Y" as the first argument. If no info is
                // found, no options apply but the baby still joins the chain below.
                birdinfo = GlobalGameData.GetInstance().GetPetInfoBYCodeID("Y", sCode);

                if (birdinfo != null)
                {
                    // Offsets are stored as obscured values and cast to float. A positive
                    // m_nSafeAllAddPoint adds that many points, and a positive
                    // m_nSafeAllAddFeather adds that many feathers, on every pickup.
                    if ((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nSafeAllAddPoint > 0.0f)
                    {
                        AddScore((int)(float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nSafeAllAddPoint);
                        PlayAddScoreEffect((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nSafeAllAddPoint);
                    }
                    if ((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nSafeAllAddFeather > 0.0f)
                    {
                        FeatherCount += (float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nSafeAllAddFeather;
                        PlayAddFeatherEffect((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nSafeAllAddFeather);
                        UIIngame.GetInstance().EndMoveFeather(null, FeatherCount);
                    }

                    // Option slots 0 to 2 of the baby are checked in turn. A positive
                    // IsExistOption result counts as the option being present in that slot.
                    for (int i = 0; i < 3; i++)
                    {
                        int result = 0;

                        // PlusSafePoint adds the amount that BirdOptionCheckIngameing returns, cut
                        // to int, and only when it is above 0.
                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_PlusSafePoint).ToString(), i);
                        if (result > 0)
                        {
                            int addpoint = (int)(float)cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_PlusSafePoint).ToString(), i);
                            if (addpoint > 0)
                            {
                                PlayAddScoreEffect(addpoint);
                                AddScore(addpoint);
                            }
                        }

                        // For options handled only by a BirdOptionCheckIngameing call, the call is
                        // made for what it does in cOptionCheck and its return value is discarded.
                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_PlusSafeMove).ToString(), i);
                        if (result > 0)
                        {
                            cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_PlusSafeMove).ToString(), i);
                        }

                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_PlusSafeDownMove).ToString(), i);
                        if (result > 0)
                        {
                            cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_PlusSafeDownMove).ToString(), i);
                        }

                        // Option 1007 adds the returned amount to FeatherCount. The bonus effect
                        // and feather UI run only when the amount is above 0.
                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1007.ToString(), i);
                        if (result > 0)
                        {
                            float addfeather = (float)cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, 1007.ToString(), i);
                            FeatherCount += addfeather;

                            if (addfeather > 0)
                            {
                                PlayAddFeatherEffect(addfeather);
                                UIIngame.GetInstance().StartMoveFeather(null, FeatherCount);
                            }
                        }

                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1018.ToString(), i);
                        if (result > 0)
                        {
                            cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, 1018.ToString(), i);
                        }

                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_ComboAddCoin).ToString(), i);
                        if (result > 0)
                        {
                            cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_ComboAddCoin).ToString(), i);
                        }

                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_ComboAddPoint).ToString(), i);
                        if (result > 0)
                        {
                            cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_ComboAddPoint).ToString(), i);
                        }

                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_MagnetItem).ToString(), i);
                        if (result > 0)
                        {
                            cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_MagnetItem).ToString(), i);
                        }

                        // Option 1006 starts the grow item. The controller's scaling flags are set
                        // again right after SetGrowItem, which sets the same values itself.
                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1006.ToString(), i);
                        if (result > 0)
                        {
                            SetGrowItem(null);
                            m_CharacterController.m_bScaleing = true;
                            m_CharacterController.m_fScaleAccumTime = 0;
                        }

                        // CageOpen releases the caged baby onto the panel. OpenCage also refills
                        // the cage through CreateCageBird(false).
                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_CageOpen).ToString(), i);
                        if (result > 0)
                        {
                            OpenCage();
                        }

                        // GoldenBird picks one random item. Random.Range with ints excludes the
                        // upper bound, so temp is 1 to 119: 1-19 grow, 20-39 less, 40-59 speed,
                        // 60-79 magnet, 80-99 stone, 100-119 balloon. For example, 73 gives
                        // magnet.
                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_GoldenBird).ToString(), i);
                        if (result > 0)
                        {
                            int temp = UnityEngine.Random.Range(1, 120);
                            if (temp >= 0 && temp < 20)
                            {
                                SetGrowItem(null);
                            }
                            else if (temp >= 20 && temp < 40)
                            {
                                SetLessItem(null);
                            }
                            else if (temp >= 40 && temp < 60)
                            {
                                SetSpeedItem(null);
                            }
                            else if (temp >= 60 && temp < 80)
                            {
                                SetMagnetItem(null);
                            }
                            else if (temp >= 80 && temp < 100)
                            {
                                SetStoneItem(null);
                            }
                            else if (temp >= 100 && temp <= 120)
                            {
                                SetBalloonItem(null);
                            }
                        }

                        // LongAlpha makes SetAlphaTime use the returned value as the duration plus
                        // the bonus. A value of 3 with m_fAddAlphaTime 50 gives 3 + 50/100*2 = 4
                        // seconds.
                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_LongAlpha).ToString(), i);
                        if (result > 0)
                        {
                            m_bAlphaType = true;
                            float addTime = (float)cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_LongAlpha).ToString(), i);
                            SetAlphaTime(addTime);
                        }

                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_SlowRandomItem).ToString(), i);
                        if (result > 0)
                        {
                            SetLessItem(null);
                        }

                        // PlusTouchCoin gives a percentage of the coins gained so far. CoinScore
                        // 200 with a value of 10 gives 20 coins, and AddCoin then applies the
                        // m_fAddCoin bonus on top.
                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_PlusTouchCoin).ToString(), i);
                        if (result > 0)
                        {
                            float addcoin = (float)cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_PlusTouchCoin).ToString(), i);
                            // The percentage is computed in float, then cut to int when it is
                            // passed to AddCoin.
                            addcoin = (int)CoinScore * (addcoin / 100.0f);
                            PlayAddCoinEffect((float)addcoin);
                            AddCoin((int)addcoin);
                        }

                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_PullMagnetItem).ToString(), i);
                        if (result > 0)
                        {
                            SetMagnetItem(null);
                        }

                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_SpeedItem).ToString(), i);
                        if (result > 0)
                        {
                            SetSpeedItem(null);
                        }

                        // AddCoin here adds a flat amount equal to the returned value.
                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_AddCoin).ToString(), i);
                        if (result > 0)
                        {
                            float addcoin = (float)cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_AddCoin).ToString(), i);
                            PlayAddCoinEffect((float)addcoin);
                            AddCoin((int)addcoin);
                        }

                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_BarrierScore).ToString(), i);
                        if (result > 0)
                        {
                            cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_BarrierScore).ToString(), i);
                        }

                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_SafeForBarrier).ToString(), i);
                        if (result > 0)
                        {
                            cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_SafeForBarrier).ToString(), i);
                        }

                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1033.ToString(), i);
                        if (result > 0)
                        {
                            cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, 1033.ToString(), i);
                        }

                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1035.ToString(), i);
                        if (result > 0)
                        {
                            cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, 1035.ToString(), i);
                        }

                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1037.ToString(), i);
                        if (result > 0)
                        {
                            cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, 1037.ToString(), i);
                        }

                        // Option 1045 clears the chain and both pets before this baby joins. If
                        // nothing is left to lose, DeleteAllChick runs the relay-or-die tree
                        // instead.
                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1045.ToString(), i);
                        if (result > 0)
                        {
                            DeleteAllChick();
                        }

                        // Option 1053 also clears m_bAniSpeed, as its removal in
                        // DeleteChickComplete does.
                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1053.ToString(), i);
                        if (result > 0)
                        {
                            cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, 1053.ToString(), i);
                            GetInstance().m_stCharacterInfo.m_bAniSpeed = false;
                        }

                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1055.ToString(), i);
                        if (result > 0)
                        {
                            cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, 1055.ToString(), i);
                        }

                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1063.ToString(), i);
                        if (result > 0)
                        {
                            cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, 1063.ToString(), i);
                        }

                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1065.ToString(), i);
                        if (result > 0)
                        {
                            cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, 1065.ToString(), i);
                        }

                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1068.ToString(), i);
                        if (result > 0)
                        {
                            cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, 1068.ToString(), i);
                        }

                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1070.ToString(), i);
                        if (result > 0)
                        {
                            cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, 1070.ToString(), i);
                        }

                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1071.ToString(), i);
                        if (result > 0)
                        {
                            cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, 1071.ToString(), i);
                        }

                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1079.ToString(), i);
                        if (result > 0)
                        {
                            cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, 1079.ToString(), i);
                        }

                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1084.ToString(), i);
                        if (result > 0)
                        {
                            cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, 1084.ToString(), i);
                        }

                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1081.ToString(), i);
                        if (result > 0)
                        {
                            cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, 1081.ToString(), i);
                        }

                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1083.ToString(), i);
                        if (result > 0)
                        {
                            cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, 1083.ToString(), i);
                        }

                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1091.ToString(), i);
                        if (result > 0)
                        {
                            cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, 1091.ToString(), i);
                        }

                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1092.ToString(), i);
                        if (result > 0)
                        {
                            cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, 1092.ToString(), i);
                        }

                        // This check sits inside the slot loop, so it runs once per slot. With
                        // m_nDevilAndClearPass set, the evade effect starts on each of the three
                        // passes.
                        if ((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nDevilAndClearPass == 0)
                        {
                            // BarrierZero clears the chain and pets and sets bRes, so this baby
                            // does not join the chain.
                            result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_BarrierZero).ToString(), i);
                            if (result > 0)
                            {
                                DeleteAllChick();
                                BarsBird(oChick);
                                bRes = true;
                            }
                            // BarrierZeroReset sets all three target counters back to "0".
                            result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_BarrierZeroReset).ToString(), i);
                            if (result > 0)
                            {
                                GetInstance().m_stCharacterInfo.m_sTargetBird1Cnt = "0";
                                GetInstance().m_stCharacterInfo.m_sTargetBird2Cnt = "0";
                                GetInstance().m_stCharacterInfo.m_sTargetBird3Cnt = "0";
                            }
                        }
                        else
                        {
                            PlayEvadeEffect();
                        }

                        // AddMagnetPerArea resizes the magnet bounds from the offset that the
                        // option call has just updated.
                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_AddMagnetPerArea).ToString(), i);
                        if (result > 0)
                        {
                            cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_AddMagnetPerArea).ToString(), i);
                            SetAddMagnetArea();
                        }

                        result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1050.ToString(), i);
                        if (result > 0)
                        {
                            cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, 1050.ToString(), i);
                        }
                    }
                }
            }
        }

        // Only babies that no branch above marked with bRes, and that are not code 51, join the
        // chain.
        if (bRes == false && sCode != "51")
        {
            bool bFeverFull = false;
            // A full chain starts fever and is emptied before the new baby joins. With
            // m_nFeverAddBaby set, two chicks are removed and one stays: 3 goes to 1, then the new
            // baby makes 2 and targets vBirdPos.x - 100.
            if ((int)ChickCount == 3)
            {
                bFeverFull = true;
                // Fever starts with a null object, so no pickup animation plays.
                SetFeverTime(null);

                if ((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nFeverAddBaby > 0.0f)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        DeleteChickComplete();
                    }

                    // Two front removals from three leave one, and this assignment keeps the count
                    // at exactly 1 whatever the removals did.
                    ChickCount = 1;

                    ChangeAddBaby();
                }
                else
                {
                    // Without the offset, all three chicks go and the new baby becomes the first
                    // in the chain.
                    for (int i = 0; i < 3; i++)
                    {
                        DeleteChickComplete();
                    }

                    ChangeAddBaby();
                }
            }

            // The count is raised first, so ChickCount - 1 is the new baby's slot index.
            ChickCount++;
            m_ChickData[ChickCount - 1].m_ChickController = oChick.GetComponent("cChickController") as cChickController;

            // Vector3 is a struct, so this is a copy and vBirdPos itself is not changed. With x =
            // -200 and ChickCount = 2, the target x is -300.
            Vector3 vObjectPos = GlobalGameData.GetInstance().vBirdPos;

            // The baby is reparented under the first child named Panel in GameLayer.
            GameObject BG = GameObject.Find("GameLayer");
            foreach (Transform child in BG.gameObject.GetComponentsInChildren<Transform>())
            {
                if (child.name == "Panel")
                {
                    oChick.transform.parent = child.transform;
                    break;
                }
            }

            // Disabling the collider stops the guard at the top from accepting this baby again.
            getcollider.enabled = false;
            vObjectPos.x -= ChickCount * 50;
            m_ChickData[ChickCount - 1].m_ChickController.vPos = vObjectPos;
            // After a fever refill the transform is not snapped to the slot, and only the
            // controller's target vPos is set.
            if (bFeverFull == false)
            {
                oChick.transform.localPosition = vObjectPos;
            }
            m_ChickData[ChickCount - 1].m_ChickController.eChick = eChickState.eChickState_Follow;
            m_ChickData[ChickCount - 1].m_oChickObject = oChick;
            m_ChickData[ChickCount - 1].m_ChickController.iPosition = ChickCount;
            // Both branches hide the cry object. The fever branch does so without the null check
            // that the other branch has.
            if (bFeverFull == true)
            {
                m_ChickData[ChickCount - 1].m_ChickController.m_oCry.SetActive(false);
            }
            else if (m_ChickData[ChickCount - 1].m_ChickController.m_oCry != null)
            {
                m_ChickData[ChickCount - 1].m_ChickController.m_oCry.SetActive(false);
            }
        }
        // 필요 포인트가 있다면 먹은 숫자 증
        if (m_stCharacterInfo.m_sNeedPetID1 == sCode)
        {
            // Target counters are kept as strings. For example, "2" becomes "3", and the UI gets 3
            // plus the parsed target pet count. Only the first matching target slot is counted.
            int val = System.Convert.ToInt32(m_stCharacterInfo.m_sTargetBird1Cnt);
            val += 1;
            m_stCharacterInfo.m_sTargetBird1Cnt = val.ToString();
            UIIngame.GetInstance().SetTargetBabyInfo(1, val + System.Convert.ToInt32(m_stCharacterInfo.m_sTargetPetCount1));
        }
        else if (m_stCharacterInfo.m_sNeedPetID2 == sCode)
        {
            int val = System.Convert.ToInt32(m_stCharacterInfo.m_sTargetBird2Cnt);
            val += 1;
            m_stCharacterInfo.m_sTargetBird2Cnt = val.ToString();
            UIIngame.GetInstance().SetTargetBabyInfo(2, val + System.Convert.ToInt32(m_stCharacterInfo.m_sTargetPetCount2));
        }
        else if (m_stCharacterInfo.m_sNeedPetID3 == sCode)
        {
            int val = System.Convert.ToInt32(m_stCharacterInfo.m_sTargetBird3Cnt);
            val += 1;
            m_stCharacterInfo.m_sTargetBird3Cnt = val.ToString();
            UIIngame.GetInstance().SetTargetBabyInfo(3, val + System.Convert.ToInt32(m_stCharacterInfo.m_sTargetPetCount3));
        }

        // Night mission progress is stored in NIGHT_LIST at iNightMapIndex, and nm_type is
        // compared against the enum's numeric text.
        if (GlobalGameData.GetInstance().bNight == true)
        {
            cNightInfoData stNightInfo = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[(int)GlobalGameData.GetInstance().iNightMapIndex];

            // CompensationBird counts every pickup that reaches this point, and CompensationBird1
            // counts only babies whose code equals nm_cond1.
            if (stNightInfo.nm_type == ((int)NightMissionType.NightMissionType_CompensationBird).ToString())
            {
                GlobalGameData.GetInstance().iMissionBabyCount += 1;
                UIIngame.GetInstance().UpdateUIMission3();
            }
            else if (stNightInfo.nm_type == ((int)NightMissionType.NightMissionType_CompensationBird1).ToString())
            {
                if (sCode == stNightInfo.nm_cond1)
                {
                    GlobalGameData.GetInstance().iMissionBabyCount += 1;
                    UIIngame.GetInstance().UpdateUIMission4();
                }
            }
            else if (stNightInfo.nm_type == ((int)NightMissionType.NightMissionType_CompensationBird2).ToString())
            {
                // CompensationBird2 counts only code 51, and CompensationBird3 only refreshes its
                // UI.
                if (sCode == (51).ToString())
                {
                    GlobalGameData.GetInstance().iMissionBabyCount += 1;
                }
            }
            else if (stNightInfo.nm_type == ((int)NightMissionType.NightMissionType_CompensationBird3).ToString())
            {
                UIIngame.GetInstance().UpdateUIMission6();
            }
        }

        // Closes the tooltip opened by OpenCage once that same baby is picked up. Code "1" is
        // excluded because OpenCage never shows a tooltip for it.
        if (sCode == m_sToolTipIndex && sCode != (1).ToString()) UIIngame.GetInstance().CloseBabyToolTip();

        SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_OPTION_TYPE_GETBABY);
    }

    /// <summary>
    /// Removes every chick and both pets without playing a death check per chick. The last dash
    /// offset then turns the death into a speed run. Otherwise the bird model is hidden and the
    /// relay-or-die tree decides between switching birds, opening the relay UI, a mission check and
    /// the death sequence.
    /// </summary>
    public void FireGameOver()
    {
        // Set before the removals, so option 1041 on the first removed baby does not start fever
        // during this sequence.
        m_bFireGameOver = true;

        // n is read once before the loop, because each DeleteChickComplete lowers ChickCount.
        for (int i = 0, n = (int)ChickCount; i < n; i++)
        {
            DeleteChickComplete();
        }
        // eState is a bit set. The speed bit is cleared through ResetSpeed, which also stops the
        // chick animations and starts the alpha state.
        if ((GetInstance().eState & eCharacterState.eCharacterState_Speed) != 0) ResetSpeed();

        // Slot 2 goes before slot 1. Each pet is flagged through m_sDiePet and removed while
        // ChickCount is 0, which is the pet path in DeleteChickComplete.
        if (m_oSlot2Pet != null)
        {
            m_oSlot2Pet.transform.FindChild("BabyWear_Effect").gameObject.SetActive(false);
            m_sDiePet2 = "2";
            DeleteChickComplete();
        }
        if (m_oSlot1Pet != null)
        {
            m_oSlot1Pet.transform.FindChild("BabyWear_Effect").gameObject.SetActive(false);
            m_sDiePet1 = "1";
            DeleteChickComplete();
        }

        // A positive m_nLastDash grants a final speed run instead of any relay or death handling.
        if (m_stCharacterInfo.m_stIngameOffset.m_nLastDash > 0.0f)
        {
            GlobalGameData.GetInstance().m_bLastDash = true;
            SetSpeedItem(null);
        }
        else
        {
            // The model is hidden before relay handling. A copy relay in ChangeRelayBird shows it
            // again, while a real switch instantiates a new model.
            m_CharacterController.AniObject.SetActive(false);
            // Tree order: m_nRelayOneTime switches at once without using an item; a random relay
            // item switches and is reported with UseItem; an owned relay item opens the relay UI;
            // otherwise night runs flag a mission check and day runs use the star relay and
            // m_sCaInfo checks.
            if (m_stCharacterInfo.m_sRelayBird != null)
            {
                if (m_stCharacterInfo.m_sRelayBird != (0).ToString())
                {
                    if (m_stCharacterInfo.m_stIngameOffset.m_nRelayOneTime > 0)
                    {
                        GlobalGameData.GetInstance().bChangeBird = true;
                        ChangeRelayBird();
                        m_stCharacterInfo.m_iRelayCount += 1;
                        m_oEffectRevive.SetActive(true);
                        m_oEffectRevive.GetComponent<tk2dSpriteAnimator>().Play("Revive");
                        m_oEffectRelay.SetActive(true);
                        m_oEffectRelay.GetComponent<tk2dSpriteAnimator>().Play("Relay");
                        SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_USE_REVIVE);
                    }
                    else if (m_stCharacterInfo.m_bRandomItemRelay == true)
                    {
                        // bChangeBird is set before ChangeRelayBird, and ChangeRelayBird sets it
                        // back to false when it finishes.
                        GlobalGameData.GetInstance().bChangeBird = true;
                        ChangeRelayBird();
                        m_stCharacterInfo.m_iRelayCount += 1;
                        m_stCharacterInfo.m_bRandomItemRelay = false;
                        m_bLastRelay = true;
                        // Slot 3 of the random item list is where ResetGameInfo looks for the
                        // relay item, so its SID is the one reported as used.
                        string sid = m_stCharacterInfo.m_PlayerRandomItemList[3].im_sid;
                        cGameNetwork.GetInstance().UseItem(sid, ((int)ITEMTYPE.ITEMTYPE_RELAY).ToString());
                        m_oEffectRevive.SetActive(true);
                        m_oEffectRevive.GetComponent<tk2dSpriteAnimator>().Play("Revive");
                        m_oEffectRelay.SetActive(true);
                        m_oEffectRelay.GetComponent<tk2dSpriteAnimator>().Play("Relay");
                        SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_USE_REVIVE);
                    }
                    else if (m_stCharacterInfo.m_bItemRelay == true)
                    {
                        // An owned relay item after a random relay has already been used this run
                        // leads to the m_sCaInfo check. When m_sCaInfo parses above 3 the relay UI
                        // opens with false, otherwise the bird dies. For example, "5" opens the UI
                        // and "3" dies.
                        if (m_bLastRelay == true)
                        {
                            int iValue = System.Convert.ToInt32(GetInstance().m_stCharacterInfo.m_sCaInfo);
                            if (iValue > 3)
                            {
                                GlobalGameData.GetInstance().bChangeBird = true;
                                UIIngame.GetInstance().OpenRelayItem(false);
                            }
                            else
                            {
                                // Death sequence used throughout: bGameOver is set, fGameOver
                                // stores the current fSystemTime, the die animation plays and the
                                // die effect is started with 1f.
                                GlobalGameData.GetInstance().bGameOver = true;
                                GlobalGameData.GetInstance().fGameOver = GlobalGameData.GetInstance().fSystemTime;
                                m_CharacterController.PlayAnimation("Bird_die");
                                m_oEffectDie.SetActive(true);
                                m_oEffectDie.GetComponent<cDieEffectController>().Init(1f);
                            }
                        }
                        else
                        {
                            // First owned-item relay of the run: bChangeBird is set and the relay
                            // UI opens with true.
                            GlobalGameData.GetInstance().bChangeBird = true;
                            UIIngame.GetInstance().OpenRelayItem(true);
                        }
                    }
                    else if (GlobalGameData.GetInstance().bNight == true)
                    {
                        // Night runs without relay items end in a mission check, either at once
                        // with the star relay or after the m_sCaInfo check fails.
                        if (m_bUseStarRelay == true)
                        {
                            GlobalGameData.GetInstance().bMissionCheck = true;
                        }
                        else
                        {
                            int iValue = System.Convert.ToInt32(GetInstance().m_stCharacterInfo.m_sCaInfo);
                            if (iValue > 3)
                            {
                                GlobalGameData.GetInstance().bChangeBird = true;
                                UIIngame.GetInstance().OpenRelayItem(false);
                            }
                            else
                            {
                                GlobalGameData.GetInstance().bMissionCheck = true;
                            }
                        }
                    }
                    else
                    {
                        // Day runs with a relay bird but no relay source die at once when the star
                        // relay is set. Otherwise the m_sCaInfo check decides between the relay UI
                        // and death.
                        if (m_bUseStarRelay == true)
                        {
                            GlobalGameData.GetInstance().bGameOver = true;
                            GlobalGameData.GetInstance().fGameOver = GlobalGameData.GetInstance().fSystemTime;
                            m_CharacterController.PlayAnimation("Bird_die");
                            m_oEffectDie.SetActive(true);
                            m_oEffectDie.GetComponent<cDieEffectController>().Init(1f);
                        }
                        else
                        {
                            int iValue = System.Convert.ToInt32(GetInstance().m_stCharacterInfo.m_sCaInfo);
                            if (iValue > 3)
                            {
                                GlobalGameData.GetInstance().bChangeBird = true;
                                UIIngame.GetInstance().OpenRelayItem(false);
                            }
                            else
                            {
                                GlobalGameData.GetInstance().bGameOver = true;
                                GlobalGameData.GetInstance().fGameOver = GlobalGameData.GetInstance().fSystemTime;
                                m_CharacterController.PlayAnimation("Bird_die");
                                m_oEffectDie.SetActive(true);
                                m_oEffectDie.GetComponent<cDieEffectController>().Init(1f);
                            }
                        }
                    }
                }
                else
                {
                    // A relay SID of "0" skips all relay items. Night flags a mission check and
                    // day goes through the m_sCaInfo check.
                    if (GlobalGameData.GetInstance().bNight == true)
                    {
                        GlobalGameData.GetInstance().bMissionCheck = true;
                    }
                    else
                    {
                        int iValue = System.Convert.ToInt32(GetInstance().m_stCharacterInfo.m_sCaInfo);
                        if (iValue > 3)
                        {
                            GlobalGameData.GetInstance().bChangeBird = true;
                            UIIngame.GetInstance().OpenRelayItem(false);
                        }
                        else
                        {
                            GlobalGameData.GetInstance().bGameOver = true;
                            GlobalGameData.GetInstance().fGameOver = GlobalGameData.GetInstance().fSystemTime;
                            m_CharacterController.PlayAnimation("Bird_die");
                            m_oEffectDie.SetActive(true);
                            m_oEffectDie.GetComponent<cDieEffectController>().Init(1f);
                        }
                    }
                }
            }
            else
            {
                // A null relay SID is handled the same way as "0".
                if (GlobalGameData.GetInstance().bNight == true)
                {
                    GlobalGameData.GetInstance().bMissionCheck = true;
                }
                else
                {
                    int iValue = System.Convert.ToInt32(GetInstance().m_stCharacterInfo.m_sCaInfo);
                    if (iValue > 3)
                    {
                        GlobalGameData.GetInstance().bChangeBird = true;
                        UIIngame.GetInstance().OpenRelayItem(false);
                    }
                    else
                    {
                        GlobalGameData.GetInstance().bGameOver = true;
                        GlobalGameData.GetInstance().fGameOver = GlobalGameData.GetInstance().fSystemTime;
                        m_CharacterController.PlayAnimation("Bird_die");
                        m_oEffectDie.SetActive(true);
                        m_oEffectDie.GetComponent<cDieEffectController>().Init(1f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same death sequence that the relay branches inline: it flags game over, stores the time and
    /// plays the die animation and effect.
    /// </summary>
    public void SetGameOverAnimation()
    {
        GlobalGameData.GetInstance().bGameOver = true;
        GlobalGameData.GetInstance().fGameOver = GlobalGameData.GetInstance().fSystemTime;
        m_CharacterController.PlayAnimation("Bird_die");
        m_oEffectDie.SetActive(true);
        m_oEffectDie.GetComponent<cDieEffectController>().Init(1f);
    }

    /// <summary>
    /// Relay tree without the chain, pet or last dash handling. It returns true when the bird was
    /// switched or the relay UI was opened, and false when the death sequence ran or no relay bird
    /// is set. Unlike FireGameOver it has no night branch.
    /// </summary>
    public bool CheckRelay()
    {
        // A null or "0" relay SID returns false without playing the death sequence, so the caller
        // has to handle that case.
        if (m_stCharacterInfo.m_sRelayBird != null)
        {
            if (m_stCharacterInfo.m_sRelayBird != (0).ToString())
            {
                if (m_stCharacterInfo.m_stIngameOffset.m_nRelayOneTime > 0)
                {
                    GlobalGameData.GetInstance().bChangeBird = true;
                    ChangeRelayBird();
                    m_stCharacterInfo.m_iRelayCount += 1;
                    m_oEffectRevive.SetActive(true);
                    m_oEffectRevive.GetComponent<tk2dSpriteAnimator>().Play("Revive");
                    m_oEffectRelay.SetActive(true);
                    m_oEffectRelay.GetComponent<tk2dSpriteAnimator>().Play("Relay");
                    SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_USE_REVIVE);
                    // True here means ChangeRelayBird has already swapped the model and played the
                    // revive and relay effects.
                    return true;
                }
                else if (m_stCharacterInfo.m_bRandomItemRelay == true)
                {
                    GlobalGameData.GetInstance().bChangeBird = true;
                    ChangeRelayBird();
                    m_stCharacterInfo.m_iRelayCount += 1;
                    m_stCharacterInfo.m_bRandomItemRelay = false;
                    m_bLastRelay = true;
                    string sid = m_stCharacterInfo.m_PlayerRandomItemList[3].im_sid;
                    cGameNetwork.GetInstance().UseItem(sid, ((int)ITEMTYPE.ITEMTYPE_RELAY).ToString());
                    m_oEffectRevive.SetActive(true);
                    m_oEffectRevive.GetComponent<tk2dSpriteAnimator>().Play("Revive");
                    m_oEffectRelay.SetActive(true);
                    m_oEffectRelay.GetComponent<tk2dSpriteAnimator>().Play("Relay");
                    SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_USE_REVIVE);
                    return true;
                }
                else if (m_stCharacterInfo.m_bItemRelay == true)
                {
                    if (m_bLastRelay == true)
                    {
                        int iValue = System.Convert.ToInt32(GetInstance().m_stCharacterInfo.m_sCaInfo);
                        if (iValue > 3)
                        {
                            GlobalGameData.GetInstance().bChangeBird = true;
                            UIIngame.GetInstance().OpenRelayItem(false);
                            return true;
                        }
                        else
                        {
                            GlobalGameData.GetInstance().bGameOver = true;
                            GlobalGameData.GetInstance().fGameOver = GlobalGameData.GetInstance().fSystemTime;
                            m_CharacterController.PlayAnimation("Bird_die");
                            m_oEffectDie.SetActive(true);
                            m_oEffectDie.GetComponent<cDieEffectController>().Init(1f);
                            // False here means the death sequence has already been started.
                            return false;
                        }
                    }
                    else
                    {
                        GlobalGameData.GetInstance().bChangeBird = true;
                        UIIngame.GetInstance().OpenRelayItem(true);
                        return true;
                    }
                }
                else
                {
                    if (m_bUseStarRelay == true)
                    {
                        GlobalGameData.GetInstance().bGameOver = true;
                        GlobalGameData.GetInstance().fGameOver = GlobalGameData.GetInstance().fSystemTime;
                        m_CharacterController.PlayAnimation("Bird_die");
                        m_oEffectDie.SetActive(true);
                        m_oEffectDie.GetComponent<cDieEffectController>().Init(1f);
                        return false;
                    }
                    else
                    {
                        int iValue = System.Convert.ToInt32(GetInstance().m_stCharacterInfo.m_sCaInfo);
                        if (iValue > 3)
                        {
                            GlobalGameData.GetInstance().bChangeBird = true;
                            UIIngame.GetInstance().OpenRelayItem(false);
                            return true;
                        }
                        else
                        {
                            GlobalGameData.GetInstance().bGameOver = true;
                            GlobalGameData.GetInstance().fGameOver = GlobalGameData.GetInstance().fSystemTime;
                            m_CharacterController.PlayAnimation("Bird_die");
                            m_oEffectDie.SetActive(true);
                            m_oEffectDie.GetComponent<cDieEffectController>().Init(1f);
                            return false;
                        }
                    }
                }
            }
            else
            {
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Handles a single hit. The front chick is lost if there is one; otherwise slot 2's pet, then
    /// slot 1's pet, then the last dash offset, then the relay tree; and with none of these the
    /// bird dies or, at night, a mission check is flagged. Night CompensationBird3 missions refresh
    /// their UI after any hit.
    /// </summary>
    public void DeleteChick()
    {
        // Collision options such as grow, feathers, points and speed fire on hits outside fever
        // only.
        if (GlobalGameData.GetInstance().bFever == false)
        {
            CheckColliedOption();
        }

        if (ChickCount == 0)
        {
            // A pet absorbs the hit only when the chain is empty, and slot 2 is used before slot
            // 1. ChangeAddBaby then spawns a replacement if the lost pet had option 1040.
            if (m_oSlot2Pet != null)
            {
                m_oSlot2Pet.transform.FindChild("BabyWear_Effect").gameObject.SetActive(false);
                m_sDiePet2 = "2";
                DeleteChickComplete();
                ChangeAddBaby();
            }
            else if (m_oSlot1Pet != null)
            {
                m_oSlot1Pet.transform.FindChild("BabyWear_Effect").gameObject.SetActive(false);
                m_sDiePet1 = "1";
                DeleteChickComplete();
                ChangeAddBaby();
            }
            else if (m_stCharacterInfo.m_stIngameOffset.m_nLastDash > 0.0f)
            {
                // Last dash comes before the relay tree, so a positive m_nLastDash always spends
                // the hit on a speed run.
                GlobalGameData.GetInstance().m_bLastDash = true;
                SetSpeedItem(null);
            }
            else if (m_stCharacterInfo.m_sRelayBird != null && m_stCharacterInfo.m_sRelayBird != (0).ToString())
            {
                // Same relay order as in FireGameOver: one-time relay, random relay item, owned
                // relay item, night, then day.
                if (m_stCharacterInfo.m_stIngameOffset.m_nRelayOneTime > 0)
                {
                    GlobalGameData.GetInstance().bChangeBird = true;
                    ChangeRelayBird();
                    m_stCharacterInfo.m_iRelayCount += 1;
                    m_oEffectRevive.SetActive(true);
                    m_oEffectRevive.GetComponent<tk2dSpriteAnimator>().Play("Revive");
                    m_oEffectRelay.SetActive(true);
                    m_oEffectRelay.GetComponent<tk2dSpriteAnimator>().Play("Relay");
                    SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_USE_REVIVE);
                }
                else if (m_stCharacterInfo.m_bRandomItemRelay == true)
                {
                    GlobalGameData.GetInstance().bChangeBird = true;
                    ChangeRelayBird();
                    m_stCharacterInfo.m_iRelayCount += 1;
                    m_stCharacterInfo.m_bRandomItemRelay = false;
                    m_bLastRelay = true;
                    string sid = m_stCharacterInfo.m_PlayerRandomItemList[3].im_sid;
                    cGameNetwork.GetInstance().UseItem(sid, ((int)ITEMTYPE.ITEMTYPE_RELAY).ToString());
                    m_oEffectRevive.SetActive(true);
                    m_oEffectRevive.GetComponent<tk2dSpriteAnimator>().Play("Revive");
                    m_oEffectRelay.SetActive(true);
                    m_oEffectRelay.GetComponent<tk2dSpriteAnimator>().Play("Relay");
                    SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_USE_REVIVE);
                }
                else if (m_stCharacterInfo.m_bItemRelay == true)
                {
                    if (m_bLastRelay == true)
                    {
                        int iValue = System.Convert.ToInt32(GetInstance().m_stCharacterInfo.m_sCaInfo);
                        if (iValue > 3)
                        {
                            GlobalGameData.GetInstance().bChangeBird = true;
                            UIIngame.GetInstance().OpenRelayItem(false);
                        }
                        else
                        {
                            GlobalGameData.GetInstance().bGameOver = true;
                            GlobalGameData.GetInstance().fGameOver = GlobalGameData.GetInstance().fSystemTime;
                            m_CharacterController.PlayAnimation("Bird_die");
                            m_oEffectDie.SetActive(true);
                            m_oEffectDie.GetComponent<cDieEffectController>().Init(1f);
                        }
                    }
                    else
                    {
                        GlobalGameData.GetInstance().bChangeBird = true;
                        UIIngame.GetInstance().OpenRelayItem(true);
                    }
                }
                else if (GlobalGameData.GetInstance().bNight == true)
                {
                    if (m_bUseStarRelay == true)
                    {
                        GlobalGameData.GetInstance().bMissionCheck = true;
                    }
                    else
                    {
                        int iValue = System.Convert.ToInt32(GetInstance().m_stCharacterInfo.m_sCaInfo);
                        if (iValue > 3)
                        {
                            GlobalGameData.GetInstance().bChangeBird = true;
                            UIIngame.GetInstance().OpenRelayItem(false);
                        }
                        else
                        {
                            GlobalGameData.GetInstance().bMissionCheck = true;
                        }
                    }
                }
                else
                {
                    if (m_bUseStarRelay == true)
                    {
                        GlobalGameData.GetInstance().bGameOver = true;
                        GlobalGameData.GetInstance().fGameOver = GlobalGameData.GetInstance().fSystemTime;
                        m_CharacterController.PlayAnimation("Bird_die");
                        m_oEffectDie.SetActive(true);
                        m_oEffectDie.GetComponent<cDieEffectController>().Init(1f);
                    }
                    else
                    {
                        int iValue = System.Convert.ToInt32(GetInstance().m_stCharacterInfo.m_sCaInfo);
                        if (iValue > 3)
                        {
                            GlobalGameData.GetInstance().bChangeBird = true;
                            UIIngame.GetInstance().OpenRelayItem(false);
                        }
                        else
                        {
                            GlobalGameData.GetInstance().bGameOver = true;
                            GlobalGameData.GetInstance().fGameOver = GlobalGameData.GetInstance().fSystemTime;
                            m_CharacterController.PlayAnimation("Bird_die");
                            m_oEffectDie.SetActive(true);
                            m_oEffectDie.GetComponent<cDieEffectController>().Init(1f);
                        }
                    }
                }
            }
            else
            {
                // Guests never get the relay UI or a mission check. Their branch plays the death
                // sequence directly.
                if (GlobalGameData.GetInstance().bGuestLogin == false)
                {
                    if (GlobalGameData.GetInstance().bNight == true)
                    {
                        if (m_bUseStarRelay == true)
                        {
                            GlobalGameData.GetInstance().bMissionCheck = true;
                        }
                        else
                        {
                            int iValue = System.Convert.ToInt32(GetInstance().m_stCharacterInfo.m_sCaInfo);
                            if (iValue > 3)
                            {
                                GlobalGameData.GetInstance().bChangeBird = true;
                                UIIngame.GetInstance().OpenRelayItem(false);
                            }
                            else
                            {
                                GlobalGameData.GetInstance().bMissionCheck = true;
                            }
                        }
                    }
                    else
                    {
                        int iValue = System.Convert.ToInt32(GetInstance().m_stCharacterInfo.m_sCaInfo);
                        if (iValue > 3)
                        {
                            GlobalGameData.GetInstance().bChangeBird = true;
                            UIIngame.GetInstance().OpenRelayItem(false);
                        }
                        else
                        {
                            GlobalGameData.GetInstance().bGameOver = true;
                            GlobalGameData.GetInstance().fGameOver = GlobalGameData.GetInstance().fSystemTime;
                            m_CharacterController.PlayAnimation("Bird_die");
                            m_oEffectDie.SetActive(true);
                            m_oEffectDie.GetComponent<cDieEffectController>().Init(1f);
                        }
                    }
                }
                else
                {
                    GlobalGameData.GetInstance().bGameOver = true;
                    GlobalGameData.GetInstance().fGameOver = GlobalGameData.GetInstance().fSystemTime;
                    m_CharacterController.PlayAnimation("Bird_die");
                    m_oEffectDie.SetActive(true);
                    m_oEffectDie.GetComponent<cDieEffectController>().Init(1f);
                }
            }
        }
        else
        {
            // With chicks present, only the front chick is lost and the run continues.
            SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_BREAK_EGG);
            DeleteChickComplete();
            ChangeAddBaby();
        }

        if (GlobalGameData.GetInstance().bNight == true)
        {
            cNightInfoData stNightInfo = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[(int)GlobalGameData.GetInstance().iNightMapIndex];
            if (stNightInfo.nm_type == ((int)NightMissionType.NightMissionType_CompensationBird3).ToString())
            {
                UIIngame.GetInstance().UpdateUIMission6();
            }
        }
    }

    /// <summary>
    /// Plays the same death sequence as SetGameOverAnimation, with no relay check.
    /// </summary>
    public void DontUseRelay()
    {
        GlobalGameData.GetInstance().bGameOver = true;
        GlobalGameData.GetInstance().fGameOver = GlobalGameData.GetInstance().fSystemTime;
        m_CharacterController.PlayAnimation("Bird_die");
        m_oEffectDie.SetActive(true);
        m_oEffectDie.GetComponent<cDieEffectController>().Init(1f);
    }

    /// <summary>
    /// If the chain and both pet slots are empty, the call runs the relay-or-die tree like a fatal
    /// hit. Otherwise it removes every chick and both pets without any death check. Either way
    /// ChangeAddBaby runs at the end.
    /// </summary>
    public void DeleteAllChick()
    {
        if (ChickCount == 0 && m_oSlot2Pet == null && m_oSlot1Pet == null)
        {
            if (m_oSlot2Pet != null)
            {
                m_oSlot2Pet.transform.FindChild("BabyWear_Effect").gameObject.SetActive(false);
                m_sDiePet2 = "2";
                DeleteChickComplete();
            }
            if (m_oSlot1Pet != null)
            {
                m_oSlot1Pet.transform.FindChild("BabyWear_Effect").gameObject.SetActive(false);
                m_sDiePet1 = "1";
                DeleteChickComplete();
            }

            // Last dash comes before the relay tree here as well.
            if (m_stCharacterInfo.m_stIngameOffset.m_nLastDash > 0.0f)
            {
                GlobalGameData.GetInstance().m_bLastDash = true;
                SetSpeedItem(null);
            }
            else if (m_stCharacterInfo.m_sRelayBird != null)
            {
                if (m_stCharacterInfo.m_sRelayBird != (0).ToString())
                {
                    if (m_stCharacterInfo.m_stIngameOffset.m_nRelayOneTime > 0)
                    {
                        GlobalGameData.GetInstance().bChangeBird = true;
                        ChangeRelayBird();
                        m_stCharacterInfo.m_iRelayCount += 1;
                        m_oEffectRevive.SetActive(true);
                        m_oEffectRevive.GetComponent<tk2dSpriteAnimator>().Play("Revive");
                        m_oEffectRelay.SetActive(true);
                        m_oEffectRelay.GetComponent<tk2dSpriteAnimator>().Play("Relay");
                        SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_USE_REVIVE);
                    }
                    else if (m_stCharacterInfo.m_bRandomItemRelay == true)
                    {
                        // In this method the random relay item switches the bird only while no
                        // relay has been used this run, but UseItem and the effects run either
                        // way, and bChangeBird is not set here.
                        if (m_stCharacterInfo.m_iRelayCount == 0)
                        {
                            ChangeRelayBird();
                            m_stCharacterInfo.m_iRelayCount += 1;
                            m_stCharacterInfo.m_bRandomItemRelay = false;
                            m_bLastRelay = true;
                        }
                        string sid = m_stCharacterInfo.m_PlayerRandomItemList[3].im_sid;
                        cGameNetwork.GetInstance().UseItem(sid, ((int)ITEMTYPE.ITEMTYPE_RELAY).ToString());
                        m_oEffectRevive.SetActive(true);
                        m_oEffectRevive.GetComponent<tk2dSpriteAnimator>().Play("Revive");
                        m_oEffectRelay.SetActive(true);
                        m_oEffectRelay.GetComponent<tk2dSpriteAnimator>().Play("Relay");
                        SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_USE_REVIVE);
                    }
                    else if (m_stCharacterInfo.m_bItemRelay == true)
                    {
                        if (m_bLastRelay == true)
                        {
                            int iValue = System.Convert.ToInt32(GetInstance().m_stCharacterInfo.m_sCaInfo);
                            if (iValue > 3)
                            {
                                GlobalGameData.GetInstance().bChangeBird = true;
                                UIIngame.GetInstance().OpenRelayItem(false);
                            }
                            else
                            {
                                GlobalGameData.GetInstance().bGameOver = true;
                                GlobalGameData.GetInstance().fGameOver = GlobalGameData.GetInstance().fSystemTime;
                                m_CharacterController.PlayAnimation("Bird_die");
                                m_oEffectDie.SetActive(true);
                                m_oEffectDie.GetComponent<cDieEffectController>().Init(1f);
                            }
                        }
                        else
                        {
                            GlobalGameData.GetInstance().bChangeBird = true;
                            UIIngame.GetInstance().OpenRelayItem(true);
                        }
                    }
                    else if (GlobalGameData.GetInstance().bNight == true)
                    {
                        if (m_bUseStarRelay == true)
                        {
                            GlobalGameData.GetInstance().bMissionCheck = true;
                        }
                        else
                        {
                            int iValue = System.Convert.ToInt32(GetInstance().m_stCharacterInfo.m_sCaInfo);
                            if (iValue > 3)
                            {
                                GlobalGameData.GetInstance().bChangeBird = true;
                                UIIngame.GetInstance().OpenRelayItem(false);
                            }
                            else
                            {
                                GlobalGameData.GetInstance().bMissionCheck = true;
                            }
                        }
                    }
                    else
                    {
                        if (m_bUseStarRelay == true)
                        {
                            GlobalGameData.GetInstance().bGameOver = true;
                            GlobalGameData.GetInstance().fGameOver = GlobalGameData.GetInstance().fSystemTime;
                            m_CharacterController.PlayAnimation("Bird_die");
                            m_oEffectDie.SetActive(true);
                            m_oEffectDie.GetComponent<cDieEffectController>().Init(1f);
                        }
                        else
                        {
                            int iValue = System.Convert.ToInt32(GetInstance().m_stCharacterInfo.m_sCaInfo);

                            if (iValue > 3)
                            {
                                GlobalGameData.GetInstance().bChangeBird = true;
                                UIIngame.GetInstance().OpenRelayItem(false);
                            }
                            else
                            {
                                GlobalGameData.GetInstance().bGameOver = true;
                                GlobalGameData.GetInstance().fGameOver = GlobalGameData.GetInstance().fSystemTime;
                                m_CharacterController.PlayAnimation("Bird_die");
                                m_oEffectDie.SetActive(true);
                                m_oEffectDie.GetComponent<cDieEffectController>().Init(1f);
                            }
                        }
                    }
                }
                else
                {
                    if (GlobalGameData.GetInstance().bNight == true)
                    {
                        GlobalGameData.GetInstance().bMissionCheck = true;
                    }
                    else
                    {
                        int iValue = System.Convert.ToInt32(GetInstance().m_stCharacterInfo.m_sCaInfo);
                        if (iValue > 3)
                        {
                            GlobalGameData.GetInstance().bChangeBird = true;
                            UIIngame.GetInstance().OpenRelayItem(false);
                        }
                        else
                        {
                            GlobalGameData.GetInstance().bGameOver = true;
                            GlobalGameData.GetInstance().fGameOver = GlobalGameData.GetInstance().fSystemTime;
                            m_CharacterController.PlayAnimation("Bird_die");
                            m_oEffectDie.SetActive(true);
                            m_oEffectDie.GetComponent<cDieEffectController>().Init(1f);
                        }
                    }
                }
            }
            else
            {
                if (GlobalGameData.GetInstance().bNight == true)
                {
                    GlobalGameData.GetInstance().bMissionCheck = true;
                }
                else
                {
                    int iValue = System.Convert.ToInt32(GetInstance().m_stCharacterInfo.m_sCaInfo);
                    if (iValue > 3)
                    {
                        GlobalGameData.GetInstance().bChangeBird = true;
                        UIIngame.GetInstance().OpenRelayItem(false);
                    }
                    else
                    {
                        GlobalGameData.GetInstance().bGameOver = true;
                        GlobalGameData.GetInstance().fGameOver = GlobalGameData.GetInstance().fSystemTime;
                        m_CharacterController.PlayAnimation("Bird_die");
                        m_oEffectDie.SetActive(true);
                        m_oEffectDie.GetComponent<cDieEffectController>().Init(1f);
                    }
                }
            }
        }
        else
        {
            // n is read before the loop because each removal lowers ChickCount. Chicks go first,
            // then slot 2, then slot 1.
            for (int i = 0, n = (int)ChickCount; i < n; i++)
            {
                SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_BREAK_EGG);
                DeleteChickComplete();
            }

            if (m_oSlot2Pet != null)
            {
                m_oSlot2Pet.transform.FindChild("BabyWear_Effect").gameObject.SetActive(false);
                m_sDiePet2 = "2";
                DeleteChickComplete();
            }
            if (m_oSlot1Pet != null)
            {
                m_oSlot1Pet.transform.FindChild("BabyWear_Effect").gameObject.SetActive(false);
                m_sDiePet1 = "1";
                DeleteChickComplete();
            }
        }
        // Spawns a replacement baby if a removed baby carried option 1040.
        ChangeAddBaby();
    }

    /// <summary>
    /// Removes the whole chain and both pets with no death check, unlike DeleteAllChick. AddChick
    /// uses this for code 51.
    /// </summary>
    public void DeleteAllChickCageBaby()
    {
        // ChickCount is read once, because DeleteChickComplete decrements it on every pass.
        for (int i = 0, n = (int)ChickCount; i < n; i++)
        {
            DeleteChickComplete();
        }

        // The pets are removed only after the chain is empty, so each DeleteChickComplete call
        // takes the pet path chosen by m_sDiePet.
        if (m_oSlot2Pet != null)
        {
            m_oSlot2Pet.transform.FindChild("BabyWear_Effect").gameObject.SetActive(false);
            m_sDiePet2 = "2";
            DeleteChickComplete();
        }
        if (m_oSlot1Pet != null)
        {
            m_oSlot1Pet.transform.FindChild("BabyWear_Effect").gameObject.SetActive(false);
            m_sDiePet1 = "1";
            DeleteChickComplete();
        }

        ChangeAddBaby();
    }


    /// <summary>
    /// Spawns one random baby from the target bird's pool and puts it straight into the chain
    /// through AddChick, without the cage step. It does this only once per m_bChangeBaby flag,
    /// which only DeleteChickComplete sets (option 1040).
    /// </summary>
    public void ChangeAddBaby()
    {
        if (m_bChangeBaby == true)
        {
            GameObject oChick = null;
            GameObject objects = null;

            string resourcePath = string.Empty;
            string objectname = string.Empty;

            if (oChick == null)
            {
                // GetPetOrderIDBYSID returns the pool size as text. Random.Range with ints
                // excludes the upper bound, so a size of "4" gives order IDs 0 to 3.
                string temp = GlobalGameData.GetInstance().GetPetOrderIDBYSID(m_stCharacterInfo.m_sTargetBirdID);
                BabyIndex = UnityEngine.Random.Range((int)0, System.Convert.ToInt32(temp));

                string result = GlobalGameData.GetInstance().GetPetSIDBYOrderID(BabyIndex.ToString());

                objectname = "Baby_" + result;

                resourcePath = "Bird/Baby/Baby_" + result;

                // If no prefab exists for the chosen SID, Baby_1 is loaded instead and BabyIndex
                // is set to 1.
                oChick = Resources.Load(resourcePath) as GameObject;

                if (oChick == null)
                {
                    BabyIndex = 1;
                    objectname = "Baby_" + 1;
                    resourcePath = "Bird/Baby/Baby_" + (1);

                    oChick = Resources.Load(resourcePath) as GameObject;
                }
            }
            // The instance is named "Baby_<sid>" so that AddChick's Substring(5) can read the code
            // back from the name.
            objects = GameObject.Instantiate(oChick) as GameObject;
            objects.name = objectname;

            GameObject oBG = GameObject.Find("GameLayer");
            objects.transform.parent = m_oBirdHouse.transform;
            objects.transform.FindChild("BabyWear_Effect").gameObject.SetActive(false);

            // x and y come from these assignments, and z is kept from the prefab's own local
            // position.
            Vector3 Pos = oChick.transform.localPosition;
            Pos.x = 0;
            Pos.y = -6f;
            objects.transform.localScale = new Vector3(100, 100, 100);
            objects.transform.localPosition = Pos;

            cChickController cclist = objects.GetComponent("cChickController") as cChickController;
            cclist.vBirdPos = m_CharacterController.vPos;
            cclist.eChick = eChickState.eChickState_Cage;

            //둥지
            foreach (Transform child in oBG.gameObject.GetComponentsInChildren<Transform>())
            {
                if (child.name == "Panel")
                {
                    objects.transform.parent = child.transform;
                    break;
                }
            }

            // On the panel the baby is placed at (293, 193) at scale 75, where OpenCage also puts
            // caged babies. It is set to the open state before AddChick takes it.
            Pos = oChick.transform.localPosition;
            Pos.x = 293;
            Pos.y = 193;

            objects.transform.localScale = new Vector3(75, 75, 75);
            objects.transform.localPosition = Pos;
            objects.GetComponent<cChickController>().vPos = Pos;
            objects.GetComponent<cChickController>().eChick = eChickState.eChickState_Open;
            objects.layer = 21;
            // bRes false means the baby joins the chain. Its collider must be enabled, or AddChick
            // returns at once.
            AddChick(objects, false);

            m_bChangeBaby = false;
        }
    }
    /// <summary>
    /// Removes one baby. With an empty chain this is the pet flagged by m_sDiePet (slot 2 before
    /// slot 1); otherwise it is the front chick, index 0. It then strips that baby's options
    /// through cOptionCheck, shifts the chain, destroys the object, and may start speed from
    /// m_nCollideSpeed.
    /// </summary>
    public void DeleteChickComplete()
    {
        // bFire is not read anywhere in this method.
        bool bFire = false;

        string sResultPetID = string.Empty;

        // stChickData is copied by value. The copy taken from m_ChickData[0] below keeps the old
        // references even after the array is shifted.
        stChickData chickdata = new stChickData();

        //사운드
        SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_BREAK_EGG);
        // With an empty chain the caller must set m_sDiePet1 or m_sDiePet2 first. If neither is
        // set, no object is chosen and the Substring call below fails on a null object.
        if (ChickCount == 0)
        {
            if (m_sDiePet2 == "2")
            {
                chickdata.m_oChickObject = m_oSlot2Pet;
                chickdata.m_ChickController = m_oSlot2Pet.GetComponent<cChickController>();
                chickdata.m_oChickObject.transform.FindChild("BabyWear_Effect").gameObject.SetActive(false);
                sResultPetID = m_stCharacterInfo.m_sPet2;
            }
            else if (m_sDiePet1 == "1")
            {
                chickdata.m_oChickObject = m_oSlot1Pet;
                chickdata.m_ChickController = m_oSlot1Pet.GetComponent<cChickController>();
                chickdata.m_oChickObject.transform.FindChild("BabyWear_Effect").gameObject.SetActive(false);
                sResultPetID = m_stCharacterInfo.m_sPet1;
            }
        }
        else
        {
            // The count drops before the shift loop, so the loop runs once for each chick that
            // stays. The pet fields assigned below are replaced by m_ChickData[0], so the oldest
            // chick is removed rather than the newest.
            ChickCount--;
            if (m_sDiePet2 == "2")
            {
                chickdata.m_oChickObject = m_oSlot2Pet;
                chickdata.m_ChickController = m_oSlot2Pet.GetComponent<cChickController>();
                sResultPetID = m_stCharacterInfo.m_sPet2;
            }
            if (m_sDiePet1 == "1")
            {
                chickdata.m_oChickObject = m_oSlot1Pet;
                chickdata.m_ChickController = m_oSlot1Pet.GetComponent<cChickController>();
                sResultPetID = m_stCharacterInfo.m_sPet1;
            }

            // 배열에 첫번째 값을 chickdata에 대입
            chickdata = m_ChickData[0];
        }

        CBirdListInfoData birdinfo = null;

        // The code is read from the name after the "Baby_" prefix. Chain chicks are looked up by
        // that code; pets are looked up by their SID.
        string result = chickdata.m_oChickObject.name.Substring(5);

        if (sResultPetID != string.Empty)
        {
            birdinfo = GlobalGameData.GetInstance().GetPetInfoBYSID(sResultPetID);
        }
        else
        {
            birdinfo = GlobalGameData.GetInstance().GetPetInfoBYCodeID("Y", result);
        }

        if (birdinfo != null)
        {
            // Slots 0 to 2 are checked, and every option found is removed through
            // ObliterateOptionIngameing, mirroring what AddChick applied.
            for (int i = 0; i < 3; i++)
            {
                int temp = 0;
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_PlusSafePoint).ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_PlusSafePoint).ToString(), i);
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_PlusSafeMove).ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_PlusSafeMove).ToString(), i);
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1018.ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, 1018.ToString(), i);
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_ComboAddCoin).ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_ComboAddCoin).ToString(), i);
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_ComboAddPoint).ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_ComboAddPoint).ToString(), i);
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_MagnetItem).ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_MagnetItem).ToString(), i);
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_PlusSafeDownMove).ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_PlusSafeDownMove).ToString(), i);
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_BarrierScore).ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_BarrierScore).ToString(), i);
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_SafeForBarrier).ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_SafeForBarrier).ToString(), i);
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1033.ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, 1033.ToString(), i);
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1035.ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, 1035.ToString(), i);
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1038.ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, 1038.ToString(), i);
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1038.ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, 1038.ToString(), i);
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1094.ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, 1094.ToString(), i);
                }
                // Option 1040 is not removed. It only marks that a replacement baby should be
                // spawned by the next ChangeAddBaby.
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1040.ToString(), i);
                if (temp > 0)
                {
                    m_bChangeBaby = true;
                }
                // Option 1041 starts fever when the baby is lost, unless FireGameOver set
                // m_bFireGameOver. The flag is cleared after one such baby.
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1041.ToString(), i);

                if (temp > 0)
                {
                    if (m_bFireGameOver == false)
                    {
                        SetFeverTime(null);
                    }
                    m_bFireGameOver = false;
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, 1041.ToString(), i);
                }

                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1053.ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, 1053.ToString(), i);
                    GetInstance().m_stCharacterInfo.m_bAniSpeed = false;
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1055.ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, 1055.ToString(), i);
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1063.ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, 1063.ToString(), i);
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1065.ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, 1065.ToString(), i);
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_ComboAddPoint).ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_ComboAddPoint).ToString(), i);
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1068.ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, 1068.ToString(), i);
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1070.ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, 1070.ToString(), i);
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1070.ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, 1070.ToString(), i);
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1071.ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, 1071.ToString(), i);
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1037.ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, 1037.ToString(), i);
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1079.ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, 1079.ToString(), i);
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1084.ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, 1084.ToString(), i);
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1081.ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, 1081.ToString(), i);
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1083.ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, 1083.ToString(), i);
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1091.ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, 1091.ToString(), i);
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1092.ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, 1092.ToString(), i);
                }

                // AddMagnetPerArea re-applies the magnet bounds after the offset change, so they
                // shrink back to match.
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_AddMagnetPerArea).ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_AddMagnetPerArea).ToString(), i);
                    SetAddMagnetArea();
                }
                temp = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1050.ToString(), i);
                if (temp > 0)
                {
                    cOptionCheck.GetInstance().ObliterateOptionIngameing(birdinfo.br_sid, 1050.ToString(), i);
                }
            }
        }

        // Chain compaction runs only when no pet removal is pending. Entry i takes entry i+1, with
        // target x = vBirdPos.x - (i+1)*50 and iPosition i+1. For example, with 3 chicks the two
        // left move to -250 and -300.
        if (m_sDiePet1 == "0" && m_sDiePet2 == "0")
        {
            // ChickCount is already lowered, so i+1 is at most 2 and stays inside the 3-entry
            // array.
            for (int i = 0, n = (int)ChickCount; i < n; i++)
            {
                stChickData temp = new stChickData();
                temp.m_oChickObject = m_ChickData[i + 1].m_oChickObject;
                temp.m_ChickController = m_ChickData[i + 1].m_ChickController;
                Vector3 pos = GlobalGameData.GetInstance().vBirdPos;
                pos.x -= (i + 1) * 50;
                temp.m_ChickController.vPos = pos;
                temp.m_ChickController.iPosition = (i + 1);
                m_ChickData[i] = temp;
            }

            // Destroys both the GameObject and the controller component held by the copy of the
            // old front entry.
            if (chickdata.m_oChickObject != null)
            {
                UnityEngine.Object.Destroy(chickdata.m_oChickObject);
            }
            chickdata.m_oChickObject = null;

            if (chickdata.m_ChickController != null)
            {
                UnityEngine.Object.Destroy(chickdata.m_ChickController);
            }
            chickdata.m_ChickController = null;
        }
        else if (m_sDiePet1 == "1")
        {
            // The pet is destroyed and its flag goes back to "0". Unity's overloaded null check
            // treats the slot field as null once destruction has completed.
            UnityEngine.Object.Destroy(m_oSlot1Pet);
            m_sDiePet1 = "0";
        }
        else if (m_sDiePet2 == "2")
        {
            UnityEngine.Object.Destroy(m_oSlot2Pet);
            m_sDiePet2 = "0";
        }
        // A positive m_nCollideSpeed starts speed on every baby loss and marks it through
        // m_bColliedSpeed.
        if (m_stCharacterInfo.m_stIngameOffset.m_nCollideSpeed > 0.0f)
        {
            GetInstance().m_stCharacterInfo.m_bColliedSpeed = true;
            GetInstance().SetSpeedItem(null);
        }
        // m_bAniSpeed is cleared on every removal.
        GetInstance().m_stCharacterInfo.m_bAniSpeed = false;
    }

    /// <summary>
    /// Puts a new baby in the bird house cage and resets the cage UI. Night CompensationBird2
    /// missions always cage code 51. Logged-in, non-tutorial runs with bres true draw from the
    /// target pool; otherwise a roll picks the pool or code 51.
    /// </summary>
    public void CreateCageBird(bool bres)
    {
        //둥지 초기화
        UIIngame.GetInstance().ResetCageUI();

        // The previous prefab reference is dropped, so the block below always chooses a new one.
        if (m_oChickObject != null)
        {
            m_oChickObject = null;
        }
        string resourcePath = string.Empty;
        string objectname = string.Empty;

        string result = string.Empty;
        string result1 = string.Empty;
        if (m_oChickObject == null)
        {
            if (GlobalGameData.GetInstance().bNight == true)
            {
                cNightInfoData stNightInfo = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[(int)GlobalGameData.GetInstance().iNightMapIndex];
                if (stNightInfo.nm_type == ((int)NightMissionType.NightMissionType_CompensationBird2).ToString())
                {
                    result1 = (51).ToString();
                    objectname = "Baby_" + result1;
                }
                else
                {
                    // Guest and tutorial runs leave result1 empty here. When loading that path
                    // returns null, the fallback below loads Baby_1.
                    if (GlobalGameData.GetInstance().bGuestLogin == false && GlobalGameData.GetInstance().bTutorial == false)
                    {
                        if (bres == true)
                        {
                            result = GlobalGameData.GetInstance().GetPetOrderIDBYSID(m_stCharacterInfo.m_sTargetBirdID);
                            BabyIndex = UnityEngine.Random.Range((int)0, System.Convert.ToInt32(result));

                            result1 = GlobalGameData.GetInstance().GetPetSIDBYOrderID(BabyIndex.ToString());

                            objectname = "Baby_" + result1;
                        }
                        else
                        {
                            // At night there is no stage or one-cycle adjustment. Random.Range(1,
                            // 100) gives 1 to 99, so temp ≤ 90 picks the pool 90 times in 99 and
                            // code 51 otherwise.
                            int statuspro = 90;

                            int temp = UnityEngine.Random.Range(1, 100);
                            if (temp > 0 && temp <= statuspro)
                            {
                                result = GlobalGameData.GetInstance().GetPetOrderIDBYSID(m_stCharacterInfo.m_sTargetBirdID);
                                BabyIndex = UnityEngine.Random.Range((int)0, System.Convert.ToInt32(result));

                                result1 = GlobalGameData.GetInstance().GetPetSIDBYOrderID(BabyIndex.ToString());

                                objectname = "Baby_" + result1;
                            }
                            else
                            {
                                result1 = (51).ToString();
                                objectname = "Baby_" + result1;
                            }
                        }
                    }
                }
            }
            else
            {
                if (GlobalGameData.GetInstance().bGuestLogin == false && GlobalGameData.GetInstance().bTutorial == false)
                {
                    if (bres == true)
                    {
                        result = GlobalGameData.GetInstance().GetPetOrderIDBYSID(m_stCharacterInfo.m_sTargetBirdID);
                        BabyIndex = UnityEngine.Random.Range((int)0, System.Convert.ToInt32(result));

                        result1 = GlobalGameData.GetInstance().GetPetSIDBYOrderID(BabyIndex.ToString());

                        objectname = "Baby_" + result1;
                    }
                    else
                    {
                        int statuspro = 90;

                        int temp = UnityEngine.Random.Range(1, 100);
                        // Day runs lower the pool chance to 50 at stage 5, and m_bOneCycle drops
                        // it to 0, which always gives code 51.
                        if ((int)GlobalGameData.GetInstance().m_iCurStage == 5)
                        {
                            statuspro = 50;
                        }

                        if (GlobalGameData.GetInstance().m_bOneCycle)
                        {
                            statuspro = 0;
                        }

                        // temp is never 0, so statuspro 0 always falls through to code 51.
                        if (temp > 0 && temp <= statuspro)
                        {

                            result = GlobalGameData.GetInstance().GetPetOrderIDBYSID(m_stCharacterInfo.m_sTargetBirdID);
                            BabyIndex = UnityEngine.Random.Range((int)0, System.Convert.ToInt32(result));

                            result1 = GlobalGameData.GetInstance().GetPetSIDBYOrderID(BabyIndex.ToString());

                            objectname = "Baby_" + result1;
                        }
                        else
                        {
                            result1 = (51).ToString();
                            objectname = "Baby_" + result1;
                        }
                    }
                }
            }
        }

        // Fallback: if no prefab exists for the chosen code, BabyIndex becomes 1 and Baby_1 is
        // loaded.
        resourcePath =  "Bird/Baby/Baby_"+result1;
        m_oChickObject = Resources.Load(resourcePath) as GameObject;
        if(m_oChickObject == null)
        {
            BabyIndex = 1;
            objectname = "Baby_"+1;
            resourcePath = "Bird/Baby/Baby_"+(1);

            m_oChickObject = Resources.Load(resourcePath) as GameObject;			
        }

        // m_oCageBird holds the new instance until OpenCage moves it onto the panel or SetBabyPlus
        // overwrites the field.
        m_oCageBird = GameObject.Instantiate(m_oChickObject) as GameObject;
        m_oCageBird.name =  objectname;

        GameObject oBG = GameObject.Find("GameLayer");
        // The cage instance sits under Bird_House at local (0, -6, 0.2) with scale 100, in the
        // cage state, with its target set to the bird controller's current vPos.
        m_oCageBird.transform.parent = m_oBirdHouse.transform;

        // Unlike the other spawn paths, this one checks that the BabyWear_Effect child exists
        // before hiding it.
        if(m_oCageBird.transform.FindChild("BabyWear_Effect") != null)
        {
            m_oCageBird.transform.FindChild("BabyWear_Effect").gameObject.SetActive(false);
        }

        Vector3 Pos;
        Pos = m_oChickObject.transform.localPosition;
        Pos.x = 0;
        Pos.y = -6f;
        Pos.z = 0.2f;
        m_oCageBird.transform.localScale = new Vector3(100, 100, 100);
        m_oCageBird.transform.localPosition = Pos;

        cChickController cclist = m_oCageBird.GetComponent("cChickController") as cChickController;
        cclist.vBirdPos = m_CharacterController.vPos;
        cclist.eChick = eChickState.eChickState_Cage;
    }

    /// <summary>
    /// Releases the caged baby onto the panel so it can be picked up, shows its tooltip, and
    /// refills the cage with CreateCageBird(false). It needs CreateCageBird to have run first,
    /// because it moves m_oCageBird without a null check.
    /// </summary>
    public void OpenCage()
    {
        SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_CAGE_OPEN);
        GameObject oBG = GameObject.Find("GameLayer");
        foreach (Transform child in oBG.gameObject.GetComponentsInChildren<Transform>())
        {
            if (child.name == "Panel")
            {
                m_oCageBird.transform.parent = child.transform;
                break;
            }
        }

        // The code comes from the loaded prefab's name, not from the instance. Code 51 is shown at
        // scale 140, and every other code at 75.
        if (m_oChickObject != null)
        {
            Vector3 Pos;
            Pos = m_oChickObject.transform.localPosition;
            Pos.x = 293;
            Pos.y = 193;

            string result = m_oChickObject.name.Substring(5);

            if (result == (51).ToString())
            {
                m_oCageBird.transform.localScale = new Vector3(140, 140, 140);
            }
            else
            {
                m_oCageBird.transform.localScale = new Vector3(75, 75, 75);
            }
            m_oCageBird.transform.localPosition = Pos;
            m_oCageBird.GetComponent<cChickController>().vPos = Pos;
            m_oCageBird.GetComponent<cChickController>().eChick = eChickState.eChickState_Open;

            // Stored so that AddChick can close this tooltip when the same code is picked up.
            m_sToolTipIndex = result;

            if (result != (1).ToString())
            {
                UIIngame.GetInstance().ShowBabyToolTip(result);
            }
            // Enabling the collider is what lets AddChick accept the baby. Layer 21 is the layer
            // used for every baby placed on the panel.
            Collider boxCollider = m_oCageBird.collider;
            boxCollider.enabled = true;
            m_oCageBird.layer = 21;

            CreateCageBird(false);
        }
    }

    /// <summary>
    /// Creates a random pool baby at the panel's open position. It does not touch m_oCageBird,
    /// refill the cage, enable the collider or call AddChick.
    /// </summary>
    public void OpenCage2()
    {
        SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_CAGE_OPEN);
        GameObject oChick = null;
        GameObject objects = null;

        string resourcePath = string.Empty;
        string objectname = string.Empty;

        // Pool size comes back as text. With "4", order IDs 0 to 3 can be drawn.
        string temp = GlobalGameData.GetInstance().GetPetOrderIDBYSID(m_stCharacterInfo.m_sTargetBirdID);
        BabyIndex = UnityEngine.Random.Range((int)0, System.Convert.ToInt32(temp));

        string result = GlobalGameData.GetInstance().GetPetSIDBYOrderID(BabyIndex.ToString());
        objectname = "Baby_" + result;
        resourcePath = "Bird/Baby/" + objectname;

        oChick = Resources.Load(resourcePath) as GameObject;

        if (oChick == null)
        {
            BabyIndex = 1;
            objectname = "Baby_" + 1;
            resourcePath = "Bird/Baby/Baby_" + (1);

            oChick = Resources.Load(resourcePath) as GameObject;
        }

        // The Bird_House parent and cage placement here are replaced by the panel placement below.
        objects = GameObject.Instantiate(oChick) as GameObject;
        objects.name = objectname;

        GameObject oBG = GameObject.Find("GameLayer");
        objects.transform.parent = m_oBirdHouse.transform;
        objects.transform.FindChild("BabyWear_Effect").gameObject.SetActive(false);

        Vector3 Pos = oChick.transform.localPosition;
        Pos.x = 0;
        Pos.y = -6f;
        objects.transform.localScale = new Vector3(100, 100, 100);
        objects.transform.localPosition = Pos;

        cChickController cclist = objects.GetComponent("cChickController") as cChickController;
        cclist.vBirdPos = m_CharacterController.vPos;
        cclist.eChick = eChickState.eChickState_Cage;

        foreach (Transform child in oBG.gameObject.GetComponentsInChildren<Transform>())
        {
            if (child.name == "Panel")
            {
                objects.transform.parent = child.transform;
                break;
            }
        }

        Pos = oChick.transform.localPosition;

        Pos.x = 293;
        Pos.y = 193;
        objects.transform.localScale = new Vector3(75, 75, 75);
        objects.transform.localPosition = Pos;
        objects.GetComponent<cChickController>().vPos = Pos;
        objects.GetComponent<cChickController>().eChick = eChickState.eChickState_Open;
        objects.layer = 21;
    }

    /// <summary>
    /// Resets FeatherCount to 0 and spawns a "Bird_baby" at local (400, 150, 0) and scale 75 on the
    /// first Panel under GameLayer. The baby's target is set to the bird controller's current vPos.
    /// </summary>
    public override void CreateChick()
    {
        FeatherCount = 0.0f;

        if (m_oChickObject == null)
        {
            m_oChickObject = Resources.Load("Bird/Bird_baby") as GameObject;
        }

        GameObject objects = GameObject.Instantiate(m_oChickObject) as GameObject;
        objects.name = "Bird_baby";
        GameObject oBG = GameObject.Find("GameLayer");
        foreach (Transform child in oBG.gameObject.GetComponentsInChildren<Transform>())
        {
            if (child.name == "Panel")
            {
                objects.transform.parent = child.transform;
                break;
            }
        }

        // Pos is computed from the screen size but is not used afterwards. The fixed position
        // below is what gets applied.
        Vector3 Pos = m_oChickObject.transform.localPosition;
        Pos.x = Screen.width / 2f + 10f;
        Pos.y = UnityEngine.Random.Range(-(Screen.height / 2f), Screen.height / 2f);

        objects.transform.localScale = new Vector3(75f, 75f, 75f);
        objects.transform.localPosition = new Vector3(400, 150, 0);

        cChickController cclist = objects.GetComponent("cChickController") as cChickController;
        cclist.vBirdPos = m_CharacterController.vPos;
    }

    /// <summary>
    /// OR keeps every other state bit as it is.
    /// </summary>
    public void SetNormal()
    {
        eState |= eCharacterState.eCharacterState_Normal;
    }

    /// <summary>
    /// Starts fever. The devil fever flag follows m_nDevilFever, the two scrolling layers switch to
    /// fever, Game4Level is hidden, the start time is stamped and fAddFeverSpeed is set to 150. obj
    /// may be null when an option or a full chain triggers fever.
    /// </summary>
    public void SetFeverTime(GameObject obj)
    {
        SceneManager.GetInstance().PlayMusicSound("Fever");

        if (obj != null)
        {
            obj.gameObject.GetComponent<ObjectController>().PlayAnimation("Twinkle");
        }

        // A positive m_nDevilFever turns on devil fever. AddScore then adds that percentage to
        // every score gained during fever.
        if (m_stCharacterInfo.m_stIngameOffset.m_nDevilFever > 0.0f)
        {
            GlobalGameData.GetInstance().m_bDevilsFeverOn = true;
        }
        else
        {
            GlobalGameData.GetInstance().m_bDevilsFeverOn = false;
        }

        GameObject oGameObject = GameObject.Find("GameLayer");
        GameLayer command = oGameObject.GetComponent<GameLayer>();
        command.SetFeverTime();

        GameObject oLayer3Obeject = GameObject.Find("Layer3Root");
        Layer3 layer3comp = oLayer3Obeject.GetComponent<Layer3>();
        layer3comp.SetFeverTime();

        // The start time is stamped from fSystemTime. m_oLayer4 must have been found in
        // Initialize, because it is hidden here without a check.
        m_fFeverStartTime = GlobalGameData.GetInstance().fSystemTime; //Update Time
        m_oLayer4.SetActive(false);

        // A positive m_fFeverStartSpeed also starts the speed item when fever begins.
        if (GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fFeverStartSpeed > 0.0f)
        {
            SetSpeedItem(null);
        }


        if (GlobalGameData.GetInstance().m_bDevilsFeverOn)
        {
            UIIngame.GetInstance().SetDevilFever();
        }
        else
        {
            UIIngame.GetInstance().SetFever();
        }

        SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_FEVERON);
        GlobalGameData.GetInstance().fAddFeverSpeed = 150;
    }

    // 페버를 원위치 시킨다.
    public void ResetFeverTime()
    {
        // Undoes SetFeverTime. It restores the night or ingame music, clears bFever, devil fever
        // and the speed bonus, shows Game4Level, and resets the fever UI.
        if (GlobalGameData.GetInstance().bNight == true)
        {
            SceneManager.GetInstance().PlayMusicSound("Night");
        }
        else
        {
            SceneManager.GetInstance().PlayMusicSound("Ingame");
        }

        GlobalGameData.GetInstance().bFever = false;
        m_fFeverStartTime = 0.0f;

        GameObject oGameObject = GameObject.Find("GameLayer");
        GameLayer command = oGameObject.GetComponent<GameLayer>();
        command.ResetFeverTime();

        GameObject oLayer3Obeject = GameObject.Find("Layer3Root");
        Layer3 layer3comp = oLayer3Obeject.GetComponent<Layer3>();
        layer3comp.ResetFeverTime();

        m_oLayer4.SetActive(true);

        GlobalGameData.GetInstance().fAddFeverSpeed = 0.0f;
        GlobalGameData.GetInstance().m_bDevilsFeverOn = false;
        UIIngame.GetInstance().ResetFever();
        UIIngame.GetInstance().ResetDevilFever();

        SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_FEVEROFF);

        // Leaving fever with neither grow nor speed active starts a short alpha state through
        // SetAlphaTime(0).
        if ((eState & eCharacterState.eCharacterState_Grow) == 0
        && (eState & eCharacterState.eCharacterState_Speed) == 0)
        {
            SetAlphaTime(0.0f);
        }
    }

    /// <summary>
    /// Starts or refreshes the speed item. Calling it again only restamps m_fSpeedStartTime, and
    /// fAddItemSpeed is set to 150 each time. It gives 50 points through the UI directly, so the
    /// devil fever bonus does not apply to them.
    /// </summary>
    public void SetSpeedItem(GameObject obj)
    {
        SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_ITEM_COMMON);
        // The speed effect stays hidden while a rocket is on, because m_bRocketOn holds "10000" or
        // "20000" then and the rocket effect is shown instead.
        if (GetInstance().m_stCharacterInfo.m_bRocketOn == string.Empty)
        {
            m_oEffectSpeed.SetActive(true);
        }

        // A pickup object plays its twinkle. Without one (option, offset or rocket triggers), the
        // bird itself plays its fever animation.
        if (obj != null)
        {
            obj.gameObject.GetComponent<ObjectController>().PlayAnimation("Twinkle");
        }
        else
        {
            m_CharacterController.PlayAnimation("Bird_fever");
        }

        eState |= eCharacterState.eCharacterState_Speed;
        m_fSpeedStartTime = GlobalGameData.GetInstance().fSystemTime; //Update Time
        GlobalGameData.GetInstance().fAddItemSpeed = 150;

        // Each chick in the chain also plays its fever animation.
        int iChickCount = (int)ChickCount;
        for (int i = 0; i < iChickCount; i++)
        {
            m_ChickData[i].m_ChickController.PlayAnimation("Bird_fever");
        }
        UIIngame.GetInstance().AddScore(50);
    }

    //스피드 아이템 원상복귀
    public void ResetSpeed()
    {
        // Clears the speed state and bonus and zeroes m_nStartDash. Chicks return to the fly
        // animation and a short alpha state follows through SetAlphaTime(0).
        m_oEffectSpeed.SetActive(false);

        m_fSpeedStartTime = 0.0f;
        eState &= ~eCharacterState.eCharacterState_Speed;
        GlobalGameData.GetInstance().fAddItemSpeed = 0.0f;
        GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nStartDash = 0.0f;

        int iChickCount = (int)ChickCount;
        for (int i = 0; i < iChickCount; i++)
        {
            m_ChickData[i].m_ChickController.PlayAnimation("Bird_fly");
        }

        SetAlphaTime(0.0f);
    }

    /// <summary>
    /// Stone item. Gravity becomes 12, or 6 with max 7 while a balloon is active. A second stone
    /// only restamps the timer; the first one swaps the bird model for the stone model.
    /// </summary>
    public void SetStoneItem(GameObject obj)
    {
        if (obj != null)
        {
            obj.gameObject.GetComponent<ObjectController>().PlayAnimation("Twinkle");
        }

        // Gravity table kept by the stone and balloon pairs: normal 6 with max 7, stone 12,
        // balloon 3 with max 3, both together 6 with max 7.
        if (m_stCharacterInfo.m_bBalloon == true)
        {
            m_CharacterController.nGravity = 6.0f;
            m_CharacterController.nMaxValue = 7.0f;
        }
        else
        {
            m_CharacterController.nGravity = 12.0f;
        }

        //돌이 중첩 되면 그냥 시간만 갱신
        if (m_stCharacterInfo.m_bStone == true)
        {
            // A repeat pickup keeps the stone model already swapped in, so ani still holds the
            // real model.
            m_fStoneStartTime = GlobalGameData.GetInstance().fSystemTime; //Update Time
            return;
        }
        else
        {
            m_stCharacterInfo.m_bStone = true;

            m_oStoneCharacter.SetActive(true);
            m_fStoneStartTime = GlobalGameData.GetInstance().fSystemTime; //Update Time
            // The live model is saved in ani so that ResetStoneItem can restore it after the stone
            // model is swapped in.
            ani = m_CharacterController.AniObject;
            m_CharacterController.AniObject.SetActive(false);
            m_CharacterController.AniObject = m_oStoneCharacter;
        }
    }

    /// <summary>
    /// Restores gravity for the balloon or no-balloon case, clears the stone flag, and swaps the
    /// saved model back in. It relies on SetStoneItem having stored the real model in ani.
    /// </summary>
    public void ResetStoneItem()
    {
        if (m_stCharacterInfo.m_bBalloon == true)
        {
            m_CharacterController.nGravity = 3.0f;
            m_CharacterController.nMaxValue = 3.0f;
        }
        else
        {
            m_CharacterController.nGravity = 6.0f;
        }

        m_stCharacterInfo.m_bStone = false;
        m_CharacterController.AniObject = ani;
        m_CharacterController.AniObject.SetActive(true);
        m_oStoneCharacter.SetActive(false);
    }

    /// <summary>
    /// Balloon item. Gravity 3 with max 3, or 6 with max 7 while stone is active. Each call
    /// restamps the timer and shows the balloon effect.
    /// </summary>
    public void SetBalloonItem(GameObject obj)
    {
        if (obj != null)
        {
            obj.gameObject.GetComponent<ObjectController>().PlayAnimation("Twinkle");
        }

        if (m_stCharacterInfo.m_bStone == true)
        {
            m_CharacterController.nGravity = 6.0f;
            m_CharacterController.nMaxValue = 7.0f;
        }
        else
        {
            m_CharacterController.nGravity = 3.0f;
            m_CharacterController.nMaxValue = 3.0f;
        }

        m_stCharacterInfo.m_bBalloon = true;
        m_fBalloonStartTime = GlobalGameData.GetInstance().fSystemTime; //Update Time
        m_oEffectBalloon.SetActive(true);
    }

    /// <summary>
    /// Stone active leaves gravity 12 with max 7, and otherwise the normal 6 with max 7 is
    /// restored.
    /// </summary>
    public void ResetBalloonItem()
    {
        if (m_stCharacterInfo.m_bStone == true)
        {
            m_CharacterController.nGravity = 12.0f;
            m_CharacterController.nMaxValue = 7.0f;
        }
        else
        {
            m_CharacterController.nGravity = 6.0f;
            m_CharacterController.nMaxValue = 7.0f;
        }

        m_stCharacterInfo.m_bBalloon = false;
        m_oEffectBalloon.SetActive(false);
    }

    /// <summary>
    /// Turns on the magnet state and magnet bound object, stamps the timer, plays the magnet effect
    /// and gives 50 points through the UI without the devil bonus.
    /// </summary>
    public void SetMagnetItem(GameObject obj)
    {
        SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_ITEM_MAGNET);
        if (obj != null)
        {
            obj.gameObject.GetComponent<ObjectController>().PlayAnimation("Twinkle");
        }

        eState |= eCharacterState.eCharacterState_Magnet;

        m_oCharacter.GetComponent<cCharacterController>().m_oMagnetBoundObject.SetActive(true);
        m_fMagnetStartTime = GlobalGameData.GetInstance().fSystemTime; //Update Time

        m_oEffectMagnet.SetActive(true);
        m_oEffectMagnet.GetComponent<tk2dSpriteAnimator>().Play("Magnet");

        UIIngame.GetInstance().AddScore(50);
    }

    /// <summary>
    /// Clears the magnet bit and timer and hides the effect.
    /// </summary>
    public void ResetMagnet()
    {
        eState &= ~eCharacterState.eCharacterState_Magnet;
        m_fMagnetStartTime = 0.0f;

        m_oEffectMagnet.SetActive(false);
    }

    /// <summary>
    /// Enlarges the magnet bound collider by m_fMagnetItemAddPerArea percent of m_BirdSize. It does
    /// nothing outside the scene named Scene_Ingame.
    /// </summary>
    public void SetAddMagnetArea()
    {
        if (SceneManager.GetInstance().GetCurScene() != "Scene_Ingame") return;
        float fTemp = (float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fMagnetItemAddPerArea;
        Vector3 fResult = m_BirdCenter;
        Vector3 fResultSize = m_BirdSize;

        // Each component grows by the percentage. For example, size (100, 50, 1) at 20 becomes
        // (120, 60, 1.2).
        fResultSize += fResultSize * (fTemp / 100.0f);
        fResult.x += fResult.x * (fTemp / 100.0f);

        fResult += fResult * (fTemp / 100.0f);

        // Only the size is written to the collider, and the collider's center is not changed.
        m_oCharacter.GetComponent<cCharacterController>().m_oMagnetBoundObject.GetComponent<BoxCollider>().size = fResultSize;
    }

    /// <summary>
    /// Grow item. It cancels any shrink by setting the step count to 0, clearing the less bit and
    /// putting both scales back to base. It then sets the grow bit, stamps the timer, clears the
    /// less timer, plays the effect, gives 50 points and starts the controller's scaling.
    /// </summary>
    public void SetGrowItem(GameObject obj)
    {
        SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_ITEM_GROW);

        if (m_iLessStep > 0)
        {
            m_iLessStep = 0;

            eState &= ~eCharacterState.eCharacterState_Less;
            m_vCurScale = m_vBaseScale;
            m_vOldScale = m_vBaseScale;
        }

        if (obj != null)
        {
            obj.gameObject.GetComponent<ObjectController>().PlayAnimation("Twinkle");
        }

        eState |= eCharacterState.eCharacterState_Grow;
        m_fGrowStartTime = GlobalGameData.GetInstance().fSystemTime; //Update Time

        // The less timer is zeroed so the shrink timeout does not run alongside grow.
        m_fLessStartTime = 0.0f;

        m_oEffectGrow.SetActive(true);
        m_oEffectGrow.animation.Play("Eft_Grow_Start");

        UIIngame.GetInstance().AddScore(50);

        // m_bScaleing and a zeroed m_fScaleAccumTime start a new scale change in the controller.
        m_CharacterController.m_bScaleing = true;
        m_CharacterController.m_fScaleAccumTime = 0;
    }

    /// <summary>
    /// Hides the grow effect, clears the grow bit, puts the character's scale back to m_vScale,
    /// zeroes the timer and starts a short alpha state.
    /// </summary>
    public void ResetGrow()
    {
        m_oEffectGrow.SetActive(false);

        if ((eState & eCharacterState.eCharacterState_Grow) != 0)
        {
            eState &= (~eCharacterState.eCharacterState_Grow);
        }

        m_oCharacter.transform.localScale = m_vScale;

        m_fGrowStartTime = 0.0f;

        SetAlphaTime(0.0f);
    }
    
    /// <summary>
    /// Pot item. A first random value in [10, 50] caps a second one in [10, cap], which leans the
    /// result toward low values. The points are that percentage of TotalGameScore: 20 with a score
    /// of 5000 gives 1000. AddScoreNoOption skips the devil bonus.
    /// </summary>
    public void SetPotItem(GameObject obj)
    {
        if (obj != null)
        {
            obj.gameObject.GetComponent<ObjectController>().PlayAnimation("Twinkle");
        }

        float temp = UnityEngine.Random.Range(10.0f, 50.0f);
        temp = UnityEngine.Random.Range(10.0f, temp);
        int point = (int)(temp * (int)GetInstance().TotalGameScore / 100.0f);

        UIIngame.GetInstance().AddScoreNoOption(point);
        GetInstance().PlayAddScoreEffect(point);
    }
    /// <summary>
    /// Shrink item. The 50 points are always given, even at the cap of three steps.
    /// </summary>
    public void SetLessItem(GameObject obj)
    {
        SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_ITEM_SLOW);

        if (obj != null)
        {
            obj.gameObject.GetComponent<ObjectController>().PlayAnimation("Twinkle");
        }

        UIIngame.GetInstance().AddScore(50);

        // At three steps nothing more happens, so the scale floor is base * 0.343.
        if ((int)m_iLessStep == 3)
        {
            return;
        }

        //이미 줄어든 상태에서 먹은 경우라면
        if (m_bLessing)
        {
            // If a shrink is already in progress, the bird snaps to the current target scale
            // before the next step starts, so steps do not overlap.
            SetBirdScale(m_vCurScale);
        }
        else
        {
            m_bLessing = true;
        }
        // The grow timer is zeroed and the less timer stamped, so a shrink ends any running grow.
        m_fGrowStartTime = 0.0f;

        m_fLessStartTime = GlobalGameData.GetInstance().fSystemTime; //Update Time

        // Old scale is stored before the 0.7 step. For example, 0.7 becomes 0.49, with 0.7 as the
        // old value.
        m_vOldScale = m_vCurScale;
        m_vCurScale = m_vCurScale * 0.7f;

        m_iLessStep++;

        if ((eState & eCharacterState.eCharacterState_Grow) != 0)
        {
            eState &= (~eCharacterState.eCharacterState_Grow);
        }

        eState |= eCharacterState.eCharacterState_Less;

        // The controller scales from the old value to the new one once these flags are set.
        m_CharacterController.m_bScaleing = true;
        m_CharacterController.m_fScaleAccumTime = 0;
    }

    /// <summary>
    /// Zeroes the step count, clears the less bit, restores the transform to m_vScale and starts a
    /// short alpha state.
    /// </summary>
    public void ResetLess()
    {
        m_iLessStep = 0;

        eState &= (~eCharacterState.eCharacterState_Less);
        m_oCharacter.transform.localScale = m_vScale;

        SetAlphaTime(0.0f);
    }

    /// <summary>
    /// obj must not be null, because it plays its twinkle without a check. The item gives 50 points
    /// through the UI.
    /// </summary>
    public void SetChangeItem(GameObject obj)
    {
        obj.gameObject.GetComponent<ObjectController>().PlayAnimation("Twinkle");

        UIIngame.GetInstance().AddScore(50);
    }

    /// <summary>
    /// ftime 0 starts the default alpha state only when m_bAlphaType is set or neither grow nor
    /// speed is active. The duration is 2 + m_fAddAlphaTime/100*2, for example 3 seconds at 50. A
    /// nonzero ftime always starts alpha, for ftime plus the same bonus.
    /// </summary>
    public void SetAlphaTime(float ftime)
    {
        if (ftime == 0)
        {
            if (m_bAlphaType == true)
            {
                eState |= eCharacterState.eCharacterState_Alpha;
                m_fAlphaStartTime = GlobalGameData.GetInstance().fSystemTime; //Update Time
                m_oEffectProtect.SetActive(true);
                m_oEffectProtect.GetComponent<tk2dSpriteAnimator>().Play("Protect");
            }
            else
            {
                int cnt = 0;
                if ((eState & eCharacterState.eCharacterState_Grow) != 0)
                {
                    cnt++;
                }
                if ((eState & eCharacterState.eCharacterState_Speed) != 0)
                {
                    cnt++;
                }

                if (cnt == 0)
                {
                    eState |= eCharacterState.eCharacterState_Alpha;
                    m_fAlphaStartTime = GlobalGameData.GetInstance().fSystemTime; //Update Time
                    m_oEffectProtect.SetActive(true);
                    m_oEffectProtect.GetComponent<tk2dSpriteAnimator>().Play("Protect");
                }
            }

            // The duration is set even when the state bit was not turned on above.
            m_fAlphaTime = 2.0f + (float)m_stCharacterInfo.m_stIngameOffset.m_fAddAlphaTime / 100 * 2;
        }
        else
        {
            ftime += (float)m_stCharacterInfo.m_stIngameOffset.m_fAddAlphaTime / 100 * 2;
            m_fAlphaTime = ftime;
            eState |= eCharacterState.eCharacterState_Alpha;
            m_fAlphaStartTime = GlobalGameData.GetInstance().fSystemTime; //Update Time
            m_oEffectProtect.SetActive(true);
            m_oEffectProtect.GetComponent<tk2dSpriteAnimator>().Play("Protect");
        }
    }

    /// <summary>
    /// Ends the alpha state and clears m_bAlphaType. If grow, magnet, speed and less are all off,
    /// eState is first replaced by Normal, which drops every other bit as well.
    /// </summary>
    public void ResetAlphaTime()
    {
        if (m_bAlphaType)
        {
            m_bAlphaType = false;
        }

        int cnt = 0;
        if ((eState & eCharacterState.eCharacterState_Grow) != 0)
        {
            cnt++;
        }
        if ((eState & eCharacterState.eCharacterState_Magnet) != 0)
        {
            cnt++;
        }
        if ((eState & eCharacterState.eCharacterState_Speed) != 0)
        {
            cnt++;
        }
        if ((eState & eCharacterState.eCharacterState_Less) != 0)
        {
            cnt++;
        }

        if (cnt == 0)
        {
            eState = eCharacterState.eCharacterState_Normal;
        }

        // The alpha bit is cleared after the Normal assignment, so it is off in both cases.
        eState &= ~eCharacterState.eCharacterState_Alpha;
        m_fAlphaStartTime = 0.0f;

        m_oEffectProtect.SetActive(false);
    }

    /// <summary>
    /// Scores a collectible by name. Substring tests run in this order and the first match wins:
    /// Coin1 to Coin4, Default, Exp, Flower, Feather. Every object except feathers then plays its
    /// twinkle, so obj must carry an ObjectController.
    /// </summary>
    public void SetCoinItem(GameObject obj)
    {
        if (obj.name.Contains("Coin1"))
        {
            float temp = 3.0f;
            // Coins are 3, 10, 20 or 30. With an empty chain, m_fNoBabyAddPerCoin adds a
            // percentage: 20 at 50 gives 30. AddCoin then adds m_fAddCoin.
            if ((int)ChickCount == 0 && (float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fNoBabyAddPerCoin > 0)
            {
                temp += temp * ((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fNoBabyAddPerCoin / 100.0f);
            }
            SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_COLLIDE3);
            AddCoin((int)temp);
        }
        else if (obj.name.Contains("Coin2"))
        {
            float temp = 10.0f;
            if ((int)ChickCount == 0 && (float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fNoBabyAddPerCoin > 0)
            {
                temp += temp * ((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fNoBabyAddPerCoin / 100.0f);
            }
            SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_COLLIDE2);
            AddCoin((int)temp);
        }
        else if (obj.name.Contains("Coin3"))
        {
            float temp = 20.0f;
            if ((int)ChickCount == 0 && (float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fNoBabyAddPerCoin > 0)
            {
                temp += temp * ((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fNoBabyAddPerCoin / 100.0f);
            }
            SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_COLLIDE1);
            AddCoin((int)temp);
        }
        else if (obj.name.Contains("Coin4"))
        {
            float temp = 30.0f;
            if ((int)ChickCount == 0 && (float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fNoBabyAddPerCoin > 0)
            {
                temp += temp * ((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fNoBabyAddPerCoin / 100.0f);
            }
            SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_COLLIDE1);
            AddCoin((int)temp);
        }
        else if (obj.name.Contains("Default"))
        {
            SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_GET_FLOWER);

            // m_sNightMap 0 scores a flat 30. Otherwise nm_flower of NIGHT_LIST[level - 1] sets
            // the value 30 + (v - 1) * 3, so v = 5 gives 42.
            int iFlowerLevel = System.Convert.ToInt32(GetInstance().m_stCharacterInfo.m_sNightMap);
            if (iFlowerLevel == 0)
            {
                AddScore(30);
            }
            else
            {
                float fFlowerValue = System.Convert.ToInt32(GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[iFlowerLevel - 1].nm_flower);
                float temp = 30.0f + (fFlowerValue - 1.0f) * 0.1f * 30.0f;
                AddScore((int)temp);
            }

            if ((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nFlowerAddCoin > 0.0f)
            {
                AddCoin((int)((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nFlowerAddCoin));
            }
        }
        else if (obj.name.Contains("Exp"))
        {
            SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_GET_FLOWER);

            // Exp objects multiply the flower value: 4L by 10, 5L by 20, 6L by 30. At level 0 they
            // score 300, 600 or 900. The float is cut to int before the multiply.
            if (obj.name.Contains("4L"))
            {
                int iFlowerLevel = System.Convert.ToInt32(GetInstance().m_stCharacterInfo.m_sNightMap);
                if (iFlowerLevel == 0)
                {
                    AddScore(300);
                }
                else
                {
                    float fFlowerValue = System.Convert.ToInt32(GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[iFlowerLevel - 1].nm_flower);
                    float temp = 30.0f + (fFlowerValue - 1.0f) * 0.1f * 30.0f;

                    AddScore((int)temp * 10);
                }
            }
            else if (obj.name.Contains("5L"))
            {
                int iFlowerLevel = System.Convert.ToInt32(GetInstance().m_stCharacterInfo.m_sNightMap);
                if (iFlowerLevel == 0)
                {
                    AddScore(600);
                }
                else
                {
                    float fFlowerValue = System.Convert.ToInt32(GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[iFlowerLevel - 1].nm_flower);
                    float temp = 30.0f + (fFlowerValue - 1.0f) * 0.1f * 30.0f;

                    AddScore((int)temp * 20);
                }
            }
            else if (obj.name.Contains("6L"))
            {
                int iFlowerLevel = System.Convert.ToInt32(GetInstance().m_stCharacterInfo.m_sNightMap);
                if (iFlowerLevel == 0)
                {
                    AddScore(900);
                }
                else
                {
                    float fFlowerValue = System.Convert.ToInt32(GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[iFlowerLevel - 1].nm_flower);
                    float temp = 30.0f + (fFlowerValue - 1.0f) * 0.1f * 30.0f;

                    AddScore((int)temp * 30);
                }
            }
            else
            {
                int iFlowerLevel = System.Convert.ToInt32(GetInstance().m_stCharacterInfo.m_sNightMap);
                if (iFlowerLevel == 0)
                {
                    AddScore(30);
                }
                else
                {
                     float fFlowerValue = System.Convert.ToInt32(GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[iFlowerLevel - 1].nm_flower );
                    float temp = 30.0f + (fFlowerValue - 1.0f) * 0.1f * 30.0f;

                    AddScore((int)temp);
                }
            }

            if ((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nFlowerAddCoin > 0.0f)
            {
                AddCoin((int)((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nFlowerAddCoin));
            }
        }
        else if (obj.name.Contains("Flower"))
        {
            // Sunflower. It gives the flower coin bonus; then, if m_fSunflowerAddPerPoint is set,
            // 120 plus a percentage of a base of 300 at level 0 or ten times the flower value;
            // then 120 more in every case. Level 0 at 50 gives 270 + 120 = 390.
            SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_GET_SUNFLOWER);

            if ((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nFlowerAddCoin > 0.0f)
            {
                AddCoin((int)((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nFlowerAddCoin));
            }

            if ((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fSunflowerAddPerPoint > 0.0f)
            {
                int iFlowerLevel = System.Convert.ToInt32(GetInstance().m_stCharacterInfo.m_sNightMap);
                float temp = 0.0f;
                if (iFlowerLevel == 0)
                {
                    temp = 300;
                }
                else
                {
                    float fFlowerValue = 0.0f;
                    fFlowerValue = System.Convert.ToInt32(GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[iFlowerLevel - 1].nm_flower);
                    temp = 30.0f + (fFlowerValue - 1.0f) * 0.1f * 30.0f;
                    temp *= 10;
                }

                AddScore(120 + (int)(temp * (float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fSunflowerAddPerPoint / 100.0f));
            }

            // m_fSunflowerDecreasePerSpeed slows both scrolling layers by that value.
            if ((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fSunflowerDecreasePerSpeed > 0.0f)
            {
                GameObject oGameObject = GameObject.Find("GameLayer");
                GameLayer command = oGameObject.GetComponent<GameLayer>();
                command.DecreaseSpeed((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fSunflowerDecreasePerSpeed);

                GameObject oLayer3Obeject = GameObject.Find("Layer3Root");
                Layer3 layer3comp = oLayer3Obeject.gameObject.GetComponent<Layer3>();
                layer3comp.DecreaseSpeed((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fSunflowerDecreasePerSpeed);
            }

            AddScore(120);
        }

        else if (obj.name.Contains("Feather"))
        {
            // Feathers play effect sound 18, start the feather UI move, give 100 points and add
            // the feather coin bonus. FeatherCount itself is not changed here.
            SceneManager.GetInstance().PlayEffectSound(18);
            UIIngame.GetInstance().StartMoveFeather(obj, FeatherCount);
            AddScore(100);

            if ((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nFeatherAddCoin > 0.0f)
            {

                AddCoin((int)((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nFeatherAddCoin));
            }
        }
        // Feather objects are skipped here because they are passed to StartMoveFeather instead.
        if (!obj.name.Contains("Feather"))
        {
            obj.gameObject.GetComponent<ObjectController>().PlayAnimation("Twinkle");
        }
    }

    // 옵션에 따라 점수 더해주기
    public void AddScore(int iScore)
    {
        // During devil fever the score grows by m_nDevilFever percent, truncated. For example,
        // 1000 at 30 becomes 1300.
        if (GlobalGameData.GetInstance().bFever == true && GlobalGameData.GetInstance().m_bDevilsFeverOn == true)
        {
            iScore += (int)(iScore * ((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nDevilFever/100.0f));
        }
        UIIngame.GetInstance().AddScore(iScore);
    }

    // 옵션에 따라 코인 더해주기
    public void AddCoin(int iCoin)
    {
        // m_fAddCoin is added as a truncated percentage, so 10 coins at 25 becomes 12. CoinScore
        // and the UI both receive the boosted value.
        iCoin += (int)(iCoin * ((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fAddCoin / 100.0f));
        CoinScore += (int)(iCoin);
        UIIngame.GetInstance().AddCoin(iCoin);
    }

    //캐릭터 사이즈 강제 변환
    public void SetBirdScale(float fValue)
    {
        // x and y take the value, while z is always 0.35.
        m_oCharacter.transform.localScale = new Vector3(fValue, fValue, 0.35f);
    }

    public void UIFeatherAniEnd()
    {
    }

    /// <summary>
    /// Replaces the pet list with data and hides the network waiting UI. The old list is cleared
    /// first, so data must not be that same list object.
    /// </summary>
    public void RefreshMyPetList(List<CBirdListInfoData> data)
    {
        if (m_stCharacterInfo.m_MyPetList.Count > 0)
        {
            m_stCharacterInfo.m_MyPetList.Clear();
        }

        m_stCharacterInfo.m_MyPetList = data;

        UIWaitRoom.GetInstance().m_UINetworkWaiting.SetActive(false);
    }

    /// <summary>
    /// Replaces the bird list with data. The old list is cleared first, so data must not be the
    /// same list object.
    /// </summary>
    public void RefreshMyBirdList(List<CBirdListInfoData> data)
    {
        if (m_stCharacterInfo.m_MyBirdList.Count > 0)
        {
            m_stCharacterInfo.m_MyBirdList.Clear();
        }

        m_stCharacterInfo.m_MyBirdList = data;
    }

    /// <summary>
    /// Rebuilds all three lists from one server list. br_pet_yn "Y" goes to pets and anything else
    /// to birds, and every entry also goes to the full list.
    /// </summary>
    public void RefreshAllBirdList(List<CBirdListInfoData> data)
    {
        if (m_stCharacterInfo.m_MyPetList.Count > 0)
        {
            m_stCharacterInfo.m_MyPetList.Clear();
        }
        if (m_stCharacterInfo.m_MyBirdList.Count > 0)
        {
            m_stCharacterInfo.m_MyBirdList.Clear();
        }
        if (m_stCharacterInfo.m_MyAllBirdList.Count > 0)
        {
            m_stCharacterInfo.m_MyAllBirdList.Clear();
        }

        for (int i = 0; i < data.Count; i++)
        {
            if (data[i].br_pet_yn == "Y")
            {
                m_stCharacterInfo.m_MyPetList.Add(data[i]);
            }
            else
            {
                m_stCharacterInfo.m_MyBirdList.Add(data[i]);
            }
            m_stCharacterInfo.m_MyAllBirdList.Add(data[i]);
        }

        // After a purchase, m_bPurchaseBirdList is cleared and only the waiting UI is hidden.
        // Otherwise the waiting room bird display is refreshed.
        if (GlobalGameData.GetInstance().m_bPurchaseBirdList == false)
        {
            UIWaitRoom.GetInstance().SetWaitRoomBird();
        }
        else
        {
            GlobalGameData.GetInstance().m_bPurchaseBirdList = false;
            UIWaitRoom.GetInstance().m_UINetworkWaiting.SetActive(false);
        }
    }

    /// <summary>
    /// Clears every item flag for a new run, then sets them again from the item lists. Indices 1 to
    /// 5 are expected to hold rocket 1, rocket 2, relay, baby plus and shield, and a parsed count
    /// above 0 turns a flag on. Index 0 is not read.
    /// </summary>
    public void ResetGameInfo()
    {
        GlobalGameData.GetInstance().bFever = false;

        m_stCharacterInfo.m_sTargetBird1Cnt = ((int)0).ToString();
        m_stCharacterInfo.m_sTargetBird2Cnt = ((int)0).ToString();
        m_stCharacterInfo.m_sTargetBird3Cnt = ((int)0).ToString();
        m_stCharacterInfo.m_bItem10000 = false;
        m_stCharacterInfo.m_bItem20000 = false;
        m_stCharacterInfo.m_bItemRelay = false;
        m_stCharacterInfo.m_bItemBabyPlus = false;
        m_stCharacterInfo.m_bItemShield = false;
        m_stCharacterInfo.m_bRandomItem10000 = false;
        m_stCharacterInfo.m_bRandomItem20000 = false;
        m_stCharacterInfo.m_bRandomItemRelay = false;
        m_stCharacterInfo.m_bRandomItemBabyPlus = false;
        m_stCharacterInfo.m_bRandomItemShield = false;
        m_stCharacterInfo.m_bShieldOn = false;
        m_stCharacterInfo.m_bRocketOn = string.Empty;
        m_stCharacterInfo.m_bChangeSpeed = false;
        m_stCharacterInfo.m_bAniSpeed = false;

        // 아이템 정보를 참조하기

        if (m_stCharacterInfo.m_PlayerItemList[1] != null)
        {
            // A slot counts only when its code matches the expected type for that index. A slot
            // holding another item is ignored.
            if (m_stCharacterInfo.m_PlayerItemList[1].im_code_sid == ((int)ITEMTYPE.ITEMTYPE_ROCKET1).ToString())
            {
                int result = System.Convert.ToInt32((string)m_stCharacterInfo.m_PlayerItemList[1].im_cnt);
                if (result > 0)
                {
                    m_stCharacterInfo.m_bItem10000 = true;
                }
            }
        }
        if (m_stCharacterInfo.m_PlayerItemList[2] != null)
        {
            if (m_stCharacterInfo.m_PlayerItemList[2].im_code_sid == ((int)ITEMTYPE.ITEMTYPE_ROCKET2).ToString())
            {
                int result = System.Convert.ToInt32((string)m_stCharacterInfo.m_PlayerItemList[2].im_cnt);
                if (result > 0)
                {
                    m_stCharacterInfo.m_bItem20000 = true;
                }
            }
        }
        if (m_stCharacterInfo.m_PlayerItemList[3] != null)
        {
            if (m_stCharacterInfo.m_PlayerItemList[3].im_code_sid == ((int)ITEMTYPE.ITEMTYPE_RELAY).ToString())
            {
                int result = System.Convert.ToInt32((string)m_stCharacterInfo.m_PlayerItemList[3].im_cnt);
                if (result > 0)
                {
                    m_stCharacterInfo.m_bItemRelay = true;
                }
            }
        }
        if (m_stCharacterInfo.m_PlayerItemList[4] != null)
        {
            if (m_stCharacterInfo.m_PlayerItemList[4].im_code_sid == ((int)ITEMTYPE.ITEMTYPE_BABYPLUS).ToString())
            {
                int result = System.Convert.ToInt32((string)m_stCharacterInfo.m_PlayerItemList[4].im_cnt);
                if (result > 0)
                {
                    m_stCharacterInfo.m_bItemBabyPlus = true;
                }
            }
        }
        if (m_stCharacterInfo.m_PlayerItemList[5] != null)
        {
            if (m_stCharacterInfo.m_PlayerItemList[5].im_code_sid == ((int)ITEMTYPE.ITEMTYPE_SHIELD).ToString())
            {
                int result = System.Convert.ToInt32((string)m_stCharacterInfo.m_PlayerItemList[5].im_cnt);
                if (result > 0)
                {
                    m_stCharacterInfo.m_bItemShield = true;
                }
            }
        }
        
        // Day runs read every random item. Night runs read only the random relay.
        if (GlobalGameData.GetInstance().bNight == false)
        {
            // Rocket 2 is read before rocket 1, so when both have a count, m_bRocketOn is "20000"
            // and the rocket 1 flag stays false.
            if (m_stCharacterInfo.m_PlayerRandomItemList[2] != null)
            {
                if (m_stCharacterInfo.m_PlayerRandomItemList[2].im_code_sid == ((int)ITEMTYPE.ITEMTYPE_ROCKET2).ToString())
                {
                    int result = System.Convert.ToInt32((string)m_stCharacterInfo.m_PlayerRandomItemList[2].im_cnt);
                    if (result > 0)
                    {
                        m_stCharacterInfo.m_bRandomItem20000 = true;
                        m_stCharacterInfo.m_bRocketOn = "20000";
                    }
                    else
                    {
                        m_stCharacterInfo.m_bRandomItem20000 = false;
                    }
                }
            }
            if (m_stCharacterInfo.m_PlayerRandomItemList[1] != null)
            {
                if (m_stCharacterInfo.m_PlayerRandomItemList[1].im_code_sid == ((int)ITEMTYPE.ITEMTYPE_ROCKET1).ToString())
                {
                    int result = System.Convert.ToInt32((string)m_stCharacterInfo.m_PlayerRandomItemList[1].im_cnt);
                    if (result > 0)
                    {
                        if (m_stCharacterInfo.m_bRandomItem20000 == true)
                        {
                            m_stCharacterInfo.m_bRandomItem10000 = false;
                        }
                        else
                        {
                            m_stCharacterInfo.m_bRandomItem10000 = true;
                            m_stCharacterInfo.m_bRocketOn = "10000";
                        }
                    }
                    else
                    {
                        m_stCharacterInfo.m_bRandomItem10000 = false;
                    }
                }
            }
            // With neither rocket set, both flags and m_bRocketOn are reset, so SetSpeedItem shows
            // its own effect again.
            if (m_stCharacterInfo.m_bRandomItem20000 == false
            && m_stCharacterInfo.m_bRandomItem10000 == false)
            {
                m_stCharacterInfo.m_bRandomItem10000 = false;
                m_stCharacterInfo.m_bRandomItem20000 = false;

                m_stCharacterInfo.m_bRocketOn = string.Empty;
            }
            if (m_stCharacterInfo.m_PlayerRandomItemList[3] != null)
            {
                if (m_stCharacterInfo.m_PlayerRandomItemList[3].im_code_sid == ((int)ITEMTYPE.ITEMTYPE_RELAY).ToString())
                {
                    int result = System.Convert.ToInt32((string)m_stCharacterInfo.m_PlayerRandomItemList[3].im_cnt);
                    if (result > 0)
                    {
                        m_stCharacterInfo.m_bRandomItemRelay = true;
                    }
                }
            }
            if (m_stCharacterInfo.m_PlayerRandomItemList[4] != null)
            {
                if (m_stCharacterInfo.m_PlayerRandomItemList[4].im_code_sid == ((int)ITEMTYPE.ITEMTYPE_BABYPLUS).ToString())
                {
                    int result = System.Convert.ToInt32((string)m_stCharacterInfo.m_PlayerRandomItemList[4].im_cnt);
                    if (result > 0)
                    {
                        m_stCharacterInfo.m_bRandomItemBabyPlus = true;
                    }
                }
            }
            // A random shield both marks the item and turns m_bShieldOn on at the start of the
            // run.
            if (m_stCharacterInfo.m_PlayerRandomItemList[5] != null)
            {
                if (m_stCharacterInfo.m_PlayerRandomItemList[5].im_code_sid == ((int)ITEMTYPE.ITEMTYPE_SHIELD).ToString())
                {
                    int result = System.Convert.ToInt32((string)m_stCharacterInfo.m_PlayerRandomItemList[5].im_cnt);
                    if (result > 0)
                    {
                        m_stCharacterInfo.m_bRandomItemShield = true;
                        m_stCharacterInfo.m_bShieldOn = true;
                    }
                    else
                    {
                        m_stCharacterInfo.m_bRandomItemShield = false;
                        m_stCharacterInfo.m_bShieldOn = false;
                    }
                }
            }
        }
        else
        {
            if (m_stCharacterInfo.m_PlayerRandomItemList[3] != null)
            {
                if (m_stCharacterInfo.m_PlayerRandomItemList[3].im_code_sid == ((int)ITEMTYPE.ITEMTYPE_RELAY).ToString())
                {
                    int result = System.Convert.ToInt32((string)m_stCharacterInfo.m_PlayerRandomItemList[3].im_cnt);
                    if (result > 0)
                    {
                        m_stCharacterInfo.m_bRandomItemRelay = true;
                    }
                }
            }
        }
    }


    /// <summary>
    /// Opens the waiting room's baby selection for the given slot.
    /// </summary>
    public void SetChangeBaby(int iSlot)
    {
        UIWaitRoom.GetInstance().OpenBabySelect(iSlot);
    }

    /// <summary>
    /// Equips pet iBabySID in slot "1" or "2" on the panel, replacing any old Pet_1 or Pet_2 child.
    /// Slot 1 sits at (vBirdPos.x - 50, vBirdPos.y + 50) and slot 2 at y - 50, so (-200, 0) gives
    /// (-250, 50) and (-250, -50). ResetBirdOption then applies the pet's options.
    /// </summary>
    public void EquipBaby(string iSlot, string iBabySID)
    {
        // The SID must resolve to pet info, because br_code_sid is read without a check.
        CBirdListInfoData birdinfo = GlobalGameData.GetInstance().GetPetInfoBYSID(iBabySID);

        string objectname = "Baby_" + birdinfo.br_code_sid;
        string tooltipname = GlobalGameData.GetInstance().GetPetNameBYSID(iBabySID);
        string resourcePath = "Bird/Baby/" + objectname;

        GameObject oChick = Resources.Load(resourcePath) as GameObject;
        if (oChick == null)
        {
            objectname = "Baby_" + 1;
            resourcePath = "Bird/Baby/Baby_" + 1;

            oChick = Resources.Load(resourcePath) as GameObject;
        }

        // Only "1" and "2" create a pet. Any other value goes to the slot 2 branch below with
        // m_oSlot2Pet unset.
        if (iSlot == "1")
        {
            m_oSlot1Pet = GameObject.Instantiate(oChick) as GameObject;
        }
        else if (iSlot == "2")
        {
            m_oSlot2Pet = GameObject.Instantiate(oChick) as GameObject;
        }

        Vector3 Pos = GlobalGameData.GetInstance().vBirdPos;

        Vector3 scale = new Vector3(75f, 75f, 1f);

        GameObject oBG = null;

        if (iSlot == "1")
        {
            m_oSlot1Pet.name = objectname;
            Collider boxCollider = m_oSlot1Pet.collider;
            oBG = GameObject.Find("GameLayer");

            foreach (Transform child in oBG.gameObject.GetComponentsInChildren<Transform>())
            {
                if (child.name == "Panel")
                {
                    // A leftover child named Pet_1 under the panel is destroyed before the new pet
                    // is parented there.
                    if (child.transform.Find("Pet_1") != null)
                    {
                        UnityEngine.Object.Destroy(child.transform.Find("Pet_1").gameObject);
                    }
                    m_oSlot1Pet.transform.parent = child.transform;
                    break;
                }
            }

            // Disabling the collider keeps the pet from being picked up as a chick by AddChick.
            boxCollider.enabled = false;

            Vector3 pos = new Vector3();
            pos.x = Pos.x - 50;
            pos.y = Pos.y + 50;
            pos.z = -0.5f;
            m_oSlot1Pet.transform.localScale = new Vector3(75, 75, 75);
            m_oSlot1Pet.transform.localPosition = pos;
            // fYOffset ±50 matches the slot's vertical offset from the bird, and the Pet state
            // marks it as an equipped pet.
            m_oSlot1Pet.GetComponent<cChickController>().fYOffset = 50;
            m_oSlot1Pet.GetComponent<cChickController>().vPos = pos;
            m_oSlot1Pet.GetComponent<cChickController>().eChick = eChickState.eChickState_Pet;
            m_oSlot1Pet.layer=21;

            m_oSlot1Pet.transform.FindChild("BabyWear_Effect").gameObject.SetActive(true);
        }
        else
        {
            m_oSlot2Pet.name = objectname;
            Collider boxCollider = m_oSlot2Pet.collider;
            oBG = GameObject.Find("GameLayer");
            foreach (Transform child in oBG.gameObject.GetComponentsInChildren<Transform>())
            {
                if (child.name == "Panel")
                {
                    if (child.transform.Find("Pet_2") != null)
                    {
                        UnityEngine.Object.Destroy(child.transform.Find("Pet_2").gameObject);
                    }
                    m_oSlot2Pet.transform.parent = child.transform;
                    break;
                }
            }

            boxCollider.enabled = false;

            Vector3 pos = new Vector3();
            pos.x = Pos.x - 50;
            pos.y = Pos.y - 50;
            pos.z = -0.5f;
            m_oSlot2Pet.transform.localScale = new Vector3(75, 75, 75);
            m_oSlot2Pet.transform.localPosition = pos;
            m_oSlot2Pet.GetComponent<cChickController>().fYOffset = -50;
            m_oSlot2Pet.GetComponent<cChickController>().vPos = pos;
            m_oSlot2Pet.GetComponent<cChickController>().eChick = eChickState.eChickState_Pet;
            m_oSlot2Pet.layer=21;

            m_oSlot2Pet.transform.FindChild("BabyWear_Effect").gameObject.SetActive(true);
        }

        // Rebuilds all offsets so the new pet's options count. ResetBirdOption reads the pet SIDs
        // from the character info, not from iBabySID.
        ResetBirdOption();
    }

    /// <summary>
    /// "10000" shows the blue rocket, and any other value shows the red one. Both then start the
    /// speed and magnet items and the rocket animation.
    /// </summary>
    public void SetRocket(string sMeter)
    {
        m_CharacterController.m_oMagnetBoundObject.SetActive(true);
        if (sMeter == "10000")
        {
            m_oEffectBlueRocket.SetActive(true);
            m_oEffectBlueRocket.GetComponent<SmoothMoves.BoneAnimation>().Play("Item_rocket_blue");
        }
        else
        {
            m_oEffectRedRocket.SetActive(true);
            m_oEffectRedRocket.GetComponent<SmoothMoves.BoneAnimation>().Play("Item_rocket_red");
        }
        // The rocket animation is set before SetSpeedItem, which plays the fever animation only
        // when m_bRocketOn is empty.
        m_CharacterController.PlayAnimation("Bird_rocket");

        SetSpeedItem(null);
        SetMagnetItem(null);

        SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_ROCKET);
    }

    /// <summary>
    /// Ends a rocket. It clears both rocket item flags and the speed and magnet bits, hides the
    /// bound object and both rocket effects, clears m_bRocketOn, then runs SetNormal, ResetSpeed
    /// and ResetMagnet. ResetSpeed also starts a short alpha state.
    /// </summary>
    public void ResetRocket()
    {
        m_stCharacterInfo.m_bItem20000 = false;
        m_stCharacterInfo.m_bItem10000 = false;
        eState &= ~eCharacterState.eCharacterState_Speed;
        eState &= ~eCharacterState.eCharacterState_Magnet;

        m_CharacterController.m_oMagnetBoundObject.SetActive(false);

        m_oEffectBlueRocket.SetActive(false);
        m_oEffectRedRocket.SetActive(false);

        m_stCharacterInfo.m_bRocketOn = string.Empty;

        SetNormal();
        ResetSpeed();
        ResetMagnet();
    }

    /// <summary>
    /// Only the flag is set. ResetShield is what later consumes the item.
    /// </summary>
    public void SetShield()
    {
        m_stCharacterInfo.m_bShieldOn = true;
    }

    // 쉴드의 경우 발동시까지 쉴드가 유지된다.

    public void ResetShield()
    {
        // The owned shield item is consumed before the random one, and only one of them per call.
        // A short alpha state follows.
        SceneManager.GetInstance().PlayEffectSound((int)EFFECT_OPTION_TYPE.EFFECT_BREAK_SHIELD);
        
        // 원래  쉴드를 가지고 있었는지 확인
        if (m_stCharacterInfo.m_bItemShield == true)
        {
            m_stCharacterInfo.m_bItemShield = false;
        }
        else if (m_stCharacterInfo.m_bRandomItemShield == true)
        {
            m_stCharacterInfo.m_bRandomItemShield = false;
        }

        m_stCharacterInfo.m_bShieldOn = false;
        UIIngame.GetInstance().ResetShild();
        SetAlphaTime(0.0f);
    }

    // 옵션에 따라
    public void SetBabyPlus()
    {
        // Creates a random baby from the target pool and appends it to the chain directly. Unlike
        // AddChick it applies no options. The chain must hold fewer than three, because the new
        // entry goes at index ChickCount after the increment.
        if (m_oChickObject != null)
        {
            m_oChickObject = null;
        }


        string resourcePath = string.Empty;
        string objectname = string.Empty;


        if (m_oChickObject == null)
        {
            // Pool size comes back as text, and Random.Range with ints excludes it. A missing
            // prefab falls back to Baby_1.
            string temp = GlobalGameData.GetInstance().GetPetOrderIDBYSID(m_stCharacterInfo.m_sTargetBirdID);
            BabyIndex = UnityEngine.Random.Range((int)0, System.Convert.ToInt32(temp));

            string result = GlobalGameData.GetInstance().GetPetSIDBYOrderID(BabyIndex.ToString());
            objectname = "Baby_" + result;
            resourcePath = "Bird/Baby/" + objectname;

            m_oChickObject = Resources.Load(resourcePath) as GameObject;

            if (m_oChickObject == null)
            {
                BabyIndex = 1;
                objectname = "Baby_" + 1;
                resourcePath = "Bird/Baby/Baby_" + 1;

                m_oChickObject = Resources.Load(resourcePath) as GameObject;
            }
        }

        // m_oCageBird is reused for this baby, which replaces the field's reference to the caged
        // baby.
        m_oCageBird = GameObject.Instantiate(m_oChickObject) as GameObject;
        m_oCageBird.name = objectname;

        GameObject oBG = GameObject.Find("GameLayer");
        m_oCageBird.transform.FindChild("BabyWear_Effect").gameObject.SetActive(false);

        cChickController cclist = m_oCageBird.GetComponent("cChickController") as cChickController;
        cclist.vBirdPos = m_CharacterController.vPos;
        Collider boxCollider = m_oCageBird.collider;
        // A prefab whose collider starts disabled stops here, before the chain is changed.
        if (boxCollider.enabled == false) return;

        ChickCount++;
        // The new entry follows the same layout as AddChick: target x = vBirdPos.x -
        // ChickCount*50, follow state, and transform snapped to that target.
        m_ChickData[ChickCount - 1].m_ChickController = m_oCageBird.GetComponent("cChickController") as cChickController;

        foreach (Transform child in oBG.gameObject.GetComponentsInChildren<Transform>())
        {
            if (child.name == "Panel")
            {
                m_oCageBird.transform.parent = child.transform;
                break;
            }
        }

        Vector3 vObjectPos = GlobalGameData.GetInstance().vBirdPos;
        m_oCageBird.transform.localScale = new Vector3(75, 75, 75);

        boxCollider.enabled = false;

        vObjectPos.x -= ChickCount * 50;
        m_ChickData[ChickCount - 1].m_ChickController.vPos = vObjectPos;
        m_ChickData[ChickCount - 1].m_ChickController.eChick = eChickState.eChickState_Follow;
        m_ChickData[ChickCount - 1].m_oChickObject = m_oCageBird;

        m_ChickData[ChickCount - 1].m_oChickObject.transform.localPosition = vObjectPos;
        m_ChickData[ChickCount - 1].m_ChickController.iPosition = ChickCount;
    }

    /// <summary>
    /// Zeroes the count of every random item except rocket 1, rocket 2 and relay, in slots 0 to 5.
    /// Empty slots are skipped.
    /// </summary>
    public void ResetRandomItemList()
    {
        for (int i = 0; i < 6; i++)
        {
            CPlayerItemInfoData itemdata = GetInstance().m_stCharacterInfo.m_PlayerRandomItemList[i];
            if (itemdata == null)
                continue;

            if (itemdata.im_code_sid == ((int)ITEMTYPE.ITEMTYPE_ROCKET1).ToString())
                continue;

            if (itemdata.im_code_sid == ((int)ITEMTYPE.ITEMTYPE_ROCKET2).ToString())
                continue;

            if (itemdata.im_code_sid == ((int)ITEMTYPE.ITEMTYPE_RELAY).ToString())
                continue;

            itemdata.im_cnt = ((int)0).ToString();
        }
    }

    /// <summary>
    /// Returns the SID of the first random item in slots 0 to 5 whose code matches, or an empty
    /// string when none does.
    /// </summary>
    public string GetRandomItemSIDBYCodeID(string codeid)
    {
        for (int i = 0; i < 6; i++)
        {
            if (m_stCharacterInfo.m_PlayerRandomItemList[i] != null)
            {
                if (m_stCharacterInfo.m_PlayerRandomItemList[i].im_code_sid == codeid)
                {
                    return m_stCharacterInfo.m_PlayerRandomItemList[i].im_sid;
                }
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Same lookup over the owned item list.
    /// </summary>
    public string GetItemSIDBYCodeID(string codeid)
    {
        for (int i = 0; i < 6; i++)
        {
            if (m_stCharacterInfo.m_PlayerItemList[i] != null)
            {
                if (m_stCharacterInfo.m_PlayerItemList[i].im_code_sid == codeid)
                {
                    return m_stCharacterInfo.m_PlayerItemList[i].im_sid;
                }
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// A hit through this path is handled exactly like DeleteChick.
    /// </summary>
    public void BabyFirePass()
    {
        DeleteChick();
    }

    public void DieToSafeBaby()
    {
        DeleteChick();
    }

    /// <summary>
    /// Removes every chain chick but leaves both pets, then lets ChangeAddBaby spawn a replacement
    /// if option 1040 was on a removed baby.
    /// </summary>
    public void DieAllBabyFirePass()
    {
        for (int i = 0, n = (int)ChickCount; i < n; i++)
        {
            DeleteChickComplete();
        }

        ChangeAddBaby();
    }

    /// <summary>
    /// obj must carry a tk2dSpriteAnimator, since its animation is played without a check.
    /// </summary>
    public void BarsBird(GameObject obj)
    {
        obj.gameObject.GetComponent<tk2dSpriteAnimator>().Play("Bird_fever");
    }
    // 옵션에 따라 초기화가 필요한 것을 초기화
    public void ResetBirdOption()
    {
        // Timers are zeroed and durations set to defaults: speed, grow, magnet and less 8, stone
        // and balloon 15, alpha 2, fever 20. Every offset is then zeroed before cOptionCheck
        // re-applies the options, which is why options add onto a clean base.
        m_bCopyBird = false;

        m_fSpeedStartTime = 0.0f;
        m_fGrowStartTime = 0.0f;
        m_fMagnetStartTime = 0.0f;
        m_fAlphaStartTime = 0.0f;
        m_fFeverStartTime = 0.0f;

        m_fSpeedTime = 8.0f;
        m_fGrowTime = 8.0f;
        m_fMagnetTime = 8.0f;
        m_fStoneTime = 15.0f;
        m_fBalloonTime = 15.0f;
        m_fAlphaTime = 2.0f;
        m_fFeverTime = 20.0f;
        m_fLessTime = 8.0f;

        m_stCharacterInfo.m_stIngameOffset.m_fAddPoint = 0;
        m_stCharacterInfo.m_stIngameOffset.m_fAddCoin = 0;
        m_stCharacterInfo.m_stIngameOffset.m_fAddFeather = 0;
        m_stCharacterInfo.m_stIngameOffset.m_fAddItemTime = 0;
        m_stCharacterInfo.m_stIngameOffset.m_fAddAlphaTime = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nCatSafe = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nCatSafeBaby = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nSafeToGrow = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nFeatherAddCoin = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nFeather4Safe = 0;
        m_stCharacterInfo.m_stIngameOffset.m_fGrowAddPoint = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nFastUpAndDown = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nFlowerAddCoin = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nTouchAddPoint = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nTouchAddCoin = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nLastDash = 0;
        m_stCharacterInfo.m_stIngameOffset.m_fAddShieldPerTime = 0;
        m_stCharacterInfo.m_stIngameOffset.m_fCollideBlockPerSafe = 0;
        m_stCharacterInfo.m_stIngameOffset.m_fDecreasePerSpeed = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nDieToOther = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nDieToFever = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nStartRandomItem = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nSafeAllAddFeather = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nSafeAllAddPoint = 0;
        m_stCharacterInfo.m_stIngameOffset.m_fMagnetItemAddPerArea = 0;
        m_stCharacterInfo.m_stIngameOffset.m_fNoBabyAddPerCoin = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nDevilFever = 0;
        m_stCharacterInfo.m_stIngameOffset.m_fMoveBlockDecreasePerSpeed = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nGhostBlockPass = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nRelayOneTime = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nRelayTo1Bird = 0;
        m_stCharacterInfo.m_stIngameOffset.m_fAddMagnetPerArea = 0;
        m_stCharacterInfo.m_stIngameOffset.m_fDecreaseCollidePerArea = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nStartDash = 0;
        m_stCharacterInfo.m_stIngameOffset.m_fCollidePerSafe = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nCollideToGrow = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nColliedToAddFeather = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nCollideRandomItem = 0;
        m_stCharacterInfo.m_stIngameOffset.m_fCollideAddPerPoint = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nCollideAddPoint = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nCollideSpeed = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nCollideCoin = 0;
        m_stCharacterInfo.m_stIngameOffset.m_fDecreaseNightPerSpeed = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nFeverAddBaby = 0;
        m_stCharacterInfo.m_stIngameOffset.m_fFeverAddPerSpeed = 0;
        m_stCharacterInfo.m_stIngameOffset.m_fFeverAddPerTime = 0;
        m_stCharacterInfo.m_stIngameOffset.m_fFeverStartSpeed = 0;
        m_stCharacterInfo.m_stIngameOffset.m_fAddFeverAddPerPoint = 0;
        m_stCharacterInfo.m_stIngameOffset.m_fAddFeverAddPerTime = 0;
        m_stCharacterInfo.m_stIngameOffset.m_fUnderflyAddPerPoint = 0;
        m_stCharacterInfo.m_stIngameOffset.m_fSunflowerAddPerPoint = 0;
        m_stCharacterInfo.m_stIngameOffset.m_fSunflowerDecreasePerSpeed = 0;
        m_stCharacterInfo.m_stIngameOffset.m_fFirePerPass = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nDieToSafeBaby = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nBabyFirePass = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nDieAllBabyFirePass = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nAllBabyDie2 = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nAllClearBabyCount = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nDevilAndClearPass = 0;
        m_stCharacterInfo.m_stIngameOffset.m_fBuyItemDecreasePerCoin = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nAddWing = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nAddWingPerTime = 0;
        m_stCharacterInfo.m_stIngameOffset.m_nAddAutoFlyPerTime = 0;

        m_stCharacterInfo.m_bColliedSpeed = false;
        m_stCharacterInfo.m_bColliedGrow = false;

        // Guest and tutorial runs keep every offset at zero.
        if (GlobalGameData.GetInstance().bGuestLogin == false && GlobalGameData.GetInstance().bTutorial == false)
        {
            // The current bird's three option slots are applied, and an option SID of "0" means
            // the slot is empty. The bird info must exist, because it is read without a check.
            int iCurResBird = (int)GetInstance().BirdIndex;
            CBirdListInfoData birdinfo = GlobalGameData.GetInstance().GetBirdInfoBYSID(iCurResBird.ToString());
            if (birdinfo.br_option1_sid != (0).ToString())
            {
                cOptionCheck.GetInstance().BirdOptionCheckIngameStart(iCurResBird.ToString(), birdinfo.br_option1_sid, 0);
            }
            if (birdinfo.br_option2_sid != (0).ToString())
            {
                cOptionCheck.GetInstance().BirdOptionCheckIngameStart(iCurResBird.ToString(), birdinfo.br_option2_sid, 1);
            }
            if (birdinfo.br_option3_sid != (0).ToString())
            {
                cOptionCheck.GetInstance().BirdOptionCheckIngameStart(iCurResBird.ToString(), birdinfo.br_option3_sid, 2);
            }
            // Convert.ToInt32 gives 0 for a null relay SID.
            int iRelayBird = System.Convert.ToInt32(m_stCharacterInfo.m_sRelayBird);
            birdinfo = GlobalGameData.GetInstance().GetBirdInfoBYSID(iRelayBird.ToString());

            if (birdinfo != null)
            {
                int result = 0;
                // BirdCopy is looked for in relay bird slots 0, 1 and 2, and the search stops at
                // the first slot that has it.
                if (birdinfo.br_option1_sid != (0).ToString())
                {
                    result = cOptionCheck.GetInstance().IsExistOption(iRelayBird.ToString(), ((int)OptionUtil.OptionID.eOptionID_BirdCopy).ToString(), 0);
                    if (result > 0)
                    {
                        m_bCopyBird = true;
                    }
                }
                if (birdinfo.br_option2_sid != (0).ToString() && m_bCopyBird == false)
                {
                    result = cOptionCheck.GetInstance().IsExistOption(iRelayBird.ToString(), ((int)OptionUtil.OptionID.eOptionID_BirdCopy).ToString(), 1);
                    if (result > 0)
                    {
                        m_bCopyBird = true;
                    }
                }
                if (birdinfo.br_option3_sid != (0).ToString() && m_bCopyBird == false)
                {
                    result = cOptionCheck.GetInstance().IsExistOption(iRelayBird.ToString(), ((int)OptionUtil.OptionID.eOptionID_BirdCopy).ToString(), 2);
                    if (result > 0)
                    {
                        m_bCopyBird = true;
                    }
                }
            }

            // Pet SIDs "0" and "-1" mean the slot is empty. Otherwise the pet info must exist, and
            // its three option slots are applied like the bird's.
            string result2 = GetInstance().m_stCharacterInfo.m_sPet1;
            if (result2 != (0).ToString() && result2 != (-1).ToString())
            {
                CBirdListInfoData petinfo = GlobalGameData.GetInstance().GetPetInfoBYSID(result2.ToString());

                if (petinfo.br_option1_sid != (0).ToString())
                {
                    cOptionCheck.GetInstance().BirdOptionCheckIngameStart(result2, petinfo.br_option1_sid, 0);
                }

                if (petinfo.br_option2_sid != (0).ToString())
                {
                    cOptionCheck.GetInstance().BirdOptionCheckIngameStart(result2, petinfo.br_option2_sid, 1);
                }

                if (petinfo.br_option3_sid != (0).ToString())
                {
                    cOptionCheck.GetInstance().BirdOptionCheckIngameStart(result2, petinfo.br_option3_sid, 2);
                }
            }

            result2 = GetInstance().m_stCharacterInfo.m_sPet2;
            if (result2 != (0).ToString() && result2 != (-1).ToString())
            {
                CBirdListInfoData petinfo = GlobalGameData.GetInstance().GetPetInfoBYSID(result2.ToString());

                if (petinfo.br_option1_sid != (0).ToString())
                {
                    cOptionCheck.GetInstance().BirdOptionCheckIngameStart(result2, petinfo.br_option1_sid, 0);
                }

                if (petinfo.br_option2_sid != (0).ToString())
                {
                    cOptionCheck.GetInstance().BirdOptionCheckIngameStart(result2, petinfo.br_option2_sid, 1);
                }

                if (petinfo.br_option3_sid != (0).ToString())
                {
                    cOptionCheck.GetInstance().BirdOptionCheckIngameStart(result2, petinfo.br_option3_sid, 2);
                }
            }
        }
    }

    public void SetBurn()
    {
        m_oEffectBurn.SetActive(true);
        // The burn effect is started with 1.12f and plays its Burn animation.
        m_oEffectBurn.GetComponent<cDieEffectController>().Init(1.12f);
        m_oEffectBurn.GetComponent<tk2dSpriteAnimator>().Play("Burn");
    }
    /// <summary>
    /// Switches to the relay bird. Without BirdCopy it strips the current bird's options, makes the
    /// relay bird current, applies its options and instantiates its model (m_oRelayBird2 after the
    /// first relay). With BirdCopy it only shows the hidden model again. Both paths re-run the
    /// start options, then clear bChangeBird and start a short alpha state.
    /// </summary>
    public void ChangeRelayBird()
    {
        bool bCopy = false;
        int iRelayBird = System.Convert.ToInt32(m_stCharacterInfo.m_sRelayBird);
        CBirdListInfoData birdinfo = GlobalGameData.GetInstance().GetBirdInfoBYSID(iRelayBird.ToString());
        // The change bound object is turned off at the start of every switch.
        m_CharacterController.m_oChangeBoundObject.SetActive(false);

        // BirdCopy works once per ResetBirdOption, because the flag is consumed here.
        if (m_bCopyBird == true)
        {
            m_bCopyBird = false;
            bCopy = true;
        }

        if (bCopy == false)
        {
            // 옵션을 해제한 후 처리해야한다.
            int iResBird = System.Convert.ToInt32(m_sCurBirdIndex);
            CBirdListInfoData curbirdinfo = GlobalGameData.GetInstance().GetBirdInfoBYSID(iResBird.ToString());
            if (curbirdinfo != null)
            {
                cOptionCheck.GetInstance().ObliterateOptionRelayBird(m_sCurBirdIndex, curbirdinfo.br_option1_sid, 0);
                cOptionCheck.GetInstance().ObliterateOptionRelayBird(m_sCurBirdIndex, curbirdinfo.br_option2_sid, 1);
                cOptionCheck.GetInstance().ObliterateOptionRelayBird(m_sCurBirdIndex, curbirdinfo.br_option3_sid, 2);
            }

            // From here on, m_sCurBirdIndex holds the relay SID, so a later switch strips the
            // relay bird's options.
            m_sCurBirdIndex = m_stCharacterInfo.m_sRelayBird;
            // First switch: m_sRelayBirdSID is not "1". It becomes "1", and the relay bird's
            // options and model are used. Later switches instantiate m_oRelayBird2 and apply no
            // new options.
            if (m_sRelayBirdSID != ((int)1).ToString())
            {
                m_sRelayBirdSID = ((int)1).ToString();
                iResBird = System.Convert.ToInt32(m_sCurBirdIndex);
                curbirdinfo = GlobalGameData.GetInstance().GetBirdInfoBYSID(iResBird.ToString());

                cOptionCheck.GetInstance().BirdOptionCheckIngameStart(m_sCurBirdIndex, curbirdinfo.br_option1_sid, 0);
                cOptionCheck.GetInstance().BirdOptionCheckIngameStart(m_sCurBirdIndex, curbirdinfo.br_option2_sid, 1);
                cOptionCheck.GetInstance().BirdOptionCheckIngameStart(m_sCurBirdIndex, curbirdinfo.br_option3_sid, 2);

                // The old model is hidden, not destroyed, and the new one is placed as in
                // Initialize.
                m_CharacterController.AniObject.SetActive(false);
                m_CharacterController.AniObject = GameObject.Instantiate(m_oRelayBird) as GameObject;
            }
            else
            {
                m_CharacterController.AniObject.SetActive(false);
                m_CharacterController.AniObject = GameObject.Instantiate(m_oRelayBird2) as GameObject;
            }

            m_CharacterController.AniObject.transform.parent = m_oCharacter.transform;
            m_CharacterController.AniObject.transform.localPosition = new Vector3(0, 0, -0.5f);
            m_CharacterController.AniObject.transform.localScale = new Vector3(1, 1, 1);
            m_CharacterController.AniObject.layer=21;

            // A positive m_nStartDash starts a dash on the new bird, and the dash accumulator is
            // reset.
            if (m_stCharacterInfo.m_stIngameOffset.m_nStartDash > 0.0f)
            {
                GlobalGameData.GetInstance().m_bStartDash = true;
                GlobalGameData.GetInstance().m_fStartDashAccum = 0.0f;
                SetSpeedItem(null);
            }

            // Start-of-bird random item, with the same bands as GoldenBird: 1-19 grow, 20-39 less,
            // 40-59 speed, 60-79 magnet, 80-99 stone, 100-119 balloon.
            if ((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nStartRandomItem > 0.0f)
            {
                int temp = UnityEngine.Random.Range(1, 120);
                if (temp >= 0 && temp < 20)
                {
                    SetGrowItem(null);
                }
                else if (temp >= 20 && temp < 40)
                {
                    SetLessItem(null);
                }
                else if (temp >= 40 && temp < 60)
                {
                    SetSpeedItem(null);
                }
                else if (temp >= 60 && temp < 80)
                {
                    SetMagnetItem(null);
                }
                else if (temp >= 80 && temp < 100)
                {
                    SetStoneItem(null);
                }
                else if (temp >= 100 && temp <= 120)
                {
                    SetBalloonItem(null);
                }
            }

            // A positive m_fAddMagnetPerArea enables the option magnet bounds and enlarges the
            // collider's current size by that percentage. A size of 100 at 20 becomes 120. Without
            // the offset the bounds are hidden.
            if ((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fAddMagnetPerArea > 0.0f)
            {
                m_CharacterController.m_oOptionMagnetBoundObject.SetActive(true);
                float fTemp = (float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fAddMagnetPerArea;
                Vector3 fResult = m_CharacterController.m_oOptionMagnetBoundObject.GetComponent<BoxCollider>().center;
                Vector3 fResultSize = m_CharacterController.m_oOptionMagnetBoundObject.GetComponent<BoxCollider>().size;

                fResultSize += fResultSize * (fTemp / 100.0f);
                fResult.x += fResult.x * (fTemp / 100.0f);

                fResult += fResult * (fTemp / 100.0f);

                m_CharacterController.m_oOptionMagnetBoundObject.GetComponent<BoxCollider>().size = fResultSize;
            }
            else
            {
                m_CharacterController.m_oOptionMagnetBoundObject.SetActive(false);
            }

            // The fast up/down object follows the new bird's offsets.
            CheckFastUpDown();

            m_oEffectCollide.SetActive(false);

            // Stamps m_fChickValue with the switch time and sets m_bChickValue in the controller.
            m_CharacterController.m_bChickValue = true;
            m_CharacterController.m_fChickValue = GlobalGameData.GetInstance().fSystemTime;
        }
        else
        {
            // Copy path: the model hidden by the death handling is shown again, and
            // m_sRelayBirdSID becomes "1", so any later switch uses m_oRelayBird2.
            m_CharacterController.AniObject.SetActive(true);
            m_sRelayBirdSID = ((int)1).ToString();
            if (m_stCharacterInfo.m_stIngameOffset.m_nStartDash > 0.0f)
            {
                GlobalGameData.GetInstance().m_bStartDash = true;
                GlobalGameData.GetInstance().m_fStartDashAccum = 0.0f;
                SetSpeedItem(null);
            }

            if ((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nStartRandomItem > 0.0f)
            {
                int temp = UnityEngine.Random.Range(1, 120);
                if (temp >= 0 && temp < 20)
                {
                    SetGrowItem(null);
                }
                else if (temp >= 20 && temp < 40)
                {
                    SetLessItem(null);
                }
                else if (temp >= 40 && temp < 60)
                {
                    SetSpeedItem(null);
                }
                else if (temp >= 60 && temp < 80)
                {
                    SetMagnetItem(null);
                }
                else if (temp >= 80 && temp < 100)
                {
                    SetStoneItem(null);
                }
                else if (temp >= 100 && temp <= 120)
                {
                    SetBalloonItem(null);
                }
            }

            if ((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fAddMagnetPerArea > 0.0f)
            {
                m_CharacterController.m_oOptionMagnetBoundObject.SetActive(true);
                float fTemp = (float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fAddMagnetPerArea;
                Vector3 fResult = m_CharacterController.m_oOptionMagnetBoundObject.GetComponent<BoxCollider>().center;
                Vector3 fResultSize = m_CharacterController.m_oOptionMagnetBoundObject.GetComponent<BoxCollider>().size;

                fResultSize += fResultSize * (fTemp / 100.0f);
                fResult.x += fResult.x * (fTemp / 100.0f);

                fResult += fResult * (fTemp / 100.0f);

                m_CharacterController.m_oOptionMagnetBoundObject.GetComponent<BoxCollider>().size = fResultSize;
            }
            else
            {
                m_CharacterController.m_oOptionMagnetBoundObject.SetActive(false);
            }

            CheckFastUpDown();

            m_oEffectCollide.SetActive(false);

            m_CharacterController.m_bChickValue = true;
            m_CharacterController.m_fChickValue = GlobalGameData.GetInstance().fSystemTime;
        }

        // Cleared here after the death handlers set it, which ends the bird change.
        GlobalGameData.GetInstance().bChangeBird = false;

        GetInstance().m_CharacterController.m_bScoreUpdate = false;
        SetAlphaTime(0.0f);
    }

    /// <summary>
    /// Same tooltip rule as AddChick: the tooltip closes on a matching code other than "1".
    /// </summary>
    public void CheckToolTip(string sIndex)
    {
        if (sIndex == GetInstance().m_sToolTipIndex && sIndex != (1).ToString()) UIIngame.GetInstance().CloseBabyToolTip();
    }

    /// <summary>
    /// Fires the one-shot start options of both equipped pets (grow, feathers, cage open, random
    /// item, long alpha, shrink, coin and point bonuses). It is skipped in the tutorial. The pet
    /// info must exist for any pet SID other than "0" or "-1".
    /// </summary>
    public void StartBabyOption()
    {
        if (GlobalGameData.GetInstance().bTutorial) return;
        int result = 0;
        // 1번 아이
        string result2 = GetInstance().m_stCharacterInfo.m_sPet1;
        if (result2 != (0).ToString() && result2 != (-1).ToString())
        {
            CBirdListInfoData birdinfo = GlobalGameData.GetInstance().GetPetInfoBYSID(result2.ToString());

            // Slots 0 to 2 of pet 1. The checks run in a fixed order, so a pet with both grow and
            // shrink ends shrunk, because SetLessItem comes later.
            for (int i = 0; i < 3; i++)
            {
                result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1006.ToString(), i);
                if (result > 0)
                {
                    SetGrowItem(null);
                }
                result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1007.ToString(), i);
                if (result > 0)
                {
                    float addfeather = (float)cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, 1007.ToString(), i);

                    FeatherCount += addfeather;
                    if (addfeather > 0)
                    {
                    PlayAddFeatherEffect(addfeather);
                    UIIngame.GetInstance().StartMoveFeather(null, FeatherCount);
                    }
                }
                result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_CageOpen).ToString(), i);
                if (result > 0)
                {
                    OpenCage();
                }
                // Random item, with the same bands as GoldenBird in AddChick.
                result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_GoldenBird).ToString(), i);
                if (result > 0)
                {
                    int temp = UnityEngine.Random.Range(1, 120);
                    if (temp >= 0 && temp < 20)
                    {
                        SetGrowItem(null);
                    }
                    else if (temp >= 20 && temp < 40)
                    {
                        SetLessItem(null);
                    }
                    else if (temp >= 40 && temp < 60)
                    {
                        SetSpeedItem(null);
                    }
                    else if (temp >= 60 && temp < 80)
                    {
                        SetMagnetItem(null);
                    }
                    else if (temp >= 80 && temp < 100)
                    {
                        SetStoneItem(null);
                    }
                    else if (temp >= 100 && temp <= 120)
                    {
                        SetBalloonItem(null);
                    }
                }
                // LongAlpha sets m_bAlphaType, then starts alpha for the returned time plus the
                // m_fAddAlphaTime bonus.
                result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_LongAlpha).ToString(), i);
                if (result > 0)
                {
                    m_bAlphaType = true;
                    float alphatime = (float)cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_LongAlpha).ToString(), i);
                    SetAlphaTime(alphatime);
                }
                result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_SlowRandomItem).ToString(), i);
                if (result > 0)
                {
                    SetLessItem(null);
                }
                result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_PlusTouchCoin).ToString(), i);
                if (result > 0)
                {
                    float addcoin = (float)cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_PlusTouchCoin).ToString(), i);
                    // PlusTouchCoin is a percentage of CoinScore at the time of this call: 10
                    // percent of 200 gives 20.
                    addcoin = (int)CoinScore * (addcoin / 100.0f);
                    AddCoin((int)addcoin);
                }
                result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_PullMagnetItem).ToString(), i);
                if (result > 0)
                {
                    SetMagnetItem(null);
                }
                result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_SpeedItem).ToString(), i);
                if (result > 0)
                {
                    SetSpeedItem(null);
                }
                result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_AddCoin).ToString(), i);
                if (result > 0)
                {
                    float addcoin = (float)cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_AddCoin).ToString(), i);
                    AddCoin((int)addcoin);
                }

                // Points are given only when the returned value cuts to an int above 0.
                int addscore = 0;
                result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_PlusSafePoint).ToString(), i);
                if (result > 0)
                {
                    addscore = (int)(float)cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_PlusSafePoint).ToString(), i);
                }

                if (addscore > 0)
                {
                    PlayAddScoreEffect(addscore);
                    AddScore(addscore);
                }
            }
        }
        // Pet 2 goes through the same checks. Its PlusSafePoint and PlusTouchCoin add the amount
        // without the bonus effect animation.
        result2 = GetInstance().m_stCharacterInfo.m_sPet2;
        if (result2 != (0).ToString() && result2 != (-1).ToString())
        {
            CBirdListInfoData birdinfo = GlobalGameData.GetInstance().GetPetInfoBYSID(result2.ToString());

            for (int i = 0; i < 3; i++)
            {
                result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1006.ToString(), i);
                if (result > 0)
                {
                    SetGrowItem(null);
                }
                result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, 1007.ToString(), i);
                if (result > 0)
                {
                    float addfeather = (float)cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, 1007.ToString(), i);
                    FeatherCount += addfeather;
                    
                    if (addfeather > 0)
                    {
                        PlayAddFeatherEffect(addfeather);
                        UIIngame.GetInstance().StartMoveFeather(null, FeatherCount);
                    }
                }
                result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_CageOpen).ToString(), i);
                if (result > 0)
                {
                    OpenCage();
                }
                result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_GoldenBird).ToString(), i);
                if (result > 0)
                {
                    int temp = UnityEngine.Random.Range(1, 120);
                    if (temp >= 0 && temp < 20)
                    {
                        SetGrowItem(null);
                    }
                    else if (temp >= 20 && temp < 40)
                    {
                        SetLessItem(null);
                    }
                    else if (temp >= 40 && temp < 60)
                    {
                        SetSpeedItem(null);
                    }
                    else if (temp >= 60 && temp < 80)
                    {
                        SetMagnetItem(null);
                    }
                    else if (temp >= 80 && temp < 100)
                    {
                        SetStoneItem(null);
                    }
                    else if (temp >= 100 && temp <= 120)
                    {
                        SetBalloonItem(null);
                    }
                }
                result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_LongAlpha).ToString(), i);
                if (result > 0)
                {
                    m_bAlphaType = true;
                    float alphatime = (float)cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_LongAlpha).ToString(), i);
                    SetAlphaTime(alphatime);
                }
                result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_SlowRandomItem).ToString(), i);
                if (result > 0)
                {
                    SetLessItem(null);
                }

                result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_PlusTouchCoin).ToString(), i);
                if (result > 0)
                {
                    float addcoin = (float)cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_PlusTouchCoin).ToString(), i);
                    addcoin = (int)CoinScore * (addcoin / 100.0f);
                    AddCoin((int)addcoin);
                }

                result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_PullMagnetItem).ToString(), i);
                if (result > 0)
                {
                    SetMagnetItem(null);
                }
                result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_SpeedItem).ToString(), i);
                if (result > 0)
                {
                    SetSpeedItem(null);
                }

                result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_AddCoin).ToString(), i);
                if (result > 0)
                {
                    float addcoin = (float)cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_AddCoin).ToString(), i);
                    AddCoin((int)addcoin);
                }

                int addscore = 0;
                result = cOptionCheck.GetInstance().IsExistOption(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_PlusSafePoint).ToString(), i);
                if (result > 0)
                {
                    addscore = (int)(float)cOptionCheck.GetInstance().BirdOptionCheckIngameing(birdinfo.br_sid, ((int)OptionUtil.OptionID.eOptionID_PlusSafePoint).ToString(), i);
                }

                if (addscore > 0)
                {
                    AddScore(addscore);
                }
            }
        }
    }

    /// <summary>
    /// Tutorial setup: two code-1 babies join the chain through AddChick, then a third one is left
    /// free ahead of the bird.
    /// </summary>
    public void SetTutorialFeverBaby()
    {
        for (int i = 0; i < 2; ++i)
        {
            GetInstance().AutoAddChick(1, true);
        }

        AutoFeverBaby();
    }

    /// <summary>
    /// Makes one code-1 baby in the free state and keeps it in m_FeverTempObj. It is placed at x =
    /// -140, with the bird controller's y and z.
    /// </summary>
    public void AutoFeverBaby()
    {
        Vector3 pos = m_CharacterController.vPos;
        m_FeverTempObj = AutoAddChick(1, false);

        pos.x = -140.0f;
        m_FeverTempObj.transform.localPosition = pos;   
    }

    /// <summary>
    /// Spawns Baby_&lt;index&gt;, or Baby_1 if that prefab is missing, in the cage state, then
    /// moves it to the panel at (293, 193) with scale 75 and its collider enabled. With badd it
    /// joins the chain through AddChick; otherwise it is left free. It returns the instance.
    /// </summary>
    public GameObject AutoAddChick(int index, bool badd)
    {
        GameObject oChick = null;
        GameObject objects = null;

        string resourcePath = string.Empty;
        string objectname = string.Empty;

        if (oChick == null)
        {
            objectname = "Baby_" + index;
            resourcePath = "Bird/Baby/Baby_" + index;

            oChick = Resources.Load(resourcePath) as GameObject;

            // Only the fallback path changes BabyIndex, which it sets to 1.
            if (oChick == null)
            {
                BabyIndex = 1;
                objectname = "Baby_" + 1;
                resourcePath = "Bird/Baby/Baby_" + (1);

                oChick = Resources.Load(resourcePath) as GameObject;
            }
        }

        objects = GameObject.Instantiate(oChick) as GameObject;
        objects.name = objectname;

        GameObject oBG = GameObject.Find("GameLayer");
        objects.transform.parent = m_oBirdHouse.transform;
        objects.transform.FindChild("BabyWear_Effect").gameObject.SetActive(false);

        Vector3 Pos = oChick.transform.localPosition;
        Pos.x = 0;
        Pos.y = -6f;
        objects.transform.localScale = new Vector3(100, 100, 100);
        objects.transform.localPosition = Pos;

        cChickController cclist = objects.GetComponent("cChickController") as cChickController;
        cclist.vBirdPos = m_CharacterController.vPos;
        cclist.eChick = eChickState.eChickState_Cage;

        foreach (Transform child in oBG.gameObject.GetComponentsInChildren<Transform>())
        {
            if (child.name == "Panel")
            {
                objects.transform.parent = child.transform;
                break;
            }
        }

        Pos = oChick.transform.localPosition;


        Pos.x = 293;
        Pos.y = 193;
        objects.transform.localScale = new Vector3(75, 75, 75);
        objects.transform.localPosition = Pos;
        objects.GetComponent<cChickController>().vPos = Pos;
        objects.GetComponent<cChickController>().eChick = eChickState.eChickState_Open;
        objects.layer = 21;

        // The collider must be enabled here, because AddChick returns early for a disabled one.
        Collider boxCollider = objects.collider;
        boxCollider.enabled = true;

        if (badd == true)
        {
            AddChick(objects, false);
        }
        else
        {
            objects.GetComponent<cChickController>().eChick = eChickState.eChickState_Free;
        }

        return objects;
    }

    /// <summary>
    /// The fast up/down object is shown while the m_nFastUpAndDown offset is positive and hidden
    /// otherwise. m_FastUpDown must have been found in Initialize.
    /// </summary>
    public void CheckFastUpDown()
    {
        float val = (float)m_stCharacterInfo.m_stIngameOffset.m_nFastUpAndDown;
        if (val > 0)
        {
            m_FastUpDown.SetActive(true);
        }
        else
        {
            m_FastUpDown.SetActive(false);
        }
    }

    /// <summary>
    /// Collision bonuses applied by DeleteChick outside fever: grow with m_bColliedGrow set, extra
    /// feathers, flat points and a speed run, each only while its offset is positive.
    /// </summary>
    public void CheckColliedOption()
    {
        if ((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nCollideToGrow > 0)
        {
            m_stCharacterInfo.m_bColliedGrow = true;
            SetGrowItem(null);
        }

        if ((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nColliedToAddFeather > 0)
        {
            FeatherCount += (float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nColliedToAddFeather;
            PlayAddFeatherEffect((float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nColliedToAddFeather);
            UIIngame.GetInstance().EndMoveFeather(null, FeatherCount);
        }

        if ((float)m_stCharacterInfo.m_stIngameOffset.m_nCollideAddPoint > 0)
        {
            GetInstance().AddScore((int)(float)GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nCollideAddPoint);
        }
        if ((float)m_stCharacterInfo.m_stIngameOffset.m_nCollideSpeed > 0)
        {
            GetInstance().SetSpeedItem(null);
        }
    }

    /// <summary>
    /// Shows the evade effect and starts its animation. AddChick uses it when m_nDevilAndClearPass
    /// blocks a chain clear.
    /// </summary>
    public void PlayEvadeEffect()
    {
        m_oEffectEvade.SetActive(true);
        m_oEffectEvade.GetComponent<cEvadeController>().StartAnimation();
    }

    /// <summary>
    /// Shows the bonus score through the UI, not through a scene effect.
    /// </summary>
    public void PlayAddPointEffect(int addpoint)
    {
        UIIngame.GetInstance().PlayBonusScore(addpoint);
    }

    /// <summary>
    /// Shows the scene score bonus effect with the amount. The int and float overloads pass their
    /// value to the same animation.
    /// </summary>
    public void PlayAddScoreEffect(int addpoint)
    {
        m_oEffectAddPoint.SetActive(true);
        m_oEffectAddPoint.GetComponent<cEffectAddController>().StartAnimation("ScoreBonusEffect", addpoint);
        
    }

    public void PlayAddScoreEffect(float addpoint)
    {
        m_oEffectAddPoint.SetActive(true);
        m_oEffectAddPoint.GetComponent<cEffectAddController>().StartAnimation("ScoreBonusEffect", addpoint);
        
    }

    /// <summary>
    /// Coin bonus effect with the amount, in int and float forms.
    /// </summary>
    public void PlayAddCoinEffect(int addpoint)
    {
        m_oEffectAddCoin.SetActive(true);
        m_oEffectAddCoin.GetComponent<cEffectAddController>().StartAnimation("CoinBonusEffect", addpoint);
    }

    public void PlayAddCoinEffect(float addpoint)
    {
        m_oEffectAddCoin.SetActive(true);
        m_oEffectAddCoin.GetComponent<cEffectAddController>().StartAnimation("CoinBonusEffect", addpoint);
    }
    /// <summary>
    /// Feather bonus effect with the amount, in int and float forms.
    /// </summary>
    public void PlayAddFeatherEffect(int addpoint)
    {
        m_oEffectAddFeather.SetActive(true);
        m_oEffectAddFeather.GetComponent<cEffectAddController>().StartAnimation("FeatherBonusEffect", addpoint);
    }
    public void PlayAddFeatherEffect(float addpoint)
    {
        m_oEffectAddFeather.SetActive(true);
        m_oEffectAddFeather.GetComponent<cEffectAddController>().StartAnimation("FeatherBonusEffect", addpoint);
    }
}
