/*
 * Handles the player character's trigger contacts with obstacles tagged "Enemy" and decides, from
 * the character's state flags and item offsets, whether a contact smashes the obstacle, is evaded
 * or absorbed, or damages the character. OnTriggerEnter does all the work through the Character
 * and GlobalGameData singletons: it reads and changes the character's items, chicks, shield, score
 * and coins, and plays effects and sounds. It marks each handled obstacle through its
 * BaseController.m_bCollided so the same obstacle is not processed twice. A hit that lands sets
 * m_bCollided and m_fCollided on this component, and Update uses them to hide the collide effect
 * after 1.7 seconds of game system time. Start must run first: it finds and hides the background
 * animation object, and on night maps it caches the current night entry that the trigger logic
 * reads.
 */
using UnityEngine;

/// <summary>
/// Attached to the character's collider object; receives Unity's Start, Update and OnTriggerEnter
/// messages.
/// </summary>
public class cCharacterCollideController : MonoBehaviour {

    /// <summary>
    /// Set whenever a landing hit shows the collide effect; Update clears it together with
    /// m_fCollided once the effect timeout has passed.
    /// </summary>
    bool m_bCollided = false;
    /// <summary>
    /// Value of GlobalGameData.fSystemTime when the last landing hit happened; it is only
    /// meaningful while m_bCollided is true.
    /// </summary>
    float m_fCollided = 0f;
    /// <summary>
    /// Scene object named "Bg_ani", looked up once in Start; each processed hit activates it and
    /// plays its "Bg_ani" clip.
    /// </summary>
    GameObject m_oBgAni;
    public cCharacterController m_CharacterController;

	/// <summary>
	/// Runs once before any trigger is handled, so m_oBgAni and nightdata are ready by the first
	/// contact.
	/// </summary>
	void Start () {


        // The object starts hidden and is only shown when a hit reaches the background animation
        // step; if no object of that name exists, the field stays null.
        m_oBgAni = GameObject.Find("Bg_ani");
        if (m_oBgAni != null)
        {
            m_oBgAni.SetActive(false);
        }

        // nightdata is only assigned on night maps; every later read is written as bNight &&
        // nightdata..., and the short-circuit means nightdata is never read when bNight is false.
        if (GlobalGameData.GetInstance().bNight)
        {
            nightdata = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[GlobalGameData.GetInstance().iNightMapIndex];
        }
	}

    /// <summary>
    /// Times out the collide effect: the effect stays visible for 1.7 seconds of
    /// GlobalGameData.fSystemTime after a hit.
    /// </summary>
    void Update()
    {
        if (m_bCollided)
        {
            // Example: a hit at fSystemTime 10.0 keeps the effect until the first Update where
            // fSystemTime is at least 11.7.
            if ((GlobalGameData.GetInstance().fSystemTime - m_fCollided) >= 1.7)
            {
                m_bCollided = false;
                m_fCollided = 0f;
                // Resetting the flag and the time before hiding means this runs once per hit; a
                // new hit before the timeout overwrites m_fCollided and restarts the 1.7 seconds.
                Character.GetInstance().m_oEffectCollide.SetActive(false);
            }
        }
    }
	
	void OnColliderEnter(Collision col)
    {
        if (GlobalGameData.GetInstance().GamePause)
            return;

        if (GlobalGameData.GetInstance().bOpenResult)
            return;

        if (GlobalGameData.GetInstance().bGameOver)
            return;

        if (GlobalGameData.GetInstance().m_bNightSuccess)
            return;

        if (GlobalGameData.GetInstance().m_bNightFail)
            return;
    }

