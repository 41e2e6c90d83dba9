/*
 * Drives the player bird in a side-scrolling flight game: it reads mouse button 0 or the space key
 * each frame, turns press, hold and release into a vertical speed term, and writes the resulting
 * local position to the transform and to GlobalGameData. Update dispatches on GlobalGameData's
 * IngameState, running flight and item-timer expiry while playing and PlayIntro for the intro and
 * mission phases; LateUpdate switches night stages into the mission phase. OnTriggerEnter hands
 * collected pickups to the Character singleton, and the scale and alpha helpers animate
 * half-second ramps through timers they share with Update.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Attach to the bird object. GlobalGameData, Character, SceneManager and UIIngame are reached as
/// singletons through GetInstance, and all timing here uses GlobalGameData's fSystemTime and
/// fDeltaTime rather than Unity's Time class.
/// </summary>
public class cCharacterController : MonoBehaviour
{
    /// <summary>
    /// Starts true. While it is set and no input is held, Update and the mission branch of
    /// PlayIntro return early, so the bird hangs in place until the first press or until 2 seconds
    /// of accumulated delta time have passed.
    /// </summary>
    bool m_bFirstTouch = true;

    /// <summary>
    /// Must be assigned in the scene, because every animation helper reads its SmoothMoves
    /// BoneAnimation component from this object, and Start can already call PlayAnimation.
    /// </summary>
    public GameObject AniObject = null;
    GameObject m_Camera;
    /// <summary>
    /// Working copy of the local position. Flight code edits it and then copies it to the
    /// transform, so a direct write to transform.localPosition is overwritten on the next playing
    /// frame unless it goes through vPos.
    /// </summary>
    Vector3 m_vPos;
    /// <summary>
    /// Per-second growth of nAddValue while the input is released; stone and balloon expiry in
    /// Update put it back to 6.
    /// </summary>
    public float nGravity = 6f;
    /// <summary>
    /// Vertical speed term where positive values move the bird down: each playing frame subtracts
    /// 250 * nAddValue / 4.5 * delta from y, so 4.5 means 250 units per second downward and -5.3
    /// about 294 units per second upward.
    /// </summary>
    public float nAddValue = 2.4f;
    /// <summary>
    /// Ceiling for the fall term under gravity; at 7 the fastest steady fall is 250 * 7 / 4.5,
    /// about 389 units per second. Balloon expiry restores it to 7.
    /// </summary>
    public float nMaxValue = 7f;
    
    /// <summary>
    /// Gate for pushing the bird position to the first chick. It starts true, so the first playing
    /// frame pushes at once; afterwards it re-arms 0.2 seconds after the last push.
    /// </summary>
    public bool m_bChickValue = true;
    /// <summary>
    /// Direction of the AlphaBlending ping-pong: true fades from opaque toward 0.15, false fades
    /// back up to 1.
    /// </summary>
    bool m_bDir = true;

    GameObject m_oBgAni;
    /// <summary>
    /// Name of the last animation that passed the gates in PlayAnimation or PlayAnimationQueued; it
    /// records the request, not whether the clip actually started.
    /// </summary>
    string m_sCurAnimation = string.Empty;

    GameLayer m_GameLayer;

    /// <summary>
    /// Phase of PlayIntro. LateUpdate sets it to the mission result states, and OnTriggerEnter
    /// checks it to turn contacts into night success or fail flags instead of pickups.
    /// </summary>
    eIntroState m_eIntroState;

    /// <summary>
    /// Seconds accumulated while waiting without input before the first touch; reaching 2.0 ends
    /// the wait.
    /// </summary>
    float m_fFirstTouch;

    float fAddValue;

    /// <summary>
    /// Endpoints of the linear intro slide and the seconds elapsed along it; PlayIntro rewrites all
    /// three at each phase change.
    /// </summary>
    Vector3 m_vStartPos;
    Vector3 m_vDestPos;
    float m_fStartTime;

    /// <summary>
    /// Set on release together with the release time. The next press within 0.1 seconds counts as a
    /// rapid re-tap and subtracts an extra 2 from nAddValue instead of playing the flap animation.
    /// </summary>
    bool m_bReClicked = false;
    float m_fReClickTime = 0f;

    /// <summary>
    /// True from the first frame of a press until the frame the release is seen; it separates the
    /// first press frame from held frames and from the first released frame.
    /// </summary>
    bool m_bClicked = false;

    /// <summary>
    /// Public collision flag. When other code sets it with m_fCollided as the time, Update clears
    /// both and hides the collide effect once 1.7 seconds of system time have passed.
    /// </summary>
    public bool m_bCollided = false;

    public float m_fCollided = 0f;

    /// <summary>
    /// System time at the start of the current press, used on release to measure how long the input
    /// was held.
    /// </summary>
    float m_fClickTime = 0f;

    /// <summary>
    /// Floor hover state: entered when the bird reaches y -220 while released, left on the next
    /// press. m_bAutoDir and m_fAutoFlyMode flip the hover direction every 0.5 seconds.
    /// </summary>
    bool m_bAutoFlyMode = false;
    bool m_bAutoDir = false;
    float m_fAutoFlyMode = 0f;

    /// <summary>
    /// System time of the last push of the bird position to the first chick.
    /// </summary>
    public float m_fChickValue = 0;

    int m_iSendCount = 0;

    /// <summary>
    /// Seconds into the current half-second alpha ramp; reset to 0 at each direction change and by
    /// ResetAlpha.
    /// </summary>
    float m_fAlpha = 0f;

    /// <summary>
    /// Timer shared by GrowEffect, ResetGrow and ResetLess. Each adds delta time to it and zeroes
    /// it when its half-second ramp completes, and a grow pickup zeroes it to restart the grow-in
    /// ramp.
    /// </summary>
    public float m_fScaleAccumTime = 0f;
    /// <summary>
    /// Enables GrowEffect and LessEffect. Grow, less and pot pickups set it, and each ramp clears
    /// it on completion so the effect runs once per pickup.
    /// </summary>
    public bool m_bScaleing = true;
    /// <summary>
    /// Timer for the LessEffect shrink ramp, zeroed on less and pot pickups.
    /// </summary>
    float m_fLessAccumTime = 0f;

    bool m_bScaleDir = false;

    /// <summary>
    /// Found by name in Start; its box collider is copied into Character and the object is then
    /// hidden. Magnet expiry in Update calls SetActive on it, so it has to exist whenever a magnet
    /// can be active.
    /// </summary>
    public GameObject m_oMagnetBoundObject = null;
    /// <summary>
    /// Optional extra magnet box, enabled and enlarged in Start only when the character's magnet
    /// area bonus is positive.
    /// </summary>
    public GameObject m_oOptionMagnetBoundObject = null;

    /// <summary>
    /// Item change helper, found and hidden in Start on the ingame scene. A Change pickup activates
    /// it and gives it the prefab path that pickups are converted into.
    /// </summary>
    public GameObject m_oChangeBoundObject = null;

    float m_fSpeed;

    UnityEngine.Color m_old;

    float m_fDelayTime;

    /// <summary>
    /// Score UI throttle: the flag stays true until more than 0.3 seconds pass, then goes false,
    /// and the following frame refreshes score and distance and sets it again, so the UI refreshes
    /// roughly every 0.3 seconds plus one frame.
    /// </summary>
    float m_fScoreUpdate;
    public bool m_bScoreUpdate;

    /// <summary>
    /// One-shot guard shared by the Spawn and Result states. Whichever state sees it false first
    /// plays its animation and sets it; Start clears it and it is public, so the Result animation
    /// plays only if the flag is false on entry.
    /// </summary>
    public bool m_bSpawn;

    /// <summary>
    /// Reads and writes the working position directly, so a new value becomes the base for the next
    /// frame's movement instead of being overwritten.
    /// </summary>
    public Vector3 vPos
    {
        get { return m_vPos; }
        set { m_vPos = value; }
    }

    // Use this for initialization
    void Start()
    {
        // Seeds the chick push timer so the 0.2 second cadence is measured from scene start.
        m_fChickValue = (float)GlobalGameData.GetInstance().fSystemTime;
        
        // The working position starts from where the bird was placed in the scene.
        m_vPos = this.transform.localPosition;

        // The magnet box serves as a measurement source: its collider center and size go to
        // Character, SetAddMagnetArea is called once they are in place, and the object is hidden
        // again.
        m_oMagnetBoundObject = GameObject.Find("MagnetBound");
        if (m_oMagnetBoundObject != null)
        {
            Character.GetInstance().m_BirdCenter = m_oMagnetBoundObject.GetComponent<BoxCollider>().center;
            Character.GetInstance().m_BirdSize = m_oMagnetBoundObject.GetComponent<BoxCollider>().size;
            Character.GetInstance().SetAddMagnetArea();

            m_oMagnetBoundObject.SetActive(false);
        }

        m_oOptionMagnetBoundObject = GameObject.Find("OptionMagnetBound");
        if (m_oOptionMagnetBoundObject != null)
        {
            // A positive percentage enlarges the optional box; for example 25 turns a size of
            // (100, 80, 1) into (125, 100, 1.25).
            if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fAddMagnetPerArea > 0.0f)
            {
                m_oOptionMagnetBoundObject.SetActive(true);

                float fPer = (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fAddMagnetPerArea;
                Vector3 vCenter = m_oOptionMagnetBoundObject.GetComponent<BoxCollider>().center;
                Vector3 vSize = m_oOptionMagnetBoundObject.GetComponent<BoxCollider>().size;
                vSize += vSize * (fPer / 100.0f);
                vCenter.x += vCenter.x * (fPer / 100.0f);
                vCenter += vCenter * (fPer / 100.0f);
                // Only the scaled size is written back to the collider.
                m_oOptionMagnetBoundObject.GetComponent<BoxCollider>().size = vSize;
            }
            else
            {
                // With no bonus the optional box stays hidden.
                m_oOptionMagnetBoundObject.SetActive(false);
            }
        }

        // Collider shrink, the change-bound lookup and the initial fly animation are done only on
        // the ingame scene.
        if (SceneManager.GetInstance().GetCurScene() == "Scene_Ingame")
        {
            // Subtracts a percentage of the stored base box from the current collider size; for
            // example 10 with a base of (60, 40, 10) removes (6, 4, 1).
            if ((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fDecreaseCollidePerArea > 0.0f)
            {
                Character.GetInstance().m_oCharacter.GetComponent<BoxCollider>().size -=
                                            Character.GetInstance().m_vBaseCollideBox * ((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fDecreaseCollidePerArea / 100.0f);
            }

            // The change helper stays hidden until a Change pickup activates it in OnTriggerEnter.
            m_oChangeBoundObject = GameObject.Find("ItemChangeBound");
            if (m_oChangeBoundObject != null)
            {
                m_oChangeBoundObject.SetActive(false);
            }

            // The fly animation starts here unless either of the two start item flags is set.
            if (!Character.GetInstance().m_stCharacterInfo.m_bItem10000 &&
            !Character.GetInstance().m_stCharacterInfo.m_bItem20000 &&
            SceneManager.GetInstance().GetCurScene() == "Scene_Ingame")
            {
                PlayAnimation("Bird_fly");
            }
        }

        // Copies the layer-5 speed once at start.
        m_fSpeed = (float)GlobalGameData.GetInstance().m_fLayer5Speed;

        // Starts the score throttle in its waiting half, so the first UI refresh comes a little
        // over 0.3 seconds after Start.
        m_bScoreUpdate = true;
        m_fScoreUpdate = (float)GlobalGameData.GetInstance().fSystemTime;

        // On day stages the level count comes from the number of level entries in the first
        // layer-5 stage, so that list needs at least one stage.
        if (!GlobalGameData.GetInstance().bNight)
        {
            GlobalGameData.GetInstance().m_iCurrStageLevelCount = (ObscuredInt)GlobalGameData.GetInstance().m_LayerLevel5Data.m_LevelStageXmlList[0].m_LevelXmlList.Count;
        }

        m_bSpawn = false;
    }

    /// <summary>
    /// Runs after every Update of the frame and turns a pending night mission check into the
    /// mission phase.
    /// </summary>
    void LateUpdate()
    {
        // Clearing bMissionCheck first makes this a one-shot per request from other code.
        if (GlobalGameData.GetInstance().bNight && GlobalGameData.GetInstance().bMissionCheck)
        {
            GlobalGameData.GetInstance().bMissionCheck = false;
            // Success moves the intro state to MissionComplete, sets bMissionChangeStage and
            // refreshes the score and distance UI. Because IngameState becomes Mission, the
            // following frames run through PlayIntro.
            if (GlobalGameData.GetInstance().bMissionComplete)
            {
                m_eIntroState = eIntroState.eIntroState_MissionComplete;

                GlobalGameData.GetInstance().IngameState = eIngameState.eIngameState_Mission;

                GlobalGameData.GetInstance().bMissionChangeStage = true;

                UIIngame.GetInstance().UpdateScore();
                UIIngame.GetInstance().UpdateDistanceGage();
            }
            else
            {
                // Failure moves the intro state to MissionFail and shows the failure UI; flight
                // continues in PlayIntro as for success.
                m_eIntroState = eIntroState.eIntroState_MissionFail;

                GlobalGameData.GetInstance().IngameState = eIngameState.eIngameState_Mission;

                UIIngame.GetInstance().SetMissionFail();
            }
            
            // The recorded time starts the 5 second countdown in PlayIntro after which bGameOver
            // is set.
            m_bStartMission = true;
            m_fStartMission = (float)GlobalGameData.GetInstance().fSystemTime;
        }
    }

    bool m_bStartDash = false;
    float m_fStartDash = 0.0f;

    bool m_bLogStart = false;

    int count = 0;
    bool m_bFlapAni = false;
    float m_fFlapAni = 0.0f;

    bool m_bStartMission = false;
    float m_fStartMission = 0.0f;

    // Update is called once per frame
    void Update()
    {
        // 일시정지일 때는 업데이트 돌리지 않기!!!
        if (GlobalGameData.GetInstance().GamePause)
            return;

#region New GUI
        // Nothing moves while the result screen is open, including the collide-effect timer below.
        if (GlobalGameData.GetInstance().bOpenResult)
        {
            return;
        }
#endregion New GUI 

        // Hides the collide effect 1.7 seconds after m_fCollided; this runs in every ingame state,
        // before the state switch.
        if (m_bCollided && ((float)GlobalGameData.GetInstance().fSystemTime - m_fCollided) >= 1.7)
        {
            m_bCollided = false;

            m_fCollided = 0f;

            Character.GetInstance().m_oEffectCollide.SetActive(false);
        }

        switch (GlobalGameData.GetInstance().IngameState)
        {
            case eIngameState.eIngameState_Playing:
                {
                    // Ends the flap window 0.56 seconds after a flap started; while the window is
                    // open PlayAnimation refuses Bird_fly so the flap clip is not cut short.
                    if(m_bFlapAni && ((float)GlobalGameData.GetInstance().fSystemTime - m_fFlapAni) >= 0.56f)
                    {
                        m_bFlapAni = false;
                        m_fFlapAni = 0f;
                    }

                    // Throttled refresh of the score and distance UI, done only on the ingame
                    // scene.
                    if (!m_bScoreUpdate)
                    {
                        if (SceneManager.GetInstance().GetCurScene() == "Scene_Ingame")
                        {
                            UIIngame.GetInstance().UpdateScore();
                            UIIngame.GetInstance().UpdateDistanceGage();
                        }

                        m_bScoreUpdate = true;
                        m_fScoreUpdate = (float)GlobalGameData.GetInstance().fSystemTime;
                    }
                    else
                    {
                        if((float)GlobalGameData.GetInstance().fSystemTime - m_fScoreUpdate > 0.3f)
                        {
                            m_bScoreUpdate = false;
                        }
                    }

                    // Pressed branch. The first press ends the first-touch wait; game over or an
                    // open relay popup then abandons the rest of the frame, which skips movement
                    // and every item timer.
                    if (Input.GetMouseButton(0) || Input.GetKey(KeyCode.Space))
                    {
                        if(m_bFirstTouch)
                        {
                            m_bFirstTouch = false;
                            m_fFirstTouch = 0f;
                            
                        }

                        if (GlobalGameData.GetInstance().bGameOver == true)
                            return;
                        if (UIIngame.GetInstance().m_bOpenRelay)
                        {
                            return;
                        }

                        // Held frames: the upward term grows by 6 per second and is capped at
                        // -4.5. For example, starting from -6 after the press, the first held
                        // frame already clamps to -4.5 and queues underfly. The count of held
                        // frames feeds the catch-up on release.
                        if (m_bClicked)
                        {
                            nAddValue += (float)GlobalGameData.GetInstance().fDeltaTime * -6.0f;

                            if (nAddValue < -4.5f)
                            {
                                nAddValue = -4.5f;
                                PlayAnimationQueued("Bird_underfly");
                            }

                            ++m_iClickedUpdateCount;
                        }
                        else
                        {
                            // First frame of a press. A press within 0.1 seconds of the previous
                            // release subtracts an extra 2 and cross-fades to underfly; a slower
                            // re-press plays the flap and opens the 0.56 second flap window. Both
                            // consume the re-tap record.
                            if (m_bReClicked)
                            {
                                if ((float)GlobalGameData.GetInstance().fSystemTime - m_fReClickTime <= 0.1f)
                                {
                                    nAddValue -= 2.0f;

                                    PlayAnimationQueued("Bird_underfly");                                    
                                }
                                else
                                {
                                    PlayAnimation("Bird_flap");

                                    m_bFlapAni = true;
                                    m_fFlapAni = (float)GlobalGameData.GetInstance().fSystemTime;
                                }
                                
                                m_bReClicked = false;
                                m_fReClickTime = 0.0f;
                            }

                            // Marks the press, resets the held-frame count and leaves hover mode,
                            // so any press ends floor hovering.
                            m_bClicked = true;

                            m_vOldPos = m_vPos;

                            m_iClickedUpdateCount = 0;

                            m_bLogStart = true;

                            m_bAutoFlyMode = false;

                            // Each press adds -5.3; a positive result becomes -1 and anything
                            // below -6 becomes -6. For example, falling at 3 gives -2.3; falling
                            // at 6 gives 0.7, replaced by -1; already rising at -2 gives -7.3,
                            // clamped to -6.
                            nAddValue += -5.3f;

                            if (nAddValue > 0.0f)
                            {
                                nAddValue = -1f;
                            }
                            
                            if (nAddValue < -6f)
                            {
                                nAddValue = -6f;
                            }

                            // The press time is what the release measures the hold against.
                            m_fClickTime = (float)GlobalGameData.GetInstance().fSystemTime;
                        }
                    }
                    else
                    {
                        // Released branch. Until the first press or 2 seconds of waiting, the
                        // frame returns here, so the bird stays still and no item timer advances.
                        if(m_bFirstTouch)
                        {
                            m_fFirstTouch += (float)GlobalGameData.GetInstance().fDeltaTime;
                            if(m_fFirstTouch >= 2.0f)
                            {
                                m_fFirstTouch = 0f;
                                m_bFirstTouch = false;
                            }
                            else
                            {
                                return;
                            }
                        }
                        
                        // First frame after a release: records it for the re-tap check and shapes
                        // the leftover upward speed.
                        if (m_bClicked)
                        {
                            m_bClicked = false;

                            m_bReClicked = true;
                            m_fReClickTime = (float)GlobalGameData.GetInstance().fSystemTime;

                            // Taps shorter than 0.2 seconds get a catch-up: the expected
                            // held-frame count is int(60 * held seconds), so a 0.1 second tap
                            // expects 6. If fewer held frames actually ran, the missing ones are
                            // applied at once below.
                            if ((float)GlobalGameData.GetInstance().fSystemTime - m_fClickTime < 0.2f)
                            {
                                // MODIFY : 터치를 재빨리 유지하는 시간동안 위치 변경을 조금더 시킴.
                                float fClickTime = (float)GlobalGameData.GetInstance().fSystemTime - m_fClickTime;

                                // 12(update count) * 유지시간(/0.2f) per log 폼을 계산한다.
                                int iFlapingLogCount = (int)(12.0f * fClickTime / 0.2f);

                                // 원하는 로그 폼과 같지 않다면
                                if (iFlapingLogCount > m_iClickedUpdateCount)
                                {
                                    // 누르고 있었던 시간에 해당하는 장소까지 위치를 변경해준다.
                                    nAddValue += (float)GlobalGameData.GetInstance().fDeltaTime * -6.0f
                                                * (iFlapingLogCount - m_iClickedUpdateCount);

                                    // The y shift uses the already adjusted nAddValue plus the
                                    // gravity share of the missing frames, on top of the normal
                                    // movement applied later in this frame.
                                    m_vPos.y -= nAddValue + (float)GlobalGameData.GetInstance().fDeltaTime * nGravity
                                                * (iFlapingLogCount - m_iClickedUpdateCount);
                                }

                                // Caps the leftover rise after a short tap at 250 * 2.3 / 4.5,
                                // about 128 units per second.
                                if (nAddValue < -2.3f)
                                {
                                    nAddValue = -2.3f;
                                }

                                // Switches back to fly only when no speed item is active, since
                                // speed keeps its own animation.
                                if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Speed) == 0)
                                {
                                    PlayAnimation("Bird_fly");
                                }
                            }
                            else
                            { 
                                // Longer holds keep at most -1.5, about 83 units per second of
                                // rise, so releasing after a long hold slows the climb sharply.
                                if (nAddValue < -1.5)
                                {
                                    nAddValue = -1.5f;
                                }

                                if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Speed) == 0)
                                {
                                    PlayAnimation("Bird_fly");
                                }
                            }

                            // Per-touch score and coin bonuses from the character's in-game
                            // offsets are paid once per release.
                            if ((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nTouchAddPoint > 0)
                            {
                                Character.GetInstance().AddScore((int)((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nTouchAddPoint));
                            }

                            if ((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nTouchAddCoin > 0)
                            {
                                Character.GetInstance().AddCoin((int)((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nTouchAddCoin));
                            }
                        }
                        else
                        {
                            // While released and not hovering, gravity raises the term by nGravity
                            // per second up to nMaxValue; at 6 per second a leftover -1.5 reaches
                            // 0 after 0.25 seconds and turns into a fall after that.
                            if (nAddValue < nMaxValue)
                            {
                                if (!m_bAutoFlyMode)
                                {
                                    nAddValue += (float)GlobalGameData.GetInstance().fDeltaTime * nGravity;
                                }
                                
                                PlayAnimation("Bird_fly");
                            }
                        }

                        // Reaching the floor at y -220 while released starts hover mode; later
                        // released frames call AutoFly instead of repeating this check.
                        if (!m_bAutoFlyMode)
                        {
                            if (m_vPos.y <= -220.0f)
                            {
                                m_bAutoFlyMode = true;
                                m_fAutoFlyMode = (float)GlobalGameData.GetInstance().fSystemTime;

                                PlayAnimationQueued("Bird_underfly");
                            }
                        }
                        else
                        {
                            AutoFly();
                        }
                    }

                    // Moves y by 250 * nAddValue / 4.5 units per second downward; at 60 frames per
                    // second and nAddValue 4.5 this is about 4.17 units per frame.
                    float fRotationValue = 250.0f * nAddValue / 4.5f;
                    m_vPos.y -= fRotationValue * (float)GlobalGameData.GetInstance().fDeltaTime;

                    // Clamps y to the band -220 to 200. Hitting the top also zeroes the term, so
                    // the next frames start from no vertical speed and gravity pulls the bird back
                    // down.
                    if (m_vPos.y < -220.0f)
                    {
                        m_vPos.y = -220.0f;

                        m_bLogStart = false;
                    }
                    else if (m_vPos.y > 200.0f)
                    {
                        PlayAnimationQueued("Bird_underfly");

                        m_vPos.y = 200.0f;
                        nAddValue = 0.0f;
                    }
                        // Both the transform and GlobalGameData receive the clamped position, so
                        // other code reads the same value this frame.
                        this.transform.localPosition = m_vPos;
                    GlobalGameData.GetInstance().vBirdPos = m_vPos;

                    // Every 0.2 seconds the position is handed to the first chick's controller,
                    // but only while at least one chick exists; the timer restarts either way.
                    if ((float)GlobalGameData.GetInstance().fSystemTime - m_fChickValue >= 0.2f && m_bChickValue == false)
                    {
                        m_bChickValue = true;
                    }

                    if (m_bChickValue)
                    {
                        if ((int)Character.GetInstance().ChickCount > 0)
                        {
                            Character.GetInstance().m_ChickData[0].m_ChickController.vBirdPos = m_vPos;
                        }

                        m_fChickValue = (float)GlobalGameData.GetInstance().fSystemTime;
                        m_bChickValue = false;
                    }

                    // A non-empty rocket string selects a rocket run; while it is set, none of the
                    // item expiry checks in the else branch run.
                    if (Character.GetInstance().m_stCharacterInfo.m_bRocketOn != string.Empty)
                    {
                        // The rocket ends after 20000 or 10000 units past m_fOffsetXpos. During
                        // fever the distance comes from fOldBirdAccumPos instead of fBirdAccumPos;
                        // any other string leaves the rocket running here.
                        if (Character.GetInstance().m_stCharacterInfo.m_bRocketOn == "20000")
                        {
                            if (GlobalGameData.GetInstance().bFever)
                            {
                                if ((float)GlobalGameData.GetInstance().fOldBirdAccumPos - (float)GlobalGameData.GetInstance().m_fOffsetXpos > 20000.0f)
                                {
                                    ResetRocket();
                                }

                            }
                            else if ((float)GlobalGameData.GetInstance().fBirdAccumPos - (float)GlobalGameData.GetInstance().m_fOffsetXpos > 20000.0f)
                            {
                                ResetRocket();
                            }
                        }
                        else if (Character.GetInstance().m_stCharacterInfo.m_bRocketOn == "10000")
                        {
                            if (GlobalGameData.GetInstance().bFever)
                            {
                                if ((float)GlobalGameData.GetInstance().fOldBirdAccumPos - (float)GlobalGameData.GetInstance().m_fOffsetXpos > 10000.0f)
                                {
                                    ResetRocket();
                                }

                            }
                            else if ((float)GlobalGameData.GetInstance().fBirdAccumPos - (float)GlobalGameData.GetInstance().m_fOffsetXpos > 10000.0f)
                            {
                                ResetRocket();
                            }
                        }
                    }
                    else
                    {
                        // Speed expiry follows the first matching source in this order: start
                        // dash, last dash, relay start, fever start speed, collision speed, then a
                        // normal speed item.
                        if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Speed) != 0)
                        {
                            // ADD : 시작시 대쉬 아이템 사용
                            if(GlobalGameData.GetInstance().m_bStartDash &&
                               (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nStartDash > 0.0f)
                            {
                                // Start dash ends once the accumulated value reaches the
                                // m_nStartDash offset; this method only reads and resets
                                // m_fStartDashAccum.
                                if(GlobalGameData.GetInstance().m_fStartDashAccum >= (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nStartDash)
                                {
                                    GlobalGameData.GetInstance().m_fStartDashAccum = 0.0f;
                                    GlobalGameData.GetInstance().m_bStartDash = false;

                                    Character.GetInstance().ResetSpeed();
                                }
                            }
                            else if(GlobalGameData.GetInstance().m_bLastDash)
                            {
                                // Last dash lasts m_nLastDash seconds from m_fSpeedStartTime. On
                                // expiry it resets speed, calls CheckRelay and ends the frame, so
                                // the grow, magnet and other timers wait until the next frame.
                                float fLastDash = (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nLastDash;
                                
                                if((float)GlobalGameData.GetInstance().fSystemTime >= (float)Character.GetInstance().m_fSpeedStartTime + fLastDash)
                                {
                                    GlobalGameData.GetInstance().m_bLastDash = false;

                                    Character.GetInstance().ResetSpeed();
                                    Character.GetInstance().CheckRelay();

                                    return;
                                }
                            }
                            else if(UIIngame.GetInstance().m_bRelayStart)
                            {
                                // A relay start keeps speed for 4 seconds.
                                if((float)GlobalGameData.GetInstance().fSystemTime - (float)Character.GetInstance().m_fSpeedStartTime > 4.0f)
                                {
                                    Character.GetInstance().ResetSpeed();
                                }
                            }
                            else if(GlobalGameData.GetInstance().bFever &&
                                    (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fFeverStartSpeed > 0.0f)
                            {
                                // With a fever start speed bonus, speed lasts that many seconds
                                // during fever.
                                if((float)GlobalGameData.GetInstance().fSystemTime - (float)Character.GetInstance().m_fSpeedStartTime >
                                   (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fFeverStartSpeed)
                                {
                                    Character.GetInstance().ResetSpeed();
                                }
                            }
                            else if (Character.GetInstance().m_stCharacterInfo.m_bColliedSpeed)
                            {
                                // Speed granted by a collision lasts 4 seconds and clears its flag
                                // on expiry.
                                if ((float)GlobalGameData.GetInstance().fSystemTime > (float)Character.GetInstance().m_fSpeedStartTime + 4.0f)
                                {
                                    Character.GetInstance().m_stCharacterInfo.m_bColliedSpeed = false;
                                    Character.GetInstance().ResetSpeed();
                                }
                            }
                            else   
                            {
                                // A normal speed item lasts m_fSpeedTime extended by the
                                // m_fAddItemTime percentage; for example 5 seconds with 20 gives 6
                                // seconds.
                                if ((float)GlobalGameData.GetInstance().fSystemTime - (float)Character.GetInstance().m_fSpeedStartTime > ((float)Character.GetInstance().m_fSpeedTime +
                                    (float)Character.GetInstance().m_fSpeedTime * (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fAddItemTime / 100.0f))
                                {
                                    Character.GetInstance().ResetSpeed();
                                }
                            }
                        }

                        // Grow ends after 4 seconds when it came from a collision, otherwise after
                        // m_fGrowTime plus the m_fAddItemTime percentage of m_fSpeedTime. Before
                        // expiry GrowEffect runs the grow-in ramp; after it ResetGrow runs the
                        // shrink ramp every frame, and Character's reset is called only once that
                        // ramp reports done.
                        if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Grow) != 0)
                        {
                            if (Character.GetInstance().m_stCharacterInfo.m_bColliedGrow)
                            {
                                if ((float)GlobalGameData.GetInstance().fSystemTime > (float)Character.GetInstance().m_fGrowStartTime + 4.0f)
                                {
                                    if (ResetGrow())
                                    {
                                        Character.GetInstance().m_stCharacterInfo.m_bColliedGrow = false;
                                        Character.GetInstance().ResetGrow();
                                    }
                                }
                                else
                                {
                                    GrowEffect();
                                }
                            }
                            else
                            {
                                if ((float)GlobalGameData.GetInstance().fSystemTime - (float)Character.GetInstance().m_fGrowStartTime >
                                    (float)Character.GetInstance().m_fGrowTime + (float)Character.GetInstance().m_fSpeedTime * (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fAddItemTime / 100.0f)
                                {
                                    if (ResetGrow())
                                    {
                                        Character.GetInstance().ResetGrow();
                                    }
                                }
                                else
                                {
                                    GrowEffect();
                                }
                            }
                        }

                        // Less uses the same extended duration rule; before expiry LessEffect
                        // shrinks the bird, after it ResetLess grows it back and Character's less
                        // state resets once that ramp is done.
                        if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Less) != 0)
                        {
                            if ((float)GlobalGameData.GetInstance().fSystemTime - (float)Character.GetInstance().m_fLessStartTime >
                                    (float)Character.GetInstance().m_fLessTime + (float)Character.GetInstance().m_fSpeedTime * (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fAddItemTime / 100.0f)
                            {
                                if (ResetLess())
                                {
                                    Character.GetInstance().ResetLess();
                                }
                            }
                            else
                            {
                                LessEffect();
                            }
                        }

                        // Magnet expiry resets Character's magnet state and hides the magnet box
                        // found in Start.
                        if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Magnet) != 0)
                        {
                            if ((float)GlobalGameData.GetInstance().fSystemTime - (float)Character.GetInstance().m_fMagnetStartTime >
                                (float)Character.GetInstance().m_fMagnetTime + (float)Character.GetInstance().m_fSpeedTime * (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fAddItemTime / 100.0f)
                            {
                                Character.GetInstance().ResetMagnet();
                                m_oMagnetBoundObject.SetActive(false);
                            }
                        }

                        // Stone expiry resets the item and restores gravity to 6.
                        if (Character.GetInstance().m_stCharacterInfo.m_bStone)
                        {
                            if ((float)GlobalGameData.GetInstance().fSystemTime - (float)Character.GetInstance().m_fStoneStartTime >
                                (float)Character.GetInstance().m_fStoneTime + (float)Character.GetInstance().m_fSpeedTime * (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fAddItemTime / 100.0f)
                            {
                                Character.GetInstance().ResetStoneItem();
                                nGravity = 6f;
                            }
                        }

                        // Balloon expiry resets the item and restores both gravity and the fall
                        // cap to 6 and 7.
                        if (Character.GetInstance().m_stCharacterInfo.m_bBalloon)
                        {
                            if ((float)GlobalGameData.GetInstance().fSystemTime - (float)Character.GetInstance().m_fBalloonStartTime >
                                (float)Character.GetInstance().m_fBalloonTime + (float)Character.GetInstance().m_fSpeedTime * (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fAddItemTime / 100.0f)
                            {
                                Character.GetInstance().ResetBalloonItem();
                                nGravity = 6f;
                                nMaxValue = 7f;
                            }
                        }

                        // In the tutorial fever ends the tutorial after 10 seconds, once;
                        // otherwise fever resets after m_fFeverTime.
                        if (GlobalGameData.GetInstance().bFever)
                        {
                            if(GlobalGameData.GetInstance().bTutorial)
                            {
                                if ((float)GlobalGameData.GetInstance().fSystemTime - (float)Character.GetInstance().m_fFeverStartTime > 10.0f &&
                                    !UIIngame.GetInstance().m_bTutorialEnd)
                                {
                                    UIIngame.GetInstance().EndTutorial();
                                }
                            }
                            else if ((float)GlobalGameData.GetInstance().fSystemTime - (float)Character.GetInstance().m_fFeverStartTime >
                                (float)Character.GetInstance().m_fFeverTime)
                            {
                                Character.GetInstance().ResetFeverTime();
                            }
                        }

                        // The alpha state ends after m_fAlphaTime, and ResetAlpha restarts the
                        // blink phase for the next use.
                        if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Alpha) != 0)
                        {
                            if ((float)GlobalGameData.GetInstance().fSystemTime - (float)Character.GetInstance().m_fAlphaStartTime >
                                (float)Character.GetInstance().m_fAlphaTime)
                            {
                                Character.GetInstance().ResetAlphaTime();
                                ResetAlpha();
                            }
                        }
                    }
                }
                break;
            // Intro and Mission both go through PlayIntro, which chooses its work from
            // m_eIntroState.
            case eIngameState.eIngameState_Intro:
                {
                    PlayIntro();
                }
                break;
            // The spawn clip plays once per m_bSpawn reset; the bird does not move in this state.
            case eIngameState.eIngameState_Spawn:
                {
                    if (!m_bSpawn)
                    {
                        PlayAnimation("Bird_spawn");

                        m_bSpawn = true;
                    }
                }
                break;
            // Rocket states play the matching effect animation and return to Playing in the same
            // frame, so they last a single Update.
            case eIngameState.eIngameState_BlueRocket:
                {
                    Character.GetInstance().m_oEffectBlueRocket.GetComponent<SmoothMoves.BoneAnimation>().Play("Item_rocket_blue");
                    GlobalGameData.GetInstance().IngameState = eIngameState.eIngameState_Playing;
                }
                break;
            case eIngameState.eIngameState_RedRocket:
                {
                    Character.GetInstance().m_oEffectRedRocket.GetComponent<SmoothMoves.BoneAnimation>().Play("Item_rocket_red");
                    GlobalGameData.GetInstance().IngameState = eIngameState.eIngameState_Playing;
                }
                break;
            case eIngameState.eIngameState_Mission:
                {
                    PlayIntro();
                }
                break;
            // The collide clip in Result is guarded by the same m_bSpawn flag as the spawn clip.
            case eIngameState.eIngameState_Result:
                {
                    if (!m_bSpawn)
                    {
                        PlayAnimation("Bird_collide");

                        m_bSpawn = true;
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Plays a clip at once after name-specific gates; a refused request changes nothing, including
    /// m_sCurAnimation.
    /// </summary>
    public void PlayAnimation(string sAnimationname)
    {
        SmoothMoves.BoneAnimation bAniObject = AniObject.GetComponent<SmoothMoves.BoneAnimation>();
        if (bAniObject == null) return;

        // Flap is refused during die, flap, collide or an active speed item; when allowed, the
        // flap sound plays with it.
        if (sAnimationname == "Bird_flap")
        {
            if (bAniObject.IsPlaying("Bird_die"))
                return;
            if (bAniObject.IsPlaying("Bird_flap"))
                return;


            if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Speed) != 0)
            {
                return;
            }

            if (bAniObject.IsPlaying("Bird_collide"))
            {
                return;
            }

            SceneManager.GetInstance().PlayEffectSound((int)eGameSound.eGameSound_BirdFlap);
        }
        else if (sAnimationname == "Bird_fever")
        {
            // Fever is refused while the recorded animation is the rocket clip.
            if(m_sCurAnimation == "Bird_rocket")
            {
                return;
            }
        }
        else if (sAnimationname == "Bird_fly")
        {
            // Fly is refused inside the flap window, during underfly, die, collide or fly itself,
            // and under speed; this is why the frequent fly calls in Update do not restart the
            // clip.
            if(m_bFlapAni)
            {
                return;
            }

            if (bAniObject.IsPlaying("Bird_underfly"))
            {
                return;
            }

            if (bAniObject.IsPlaying("Bird_die"))
                return;
            if (bAniObject.IsPlaying("Bird_fly"))
                return;
            

            if (bAniObject.IsPlaying("Bird_collide"))
            {
                return;
            }


            if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Speed) != 0)
            {
                return;
            }
        }
        else if (sAnimationname == "Bird_underfly")
        {
           // Underfly checks the recorded name for die rather than IsPlaying, and is refused under
           // speed or during collide.
           if (m_sCurAnimation == "Bird_die")
                return;

            if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Speed) != 0)
            {
                return;
            }

           if (bAniObject.IsPlaying("Bird_collide"))
           {
               return;
           }
        }
        else if (sAnimationname == "Bird_collide")
        {
            // Collide is not restarted while it or the die clip is playing.
            if (bAniObject.IsPlaying("Bird_die"))
                return;

            if (bAniObject.IsPlaying("Bird_collide"))
                return;
        }
        else if (sAnimationname == "Bird_die" && bAniObject.IsPlaying("Bird_die"))
        {
            return;
        }

        // The name is recorded before Play is called, whatever Play returns.
        m_sCurAnimation = sAnimationname;
        bool success = bAniObject.Play(sAnimationname);
    }

    /// <summary>
    /// Same gating as PlayAnimation, except that flap plays no sound, fly ignores the flap window
    /// and underfly, fever has no check, collide checks only die, and the clip starts with
    /// CrossFade so it blends from the current one.
    /// </summary>
    public void PlayAnimationQueued(string sAnimationname)
    {
        SmoothMoves.BoneAnimation bAniObject = AniObject.GetComponent<SmoothMoves.BoneAnimation>();
        if (bAniObject == null) return;

        if (sAnimationname == "Bird_flap")
        {
            if (bAniObject.IsPlaying("Bird_die"))
                return;
            if (bAniObject.IsPlaying("Bird_flap"))
                return;


            if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Speed) != 0)
            {
                return;
            }

            if (bAniObject.IsPlaying("Bird_collide"))
            {
                return;
            }
        }
        else if (sAnimationname == "Bird_fly")
        {
            if (bAniObject.IsPlaying("Bird_die"))
                return;
            if (bAniObject.IsPlaying("Bird_fly"))
                return;


            if (bAniObject.IsPlaying("Bird_collide"))
            {
                return;
            }


            if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Speed) != 0)
            {
                return;
            }
        }
        else if (sAnimationname == "Bird_underfly")
        {
            // 죽음 애니메이션 플레이 중일 때도 상승 시키지 않음.
            if (bAniObject.IsPlaying("Bird_die"))
                return;

            if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Speed) != 0)
            {
                return;
            }

            if (bAniObject.IsPlaying("Bird_collide"))
            {
                return;
            }
        }
        else if (sAnimationname == "Bird_collide")
        {
            if (bAniObject.IsPlaying("Bird_die"))
                return;
        }
        else if (sAnimationname == "Bird_die" && bAniObject.IsPlaying("Bird_die"))
        {
            return;
        }

        m_sCurAnimation = sAnimationname;
        bAniObject.CrossFade(sAnimationname);
    }

    /// <summary>
    /// Only the beak part has an effect: it swaps the old texture for the new one on the Bird_beak
    /// bone, and every other part is ignored.
    /// </summary>
    public void ChangeItem(eItemPart ePart, string sOldItemname, string sNewItemname)
    {
        switch (ePart)
        {
            case eItemPart.eItemPart_Head:
                {
                    break;
                }
            case eItemPart.eItemPart_Body:
                {
                    break;
                }
            case eItemPart.eItemPart_Leg:
                {
                    break;
                }
            case eItemPart.eItemPart_Wing:
                {
                    break;
                }
            case eItemPart.eItemPart_Beak:
                {
                    SmoothMoves.BoneAnimation bAniObject = AniObject.GetComponent<SmoothMoves.BoneAnimation>();
                    if (bAniObject == null) return;

                    bAniObject.SwapTexture("Bird_beak", sOldItemname, "Bird_beak", sNewItemname);
                    break;
                }
            default:
                {
                    break;
                }
        }
    }

    /// <summary>
    /// Called by Unity when the bird's trigger touches another collider; it routes the contact by
    /// tag and name, and the first matching branch wins.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        // No pickups while paused, on the result screen or after game over.
        if (GlobalGameData.GetInstance().GamePause)
            return;

        if (GlobalGameData.GetInstance().bOpenResult)
            return;

        if (GlobalGameData.GetInstance().bGameOver)
            return;

        // In the mission result phases any contact only sets the night success or fail flag and
        // nothing is collected.
        if (m_eIntroState == eIntroState.eIntroState_MissionComplete)
        {
            GlobalGameData.GetInstance().m_bNightSuccess = true;
            return;
        }
        else if(m_eIntroState == eIntroState.eIntroState_MissionFail)
        {
            GlobalGameData.GetInstance().m_bNightFail = true;
            return;
        }

        // A BaseController already marked collided is ignored, so one pickup is counted once even
        // if the trigger fires again. Each collecting branch below sets that mark through
        // baseControl, so those objects need the component.
        BaseController baseControl = col.gameObject.GetComponent<BaseController>();
        if (baseControl != null && baseControl.m_bCollided == true)
            return;

        // Coin-tagged objects are checked before any name match, so a Coin-tagged object never
        // reaches the Item branches below.
        if (col.transform.tag.Contains("Coin"))
        {
            Character.GetInstance().SetCoinItem(col.gameObject);

            // Magnet Item
            if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Magnet) != 0)
            {
                // With a magnet active the collected object is moved 1000 units up in its local
                // space right after it is handed over.
                Vector3 vTemp = col.gameObject.transform.localPosition;
                vTemp.y = vTemp.y + 1000;
                col.gameObject.transform.localPosition = vTemp;
            }

            baseControl.m_bCollided = true;
        }
        else if (col.name.Contains("Feather"))
        {
            Character.GetInstance().SetCoinItem(col.gameObject);

            // Magnet Item
            if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Magnet) != 0)
            {
                Vector3 vTemp = col.gameObject.transform.localPosition;
                vTemp.y = vTemp.y + 1000;
                col.gameObject.transform.localPosition = vTemp;
            }

            baseControl.m_bCollided = true;
        }
        else if (col.name.Contains("Coin3"))
        {
            Character.GetInstance().SetCoinItem(col.gameObject);
            // Magnet Item
            if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Magnet) != 0)
            {
                Vector3 vTemp = col.gameObject.transform.localPosition;
                vTemp.y = vTemp.y + 1000;
                col.gameObject.transform.localPosition = vTemp;
            }

            baseControl.m_bCollided = true;
        }
        else if (col.name.Contains("Coin4"))
        {
            Character.GetInstance().SetCoinItem(col.gameObject);
            // Magnet Item
            if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Magnet) != 0)
            {
                Vector3 vTemp = col.gameObject.transform.localPosition;
                vTemp.y = vTemp.y + 1000;
                col.gameObject.transform.localPosition = vTemp;
            }

            baseControl.m_bCollided = true;
        }
        else if (col.name.Contains("default"))
        {
            Character.GetInstance().SetCoinItem(col.gameObject);

            // Magnet Item
            if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Magnet) != 0)
            {
                Vector3 vTemp = col.gameObject.transform.localPosition;
                vTemp.y = vTemp.y + 1000;
                col.gameObject.transform.localPosition = vTemp;
            }

            baseControl.m_bCollided = true;
        }
        else if ((col.name.Contains("Exp") && !col.name.Contains("Change")) ||
                    col.name.Contains("Exp2L") || 
                    col.name.Contains("Exp3L") || 
                    col.name.Contains("Exp6L"))
        {
            Character.GetInstance().SetCoinItem(col.gameObject);

            // Magnet Item
            if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Magnet) != 0)
            {
                Vector3 vTemp = col.gameObject.transform.localPosition;
                vTemp.y = vTemp.y + 1000;
                col.gameObject.transform.localPosition = vTemp;
            }

            baseControl.m_bCollided = true;
        }
        else if (col.name.Contains("Baby_"))
        {
            // Chick pickups go to AddChick and are not marked collided here.
            Character.GetInstance().AddChick(col.gameObject, false);
        }
        else if (col.name.Contains("Fever"))
        {
            // Fever pickups start fever through Character and are marked collided.
            Character.GetInstance().SetFeverTime(col.gameObject);
            baseControl.m_bCollided = true;
        }
        else if (col.transform.tag.Contains("Item"))
        {
            // A grow pickup restarts the grow-in ramp from 0, so GrowEffect scales the bird from
            // 0.35 to 0.7 over half a second.
            if (col.name.Contains("Grow"))
            {
                Character.GetInstance().SetGrowItem(col.gameObject);
                m_bScaleing = true;
                m_fScaleAccumTime = 0.0f;

                // Magnet Item
                if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Magnet) != 0)
                {
                    Vector3 vTemp = col.gameObject.transform.localPosition;
                    vTemp.y = vTemp.y + 1000;
                    col.gameObject.transform.localPosition = vTemp;
                }

                baseControl.m_bCollided = true;
            }
            else if (col.name.Contains("Magnet"))
            {
                Character.GetInstance().SetMagnetItem(col.gameObject);

                // Magnet Item
                if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Magnet) != 0)
                {
                    Vector3 vTemp = col.gameObject.transform.localPosition;
                    vTemp.y = vTemp.y + 1000;
                    col.gameObject.transform.localPosition = vTemp;
                }

                baseControl.m_bCollided = true;
            }
            else if (col.name.Contains("Speed"))
            {
                Character.GetInstance().SetSpeedItem(col.gameObject);
                
                // Speed pickups switch to the fever clip unless the rocket clip is recorded.
                PlayAnimation("Bird_fever");

                // Magnet Item
                if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Magnet) != 0)
                {
                    Vector3 vTemp = col.gameObject.transform.localPosition;
                    vTemp.y = vTemp.y + 1000;
                    col.gameObject.transform.localPosition = vTemp;
                }

                baseControl.m_bCollided = true;
            }
            else if (col.name.Contains("Flower"))
            {
                Character.GetInstance().SetCoinItem(col.gameObject);

                // Magnet Item
                if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Magnet) != 0)
                {
                    Vector3 vTemp = col.gameObject.transform.localPosition;
                    vTemp.y = vTemp.y + 1000;
                    col.gameObject.transform.localPosition = vTemp;
                }

                baseControl.m_bCollided = true;
            }
            else if (col.name.Contains("Down"))
            {
                Character.GetInstance().SetStoneItem(col.gameObject);

                // Magnet Item
                if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Magnet) != 0)
                {
                    Vector3 vTemp = col.gameObject.transform.localPosition;
                    vTemp.y = vTemp.y + 1000;
                    col.gameObject.transform.localPosition = vTemp;
                }

                baseControl.m_bCollided = true;
            }
            else if (col.name.Contains("Up"))
            {
                Character.GetInstance().SetBalloonItem(col.gameObject);

                // Magnet Item
                if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Magnet) != 0)
                {
                    Vector3 vTemp = col.gameObject.transform.localPosition;
                    vTemp.y = vTemp.y + 1000;
                    col.gameObject.transform.localPosition = vTemp;
                }

                baseControl.m_bCollided = true;
            }
            else if (col.name.Contains("Change"))
            {
                // The helper is activated before the Change item is handed over and then given a
                // prefab path; "Coin1_" + 1 yields "LevelData/Coin/Coin1_1". A Change name without
                // Silver, Gold or Exp gets no destination or sound.
                m_oChangeBoundObject.SetActive(true);
                cItemChangeBoundController cSc = m_oChangeBoundObject.GetComponent<cItemChangeBoundController>();

                Character.GetInstance().SetChangeItem(col.gameObject);

                // Coin Silver
                if (col.name.Contains("Silver"))
                {
                    cSc.SetDestObject("LevelData/Coin/Coin1_" + 1);
                    SceneManager.GetInstance().PlayEffectSound((int)eGameSound.eGameSound_CoinPickUp);
                }
                // Coin Gold
                else if (col.name.Contains("Gold"))
                {
                    cSc.SetDestObject("LevelData/Coin/Coin2_" + 1);
                    SceneManager.GetInstance().PlayEffectSound((int)eGameSound.eGameSound_CoinPickUp);
                }
                // AP
                else if (col.name.Contains("Exp"))
                {
                    cSc.SetDestObject("LevelData/Coin/Exp1");
                    SceneManager.GetInstance().PlayEffectSound((int)eGameSound.eGameSound_FeatherPickUp);
                }

                baseControl.m_bCollided = true;
            }
            else if (col.name.Contains("Less"))
            {
                // Less and pot pickups restart the shrink ramp in LessEffect from 0.
                Character.GetInstance().SetLessItem(col.gameObject);
                // -120%
                m_bScaleing = true;
                m_fLessAccumTime = 0.0f;

                // Magnet Item
                if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Magnet) != 0)
                {
                    Vector3 vTemp = col.gameObject.transform.localPosition;
                    vTemp.y = vTemp.y + 1000;
                    col.gameObject.transform.localPosition = vTemp;
                }

                baseControl.m_bCollided = true;
            }
            else if (col.name.Contains("Pot"))
            {
                Character.GetInstance().SetPotItem(col.gameObject);
                // -120%
                m_bScaleing = true;
                m_fLessAccumTime = 0.0f;

                // Magnet Item
                if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Magnet) != 0)
                {
                    Vector3 vTemp = col.gameObject.transform.localPosition;
                    vTemp.y = vTemp.y + 1000;
                    col.gameObject.transform.localPosition = vTemp;
                }

                baseControl.m_bCollided = true;
            }
        }
    }

    /// <summary>
    /// Ping-pongs the mesh alpha between 1 and 0.15 over 0.5 seconds each way; for example 0.25
    /// seconds into a fade-out gives 1 - 0.85 * 0.5 = 0.575.
    /// </summary>
    void AlphaBlending()
    {
        SmoothMoves.BoneAnimation bAniObject = AniObject.GetComponent<SmoothMoves.BoneAnimation>();
        if (bAniObject == null) return;

        float fTemp = 0;
        UnityEngine.Color temp = bAniObject.mMeshColor;

        m_fAlpha += (float)GlobalGameData.GetInstance().fDeltaTime;

        if (m_bDir)
        {
            // At the turn the alpha snaps to the end value and any time past 0.5 in that frame is
            // dropped.
            if (m_fAlpha > 0.5f)
            {
                temp.a = 0.15f;
                m_fAlpha = 0;
                m_bDir = false;
            }
            else
            {
                fTemp = 0.85f * m_fAlpha / 0.5f;

                temp.a = 1f - fTemp;
            }

            bAniObject.mMeshColor = temp;
        }
        else
        {
            if (m_fAlpha > 0.5f)
            {
                temp.a = 1f;
                m_fAlpha = 0;
                m_bDir = true;
            }
            else
            {
                fTemp = 0.85f * m_fAlpha / 0.5f;

                temp.a = 0.15f + fTemp;
            }

            bAniObject.mMeshColor = temp;
        }
    }

    /// <summary>
    /// Restarts the next blink at full opacity fading out; the mesh color itself is not touched
    /// here.
    /// </summary>
    void ResetAlpha()
    {
        m_fAlpha = 0f;
        m_bDir = true;
    }

    /// <summary>
    /// Shrinks from m_vOldScale toward half of it over 0.5 seconds, then snaps to the step's fixed
    /// scale 0.245, 0.1715 or 0.12, each about 0.7 times the one before, starting from 0.35. Runs
    /// only while m_bScaleing is set and a less step is active.
    /// </summary>
    void LessEffect()
    {
        if (m_bScaleing && (int)Character.GetInstance().m_iLessStep > 0)
        {
            m_fLessAccumTime += (float)GlobalGameData.GetInstance().fDeltaTime;
            // For example, from 0.35 at 0.2 seconds this gives 0.35 - 0.07 = 0.28.
            float fScale = (float)Character.GetInstance().m_vOldScale - (float)Character.GetInstance().m_vOldScale * m_fLessAccumTime;
            Character.GetInstance().SetBirdScale(fScale);

            if (m_fLessAccumTime >= 0.5f)
            {
                if ((int)Character.GetInstance().m_iLessStep == 1)
                {
                    Character.GetInstance().SetBirdScale(0.245f);
                    // The snapped scale is stored as the new base, so a following step shrinks
                    // from it.
                    Character.GetInstance().m_vOldScale = 0.245f;
                }
                else if ((int)Character.GetInstance().m_iLessStep == 2)
                {
                    Character.GetInstance().SetBirdScale(0.1715f);
                    Character.GetInstance().m_vOldScale = 0.1715f;
                }
                else if ((int)Character.GetInstance().m_iLessStep == 3)
                {
                    Character.GetInstance().SetBirdScale(0.12f);
                    Character.GetInstance().m_vOldScale = 0.12f;
                }

                // Clears m_bScaleing and Character's Lessing flag so the ramp runs once per
                // pickup.
                m_bScaleing = false;
                m_fLessAccumTime = 0.0f;
                Character.GetInstance().Lessing = false;
            }
        }
    }

    /// <summary>
    /// Grows back toward the normal 0.35 over 0.5 seconds and returns true once done, which is when
    /// the caller resets Character's less state. Each step has its own start scale and rate; for
    /// example step 1 at 0.2 seconds gives 0.245 + 0.049 = 0.294.
    /// </summary>
    bool ResetLess()
    {
        m_fScaleAccumTime += (float)GlobalGameData.GetInstance().fDeltaTime;

        
        if ((int)Character.GetInstance().m_iLessStep == 1)
        {
            float fScale = 0.245f + 0.245f * m_fScaleAccumTime;

            Character.GetInstance().SetBirdScale(fScale);
        }
        else if ((int)Character.GetInstance().m_iLessStep == 2)
        {
            float fScale = 0.1715f + 0.1785f * m_fScaleAccumTime;

            Character.GetInstance().SetBirdScale(fScale);
        }
        else if ((int)Character.GetInstance().m_iLessStep == 3)
        {
            float fScale = 0.12f + 0.23f * m_fScaleAccumTime;

            Character.GetInstance().SetBirdScale(fScale);
        }

        // Completion forces 0.35 and zeroes m_iLessStep, which also keeps LessEffect from running
        // until a new step is set.
        if (m_fScaleAccumTime >= 0.5f)
        {
            m_bScaleing = false;
            Character.GetInstance().SetBirdScale(0.35f);
            m_fScaleAccumTime = 0f;
            Character.GetInstance().m_iLessStep = 0;

            return true;
        }

        return false;
    }

    /// <summary>
    /// Grow-in ramp 0.35 + 0.7 * t, for example 0.525 at 0.25 seconds. Completion is checked before
    /// the increment, so the frame after reaching 0.5 sets exactly 0.7.
    /// </summary>
    void GrowEffect()
    {
        if (m_bScaleing)
        {
            if (m_fScaleAccumTime >= 0.5f)
            {
                m_bScaleing = false;
                Character.GetInstance().SetBirdScale(0.7f);
                m_fScaleAccumTime = 0f;
            }
            else
            {
                m_fScaleAccumTime += (float)GlobalGameData.GetInstance().fDeltaTime;

                float fScale = 0.35f + 0.7f * m_fScaleAccumTime;

                Character.GetInstance().SetBirdScale(fScale);
            }
        }
    }

    /// <summary>
    /// Reverse ramp 0.7 - 0.7 * t, continuing from whatever m_fScaleAccumTime holds, which
    /// GrowEffect leaves at 0 once its ramp has finished. It returns false until 0.5 seconds have
    /// accumulated, so the caller keeps calling it each frame, then sets 0.35 and returns true.
    /// </summary>
    bool ResetGrow()
    {
        m_fScaleAccumTime += (float)GlobalGameData.GetInstance().fDeltaTime;

        float fScale = 0.7f - 0.7f * m_fScaleAccumTime;

        Character.GetInstance().SetBirdScale(fScale);

        if (m_fScaleAccumTime >= 0.5f)
        {
            m_bScaleing = false;
            Character.GetInstance().SetBirdScale(0.35f);
            m_fScaleAccumTime = 0f;


            return true;
        }

        return false;
    }

    /// <summary>
    /// Number of held frames since the press, compared on release with the expected int(60 *
    /// seconds) count for short taps.
    /// </summary>
    private int m_iClickedUpdateCount = 0;
    /// <summary>
    /// Position at the start of the last press.
    /// </summary>
    private Vector3 m_vOldPos;

    /// <summary>
    /// Floor hover: each frame sets nAddValue to plus or minus 25 * delta, flipping sign every 0.5
    /// seconds, so the bird bobs instead of resting at y -220. At 60 frames per second the term is
    /// about 0.42, about 23 units per second; the downward half is held by the floor clamp.
    /// </summary>
    void AutoFly()
    {
        if (m_bAutoDir)
        {
            if ((float)GlobalGameData.GetInstance().fSystemTime - m_fAutoFlyMode >= 0.5)
            {
                m_fAutoFlyMode = (float)GlobalGameData.GetInstance().fSystemTime;
                m_bAutoDir = false;
            }

            nAddValue = (float)GlobalGameData.GetInstance().fDeltaTime * 25.0f;
        }
        else
        {
            if ((float)GlobalGameData.GetInstance().fSystemTime - m_fAutoFlyMode >= 0.5)
            {
                m_fAutoFlyMode = (float)GlobalGameData.GetInstance().fSystemTime;
                m_bAutoDir = true;
            }

            nAddValue = (float)GlobalGameData.GetInstance().fDeltaTime * -25.0f;
        }
        
        PlayAnimationQueued("Bird_underfly");
    }

    /// <summary>
    /// Runs the intro slide and the post-mission flight from m_eIntroState: Init leads to
    /// Appearance, Appearance finishes into Start and hands control to Playing, and Start leads
    /// back to Appearance the next time the intro runs.
    /// </summary>
    void PlayIntro()
    {
        switch (m_eIntroState)
        {
            case eIntroState.eIntroState_Init:
                {
                    // Places the bird at x -550 for a slide in to -200.
                    m_fStartTime = 0;

                    m_eIntroState = eIntroState.eIntroState_Appearance;

                    m_vDestPos = new Vector3(-200f, 0f, -0.5f);
                    m_vStartPos = new Vector3(-550f, 0f, -0.5f);

                    m_vPos = m_vStartPos;
                    this.transform.localPosition = m_vPos;
                }
                break;
            case eIntroState.eIntroState_Start:
                {
                    // Slides x from -550 to -200 over 1.5 seconds, then jumps back to -550, turns
                    // the bird 180 degrees about Y, sets scale 0.35 and restarts Appearance.
                    m_fStartTime += (float)GlobalGameData.GetInstance().fDeltaTime;

                    m_vPos.x = m_vStartPos.x + (m_vDestPos.x - m_vStartPos.x) * m_fStartTime / 1.5f;
                    m_vPos.y = m_vStartPos.y + (m_vDestPos.y - m_vStartPos.y) * m_fStartTime / 1.5f;

                    this.transform.localPosition = m_vPos;

                    if (m_fStartTime >= 1.5f)
                    {
                        m_fStartTime = 0f;
                        
                        m_vDestPos = new Vector3(-200f, 0f, -0.5f);
                        m_vStartPos = new Vector3(-550f, 0f, -0.5f);

                        m_vPos = m_vStartPos;
                        this.transform.localPosition = m_vPos;

                        this.transform.Rotate(new Vector3(0f, 180f, 0f));

                        this.transform.localScale = new Vector3(0.35f, 0.35f, 0.35f);

                        m_eIntroState = eIntroState.eIntroState_Appearance;
                    }
                }
                break;
            case eIntroState.eIntroState_Appearance:
                {
                    m_fStartTime += (float)GlobalGameData.GetInstance().fDeltaTime;

                    // Appearance slides over 1 second: x = -550 + 350 * t, so -375 at 0.5 seconds,
                    // while y stays 0.
                    m_vPos.x = m_vStartPos.x + (m_vDestPos.x - m_vStartPos.x) * m_fStartTime / 1f;
                    m_vPos.y = m_vStartPos.y + (m_vDestPos.y - m_vStartPos.y) * m_fStartTime / 1f;

                    this.transform.localPosition = m_vPos;

                    // At the end the bird snaps to -200 and the game switches to Playing, leaving
                    // the intro state at Start.
                    if (m_fStartTime >= 1f)
                    {
                        m_fStartTime = 0f;

                        m_vPos = new Vector3(-200f, 0f, -0.5f);
                        this.transform.localPosition = m_vPos;

                        m_eIntroState = eIntroState.eIntroState_Start;
                        GlobalGameData.GetInstance().IngameState = eIngameState.eIngameState_Playing;
                        
                        if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nStartRandomItem > 0.0f)
                        {
                            // Integer Random.Range excludes its upper bound, so values 1 to 119
                            // arrive: 1-19 grow, 20-39 less, 40-59 speed, 60-79 magnet, 80-99
                            // stone and 100-119 balloon. Each Set call gets null because no pickup
                            // object is involved.
                            int iRandNum = Random.Range(1, 120);
                            if(iRandNum >= 0 && iRandNum < 20)
                            {
                                Character.GetInstance().SetGrowItem(null);
                            }
                            else if(iRandNum >= 20 && iRandNum < 40)
                            {
                                Character.GetInstance().SetLessItem(null);
                            }
                            else if(iRandNum >= 40 && iRandNum < 60)
                            {
                                Character.GetInstance().SetSpeedItem(null);
                            }
                            else if(iRandNum >= 60 && iRandNum < 80)
                            {
                                Character.GetInstance().SetMagnetItem(null);
                            }
                            else if(iRandNum >= 80 && iRandNum < 100)
                            {
                                Character.GetInstance().SetStoneItem(null);
                            }
                            else if(iRandNum >= 100 && iRandNum <= 120)
                            {
                                Character.GetInstance().SetBalloonItem(null);
                            }
                        }

                        // Flags the start dash and grants a speed item; Update's speed expiry then
                        // ends it through m_fStartDashAccum.
                        if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nStartDash > 0.0f)
                        {
                            GlobalGameData.GetInstance().m_bStartDash = true;
                            GlobalGameData.GetInstance().m_fStartDashAccum = 0.0f;

                            Character.GetInstance().SetSpeedItem(null);
                        }

                        // The baby start option is applied only for non-guest logins.
                        if(!GlobalGameData.GetInstance().bGuestLogin)
                        {
                            Character.GetInstance().StartBabyOption();
                        }
                    }
                }
                break;
            case eIntroState.eIntroState_MissionComplete:
            case eIntroState.eIntroState_MissionFail:
                {
                    // Mission phases: 5 seconds after LateUpdate recorded the start, bGameOver is
                    // set, after which pressing has no effect. Until then the same flight rules as
                    // in Playing apply, without the relay check, touch rewards, chick updates or
                    // item timers.
                    if(((float)GlobalGameData.GetInstance().fSystemTime - 5.0f) >= m_fStartMission)
                    {
                        GlobalGameData.GetInstance().bGameOver = true;
                    }

                    if (Input.GetMouseButton(0) || Input.GetKey(KeyCode.Space))
                    {
                        if (m_bFirstTouch)
                        {
                            m_bFirstTouch = false;
                            m_fFirstTouch = 0f;

                        }

                        if (GlobalGameData.GetInstance().bGameOver == true)
                            return;

                        if (m_bClicked)
                        {
                            nAddValue += (float)GlobalGameData.GetInstance().fDeltaTime * -6.0f;

                            if (nAddValue < -4.5f)
                            {
                                nAddValue = -4.5f;
                                PlayAnimationQueued("Bird_underfly");
                            }

                            ++m_iClickedUpdateCount;
                        }
                        else
                        {
                            if (m_bReClicked)
                            {
                                if ((float)GlobalGameData.GetInstance().fSystemTime - m_fReClickTime <= 0.1f)
                                {
                                    nAddValue -= 2.0f;

                                    PlayAnimationQueued("Bird_underfly");
                                }
                                else
                                {
                                    PlayAnimation("Bird_flap");
                                    m_bFlapAni = true;
                                    m_fFlapAni = (float)GlobalGameData.GetInstance().fSystemTime;
                                }

                                m_bReClicked = false;
                                m_fReClickTime = 0.0f;
                            }

                            m_bClicked = true;

                            m_vOldPos = m_vPos;

                            m_iClickedUpdateCount = 0;

                            m_bLogStart = true;

                            m_bAutoFlyMode = false;

                            nAddValue += -5.3f;

                            if (nAddValue > 0.0f)
                            {
                                nAddValue = -1f;
                            }

                            if (nAddValue < -6f)
                            {
                                nAddValue = -6f;
                            }

                            m_fClickTime = (float)GlobalGameData.GetInstance().fSystemTime;
                        }
                    }
                    else
                    {
                        if (m_bFirstTouch)
                        {
                            m_fFirstTouch += (float)GlobalGameData.GetInstance().fDeltaTime;
                            if (m_fFirstTouch >= 2.0f)
                            {
                                m_fFirstTouch = 0f;
                                m_bFirstTouch = false;
                            }
                            else
                            {
                                return;
                            }
                        }

                        // Release handling matches Playing, except that no per-touch score or coin
                        // is paid.
                        if (m_bClicked)
                        {
                            m_bClicked = false;

                            m_bReClicked = true;
                            m_fReClickTime = (float)GlobalGameData.GetInstance().fSystemTime;

                            if ((float)GlobalGameData.GetInstance().fSystemTime - m_fClickTime < 0.2f)
                            {
                                // MODIFY : 터치를 재빨리 유지하는 시간동안 위치 변경을 조금더 시킴.
                                float fClickTime = (float)GlobalGameData.GetInstance().fSystemTime - m_fClickTime;

                                // 12(update count) * 유지시간(/0.2f) per log 폼을 계산한다.
                                int iFlapingLogCount = (int)(12.0f * fClickTime / 0.2f);

                                // 원하는 로그 폼과 같지 않다면
                                if (iFlapingLogCount > m_iClickedUpdateCount)
                                {
                                    // 누르고 있었던 시간에 해당하는 장소까지 위치를 변경해준다.
                                    nAddValue += (float)GlobalGameData.GetInstance().fDeltaTime * -6.0f
                                                * (iFlapingLogCount - m_iClickedUpdateCount);

                                    m_vPos.y -= nAddValue + (float)GlobalGameData.GetInstance().fDeltaTime * nGravity
                                                * (iFlapingLogCount - m_iClickedUpdateCount);
                                }

                                if (nAddValue < -2.3f)
                                {
                                    nAddValue = -2.3f;
                                }

                                if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Speed) == 0)
                                {
                                    PlayAnimation("Bird_fly");
                                }
                            }
                            else
                            {
                                if (nAddValue < -1.5)
                                {
                                    nAddValue = -1.5f;
                                }

                                if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Speed) == 0)
                                {
                                    PlayAnimation("Bird_fly");
                                }
                            }
                        }
                        else
                        {
                            if (nAddValue < nMaxValue)
                            {
                                if (!m_bAutoFlyMode)
                                {
                                    nAddValue += (float)GlobalGameData.GetInstance().fDeltaTime * nGravity;
                                }

                                PlayAnimation("Bird_fly");
                            }
                        }

                        if (!m_bAutoFlyMode)
                        {
                            if (m_vPos.y <= -220.0f)
                            {
                                m_bAutoFlyMode = true;
                                m_fAutoFlyMode = (float)GlobalGameData.GetInstance().fSystemTime;

                                PlayAnimationQueued("Bird_underfly");
                            }
                        }
                        else
                        {
                            AutoFly();
                        }
                    }

                    // Same movement and -220 to 200 clamp as in Playing, with the position
                    // published to GlobalGameData.
                    float fRotationValue = 250.0f * nAddValue / 4.5f;
                    m_vPos.y -= fRotationValue * (float)GlobalGameData.GetInstance().fDeltaTime;

                    if (m_vPos.y < -220.0f)
                    {
                        m_vPos.y = -220.0f;

                        m_bLogStart = false;
                    }
                    else if (m_vPos.y > 200.0f)
                    {
                        PlayAnimationQueued("Bird_underfly");

                        m_vPos.y = 200.0f;
                        nAddValue = 0.0f;
                    }
                    this.transform.localPosition = m_vPos;
                    GlobalGameData.GetInstance().vBirdPos = m_vPos;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Forwards to Character's rocket reset; Update calls it once the rocket distance is exceeded.
    /// </summary>
    void ResetRocket()
    {
        Character.GetInstance().ResetRocket();
    }
}