    /// <summary>
    /// Cached night map entry, filled in Start; its nm_type "7" changes how enemy contacts are
    /// handled.
    /// </summary>
    cNightInfoData nightdata;
	/// <summary>
	/// Entry point for every trigger contact: nothing happens while the game is paused, the result
	/// screen is open, the game is over, or the night stage has already succeeded or failed.
	/// </summary>
	void OnTriggerEnter(Collider col)
    {
        if (GlobalGameData.GetInstance().GamePause)
            return;

        if (GlobalGameData.GetInstance().bOpenResult)
            return;

        if (GlobalGameData.GetInstance().bGameOver)
            return;

        if (GlobalGameData.GetInstance().m_bNightSuccess)
            return;

        if (GlobalGameData.GetInstance().m_bNightFail)
            return;

        // The BaseController on the other object records whether that obstacle has already been
        // processed.
        BaseController bc = col.gameObject.GetComponent<BaseController>();

        // An obstacle that was already handled is ignored, so each obstacle affects the character
        // at most once.
        if (bc != null)
        {
            if (bc.m_bCollided)
                return;
        }

        // Only objects whose tag contains "Enemy" are handled; any other trigger contact passes
        // through with no effect.
        if (col.transform.tag.Contains("Enemy"))
        {
            // eState is a bit set. If either the Speed or the Grow bit is set, the character
            // smashes the obstacle instead of being hurt, and this check comes before the Magnet
            // and Normal checks.
            if ((Character.GetInstance().eState & eCharacterState.eCharacterState_Speed) == eCharacterState.eCharacterState_Speed || (Character.GetInstance().eState & eCharacterState.eCharacterState_Grow) == eCharacterState.eCharacterState_Grow)
            {
                // The explosion effects are two objects kept on the Character singleton:
                // m_CollideEffect is created on first use, and m_CollideEffect2 serves as a second
                // slot.
                if (Character.GetInstance().m_CollideEffect == null)
                {
                    // The explosion is loaded from Resources, put under the "GameLevel" object and
                    // scaled to half size.
                    Character.GetInstance().m_CollideEffect = Instantiate(Resources.Load("Effect/Effect_Explosion")) as GameObject;
                    Character.GetInstance().m_CollideEffect.transform.parent = GameObject.Find("GameLevel").transform;
                    Character.GetInstance().m_CollideEffect.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

                    // The effect is placed at the obstacle's local position moved 50 units along
                    // x; for example, an obstacle at x = 300 gets the explosion at x = 350.
                    Vector3 vCollideEffectPos = col.transform.localPosition;
                    vCollideEffectPos.x += 50f;
                    Character.GetInstance().m_CollideEffect.transform.localPosition = vCollideEffectPos;

                    // The bool returned by cCollideController.IsEnableAnimation decides whether
                    // the second effect slot is used: a false result creates m_CollideEffect2 when
                    // that slot is still empty.
                    bool bEnable = Character.GetInstance().m_CollideEffect.GetComponent<cCollideController>().IsEnableAnimation();
                    if (!bEnable)
                    {
                        // When m_CollideEffect2 already exists in this first-creation path, it is
                        // left where it is.
                        if (Character.GetInstance().m_CollideEffect2 == null)
                        {
                            Character.GetInstance().m_CollideEffect2 = Instantiate(Resources.Load("Effect/Effect_Explosion")) as GameObject;
                            Character.GetInstance().m_CollideEffect2.transform.parent = GameObject.Find("GameLevel").transform;
                            Character.GetInstance().m_CollideEffect2.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

                            Vector3 vCollideEffectPos2 = col.transform.localPosition;
                            vCollideEffectPos2.x += 50f;
                            Character.GetInstance().m_CollideEffect2.transform.localPosition = vCollideEffectPos2;

                            Character.GetInstance().m_CollideEffect2.GetComponent<cCollideController>().IsEnableAnimation();
                        }
                    }
                }
                else
                {
                    // For an existing first effect, a true result means the first effect is simply
                    // moved to the new obstacle.
                    bool bOrder = Character.GetInstance().m_CollideEffect.GetComponent<cCollideController>().IsEnableAnimation();
                    if (bOrder == true)
                    {
                        Vector3 vCollideEffectPos = col.transform.localPosition;
                        vCollideEffectPos.x += 50f;
                        Character.GetInstance().m_CollideEffect.transform.localPosition = vCollideEffectPos;
                    }
                    else
                    {
                        // When the first effect reports false, the second slot is created if it is
                        // empty, or otherwise moved to the obstacle.
                        bool bEnable = Character.GetInstance().m_CollideEffect.GetComponent<cCollideController>().IsEnableAnimation();
                        if (!bEnable)
                        {
                            if (Character.GetInstance().m_CollideEffect2 == null)
                            {
                                Character.GetInstance().m_CollideEffect2 = Instantiate(Resources.Load("Effect/Effect_Explosion")) as GameObject;
                                Character.GetInstance().m_CollideEffect2.transform.parent = GameObject.Find("GameLevel").transform;
                                Character.GetInstance().m_CollideEffect2.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

                                Vector3 vCollideEffectPos2 = col.transform.localPosition;
                                vCollideEffectPos2.x += 50f;
                                Character.GetInstance().m_CollideEffect2.transform.localPosition = vCollideEffectPos2;

                                Character.GetInstance().m_CollideEffect2.GetComponent<cCollideController>().IsEnableAnimation();
                            }
                            else
                            {
                                Vector3 vCollideEffectPos2 = col.transform.localPosition;
                                vCollideEffectPos2.x += 50f;
                                Character.GetInstance().m_CollideEffect2.transform.localPosition = vCollideEffectPos2;
                            }
                        }
                    }
                }

                // A smashed obstacle plays its "Block_ani3" animation and gives a flat 100 points.
                col.gameObject.GetComponent<EnemyController>().PlayAnimation("Block_ani3");
                Character.GetInstance().AddScore(100);

                // Marks the obstacle as handled so later trigger entries from it return at the
                // early check.
                bc.m_bCollided = true;

                // Sound index 5 is the smash sound; index 4 is used for cat hits, 6 for fire and 2
                // for blocks.
                SceneManager.GetInstance().PlayEffectSound(5);
            }else if((Character.GetInstance().eState & eCharacterState.eCharacterState_Magnet) == eCharacterState.eCharacterState_Magnet)
            {
                // Magnet branch: damage logic runs only while the Alpha bit is clear. When the
                // Alpha bit is set, the enemy is ignored apart from the collide-coin bonus after
                // this block.
                if((Character.GetInstance().eState & eCharacterState.eCharacterState_Alpha) == 0)
                {
                    // On night maps whose nm_type is "7", a contact only records m_bCollidedOnce
                    // and returns before any damage, evasion or bonus.
                    if (GlobalGameData.GetInstance().bNight && nightdata.nm_type == "7")
                    {
                        GlobalGameData.GetInstance().m_bCollidedOnce = true;
                        return;
                    }

                    // The damage logic only runs while the obstacle's collider is still a trigger;
                    // the branches below set isTrigger to false on obstacles they process.
                    Collider colCollider = col.gameObject.collider;
                    if(colCollider.isTrigger)
                    {
                        // With both stone and balloon active, the hit consumes just one of them:
                        // the balloon if it started at or before the stone, otherwise the stone.
                        // Example: balloon started at 5 and stone at 8, so the balloon is reset.
                        if(Character.GetInstance().m_stCharacterInfo.m_bStone && Character.GetInstance().m_stCharacterInfo.m_bBalloon)
                        {
                            // Both branches also call SetAlphaTime(0f), and the return means an
                            // item-absorbed hit gives no bonuses and does not mark the obstacle.
                            if((float)Character.GetInstance().m_fBalloonStartTime <= (float)Character.GetInstance().m_fStoneStartTime)
                            {
                                Character.GetInstance().ResetBalloonItem();
                                Character.GetInstance().SetAlphaTime(0f);
                            }
                            else
                            {
                                Character.GetInstance().ResetStoneItem();
                                Character.GetInstance().SetAlphaTime(0f);
                            }
                            return;
                        }
                        else if(Character.GetInstance().m_stCharacterInfo.m_bStone || Character.GetInstance().m_stCharacterInfo.m_bBalloon)
                        {
                            // With only one of the two items active, that item is reset and
                            // absorbs the hit the same way.
                            if(Character.GetInstance().m_stCharacterInfo.m_bBalloon)
                            {
                                Character.GetInstance().ResetBalloonItem();
                                Character.GetInstance().SetAlphaTime(0f);
                            }
                            else if(Character.GetInstance().m_stCharacterInfo.m_bStone)
                            {
                                Character.GetInstance().ResetStoneItem();
                                Character.GetInstance().SetAlphaTime(0f);
                            }
                            return;
                        }
                        else
                        {
                            // In the Magnet branch this evade roll applies to every kind of
                            // obstacle. m_fCollidePerSafe is a percentage: Random.Range(0f, 100f)
                            // can return both ends, so a value of 25 evades about a quarter of
                            // hits, and 0 disables the roll.
                            if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fCollidePerSafe > 0f)
                            {
                                float fPass = Random.Range(0f, 100f);
                                // The fPass >= 0 part is always true for this range; only the
                                // upper bound decides.
                                if(fPass >= 0 && fPass <= (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fCollidePerSafe)
                                {
                                    Character.GetInstance().PlayEvadeEffect();
                                    return;
                                }
                            }

                            // Cats and monster plants are matched by object name, not by tag.
                            if(col.name.Contains("Cat") || col.name.Contains("Enemy_MonsterPlants"))
                            {
                                // Switching the collider to solid before the checks below means
                                // that even an evaded or shielded contact is not processed again
                                // through the isTrigger check.
                                colCollider.isTrigger = false;

                                // Any positive m_nCatSafe lets the character pass cats untouched
                                // with an evade effect; monster plants are not covered.
                                if(col.name.Contains("Cat") && (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nCatSafe > 0f)
                                {
                                    Character.GetInstance().PlayEvadeEffect();
                                    return;
                                }

                                // In this Magnet branch the hit flag and time are set before the
                                // shield check, so Update still times out the collide effect even
                                // when the shield absorbs the hit.
                                if (Character.GetInstance().m_stCharacterInfo.m_bShieldOn)
                                {
                                        m_bCollided = true;
                                        m_fCollided = GlobalGameData.GetInstance().fSystemTime;
                                        // The shield only absorbs hits outside night mode. On
                                        // night maps, control falls through and the hit lands even
                                        // though m_bShieldOn is true.
                                        if (!GlobalGameData.GetInstance().bNight)
                                        {
                                            Character.GetInstance().m_oEffectShield.SetActive(true);
                                            Character.GetInstance().ResetShield();
                                            return;
                                        }
                                }

                                // A landing cat or plant hit: alpha time set to zero, collide
                                // effect and "Bird_collide" animation shown, and the timeout
                                // started for Update.
                                Character.GetInstance().SetAlphaTime(0f);
                                Character.GetInstance().m_oEffectCollide.SetActive(true);
                                m_bCollided = true;
                                m_fCollided = GlobalGameData.GetInstance().fSystemTime;
                                Character.GetInstance().m_CharacterController.PlayAnimation("Bird_collide");
                                // A positive m_nCatSafeBaby calls DeleteChick instead of
                                // DeleteAllChick.
                                if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nCatSafeBaby > 0f)
                                {
                                    Character.GetInstance().DeleteChick();
                                }
                                else
                                {
                                    Character.GetInstance().DeleteAllChick();
                                }
                                // The obstacle plays "Block_ani2" for a landing hit, unlike
                                // "Block_ani3" for a smash.
                                col.gameObject.GetComponent<EnemyController>().PlayAnimation("Block_ani2");

                                SceneManager.GetInstance().PlayEffectSound(4);

                            }
                            else if(col.name.Contains("Bonfire") || col.name.Contains("Flame"))
                            {
                                // The fire sound plays before any pass roll, so it is heard even
                                // when the fire is evaded.
                                SceneManager.GetInstance().PlayEffectSound(6);

                                colCollider.isTrigger = false;

                                // Same percentage roll as m_fCollidePerSafe, but it applies to
                                // fire obstacles only.
                                if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fFirePerPass > 0f)
                                {
                                    float fPass = Random.Range(0f, 100f);
                                    if(fPass >= 0 && fPass <= (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fFirePerPass)
                                    {
                                        Character.GetInstance().PlayEvadeEffect();
                                        return;
                                    }
                                }

                                // Only the first positive fire offset is used, checked in the
                                // order BabyFirePass, DieToSafeBaby, DieAllBabyFirePass. Each one
                                // hands the outcome to Character and returns before the bonuses
                                // below.
                                if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nBabyFirePass > 0f)
                                {
                                    Character.GetInstance().BabyFirePass();
                                    return;
                                }
                                else if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nDieToSafeBaby > 0f)
                                {
                                    Character.GetInstance().DieToSafeBaby();
                                    return;
                                }
                                else if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nDieAllBabyFirePass > 0f)
                                {
                                    Character.GetInstance().DieAllBabyFirePass();
                                    return;
                                }
                                else
                                {
                                    // With no fire offset, a daytime shield absorbs the fire;
                                    // otherwise the character burns and FireGameOver is called.
                                    if (Character.GetInstance().m_stCharacterInfo.m_bShieldOn)
                                    {
                                        if (!GlobalGameData.GetInstance().bNight)
                                        {
                                            Character.GetInstance().m_oEffectShield.SetActive(true);
                                            Character.GetInstance().ResetShield();
                                            return;
                                        }
                                    }
                                    Character.GetInstance().SetAlphaTime(0f);
                                    Character.GetInstance().SetBurn();
                                    m_bCollided = true;
                                    m_fCollided = GlobalGameData.GetInstance().fSystemTime;
                                    // FireGameOver does not return here, so the random item, score
                                    // bonuses, background animation and obstacle marking below
                                    // still run after it.
                                    Character.GetInstance().FireGameOver();
                                }

                            }
                            else
                            {
                                // Every other enemy, such as blocks, ghosts and bombs, falls into
                                // this branch.
                                colCollider.isTrigger = false;

                                // Only obstacles whose tag contains "Block" get the block evade
                                // roll and block sound; other names skip straight to the ghost
                                // check.
                                if(bc.gameObject.tag.Contains("Block"))
                                {
                                    if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fCollideBlockPerSafe > 0f)
                                    {
                                        float fPass = Random.Range(0f, 100f);
                                        if(fPass >= 0 && fPass <= (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fCollideBlockPerSafe)
                                        {
                                            Character.GetInstance().PlayEvadeEffect();
                                            return;
                                        }
                                    }


                                    // The block sound plays only once the evade roll has failed.
                                    SceneManager.GetInstance().PlayEffectSound(2);
                                }

                                // With a positive m_nGhostBlockPass, ghost and bomb obstacles are
                                // passed silently: no effect, no bonuses, and the obstacle is not
                                // marked, though its collider is already solid.
                                if(bc.gameObject.name.Contains("Ghost") || bc.gameObject.name.Contains("Bomb"))
                                {
                                    if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nGhostBlockPass > 0f)
                                    {
                                        return;
                                    }
                                }

                                // For these obstacles the shield absorbs the hit only when the
                                // character has no chicks and it is not night mode. With one or
                                // more chicks the hit lands even if the shield is on.
                                if(Character.GetInstance().m_stCharacterInfo.m_bShieldOn && (int)Character.GetInstance().ChickCount == 0)
                                {
                                    if (!GlobalGameData.GetInstance().bNight)
                                    {
                                        Character.GetInstance().m_oEffectShield.SetActive(true);
                                        Character.GetInstance().ResetShield();
                                        return;
                                    }
                                }

                                Character.GetInstance().SetAlphaTime(0f);
                                Character.GetInstance().m_oEffectCollide.SetActive(true);
                                Character.GetInstance().m_CharacterController.PlayAnimation("Bird_collide");
                                m_bCollided = true;
                                m_fCollided = GlobalGameData.GetInstance().fSystemTime;
                                // A landing block hit removes chicks through DeleteChick, whatever
                                // the cat-related offsets are.
                                Character.GetInstance().DeleteChick();
                                col.gameObject.GetComponent<EnemyController>().PlayAnimation("Block_ani2");
                            }

                            // A positive m_nCollideRandomItem grants one random item after a
                            // processed hit, including one that just ended in FireGameOver.
                            if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nCollideRandomItem > 0f)
                            {
                                int iRandomValue = 0;
                                // Unity's integer Random.Range excludes its upper bound. With no
                                // chicks the roll is 1 to 99, so the stone bucket is out of reach;
                                // with chicks it is 1 to 119.
                                if((int)Character.GetInstance().ChickCount == 0)
                                {
                                    iRandomValue = Random.Range(1, 100);
                                }
                                else
                                {
                                    iRandomValue = Random.Range(1, 120);
                                }

                                // Buckets of 20: 1–19 Grow, 20–39 Less, 40–59 Speed, 60–79 Magnet,
                                // 80–100 Balloon, and 101–119 Stone, because 100 already matches
                                // the Balloon test.
                                if(iRandomValue >= 0 && iRandomValue < 20)
                                {
                                    Character.GetInstance().SetGrowItem(null);
                                }
                                else if(iRandomValue >= 20 && iRandomValue < 40)
                                {
                                    Character.GetInstance().SetLessItem(null);
                                }
                                else if(iRandomValue >= 40 && iRandomValue < 60)
                                {
                                    Character.GetInstance().SetSpeedItem(null);
                                }
                                else if(iRandomValue >= 60 && iRandomValue < 80)
                                {
                                    Character.GetInstance().SetMagnetItem(null);
                                }
                                else if(iRandomValue >= 80 && iRandomValue <= 100)
                                {
                                    Character.GetInstance().SetBalloonItem(null);
                                }
                                else if(iRandomValue >= 100 && iRandomValue < 120)
                                {
                                    Character.GetInstance().SetStoneItem(null);
                                }

                            }

                            // Adds a percentage of the current score. Example: GameScore 2010 with
                            // m_fCollideAddPerPoint 5 gives 100.5, shown as 100.5 by the effect
                            // and added as 100 after the int cast.
                            if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fCollideAddPerPoint > 0f)
                            {
                                float fValue = (int)Character.GetInstance().GameScore * ((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fCollideAddPerPoint / 100f);
                                Character.GetInstance().PlayAddScoreEffect(fValue);
                                Character.GetInstance().AddScore((int)fValue);
                            }

                            // The flat bonus needs a value above 1, so an m_nCollideAddPoint of
                            // exactly 1 adds nothing.
                            if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nCollideAddPoint > 1f)
                            {
                                Character.GetInstance().AddScore((int)(float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nCollideAddPoint);
                                Character.GetInstance().PlayAddScoreEffect((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nCollideAddPoint);
                            }

                            // m_oBgAni comes from Start and is reactivated here with its "Bg_ani"
                            // clip on every processed hit.
                            GameObject oBgAni1 = m_oBgAni as GameObject;
                            oBgAni1.SetActive(true);
                            oBgAni1.animation.Play("Bg_ani");

                            // Marks the obstacle last, so bonuses and effects above run once per
                            // obstacle.
                            bc.m_bCollided = true;
                        }
                    }
                }

                // Collide coins are granted on every Magnet-state enemy contact that did not
                // return earlier, including contacts ignored because of the Alpha bit or a
                // non-trigger collider. In this branch no coin effect is shown.
                if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nCollideCoin > 0f)
                {
                    Character.GetInstance().AddCoin((int)(float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nCollideCoin);
                }

            }
            else if((Character.GetInstance().eState & eCharacterState.eCharacterState_Grow) == eCharacterState.eCharacterState_Grow)
            {

            }
            else if(Character.GetInstance().eState == eCharacterState.eCharacterState_Normal || (Character.GetInstance().eState & eCharacterState.eCharacterState_Less) == eCharacterState.eCharacterState_Less)
            {
                // Normal and Less branch: taken when eState is exactly Normal or has the Less bit.
                // Its logic mirrors the Magnet branch, apart from the differences noted below.
                if((Character.GetInstance().eState & eCharacterState.eCharacterState_Alpha) == 0)
                {
                    // Same night type "7" rule as in the Magnet branch: only m_bCollidedOnce is
                    // recorded.
                    if (GlobalGameData.GetInstance().bNight && nightdata.nm_type == "7")
                    {
                        GlobalGameData.GetInstance().m_bCollidedOnce = true;
                        return;
                    }

                    // As in the Magnet branch, only obstacles whose collider is still a trigger
                    // are processed.
                    Collider colCollider = col.gameObject.collider;
                    if(colCollider.isTrigger)
                    {
                        // Stone and balloon absorb the hit exactly as in the Magnet branch,
                        // resetting the earlier-started item when both are active.
                        if(Character.GetInstance().m_stCharacterInfo.m_bStone && Character.GetInstance().m_stCharacterInfo.m_bBalloon)
                        {
                            if((float)Character.GetInstance().m_fBalloonStartTime <= (float)Character.GetInstance().m_fStoneStartTime)
                            {
                                Character.GetInstance().ResetBalloonItem();
                                Character.GetInstance().SetAlphaTime(0f);
                            }
                            else
                            {
                                Character.GetInstance().ResetStoneItem();
                                Character.GetInstance().SetAlphaTime(0f);
                            }
                            return;
                        }
                        else if(Character.GetInstance().m_stCharacterInfo.m_bStone || Character.GetInstance().m_stCharacterInfo.m_bBalloon)
                        {
                            if(Character.GetInstance().m_stCharacterInfo.m_bBalloon)
                            {
                                Character.GetInstance().ResetBalloonItem();
                                Character.GetInstance().SetAlphaTime(0f);
                            }
                            else if(Character.GetInstance().m_stCharacterInfo.m_bStone)
                            {
                                Character.GetInstance().ResetStoneItem();
                                Character.GetInstance().SetAlphaTime(0f);
                            }
                            return;
                        }
                        else
                        {
                            // Here the general evade roll is inside the cat and plant branch, so
                            // blocks and fire do not get the m_fCollidePerSafe chance in Normal or
                            // Less state.
                            if(col.name.Contains("Cat") || col.name.Contains("Enemy_MonsterPlants"))
                            {
                                colCollider.isTrigger = false;

                                if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fCollidePerSafe > 0f)
                                {
                                    float fPass = Random.Range(0f, 100f);
                                    if(fPass >= 0 && fPass <= (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fCollidePerSafe)
                                    {
                                        Character.GetInstance().PlayEvadeEffect();
                                        return;
                                    }
                                }

                                // In this branch m_nCatSafe returns without playing the evade
                                // effect.
                                if(col.name.Contains("Cat") && (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nCatSafe > 0f)
                                {
                                    return;
                                }

                                // The shield is checked before m_bCollided is set, so a
                                // shield-absorbed hit starts no collide-effect timeout here.
                                if (Character.GetInstance().m_stCharacterInfo.m_bShieldOn)
                                {
                                    if (!GlobalGameData.GetInstance().bNight)
                                    {
                                        Character.GetInstance().m_oEffectShield.SetActive(true);
                                        Character.GetInstance().ResetShield();
                                        return;
                                    }
                                }

                                // Same landing cat or plant hit as in the Magnet branch: alpha
                                // reset, animation, collide effect and timeout, then chicks
                                // removed.
                                Character.GetInstance().SetAlphaTime(0f);
                                Character.GetInstance().m_CharacterController.PlayAnimation("Bird_collide");
                                Character.GetInstance().m_oEffectCollide.SetActive(true);
                                m_bCollided = true;
                                m_fCollided = GlobalGameData.GetInstance().fSystemTime;
                                // DeleteChick when m_nCatSafeBaby is positive, otherwise
                                // DeleteAllChick.
                                if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nCatSafeBaby > 0f)
                                {
                                    Character.GetInstance().DeleteChick();
                                }
                                else
                                {
                                    Character.GetInstance().DeleteAllChick();
                                }
                                col.gameObject.GetComponent<EnemyController>().PlayAnimation("Block_ani2");

                                SceneManager.GetInstance().PlayEffectSound(4);
                            }
                            else if(col.name.Contains("Bonfire") || col.name.Contains("Flame"))
                            {
                                // The fire handling matches the Magnet branch: sound first, then
                                // the pass roll, then the first positive of the three
                                // chick-related offsets.
                                SceneManager.GetInstance().PlayEffectSound(6);

                                colCollider.isTrigger = false;

                                if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fFirePerPass > 0f)
                                {
                                    float fPass = Random.Range(0f, 100f);
                                    if(fPass >= 0 && fPass <= (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fFirePerPass)
                                    {
                                        Character.GetInstance().PlayEvadeEffect();
                                        return;
                                    }
                                }

                                if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nBabyFirePass > 0f)
                                {
                                    Character.GetInstance().BabyFirePass();
                                    return;
                                }
                                else if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nDieToSafeBaby > 0f)
                                {
                                    Character.GetInstance().DieToSafeBaby();
                                    return;
                                }
                                else if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nDieAllBabyFirePass > 0f)
                                {
                                    Character.GetInstance().DieAllBabyFirePass();
                                    return;
                                }
                                else
                                {
                                    // A daytime shield absorbs fire; otherwise the hit lands.
                                    if (Character.GetInstance().m_stCharacterInfo.m_bShieldOn)
                                    {
                                        if (!GlobalGameData.GetInstance().bNight)
                                        {
                                            Character.GetInstance().m_oEffectShield.SetActive(true);
                                            Character.GetInstance().ResetShield();
                                            return;
                                        }
                                    }

                                    // Unlike the Magnet fire path, this one also activates the
                                    // collide effect before burning, so Update later hides it.
                                    Character.GetInstance().SetAlphaTime(0f);
                                    Character.GetInstance().m_oEffectCollide.SetActive(true);
                                    Character.GetInstance().SetBurn();
                                    m_bCollided = true;
                                    m_fCollided = GlobalGameData.GetInstance().fSystemTime;
                                    Character.GetInstance().FireGameOver();
                                }

                            }
                            else
                            {
                                // Other obstacles follow the same block, ghost and shield rules as
                                // in the Magnet branch.
                                colCollider.isTrigger = false;

                                // The block evade roll and block sound apply only to tags
                                // containing "Block".
                                if(bc.gameObject.tag.Contains("Block"))
                                {
                                    if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fCollideBlockPerSafe > 0f)
                                    {
                                        float fPass = Random.Range(0f, 100f);
                                        if(fPass >= 0 && fPass <= (float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fCollideBlockPerSafe)
                                        {
                                            Character.GetInstance().PlayEvadeEffect();
                                            return;
                                        }
                                    }

                                    SceneManager.GetInstance().PlayEffectSound(2);
                                }

                                // A positive m_nGhostBlockPass passes ghosts and bombs with no
                                // effect, leaving the obstacle unmarked.
                                if(bc.gameObject.name.Contains("Ghost") || bc.gameObject.name.Contains("Bomb"))
                                {
                                    if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nGhostBlockPass > 0f)
                                    {
                                        return;
                                    }
                                }

                                // Same shield rule: it absorbs only with zero chicks and outside
                                // night mode.
                                if(Character.GetInstance().m_stCharacterInfo.m_bShieldOn && (int)Character.GetInstance().ChickCount == 0)
                                {
                                    if (!GlobalGameData.GetInstance().bNight)
                                    {
                                        Character.GetInstance().m_oEffectShield.SetActive(true);
                                        Character.GetInstance().ResetShield();
                                        return;
                                    }
                                }

                                // A landing block hit: alpha reset, collide effect and animation,
                                // timeout started, DeleteChick, and the obstacle's "Block_ani2".
                                Character.GetInstance().SetAlphaTime(0f);
                                Character.GetInstance().m_oEffectCollide.SetActive(true);
                                Character.GetInstance().m_CharacterController.PlayAnimation("Bird_collide");
                                m_bCollided = true;
                                m_fCollided = GlobalGameData.GetInstance().fSystemTime;
                                Character.GetInstance().DeleteChick();
                                col.gameObject.GetComponent<EnemyController>().PlayAnimation("Block_ani2");
                            }

                            // Same random item roll as the Magnet branch, with the same ranges:
                            // 1–99 without chicks, 1–119 with chicks.
                            if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nCollideRandomItem > 0f)
                            {
                                int iRandomValue = 0;
                                if((int)Character.GetInstance().ChickCount == 0)
                                {
                                    iRandomValue = Random.Range(1, 100);
                                }
                                else
                                {
                                    iRandomValue = Random.Range(1, 120);
                                }

                                // Bucket edges match the Magnet branch: 100 goes to Balloon, and
                                // 101–119 to Stone.
                                if(iRandomValue >= 0 && iRandomValue < 20)
                                {
                                    Character.GetInstance().SetGrowItem(null);
                                }
                                else if(iRandomValue >= 20 && iRandomValue < 40)
                                {
                                    Character.GetInstance().SetLessItem(null);
                                }
                                else if(iRandomValue >= 40 && iRandomValue < 60)
                                {
                                    Character.GetInstance().SetSpeedItem(null);
                                }
                                else if(iRandomValue >= 60 && iRandomValue < 80)
                                {
                                    Character.GetInstance().SetMagnetItem(null);
                                }
                                else if(iRandomValue >= 80 && iRandomValue <= 100)
                                {
                                    Character.GetInstance().SetBalloonItem(null);
                                }
                                else if(iRandomValue >= 100 && iRandomValue < 120)
                                {
                                    Character.GetInstance().SetStoneItem(null);
                                }

                            }

                            // Percentage score bonus without the on-screen score effect. Example:
                            // score 1000 at 10 percent adds 100.
                            if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fCollideAddPerPoint > 0f)
                            {
                                // The score is cast to int before multiplying, and the product is
                                // truncated again when added.
                                float fValue = (int)Character.GetInstance().GameScore * ((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_fCollideAddPerPoint / 100f);
                                Character.GetInstance().AddScore((int)fValue);
                            }

                            // The background animation plays on every processed hit in this branch
                            // as well.
                            GameObject oBgAni1 = m_oBgAni as GameObject;
                            oBgAni1.SetActive(true);
                            oBgAni1.animation.Play("Bg_ani");

                            // Marking the obstacle here keeps repeat trigger entries from being
                            // handled again.
                            bc.m_bCollided = true;
                        }
                    }
                }
                // Collide coins are granted on every Normal or Less contact that did not return
                // earlier, and here a coin effect is also shown.
                if((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nCollideCoin > 0f)
                {
                    Character.GetInstance().AddCoin((int)(float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nCollideCoin);
                    Character.GetInstance().PlayAddCoinEffect((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nCollideCoin);
                }
            }
            else if(Character.GetInstance().eState == eCharacterState.eCharacterState_Alpha)
            {
                
            }
        }
    }
}
