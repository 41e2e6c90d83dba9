/*
 * Applies and removes the effects of a bird's three option slots on the shared in-game state held
 * by the Character singleton. Each bird record from GlobalGameData holds, per slot, an option id
 * ("0" when empty), a value and an upgrade percent. CalcOptionValue turns a slot into a number,
 * and the dispatch methods match the id against OPTIONID members, then add to, subtract from,
 * assign or toggle m_stIngameOffset fields. The Start and Ingameing checks put effects on and the
 * Obliterate methods take them off, so a removal needs the same bird, id and slot to cancel. Index
 * overloads read that slot directly; the others use the first matching slot.
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Holds no state of its own apart from the static instance. Every method reads bird records and
/// option table entries from GlobalGameData on each call and writes into Character.GetInstance().
/// Results therefore depend on what those two singletons hold at the moment of the call, and a
/// removal computes its figure afresh rather than remembering what an earlier add used.
/// </summary>
public class cOptionCheck
{
    /// <summary>
    /// Its single member takes its numeric value from OPTIONID.REBIRD_WING, so a value of this enum
    /// and that OPTIONID member compare equal as numbers once both are converted to int.
    /// </summary>
    public enum OptionCode
    {
        PLUS_WINGMAX_CNT_BY_ITEM = OPTIONID.REBIRD_WING,    // the bird's extra wings over the max of 5
    }

    /// <summary>
    /// Public, so instances can also be made with new. They behave the same as the shared one
    /// because the class keeps no per-instance fields.
    /// </summary>
    public cOptionCheck () { }

    /// <summary>
    /// Stays null until the first GetInstance call and is never cleared afterwards, so the same
    /// object serves the whole program run.
    /// </summary>
    static cOptionCheck _instance = null;
    /// <summary>
    /// The first call creates the instance and every later call returns that same object. The check
    /// and the creation are not locked, so they assume calls come from a single thread.
    /// </summary>
    public static cOptionCheck GetInstance ()
    {
        if (_instance == null) {
            _instance = new cOptionCheck ();
        }
        return _instance;
    }


    /// <summary>
    /// Reports which slot of bird sId holds sOptionID as a 1-based slot number, testing slots 1, 2
    /// and 3 in that order, so a duplicated id reports the lowest slot. It returns 0 for the empty
    /// id "0", for an unknown bird (null record) and when no slot matches. For example, with slot
    /// ids {"0","12","12"} and id "12" the result is 2, and with id "9" it is 0.
    /// </summary>
    public int IsExistOption (string sId, string sOptionID)
    {
        // The record is fetched before the "0" test, so the lookup runs even when the answer is
        // already known to be 0.
        CBirdListInfoData data = GlobalGameData.GetInstance ().GetAllInfoBYSID (sId);

        // "0" marks an empty slot. Without this test, an empty slot would match the id "0" and the
        // method would report a slot number for an option the bird does not have.
        if (sOptionID == "0") {
            return 0;
        }

        // A null record falls through to return 0 instead of throwing, so callers can pass ids of
        // birds that are not in the list.
        if (data != null) {
            if (data.br_option1_sid == sOptionID) {
                return 1;
            } else if (data.br_option2_sid == sOptionID) {
                return 2;
            } else if (data.br_option3_sid == sOptionID) {
                return 3;
            }
        }
        return 0;
    }

    /// <summary>
    /// Asks about one slot, given 0-based (0, 1 or 2), and answers 1 when that slot holds sOptionID
    /// and 0 otherwise. The result is a yes/no flag, not a slot number as in the two-argument
    /// overload. A slot outside 0..2, a null record or the id "0" all give 0. For example, with
    /// slot ids {"5","7","0"}, the call (id "7", slot 1) gives 1 and (id "7", slot 0) gives 0.
    /// </summary>
    public int IsExistOption (string sId, string sOptionID, int slot)
    {
        CBirdListInfoData data = GlobalGameData.GetInstance ().GetAllInfoBYSID (sId);

        if (sOptionID == "0") {
            return 0;
        }

        // The null check comes before the slot switch, so an unknown bird with any slot number
        // yields 0 without touching the record.
        if (data != null) {
            if (slot == 0) {
                if (data.br_option1_sid == sOptionID) {
                    return 1;
                }
            } else if (slot == 1) {
                if (data.br_option2_sid == sOptionID) {
                    return 1;
                }
            } else if (slot == 2) {
                if (data.br_option3_sid == sOptionID) {
                    return 1;
                }
            }
        }
        return 0;
    }


    /// <summary>
    /// Takes the currently selected bird from Character.BirdIndex and uses its decimal string as
    /// the record id. For each non-empty slot, it fetches the option table entry and computes the
    /// slot value scaled by its upgrade percent into locals. The record is not null-checked, so an
    /// index with no matching record throws NullReferenceException at the first slot-id read.
    /// </summary>
    public void SetCheckOption ()
    {
        // BirdIndex is cast to int before ToString, so the id string is a plain integer such as
        // "3", with no decimals or enum names.
        int sBrdIndex = (int)Character.GetInstance ().BirdIndex;
        CBirdListInfoData data = GlobalGameData.GetInstance ().GetAllInfoBYSID (sBrdIndex.ToString ());

        // Slots whose id is "0" are empty and are skipped, so no table lookup or number parsing
        // happens for them.
        if (data.br_option1_sid != "0") {
            cBirdOptionData temp_data = GlobalGameData.GetInstance ().GetBirdOptionDataByOptionSID (data.br_option1_sid);
            float getValue = (float)System.Convert.ToDouble ((string)data.br_option1_val);
            float sUpgrade = (float)System.Convert.ToDouble (data.br_option1_up);
            // The upgrade is a percent on top of the base value: 10 with upgrade 20 gives 10 + 10
            // × 0.2 = 12, and upgrade 0 leaves the base unchanged.
            getValue = getValue + (getValue * (sUpgrade / 100));

        }
        if (data.br_option2_sid != "0") {
            cBirdOptionData temp_data = GlobalGameData.GetInstance ().GetBirdOptionDataByOptionSID (data.br_option2_sid);
            float getValue = (float)System.Convert.ToDouble ((string)data.br_option2_val);
            float sUpgrade = (float)System.Convert.ToDouble (data.br_option2_up);
            getValue = getValue + (getValue * (sUpgrade / 100));
        }
        if (data.br_option3_sid != "0") {
            cBirdOptionData temp_data = GlobalGameData.GetInstance ().GetBirdOptionDataByOptionSID (data.br_option3_sid);
            float getValue = (float)System.Convert.ToDouble ((string)data.br_option3_val);
            float sUpgrade = (float)System.Convert.ToDouble (data.br_option3_up);
            getValue = getValue + (getValue * (sUpgrade / 100));
        }
    }


    /// <summary>
    /// Applies one start-of-run option of bird birdsid by comparing sOptionID with the string form
    /// of each OPTIONID member; only the first matching branch runs. Value options go through
    /// CalcOptionValue (first slot holding the id), flags get DEFINE.ON, and counters add
    /// (int)DEFINE.ON, so calling once per slot stacks the additive effects. It returns the
    /// m_nFeather4Safe value for SAFE_LIFE_FEATHER and the boxed int 9999 for everything else,
    /// including ids with no branch, which change nothing.
    /// </summary>
    public System.Object BirdOptionCheckIngameStart (string birdsid, string sOptionID)
    {
        // The record is not null-checked. If the lookup returns null, any branch that calls
        // CalcOptionValue throws when it reads the slot ids, while branches that only set flags or
        // counters never touch data.
        CBirdListInfoData data = GlobalGameData.GetInstance ().GetAllInfoBYSID (birdsid);


        if (OPTIONID.NIGHT_BER_ADD.ToString () == sOptionID) {

            // Only the hour of the timestamp TimeManager reports is used. The bonus is added for
            // hours 15 through 19, since 20 is excluded; this window is narrower than the one
            // InNightBerAdd2Hours gives NIGHT_BER_ADD2. Outside the window nothing is added and
            // the method still returns 9999.
            DateTime date = TimeManager.DateTimeFromUnixTimestamp (TimeManager.GetCurrentTimestamp ());
            if (date.Hour >= 15 && date.Hour < 20) {
                float getValue = CalcOptionValue (data, OPTIONID.NIGHT_BER_ADD.ToString ());
                // m_fAddPoint also collects NIGHT_BER_ADD2, GETBERPLUS and GETBERPLUSUP below, so
                // a bird with several of these options gets their sum, e.g. 3 + 2 = 5.
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddPoint += getValue;
            }


        } else if (OPTIONID.NIGHT_BER_ADD2.ToString () == sOptionID) {

            // Uses the shared hour test so that this add and the take-back in
            // ObliterateOptionRelayBird apply the same 15-to-22 window. Each of the two calls
            // reads the clock at the moment it runs.
            if (InNightBerAdd2Hours ()) {
                float getValue = CalcOptionValue (data, OPTIONID.NIGHT_BER_ADD2.ToString ());
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddPoint += getValue;
            }
        } else if (OPTIONID.SAFE_LIFE_FEATHER.ToString () == sOptionID) {
            // Sets the flag and, alone among the branches, returns the field's value instead of
            // 9999, so this option's result can be told apart from every other id's.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFeather4Safe = DEFINE.ON;
            return Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFeather4Safe;
        } else if (OPTIONID.SAFE_GROW_BONUS.ToString () == sOptionID) {
            // Percent-scaled value from the first slot holding the id. It is added, so a second
            // application with the same data doubles the bonus.
            float getValue = CalcOptionValue (data, OPTIONID.SAFE_GROW_BONUS.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fGrowAddPoint += getValue;
        } else if (OPTIONID.SAFE_PROTECT_GROW.ToString () == sOptionID) {
            // Flags are assigned DEFINE.ON, so applying the option twice has the same effect as
            // applying it once. This differs from SAFE_PROTECT_BABY just below, whose counter
            // grows by (int)DEFINE.ON on every call.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCatSafe = DEFINE.ON;
        } else if (OPTIONID.SAFE_PROTECT_BABY.ToString () == sOptionID) {
            // A counter rather than a flag, so two applications leave it two steps up. Each
            // removal in the Obliterate methods takes off one step.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCatSafeBaby += (int)DEFINE.ON;
        } else if (OPTIONID.FASTUP_ON.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFastUpAndDown = (int)DEFINE.ON;
        } else if (OPTIONID.FASTUP_ADDPLUS.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FASTUP_ADDPLUS.ToString ());

            // The start path adds the percent-scaled figure here. The in-game check for the same
            // id adds CalcOptionValueNoPer's unscaled figure instead, so the two paths give
            // different amounts for the same slot.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFeatherAddCoin += getValue;
        } else if (OPTIONID.GETBERPLUS.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.GETBERPLUS.ToString ());

            // GETBERPLUS and GETBERPLUSUP target the same field and are separate branches, so each
            // is applied by its own call and their amounts add up.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddPoint += getValue;
        } else if (OPTIONID.GETBERPLUSUP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.GETBERPLUSUP.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddPoint += getValue;
        } else if (OPTIONID.GETFEATHERADD.ToString () == sOptionID || OPTIONID.GETFEATHERADDNIGHT.ToString () == sOptionID) {
            // For paired ids the inner test only picks which member's string to pass on. That
            // means the table percent and the slot lookup use the exact id that matched. The outer
            // condition guarantees that one of the two inner tests succeeds.
            float getValue = 0;

            if (OPTIONID.GETFEATHERADD.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.GETFEATHERADD.ToString ());
            else if (OPTIONID.GETFEATHERADDNIGHT.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.GETFEATHERADDNIGHT.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddFeather += getValue;
        } else if (OPTIONID.GETFLOWERCOINPLUS.ToString () == sOptionID || OPTIONID.GETFLOWERCOINPLUSUP.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.GETFLOWERCOINPLUS.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.GETFLOWERCOINPLUS.ToString ());
            else if (OPTIONID.GETFLOWERCOINPLUSUP.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.GETFLOWERCOINPLUSUP.ToString ());

            // Both ids of the pair add into m_nFlowerAddCoin. The relay removal handles only
            // GETFLOWERCOINPLUSUP, and the in-game removal handles GETFLOWERCOINPLUS.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFlowerAddCoin += getValue;
        } else if (OPTIONID.TOUCHADDBER.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.TOUCHADDBER.ToString ());

            // Touch bonuses keep point and coin in separate fields, m_nTouchAddPoint here and
            // m_nTouchAddCoin in the next branch.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nTouchAddPoint += getValue;
        } else if (OPTIONID.TOUCHADDCOIN.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.TOUCHADDCOIN.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nTouchAddCoin += getValue;
        } else if (OPTIONID.INGAME_DASH.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.INGAME_DASH.ToString ());

            // Assigned, not added, so a later INGAME_DASH call replaces the earlier value rather
            // than summing with it. The relay removal resets the field to DEFINE.OFF without using
            // the value.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nLastDash = getValue;

        } else if (OPTIONID.NIGHT_ITEM_RATIO.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.NIGHT_ITEM_RATIO.ToString ());

            // Percent-scaled here, while both in-game paths for NIGHT_ITEM_RATIO use the value
            // without the table percent.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fMagnetItemAddPerArea += getValue;

        } else if (OPTIONID.ALPHATIME_ADD.ToString () == sOptionID || OPTIONID.ALPHATIME_ADD2.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.ALPHATIME_ADD.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.ALPHATIME_ADD.ToString ());
            else if (OPTIONID.ALPHATIME_ADD2.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.ALPHATIME_ADD2.ToString ());

            // Adds to the offset field m_fAddAlphaTime. The relay removal of ALPHATIME_ADD2 works
            // on Character.m_fAlphaTime instead.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddAlphaTime += getValue;
        } else if (OPTIONID.SAFE_RATIO_UP.ToString () == sOptionID || OPTIONID.SAFE_RATIO_UPDOUBLE.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.SAFE_RATIO_UP.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.SAFE_RATIO_UP.ToString ());
            else if (OPTIONID.SAFE_RATIO_UPDOUBLE.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.SAFE_RATIO_UPDOUBLE.ToString ());

            // Both ids of the pair feed one total, capped at 70 right after each add: 50 + 30 = 80
            // becomes 70, while 50 + 15 = 65 stays as it is.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollideBlockPerSafe += getValue;

            if (Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollideBlockPerSafe > 70) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollideBlockPerSafe = 70;
            }

        } else if (OPTIONID.UP_DOWN_SPEED_DOWN.ToString () == sOptionID || OPTIONID.UP_DOWN_SPEED_DOWNDOUBLE.ToString () == sOptionID) {


            // The two ids share m_fDecreasePerSpeed. Only UP_DOWN_SPEED_DOWNDOUBLE has a relay
            // removal, and only UP_DOWN_SPEED_DOWN has an in-game removal.
            float getValue = 0;
            if (OPTIONID.UP_DOWN_SPEED_DOWN.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.UP_DOWN_SPEED_DOWN.ToString ());
            else if (OPTIONID.UP_DOWN_SPEED_DOWNDOUBLE.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.UP_DOWN_SPEED_DOWNDOUBLE.ToString ());


            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fDecreasePerSpeed += getValue;
        } else if (OPTIONID.DIE_NO_OTHER_BIRD.ToString () == sOptionID) {
            // A plain flag set to DEFINE.ON. Neither removal method has a DIE_NO_OTHER_BIRD
            // branch, so it stays set for the rest of the state's life.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nDieToOther = (int)DEFINE.ON;
        } else if (OPTIONID.FEVER_TIME_DIE.ToString () == sOptionID) {
            // A counter bumped once per call. Both in-game removals take one step off again for
            // FEVER_TIME_DIE.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nDieToFever += (int)DEFINE.ON;
        } else if (OPTIONID.ITEM_RUMBLE.ToString () == sOptionID) {
            // Set to the literal 1 rather than DEFINE.ON. The relay removal clears it with
            // (int)DEFINE.OFF.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nStartRandomItem = 1;
        } else if (OPTIONID.SAFE_PROTECT_GETFEATHER.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.SAFE_PROTECT_GETFEATHER.ToString ());

            // The SAFE_PROTECT pair below splits feather and point bonuses into
            // m_nSafeAllAddFeather and m_nSafeAllAddPoint.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nSafeAllAddFeather += getValue;
        } else if (OPTIONID.SAFE_PROTECT_BERADDPLUS.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.SAFE_PROTECT_BERADDPLUS.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nSafeAllAddPoint += getValue;
        } else if (OPTIONID.NEEDGETGETCOINPLUS.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.NEEDGETGETCOINPLUS.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fNoBabyAddPerCoin += getValue;
        } else if (OPTIONID.ITEM_BOTH_ADD.ToString () == sOptionID || OPTIONID.ITEM_BOTH_ADD2.ToString () == sOptionID) {
            float getValue = 0;
            // Checks ADD2 first, the reverse of the other pairs. The result is the same because
            // only the id equal to sOptionID reaches CalcOptionValue.
            if (OPTIONID.ITEM_BOTH_ADD2.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.ITEM_BOTH_ADD2.ToString ());
            else if (OPTIONID.ITEM_BOTH_ADD.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.ITEM_BOTH_ADD.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddItemTime += getValue;
        } else if (OPTIONID.MORE_SNEEZE.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.MORE_SNEEZE.ToString ());
            // Assigned, so the last call's value replaces any earlier one. The relay removal sets
            // the field to DEFINE.OFF rather than subtracting.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nDevilFever = getValue;
        } else if (OPTIONID.GPSREBAIRD.ToString () == sOptionID || OPTIONID.GPSREBAIRD2.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.GPSREBAIRD.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.GPSREBAIRD.ToString ());
            else if (OPTIONID.GPSREBAIRD2.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.GPSREBAIRD2.ToString ());

            // m_bChangeSpeed is raised together with the speed decrease. The relay removal of
            // GPSREBAIRD2 lowers it, while the in-game removal of GPSREBAIRD sets it to true
            // again.
            Character.GetInstance ().m_stCharacterInfo.m_bChangeSpeed = true;

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fMoveBlockDecreasePerSpeed += getValue;
        } else if (OPTIONID.GPS_FINDGHOST.ToString () == sOptionID) {
            // A counter here, while the in-game check increments it only when a slot actually
            // holds GPS_FINDGHOST.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nGhostBlockPass += (int)DEFINE.ON;
        } else if (OPTIONID.GPSREBAIRD_ON.ToString () == sOptionID) {
            // GPSREBAIRD_ON and GPSREBAIRD_TO1BIRD are independent flags, each cleared by its own
            // branch in the relay removal.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nRelayOneTime = (int)DEFINE.ON;
        } else if (OPTIONID.GPSREBAIRD_TO1BIRD.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nRelayTo1Bird = (int)DEFINE.ON;
        } else if (OPTIONID.NIGHT_MAGNET_RATIO_UP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.NIGHT_MAGNET_RATIO_UP.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddMagnetPerArea += getValue;
        } else if (OPTIONID.NIGHT_BATTERYCOLLIDE_RATIO_UP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.NIGHT_BATTERYCOLLIDE_RATIO_UP.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fDecreaseCollidePerArea += getValue;
        } else if (OPTIONID.BATTERYMAX_DASH_UP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.BATTERYMAX_DASH_UP.ToString ());
            // Adds the scaled value into m_nStartDash, and the relay removal subtracts the same
            // figure. The slot data must not change in between for the two to cancel.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nStartDash += getValue;
        } else if (OPTIONID.COLLIDESAFE_RATIO_UP.ToString () == sOptionID || OPTIONID.COLLIDESAFE_RATIO_UPDOUBLE.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.COLLIDESAFE_RATIO_UP.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.COLLIDESAFE_RATIO_UP.ToString ());
            else if (OPTIONID.COLLIDESAFE_RATIO_UPDOUBLE.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.COLLIDESAFE_RATIO_UPDOUBLE.ToString ());

            // Unlike SAFE_RATIO_UP above, this total has no cap.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollidePerSafe += getValue;
        } else if (OPTIONID.SAFE_COLLIDE_BABYGROW.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideToGrow += (int)DEFINE.ON;
        } else if (OPTIONID.COLLIDE_FEATHER.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDE_FEATHER.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nColliedToAddFeather += getValue;
        } else if (OPTIONID.COLLIDE_RANDOM.ToString () == sOptionID || OPTIONID.COLLIDE_RANDOM2.ToString () == sOptionID) {
            // Both ids set the literal 1. The in-game check adds (int)DEFINE.ON to the same field
            // instead, and the relay removal of COLLIDE_RANDOM2 clears it outright.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideRandomItem = 1;
        } else if (OPTIONID.COLLIDE_BER.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDE_BER.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollideAddPerPoint += getValue;
        } else if (OPTIONID.COLLIDE_BERADD.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDE_BERADD.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideAddPoint += getValue;
        } else if (OPTIONID.COLLIDEFAILED_UP_DOWN.ToString () == sOptionID || OPTIONID.COLLIDEFAILED_UP_DOWN2.ToString () == sOptionID) {
            // Either id bumps the same counter, and the relay removal decrements it for either id,
            // so each application and removal must be paired one to one.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideSpeed += (int)DEFINE.ON;
        } else if (OPTIONID.COLLIDEFAIL_GETCOIN.ToString () == sOptionID || OPTIONID.COLLIDEFAIL_GETCOIN2.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.COLLIDEFAIL_GETCOIN.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.COLLIDEFAIL_GETCOIN.ToString ());
            else if (OPTIONID.COLLIDEFAIL_GETCOIN2.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.COLLIDEFAIL_GETCOIN2.ToString ());

            // COLLIDEFAIL_GETCOIN feeds m_nCollideCoin, while COLLIDEFAIL_COINADD in the next
            // branch feeds m_fAddCoin.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideCoin += getValue;
        } else if (OPTIONID.COLLIDEFAIL_COINADD.ToString () == sOptionID || OPTIONID.COLLIDEFAIL_COINADD2.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.COLLIDEFAIL_COINADD.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.COLLIDEFAIL_COINADD.ToString ());
            else if (OPTIONID.COLLIDEFAIL_COINADD2.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.COLLIDEFAIL_COINADD2.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddCoin += getValue;
        } else if (OPTIONID.NIGH_SPEEDDOWN.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.NIGH_SPEEDDOWN.ToString ());

            // Assigned rather than added, so only the latest call counts. The relay removal resets
            // the field to DEFINE.OFF.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fDecreaseNightPerSpeed = getValue;
        } else if (OPTIONID.FEVER_BABYUP.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFeverAddBaby = (int)DEFINE.ON;
        } else if (OPTIONID.FEVER_SPEEDUP.ToString () == sOptionID || OPTIONID.FEVER_SPEEDUP2.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.FEVER_SPEEDUP.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.FEVER_SPEEDUP.ToString ());
            else if (OPTIONID.FEVER_SPEEDUP2.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.FEVER_SPEEDUP2.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fFeverAddPerSpeed += getValue;
        } else if (OPTIONID.FEVERTIME_UP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVERTIME_UP.ToString ());

            // Adds to Character.m_fFeverTime directly, outside m_stIngameOffset, using the full
            // scaled value.
            Character.GetInstance ().m_fFeverTime += getValue;
        } else if (OPTIONID.FEVERTIME_MOVESPEED.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVERTIME_MOVESPEED.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fFeverStartSpeed += getValue;
        } else if (OPTIONID.FEVERTIME_TIMEUP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVERTIME_TIMEUP.ToString ());

            // The value is read as a percent of 20: 25 gives 20 × 25 / 100 = 5 added to
            // m_fFeverTime, and 100 gives 20. The removals subtract the same expression.
            Character.GetInstance ().m_fFeverTime += 20 * (getValue / 100);

        } else if (OPTIONID.FEVERTIME_INCREBER.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVERTIME_INCREBER.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddFeverAddPerPoint += getValue;
        } else if (OPTIONID.BABYDIE_GETPLUS.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.BABYDIE_GETPLUS.ToString ());
            // BABYDIE_GETPLUS adds to m_fUnderflyAddPerPoint, and the relay removal subtracts the
            // same recomputed value.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fUnderflyAddPerPoint += getValue;
        } else if (OPTIONID.BABYDIE_SPEEDUP.ToString () == sOptionID || OPTIONID.BABYDIE_SPEEDUP2.ToString () == sOptionID) {

            float getValue = 0;
            if (OPTIONID.BABYDIE_SPEEDUP.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.BABYDIE_SPEEDUP.ToString ());
            else if (OPTIONID.BABYDIE_SPEEDUP2.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.BABYDIE_SPEEDUP2.ToString ());

            // The pair adds to m_fSunflowerAddPerPoint, while ALLDIE_SPEEDDOWN in the next branch
            // uses m_fSunflowerDecreasePerSpeed.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fSunflowerAddPerPoint += getValue;
        } else if (OPTIONID.ALLDIE_SPEEDDOWN.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.ALLDIE_SPEEDDOWN.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fSunflowerDecreasePerSpeed += getValue;
        } else if (OPTIONID.DEVIL_BLOCK.ToString () == sOptionID) {

            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.DEVIL_BLOCK.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fFirePerPass += getValue;
        } else if (OPTIONID.DIE_SAFEBABY.ToString () == sOptionID) {
            // The three counters here and below each rise by (int)DEFINE.ON per call and are
            // lowered by one step in the removal methods.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nDieToSafeBaby += (int)DEFINE.ON;
        } else if (OPTIONID.ALLBABYDIE_FIREDOWN.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nBabyFirePass += (int)DEFINE.ON;
        } else if (OPTIONID.ONEBABYDIE_FIREDOWN.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nDieAllBabyFirePass += (int)DEFINE.ON;
        } else if (OPTIONID.ALLBABYDIE_FEATHERLIFE.ToString () == sOptionID) {
            // Set to the literal 1. The in-game check sets the same value, and neither removal
            // method resets it.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nAllBabyDie2 = 1;
        } else if (OPTIONID.ALLDIE_LAST_SURVIVE.ToString () == sOptionID) {
            // Set to 1. The in-game removals put it back to 0 or (int)DEFINE.OFF, not by
            // decrementing.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nAllClearBabyCount = 1;
        } else if (OPTIONID.DEVIL_BLOCK_PASS.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nDevilAndClearPass = (int)DEFINE.ON;
        }
        // The boxed int 9999 is the common result, whether or not a branch matched. To test it,
        // unbox as int or use Equals, because the returned object is a box.
        return 9999;
    }

    /// <summary>
    /// Same dispatch as the two-argument overload, but values come from slot index (0, 1 or 2)
    /// through CalcOptionValue's slot overload, which does not check that the slot holds the id. A
    /// caller can therefore apply each slot separately, even when two slots carry the same id. An
    /// index outside 0..2 yields 0 for value options, while flag and counter options still apply.
    /// </summary>
    public System.Object BirdOptionCheckIngameStart (string birdsid, string sOptionID, int index)
    {
        CBirdListInfoData data = GlobalGameData.GetInstance ().GetAllInfoBYSID (birdsid);

        if (OPTIONID.NIGHT_BER_ADD.ToString () == sOptionID) {

            DateTime date = TimeManager.DateTimeFromUnixTimestamp (TimeManager.GetCurrentTimestamp ());
            if (date.Hour >= 15 && date.Hour < 20) {
                // The index selects whose value is scaled by sOptionID's table percent. For
                // example, index 2 with a slot-3 value of 8, table percent 50 and upgrade 0 adds 4
                // during hours 15 through 19.
                float getValue = CalcOptionValue (data, OPTIONID.NIGHT_BER_ADD.ToString (), index);
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddPoint += getValue;
            }


        } else if (OPTIONID.NIGHT_BER_ADD2.ToString () == sOptionID) {

            if (InNightBerAdd2Hours ()) {
                // Same window helper as the non-index path, with the value taken from the given
                // slot.
                float getValue = CalcOptionValue (data, OPTIONID.NIGHT_BER_ADD2.ToString (), index);
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddPoint += getValue;
            }
        } else if (OPTIONID.SAFE_LIFE_FEATHER.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFeather4Safe = DEFINE.ON;
            // The index plays no part here; the flag is set and returned as in the other overload.
            return Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFeather4Safe;
        } else if (OPTIONID.SAFE_GROW_BONUS.ToString () == sOptionID) {
            float getValue = CalcOptionValue (data, OPTIONID.SAFE_GROW_BONUS.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fGrowAddPoint += getValue;
        } else if (OPTIONID.SAFE_PROTECT_GROW.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCatSafe = DEFINE.ON;
        } else if (OPTIONID.SAFE_PROTECT_BABY.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCatSafeBaby += (int)DEFINE.ON;
        } else if (OPTIONID.FASTUP_ON.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFastUpAndDown = (int)DEFINE.ON;
        } else if (OPTIONID.FASTUP_ADDPLUS.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FASTUP_ADDPLUS.ToString (), index);
            // Percent-scaled from the given slot, whereas both in-game overloads use the first
            // matching slot without the percent for this id.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFeatherAddCoin += getValue;
        } else if (OPTIONID.GETBERPLUS.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.GETBERPLUS.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddPoint += getValue;
        } else if (OPTIONID.GETBERPLUSUP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.GETBERPLUSUP.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddPoint += getValue;
        } else if (OPTIONID.GETFEATHERADD.ToString () == sOptionID || OPTIONID.GETFEATHERADDNIGHT.ToString () == sOptionID) {
            float getValue = 0;

            if (OPTIONID.GETFEATHERADD.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.GETFEATHERADD.ToString (), index);
            else if (OPTIONID.GETFEATHERADDNIGHT.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.GETFEATHERADDNIGHT.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddFeather += getValue;
        } else if (OPTIONID.GETFLOWERCOINPLUS.ToString () == sOptionID || OPTIONID.GETFLOWERCOINPLUSUP.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.GETFLOWERCOINPLUS.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.GETFLOWERCOINPLUS.ToString (), index);
            else if (OPTIONID.GETFLOWERCOINPLUSUP.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.GETFLOWERCOINPLUSUP.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFlowerAddCoin += getValue;
        } else if (OPTIONID.TOUCHADDBER.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.TOUCHADDBER.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nTouchAddPoint += getValue;
        } else if (OPTIONID.TOUCHADDCOIN.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.TOUCHADDCOIN.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nTouchAddCoin += getValue;
        } else if (OPTIONID.INGAME_DASH.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.INGAME_DASH.ToString (), index);

            // Assigned from the given slot's value, so applying slots in order leaves the last
            // one's value.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nLastDash = getValue;

        } else if (OPTIONID.NIGHT_ITEM_RATIO.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.NIGHT_ITEM_RATIO.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fMagnetItemAddPerArea += getValue;

        } else if (OPTIONID.ALPHATIME_ADD.ToString () == sOptionID || OPTIONID.ALPHATIME_ADD2.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.ALPHATIME_ADD.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.ALPHATIME_ADD.ToString (), index);
            else if (OPTIONID.ALPHATIME_ADD2.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.ALPHATIME_ADD2.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddAlphaTime += getValue;
        } else if (OPTIONID.SAFE_RATIO_UP.ToString () == sOptionID || OPTIONID.SAFE_RATIO_UPDOUBLE.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.SAFE_RATIO_UP.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.SAFE_RATIO_UP.ToString (), index);
            else if (OPTIONID.SAFE_RATIO_UPDOUBLE.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.SAFE_RATIO_UPDOUBLE.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollideBlockPerSafe += getValue;

            // Same cap of 70 as the non-index path. Applying two slots in turn clamps after each
            // add, so 40 + 25 + 25 gives 65, then 90, which becomes 70.
            if (Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollideBlockPerSafe > 70) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollideBlockPerSafe = 70;
            }

        } else if (OPTIONID.UP_DOWN_SPEED_DOWN.ToString () == sOptionID || OPTIONID.UP_DOWN_SPEED_DOWNDOUBLE.ToString () == sOptionID) {


            float getValue = 0;
            if (OPTIONID.UP_DOWN_SPEED_DOWN.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.UP_DOWN_SPEED_DOWN.ToString (), index);
            else if (OPTIONID.UP_DOWN_SPEED_DOWNDOUBLE.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.UP_DOWN_SPEED_DOWNDOUBLE.ToString (), index);


            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fDecreasePerSpeed += getValue;
        } else if (OPTIONID.DIE_NO_OTHER_BIRD.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nDieToOther = (int)DEFINE.ON;
        } else if (OPTIONID.FEVER_TIME_DIE.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nDieToFever += (int)DEFINE.ON;
        } else if (OPTIONID.ITEM_RUMBLE.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nStartRandomItem = 1;
        } else if (OPTIONID.SAFE_PROTECT_GETFEATHER.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.SAFE_PROTECT_GETFEATHER.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nSafeAllAddFeather += getValue;
        } else if (OPTIONID.SAFE_PROTECT_BERADDPLUS.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.SAFE_PROTECT_BERADDPLUS.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nSafeAllAddPoint += getValue;
        } else if (OPTIONID.NEEDGETGETCOINPLUS.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.NEEDGETGETCOINPLUS.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fNoBabyAddPerCoin += getValue;
        } else if (OPTIONID.ITEM_BOTH_ADD.ToString () == sOptionID || OPTIONID.ITEM_BOTH_ADD2.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.ITEM_BOTH_ADD2.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.ITEM_BOTH_ADD2.ToString (), index);
            else if (OPTIONID.ITEM_BOTH_ADD.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.ITEM_BOTH_ADD.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddItemTime += getValue;
        } else if (OPTIONID.MORE_SNEEZE.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.MORE_SNEEZE.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nDevilFever = getValue;
        } else if (OPTIONID.GPSREBAIRD.ToString () == sOptionID || OPTIONID.GPSREBAIRD2.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.GPSREBAIRD.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.GPSREBAIRD.ToString (), index);
            else if (OPTIONID.GPSREBAIRD2.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.GPSREBAIRD2.ToString (), index);

            // Raises the same flag as the non-index path, once per slot application.
            Character.GetInstance ().m_stCharacterInfo.m_bChangeSpeed = true;

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fMoveBlockDecreasePerSpeed += getValue;
        } else if (OPTIONID.GPS_FINDGHOST.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nGhostBlockPass += (int)DEFINE.ON;
        } else if (OPTIONID.GPSREBAIRD_ON.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nRelayOneTime = (int)DEFINE.ON;
        } else if (OPTIONID.GPSREBAIRD_TO1BIRD.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nRelayTo1Bird = (int)DEFINE.ON;
        } else if (OPTIONID.NIGHT_MAGNET_RATIO_UP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.NIGHT_MAGNET_RATIO_UP.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddMagnetPerArea += getValue;

        } else if (OPTIONID.NIGHT_BATTERYCOLLIDE_RATIO_UP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.NIGHT_BATTERYCOLLIDE_RATIO_UP.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fDecreaseCollidePerArea += getValue;
        } else if (OPTIONID.BATTERYMAX_DASH_UP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.BATTERYMAX_DASH_UP.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nStartDash += getValue;
        } else if (OPTIONID.COLLIDESAFE_RATIO_UP.ToString () == sOptionID || OPTIONID.COLLIDESAFE_RATIO_UPDOUBLE.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.COLLIDESAFE_RATIO_UP.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.COLLIDESAFE_RATIO_UP.ToString (), index);
            else if (OPTIONID.COLLIDESAFE_RATIO_UPDOUBLE.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.COLLIDESAFE_RATIO_UPDOUBLE.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollidePerSafe += getValue;
        } else if (OPTIONID.SAFE_COLLIDE_BABYGROW.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideToGrow += (int)DEFINE.ON;
        } else if (OPTIONID.COLLIDE_FEATHER.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDE_FEATHER.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nColliedToAddFeather += getValue;
        } else if (OPTIONID.COLLIDE_RANDOM.ToString () == sOptionID || OPTIONID.COLLIDE_RANDOM2.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideRandomItem = 1;
        } else if (OPTIONID.COLLIDE_BER.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDE_BER.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollideAddPerPoint += getValue;
        } else if (OPTIONID.COLLIDE_BERADD.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDE_BERADD.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideAddPoint += getValue;
        } else if (OPTIONID.COLLIDEFAILED_UP_DOWN.ToString () == sOptionID || OPTIONID.COLLIDEFAILED_UP_DOWN2.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideSpeed += (int)DEFINE.ON;
        } else if (OPTIONID.COLLIDEFAIL_GETCOIN.ToString () == sOptionID || OPTIONID.COLLIDEFAIL_GETCOIN2.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.COLLIDEFAIL_GETCOIN.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.COLLIDEFAIL_GETCOIN.ToString (), index);
            else if (OPTIONID.COLLIDEFAIL_GETCOIN2.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.COLLIDEFAIL_GETCOIN2.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideCoin += getValue;
        } else if (OPTIONID.COLLIDEFAIL_COINADD.ToString () == sOptionID || OPTIONID.COLLIDEFAIL_COINADD2.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.COLLIDEFAIL_COINADD.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.COLLIDEFAIL_COINADD.ToString (), index);
            else if (OPTIONID.COLLIDEFAIL_COINADD2.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.COLLIDEFAIL_COINADD2.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddCoin += getValue;
        } else if (OPTIONID.NIGH_SPEEDDOWN.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.NIGH_SPEEDDOWN.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fDecreaseNightPerSpeed = getValue;
        } else if (OPTIONID.FEVER_BABYUP.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFeverAddBaby = (int)DEFINE.ON;
        } else if (OPTIONID.FEVER_SPEEDUP.ToString () == sOptionID || OPTIONID.FEVER_SPEEDUP2.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.FEVER_SPEEDUP.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.FEVER_SPEEDUP.ToString (), index);
            else if (OPTIONID.FEVER_SPEEDUP2.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.FEVER_SPEEDUP2.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fFeverAddPerSpeed += getValue;
        } else if (OPTIONID.FEVERTIME_UP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVERTIME_UP.ToString (), index);

            // Adds the full slot value to Character.m_fFeverTime; FEVERTIME_TIMEUP below adds only
            // a percent of 20.
            Character.GetInstance ().m_fFeverTime += getValue;
        } else if (OPTIONID.FEVERTIME_MOVESPEED.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVERTIME_MOVESPEED.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fFeverStartSpeed += getValue;
        } else if (OPTIONID.FEVERTIME_TIMEUP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVERTIME_TIMEUP.ToString (), index);

            // With index 0 holding a computed 50, this adds 20 × 0.5 = 10.
            Character.GetInstance ().m_fFeverTime += 20 * (getValue / 100);

        } else if (OPTIONID.FEVERTIME_INCREBER.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVERTIME_INCREBER.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddFeverAddPerPoint += getValue;
        } else if (OPTIONID.BABYDIE_GETPLUS.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.BABYDIE_GETPLUS.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fUnderflyAddPerPoint += getValue;
        } else if (OPTIONID.BABYDIE_SPEEDUP.ToString () == sOptionID || OPTIONID.BABYDIE_SPEEDUP2.ToString () == sOptionID) {

            float getValue = 0;
            if (OPTIONID.BABYDIE_SPEEDUP.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.BABYDIE_SPEEDUP.ToString (), index);
            else if (OPTIONID.BABYDIE_SPEEDUP2.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.BABYDIE_SPEEDUP2.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fSunflowerAddPerPoint += getValue;
        } else if (OPTIONID.ALLDIE_SPEEDDOWN.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.ALLDIE_SPEEDDOWN.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fSunflowerDecreasePerSpeed += getValue;
        } else if (OPTIONID.DEVIL_BLOCK.ToString () == sOptionID) {

            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.DEVIL_BLOCK.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fFirePerPass += getValue;
        } else if (OPTIONID.DIE_SAFEBABY.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nDieToSafeBaby += (int)DEFINE.ON;
        } else if (OPTIONID.ALLBABYDIE_FIREDOWN.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nBabyFirePass += (int)DEFINE.ON;
        } else if (OPTIONID.ONEBABYDIE_FIREDOWN.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nDieAllBabyFirePass += (int)DEFINE.ON;
        } else if (OPTIONID.ALLBABYDIE_FEATHERLIFE.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nAllBabyDie2 = 1;
        } else if (OPTIONID.ALLDIE_LAST_SURVIVE.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nAllClearBabyCount = 1;
        } else if (OPTIONID.DEVIL_BLOCK_PASS.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nDevilAndClearPass = (int)DEFINE.ON;
        }
        // Every non-returning branch, and every unmatched id, ends here with the boxed 9999.
        return 9999;
    }



    /// <summary>
    /// Handles options during a run. Five ids are value queries: MAX_BIRD_TIME_ADD1,
    /// BIRD_DIE_FINAL_GET_BER, SAFE_OBJECT_LIFE, BABYDIE_GETCOINAD and NIGHT_GETCOIN_ADD return
    /// their float boxed and change no state. The rest write into the offsets and return the boxed
    /// int 9999, so the boxed type tells the two kinds apart. BUYITEM_COINDOWN, SAFE_TO_GROW,
    /// REBIRD_WING and the wing per-change options appear here but not in the start check.
    /// </summary>
    public System.Object BirdOptionCheckIngameing (string sBirdId, string sOptionID)
    {
        CBirdListInfoData data = GlobalGameData.GetInstance ().GetAllInfoBYSID (sBirdId);

        // No slot-match test here: a bird without the id gets 0 from CalcOptionValue, returned as
        // a boxed 0f rather than 9999.
        if (OPTIONID.MAX_BIRD_TIME_ADD1.ToString () == sOptionID) {
            float getvalue = 0;
            getvalue = CalcOptionValue (data, OPTIONID.MAX_BIRD_TIME_ADD1.ToString ());

            return getvalue;
        } else if (OPTIONID.BIRD_DIE_FINAL_GET_BER.ToString () == sOptionID) {
            float getvalue = CalcOptionValue (data, OPTIONID.BIRD_DIE_FINAL_GET_BER.ToString ());

            return getvalue;
        } else if (OPTIONID.SAFE_OBJECT_LIFE.ToString () == sOptionID) {
            float getValue = CalcOptionValue (data, OPTIONID.SAFE_OBJECT_LIFE.ToString ());
            return getValue;
        } else if (OPTIONID.GETBERPLUS.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.GETBERPLUS.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddPoint += getValue;
        } else if (OPTIONID.FASTUP_ADDPLUS.ToString () == sOptionID) {
            float getValue = 0;

            // Uses the value without the table percent, value × (1 + upgrade/100); for example, 4
            // with upgrade 25 gives 5. ObliterateOptionIngameing subtracts this same unscaled
            // figure, so the in-game add and removal cancel.
            getValue = CalcOptionValueNoPer (data, sOptionID);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFeatherAddCoin += getValue;
        } else if (OPTIONID.GETFEATHERADD.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.GETFEATHERADD.ToString () == sOptionID) {
                getValue = CalcOptionValue (data, OPTIONID.GETFEATHERADD.ToString ());
            }
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddFeather += getValue;
        } else if (OPTIONID.COLLIDE_FEATHER.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDE_FEATHER.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nColliedToAddFeather += getValue;
        } else if (OPTIONID.SAFE_PROTECT_BABY.ToString () == sOptionID) {

            // Adds one step only when a slot holds the id. The three branches do the same thing,
            // so a call adds at most one step however many slots carry the option, and a bird
            // lacking it leaves the counter unchanged.
            if (data.br_option1_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCatSafeBaby += (int)DEFINE.ON;
            } else if (data.br_option2_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCatSafeBaby += (int)DEFINE.ON;
            } else if (data.br_option3_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCatSafeBaby += (int)DEFINE.ON;
            }
        } else if (OPTIONID.SAFE_TO_GROW.ToString () == sOptionID) {

            // Sets ON only when a slot holds the id. Neither removal method has a SAFE_TO_GROW
            // branch, so once set it stays ON.
            if (data.br_option1_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nSafeToGrow = DEFINE.ON;
            } else if (data.br_option2_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nSafeToGrow = DEFINE.ON;
            } else if (data.br_option3_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nSafeToGrow = DEFINE.ON;
            }
        } else if (OPTIONID.BABYDIE_GETCOINAD.ToString () == sOptionID) {
            float getValue = CalcOptionValue (data, OPTIONID.BABYDIE_GETCOINAD.ToString ());

            // Returned to the caller, not added to any field. ObliterateOptionIngameing
            // nonetheless subtracts a figure for this id from m_fAddCoin.
            return getValue;
        } else if (OPTIONID.NIGHT_GETCOIN_ADD.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.NIGHT_GETCOIN_ADD.ToString ());
            return getValue;
        } else if (OPTIONID.GETFLOWERCOINPLUS.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.GETFLOWERCOINPLUS.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFlowerAddCoin += getValue;
        } else if (OPTIONID.COLLIDEFAIL_GETCOIN.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDEFAIL_GETCOIN.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideCoin += getValue;
        } else if (OPTIONID.COLLIDEFAIL_COINADD.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDEFAIL_COINADD.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddCoin += getValue;
        } else if (OPTIONID.ALPHATIME_ADD.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.ALPHATIME_ADD.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.ALPHATIME_ADD.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddAlphaTime += getValue;
        } else if (OPTIONID.SAFE_RATIO_UP.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.SAFE_RATIO_UP.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.SAFE_RATIO_UP.ToString ());

            // The cap of 70 is applied here too, after the add.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollideBlockPerSafe += getValue;

            if (Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollideBlockPerSafe > 70) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollideBlockPerSafe = 70;
            }
        } else if (OPTIONID.GPSREBAIRD.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.GPSREBAIRD.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.GPSREBAIRD.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_bChangeSpeed = true;

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fMoveBlockDecreasePerSpeed += getValue;
        } else if (OPTIONID.GPS_FINDGHOST.ToString () == sOptionID) {
            // Slot-gated like SAFE_PROTECT_BABY: one step when any slot holds the id, none
            // otherwise.
            if (data.br_option1_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nGhostBlockPass += (int)DEFINE.ON;
            } else if (data.br_option2_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nGhostBlockPass += (int)DEFINE.ON;
            } else if (data.br_option3_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nGhostBlockPass += (int)DEFINE.ON;
            }
        } else if (OPTIONID.SAFE_COLLIDE_BABYGROW.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideToGrow += (int)DEFINE.ON;
        } else if (OPTIONID.COLLIDESAFE_RATIO_UP.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.COLLIDESAFE_RATIO_UP.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.COLLIDESAFE_RATIO_UP.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollidePerSafe += getValue;
        } else if (OPTIONID.COLLIDE_RANDOM.ToString () == sOptionID) {
            // Adds a step, where the start check assigns 1. An in-game add on top of a start-time
            // 1 makes 2, and one in-game removal brings it back to 1.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideRandomItem += (int)DEFINE.ON;
        } else if (OPTIONID.COLLIDE_BERADD.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDE_BERADD.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideAddPoint += getValue;
        } else if (OPTIONID.COLLIDEFAILED_UP_DOWN.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideSpeed += (int)DEFINE.ON;
        } else if (OPTIONID.UP_DOWN_SPEED_DOWN.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.UP_DOWN_SPEED_DOWN.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.UP_DOWN_SPEED_DOWN.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fDecreasePerSpeed += getValue;
        } else if (OPTIONID.FEVER_SPEEDUP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVER_SPEEDUP.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fFeverAddPerSpeed += getValue;
        } else if (OPTIONID.FEVERTIME_UP.ToString () == sOptionID) {

            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVERTIME_UP.ToString ());

            Character.GetInstance ().m_fFeverTime += getValue;

        } else if (OPTIONID.FEVERTIME_TIMEUP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVERTIME_TIMEUP.ToString ());

            Character.GetInstance ().m_fFeverTime += 20 * (getValue / 100);

        } else if (OPTIONID.FEVERTIME_INCREBER.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVERTIME_INCREBER.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddFeverAddPerPoint += getValue;
        } else if (OPTIONID.DEVIL_BLOCK.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.DEVIL_BLOCK.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fFirePerPass += getValue;
        } else if (OPTIONID.DIE_SAFEBABY.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nDieToSafeBaby += (int)DEFINE.ON;
        } else if (OPTIONID.ALLDIE_LAST_SURVIVE.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nAllClearBabyCount = 1;
        } else if (OPTIONID.NIGHT_ITEM_RATIO.ToString () == sOptionID) {
            float getValue = 0;

            // Unscaled value from the first matching slot, the same figure the in-game removal
            // subtracts for this id.
            getValue = CalcOptionValueNoPer (data, sOptionID);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fMagnetItemAddPerArea += getValue;

        } else if (OPTIONID.ITEM_BOTH_ADD.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.ITEM_BOTH_ADD.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddItemTime += getValue;
        } else if (OPTIONID.BABYDIE_SPEEDUP.ToString () == sOptionID) {

            float getValue = 0;
            if (OPTIONID.BABYDIE_SPEEDUP.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.BABYDIE_SPEEDUP.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fSunflowerAddPerPoint += getValue;
        } else if (OPTIONID.ALLBABYDIE_FEATHERLIFE.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nAllBabyDie2 = 1;
        } else if (OPTIONID.BUYITEM_COINDOWN.ToString () == sOptionID || OPTIONID.BUYITEM_COINDOWN2.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.BUYITEM_COINDOWN.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.BUYITEM_COINDOWN.ToString ());
            else if (OPTIONID.BUYITEM_COINDOWN2.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.BUYITEM_COINDOWN2.ToString ());

            // A pair summed into m_fBuyItemDecreasePerCoin. No removal branch handles either id,
            // so the reduction stays for the rest of the state's life.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fBuyItemDecreasePerCoin += getValue;

        } else if (OPTIONID.REBIRD_WING.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.REBIRD_WING.ToString ());
            // Assigned rather than added; the relay removal resets it to DEFINE.OFF. OptionCode's
            // single member shares this option's value.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nAddWing = getValue;
        } else if (OPTIONID.WING_USE_PER_CHANGE.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.WING_USE_PER_CHANGE.ToString ());
            // Assigned from the scaled value, while the in-game removal subtracts it. An assign
            // followed by a subtraction with the same data leaves 0.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nAddWingPerTime = getValue;
        } else if (OPTIONID.NEW_AUTOWING_USE_PER_CHANGE.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.NEW_AUTOWING_USE_PER_CHANGE.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nAddAutoFlyPerTime = getValue;
        }

        // Reached by every branch that does not return a computed value, and by unmatched ids.
        return 9999;
    }


    /// <summary>
    /// Index version of the in-game check. Most value branches read slot index through
    /// CalcOptionValue's slot overload. FASTUP_ADDPLUS and NEW_AUTOWING_USE_PER_CHANGE still use
    /// the first matching slot, and the slot-gated branches ignore the index. FEVER_TIME_DIE has a
    /// branch only in this overload. The return convention is the same: a boxed float for the five
    /// value queries, the boxed int 9999 otherwise.
    /// </summary>
    public System.Object BirdOptionCheckIngameing (string sBirdId, string sOptionID, int index)
    {
        CBirdListInfoData data = GlobalGameData.GetInstance ().GetAllInfoBYSID (sBirdId);

        if (OPTIONID.MAX_BIRD_TIME_ADD1.ToString () == sOptionID) {
            float getvalue = 0;
            getvalue = CalcOptionValue (data, OPTIONID.MAX_BIRD_TIME_ADD1.ToString (), index);

            return getvalue;
        } else if (OPTIONID.BIRD_DIE_FINAL_GET_BER.ToString () == sOptionID) {
            float getvalue = CalcOptionValue (data, OPTIONID.BIRD_DIE_FINAL_GET_BER.ToString (), index);

            return getvalue;
        } else if (OPTIONID.SAFE_OBJECT_LIFE.ToString () == sOptionID) {
            float getValue = CalcOptionValue (data, OPTIONID.SAFE_OBJECT_LIFE.ToString (), index);
            return getValue;
        } else if (OPTIONID.GETBERPLUS.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.GETBERPLUS.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddPoint += getValue;
        } else if (OPTIONID.FASTUP_ADDPLUS.ToString () == sOptionID) {
            float getValue = 0;

            // Passes no index, so the unscaled value comes from the first slot whose id matches,
            // whichever slot the caller meant.
            getValue = CalcOptionValueNoPer (data, sOptionID);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFeatherAddCoin += getValue;
        } else if (OPTIONID.GETFEATHERADD.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.GETFEATHERADD.ToString () == sOptionID) {
                getValue = CalcOptionValue (data, OPTIONID.GETFEATHERADD.ToString (), index);
            }
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddFeather += getValue;
        } else if (OPTIONID.COLLIDE_FEATHER.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDE_FEATHER.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nColliedToAddFeather += getValue;
        } else if (OPTIONID.SAFE_PROTECT_BABY.ToString () == sOptionID) {

            // Matches the id across all three slots and ignores index, so calling once per slot
            // for the same id adds one step per call.
            if (data.br_option1_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCatSafeBaby += (int)DEFINE.ON;
            } else if (data.br_option2_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCatSafeBaby += (int)DEFINE.ON;
            } else if (data.br_option3_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCatSafeBaby += (int)DEFINE.ON;
            }
        } else if (OPTIONID.SAFE_TO_GROW.ToString () == sOptionID) {

            if (data.br_option1_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nSafeToGrow = DEFINE.ON;
            } else if (data.br_option2_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nSafeToGrow = DEFINE.ON;
            } else if (data.br_option3_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nSafeToGrow = DEFINE.ON;
            }
        } else if (OPTIONID.BABYDIE_GETCOINAD.ToString () == sOptionID) {
            float getValue = CalcOptionValue (data, OPTIONID.BABYDIE_GETCOINAD.ToString (), index);

            return getValue;
        } else if (OPTIONID.NIGHT_GETCOIN_ADD.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.NIGHT_GETCOIN_ADD.ToString (), index);
            return getValue;
        } else if (OPTIONID.GETFLOWERCOINPLUS.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.GETFLOWERCOINPLUS.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFlowerAddCoin += getValue;
        } else if (OPTIONID.COLLIDEFAIL_GETCOIN.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDEFAIL_GETCOIN.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideCoin += getValue;
        } else if (OPTIONID.COLLIDEFAIL_COINADD.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDEFAIL_COINADD.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddCoin += getValue;
        } else if (OPTIONID.ALPHATIME_ADD.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.ALPHATIME_ADD.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.ALPHATIME_ADD.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddAlphaTime += getValue;
        } else if (OPTIONID.SAFE_RATIO_UP.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.SAFE_RATIO_UP.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.SAFE_RATIO_UP.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollideBlockPerSafe += getValue;

            if (Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollideBlockPerSafe > 70) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollideBlockPerSafe = 70;
            }

        } else if (OPTIONID.GPSREBAIRD.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.GPSREBAIRD.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.GPSREBAIRD.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_bChangeSpeed = true;

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fMoveBlockDecreasePerSpeed += getValue;

        } else if (OPTIONID.GPS_FINDGHOST.ToString () == sOptionID) {
            if (data.br_option1_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nGhostBlockPass += (int)DEFINE.ON;
            } else if (data.br_option2_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nGhostBlockPass += (int)DEFINE.ON;
            } else if (data.br_option3_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nGhostBlockPass += (int)DEFINE.ON;
            }
        } else if (OPTIONID.SAFE_COLLIDE_BABYGROW.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideToGrow += (int)DEFINE.ON;
        } else if (OPTIONID.COLLIDESAFE_RATIO_UP.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.COLLIDESAFE_RATIO_UP.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.COLLIDESAFE_RATIO_UP.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollidePerSafe += getValue;


        } else if (OPTIONID.COLLIDE_RANDOM.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideRandomItem += (int)DEFINE.ON;
        } else if (OPTIONID.COLLIDE_BERADD.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDE_BERADD.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideAddPoint += getValue;
        } else if (OPTIONID.COLLIDEFAILED_UP_DOWN.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideSpeed += (int)DEFINE.ON;
        } else if (OPTIONID.UP_DOWN_SPEED_DOWN.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.UP_DOWN_SPEED_DOWN.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.UP_DOWN_SPEED_DOWN.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fDecreasePerSpeed += getValue;

        } else if (OPTIONID.FEVER_SPEEDUP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVER_SPEEDUP.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fFeverAddPerSpeed += getValue;
        } else if (OPTIONID.FEVERTIME_UP.ToString () == sOptionID) {

            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVERTIME_UP.ToString (), index);

            Character.GetInstance ().m_fFeverTime += getValue;

        } else if (OPTIONID.FEVERTIME_TIMEUP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVERTIME_TIMEUP.ToString (), index);

            Character.GetInstance ().m_fFeverTime += 20 * (getValue / 100);

        } else if (OPTIONID.FEVERTIME_INCREBER.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVERTIME_INCREBER.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddFeverAddPerPoint += getValue;
        } else if (OPTIONID.DEVIL_BLOCK.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.DEVIL_BLOCK.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fFirePerPass += getValue;
        } else if (OPTIONID.DIE_SAFEBABY.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nDieToSafeBaby += (int)DEFINE.ON;
        } else if (OPTIONID.ALLDIE_LAST_SURVIVE.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nAllClearBabyCount = 1;
        } else if (OPTIONID.NIGHT_ITEM_RATIO.ToString () == sOptionID) {
            float getValue = 0;
            float sUpgrade = 0;

            // The index picks the slot and the value skips the table percent, like
            // CalcOptionValueNoPer but by position. For example, index 1 with a slot-2 value of 6
            // and upgrade 50 adds 6 + 3 = 9, and an index outside 0..2 adds 0.
            if (index == 0) {
                getValue = (float)System.Convert.ToDouble ((string)data.br_option1_val);
                sUpgrade = (float)System.Convert.ToDouble (data.br_option1_up);
                getValue = getValue + (getValue * (sUpgrade / 100));
            } else if (index == 1) {
                getValue = (float)System.Convert.ToDouble ((string)data.br_option2_val);
                sUpgrade = (float)System.Convert.ToDouble (data.br_option2_up);
                getValue = getValue + (getValue * (sUpgrade / 100));
            } else if (index == 2) {
                getValue = (float)System.Convert.ToDouble ((string)data.br_option3_val);
                sUpgrade = (float)System.Convert.ToDouble (data.br_option3_up);
                getValue = getValue + (getValue * (sUpgrade / 100));
            }

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fMagnetItemAddPerArea += getValue;

        } else if (OPTIONID.ITEM_BOTH_ADD.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.ITEM_BOTH_ADD.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddItemTime += getValue;
        } else if (OPTIONID.BABYDIE_SPEEDUP.ToString () == sOptionID) {

            float getValue = 0;
            if (OPTIONID.BABYDIE_SPEEDUP.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.BABYDIE_SPEEDUP.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fSunflowerAddPerPoint += getValue;
        } else if (OPTIONID.ALLBABYDIE_FEATHERLIFE.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nAllBabyDie2 = 1;
        } else if (OPTIONID.BUYITEM_COINDOWN.ToString () == sOptionID || OPTIONID.BUYITEM_COINDOWN2.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.BUYITEM_COINDOWN.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.BUYITEM_COINDOWN.ToString (), index);
            else if (OPTIONID.BUYITEM_COINDOWN2.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.BUYITEM_COINDOWN2.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fBuyItemDecreasePerCoin += getValue;

        } else if (OPTIONID.REBIRD_WING.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.REBIRD_WING.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nAddWing = getValue;
        } else if (OPTIONID.WING_USE_PER_CHANGE.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.WING_USE_PER_CHANGE.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nAddWingPerTime = getValue;
        } else if (OPTIONID.NEW_AUTOWING_USE_PER_CHANGE.ToString () == sOptionID) {
            float getValue = 0;
            // Unlike the branches around it, this call passes no index, so the value comes from
            // the first slot whose id matches.
            getValue = CalcOptionValue (data, OPTIONID.NEW_AUTOWING_USE_PER_CHANGE.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nAddAutoFlyPerTime = getValue;
        } else if (OPTIONID.FEVER_TIME_DIE.ToString () == sOptionID) {
            // A counter step as in the start check; both in-game removals take one step off for
            // this id.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nDieToFever += (int)DEFINE.ON;
        }

        return 9999;
    }


    /// <summary>
    /// Takes back in-game option effects. Most value branches recompute the figure and subtract it,
    /// and counters drop by (int)DEFINE.ON. The figure comes from current data, so it cancels only
    /// if the record, slot values and table percent are unchanged since the add, e.g. +6 then −6.
    /// Ids without a branch, such as SAFE_TO_GROW or BIRD_DIE_FINAL_GET_BER, change nothing.
    /// </summary>
    public void ObliterateOptionIngameing (string sBirdId, string sOptionID)
    {
        CBirdListInfoData data = GlobalGameData.GetInstance ().GetAllInfoBYSID (sBirdId);

        if (OPTIONID.MAX_BIRD_TIME_ADD1.ToString () == sOptionID) {
            float getValue = 0;
            float sUpgrade = 0;

            // The slot is found by id match in order 1, 2, 3, and the value is scaled by its
            // upgrade only: 8 with upgrade 50 gives 12.
            if (data.br_option1_sid == sOptionID) {
                getValue = (float)System.Convert.ToDouble ((string)data.br_option1_val);
                sUpgrade = (float)System.Convert.ToDouble (data.br_option1_up);
                getValue = getValue + (getValue * (sUpgrade / 100));
            } else if (data.br_option2_sid == sOptionID) {
                getValue = (float)System.Convert.ToDouble ((string)data.br_option2_val);
                sUpgrade = (float)System.Convert.ToDouble (data.br_option2_up);
                getValue = getValue + (getValue * (sUpgrade / 100));
            } else if (data.br_option3_sid == sOptionID) {
                getValue = (float)System.Convert.ToDouble ((string)data.br_option3_val);
                sUpgrade = (float)System.Convert.ToDouble (data.br_option3_up);
                getValue = getValue + (getValue * (sUpgrade / 100));
            }

            // Whatever the slot values are, this branch ends by setting m_nSafeAddPoint to 0.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nSafeAddPoint = 0;
        } else if (OPTIONID.GETBERPLUS.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.GETBERPLUS.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddPoint -= getValue;
        } else if (OPTIONID.FASTUP_ADDPLUS.ToString () == sOptionID) {
            float getValue = 0;
            // Matches the unscaled figure the in-game check added for FASTUP_ADDPLUS, so the two
            // cancel; the start-time scaled figure is not the same amount.
            getValue = CalcOptionValueNoPer (data, OPTIONID.FASTUP_ADDPLUS.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFeatherAddCoin -= getValue;
        } else if (OPTIONID.GETFEATHERADD.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.GETFEATHERADD.ToString () == sOptionID) {
                getValue = CalcOptionValue (data, OPTIONID.GETFEATHERADD.ToString ());
            }
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddFeather -= getValue;
        } else if (OPTIONID.COLLIDE_FEATHER.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDE_FEATHER.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nColliedToAddFeather -= getValue;
        } else if (OPTIONID.SAFE_PROTECT_BABY.ToString () == sOptionID) {

            // Slot-gated like the add, so a bird lacking the id leaves the counter unchanged, and
            // a removal takes off at most one step.
            if (data.br_option1_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCatSafeBaby -= (int)DEFINE.ON;
            } else if (data.br_option2_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCatSafeBaby -= (int)DEFINE.ON;
            } else if (data.br_option3_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCatSafeBaby -= (int)DEFINE.ON;
            }
        } else if (OPTIONID.BABYDIE_GETCOINAD.ToString () == sOptionID) {
            float getValue = 0;

            // Computed without the table percent: value × (1 + upgrade/100), taken from the first
            // slot whose id matches.
            getValue = CalcOptionValueNoPer (data, sOptionID);

            // The same field COLLIDEFAIL_COINADD subtracts from below, so both removals draw on
            // one total.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddCoin -= getValue;
        } else if (OPTIONID.GETFLOWERCOINPLUS.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.GETFLOWERCOINPLUS.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFlowerAddCoin -= getValue;
        } else if (OPTIONID.COLLIDEFAIL_GETCOIN.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDEFAIL_GETCOIN.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideCoin -= getValue;
        } else if (OPTIONID.COLLIDEFAIL_COINADD.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDEFAIL_COINADD.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddCoin -= getValue;
        } else if (OPTIONID.ALPHATIME_ADD.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.ALPHATIME_ADD.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.ALPHATIME_ADD.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddAlphaTime -= getValue;
        } else if (OPTIONID.SAFE_RATIO_UP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.SAFE_RATIO_UP.ToString ());

            // Subtracts the full recomputed figure; no cap or floor is applied on removal.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollideBlockPerSafe -= getValue;
        } else if (OPTIONID.GPSREBAIRD.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.GPSREBAIRD.ToString ());

            // GPSREBAIRD's removal sets m_bChangeSpeed to true, as the add does, and subtracts
            // without a floor. Only the relay removal of GPSREBAIRD2 floors the total.
            Character.GetInstance ().m_stCharacterInfo.m_bChangeSpeed = true;

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fMoveBlockDecreasePerSpeed -= getValue;

        } else if (OPTIONID.GPS_FINDGHOST.ToString () == sOptionID) {

            // One step off when any slot holds the id, mirroring the slot-gated add.
            if (data.br_option1_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nGhostBlockPass -= (int)DEFINE.ON;
            } else if (data.br_option2_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nGhostBlockPass -= (int)DEFINE.ON;
            } else if (data.br_option3_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nGhostBlockPass -= (int)DEFINE.ON;
            }
        } else if (OPTIONID.COLLIDESAFE_RATIO_UP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDESAFE_RATIO_UP.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollidePerSafe -= getValue;
        } else if (OPTIONID.COLLIDE_RANDOM.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideRandomItem -= (int)DEFINE.ON;
        } else if (OPTIONID.COLLIDE_BERADD.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDE_BERADD.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideAddPoint -= getValue;
        } else if (OPTIONID.COLLIDEFAILED_UP_DOWN.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideSpeed -= (int)DEFINE.ON;
        } else if (OPTIONID.UP_DOWN_SPEED_DOWN.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.UP_DOWN_SPEED_DOWN.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fDecreasePerSpeed -= getValue;

        } else if (OPTIONID.FEVER_SPEEDUP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVER_SPEEDUP.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fFeverAddPerSpeed -= getValue;
        } else if (OPTIONID.FEVERTIME_UP.ToString () == sOptionID) {

            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVERTIME_UP.ToString ());

            Character.GetInstance ().m_fFeverTime -= getValue;

        } else if (OPTIONID.FEVERTIME_TIMEUP.ToString () == sOptionID) {

            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVERTIME_TIMEUP.ToString ());

            // Reverses the percent-of-20 add: a computed 25 takes off 5.
            Character.GetInstance ().m_fFeverTime -= 20 * (getValue / 100);

        } else if (OPTIONID.FEVERTIME_INCREBER.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVERTIME_INCREBER.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddFeverAddPerPoint -= getValue;
        } else if (OPTIONID.DEVIL_BLOCK.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.DEVIL_BLOCK.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fFirePerPass -= getValue;
        } else if (OPTIONID.DIE_SAFEBABY.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nDieToSafeBaby -= (int)DEFINE.ON;
        } else if (OPTIONID.ONEBABYDIE_FIREDOWN.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nDieAllBabyFirePass -= (int)DEFINE.ON;
        } else if (OPTIONID.ALLDIE_LAST_SURVIVE.ToString () == sOptionID) {
            // Reset to 0 rather than decremented, because the add assigns 1 instead of counting.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nAllClearBabyCount = 0;
        } else if (OPTIONID.NIGHT_ITEM_RATIO.ToString () == sOptionID) {
            float getValue = 0;
            // Unscaled figure from the first matching slot, the same amount both in-game checks
            // added for this id.
            getValue = CalcOptionValueNoPer (data, OPTIONID.NIGHT_ITEM_RATIO.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fMagnetItemAddPerArea -= getValue;

        } else if (OPTIONID.ITEM_BOTH_ADD.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.ITEM_BOTH_ADD.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddItemTime -= getValue;
        } else if (OPTIONID.BABYDIE_SPEEDUP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.BABYDIE_SPEEDUP.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fSunflowerAddPerPoint -= getValue;
        } else if (OPTIONID.WING_USE_PER_CHANGE.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.WING_USE_PER_CHANGE.ToString ());
            // Subtracting from a field that the in-game check assigned gives 0 when the data is
            // unchanged, e.g. 3 − 3.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nAddWingPerTime -= getValue;
        } else if (OPTIONID.NEW_AUTOWING_USE_PER_CHANGE.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.NEW_AUTOWING_USE_PER_CHANGE.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nAddAutoFlyPerTime -= getValue;
        } else if (OPTIONID.SAFE_COLLIDE_BABYGROW.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideToGrow -= (int)DEFINE.ON;
        } else if (OPTIONID.FEVER_TIME_DIE.ToString () == sOptionID) {
            // One step off per call, matching the one step each FEVER_TIME_DIE application adds.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nDieToFever -= (int)DEFINE.ON;
        }

    }


    /// <summary>
    /// Index version of the in-game removal. MAX_BIRD_TIME_ADD1 and BABYDIE_GETCOINAD compute the
    /// slot's unscaled value by position. FASTUP_ADDPLUS, NIGHT_ITEM_RATIO and
    /// NEW_AUTOWING_USE_PER_CHANGE still use the first matching slot. Slot-gated branches ignore
    /// the index. ALLDIE_LAST_SURVIVE is reset to (int)DEFINE.OFF.
    /// </summary>
    public void ObliterateOptionIngameing (string sBirdId, string sOptionID, int index)
    {
        CBirdListInfoData data = GlobalGameData.GetInstance ().GetAllInfoBYSID (sBirdId);

        if (OPTIONID.MAX_BIRD_TIME_ADD1.ToString () == sOptionID) {
            float getValue = 0;
            float sUpgrade = 0;

            // The index picks the slot directly, without checking its id. An index outside 0..2
            // leaves getValue at 0.
            if (index == 0) {
                getValue = (float)System.Convert.ToDouble ((string)data.br_option1_val);
                sUpgrade = (float)System.Convert.ToDouble (data.br_option1_up);
                getValue = getValue + (getValue * (sUpgrade / 100));
            } else if (index == 1) {
                getValue = (float)System.Convert.ToDouble ((string)data.br_option2_val);
                sUpgrade = (float)System.Convert.ToDouble (data.br_option2_up);
                getValue = getValue + (getValue * (sUpgrade / 100));
            } else if (index == 2) {
                getValue = (float)System.Convert.ToDouble ((string)data.br_option3_val);
                sUpgrade = (float)System.Convert.ToDouble (data.br_option3_up);
                getValue = getValue + (getValue * (sUpgrade / 100));
            }

            // Whatever the slot values are, this branch ends by setting m_nSafeAddPoint to 0.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nSafeAddPoint = 0;
        } else if (OPTIONID.GETBERPLUS.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.GETBERPLUS.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddPoint -= getValue;
        } else if (OPTIONID.FASTUP_ADDPLUS.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValueNoPer (data, OPTIONID.FASTUP_ADDPLUS.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFeatherAddCoin -= getValue;
        } else if (OPTIONID.GETFEATHERADD.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.GETFEATHERADD.ToString () == sOptionID) {
                getValue = CalcOptionValue (data, OPTIONID.GETFEATHERADD.ToString (), index);
            }
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddFeather -= getValue;
        } else if (OPTIONID.COLLIDE_FEATHER.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDE_FEATHER.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nColliedToAddFeather -= getValue;
        } else if (OPTIONID.SAFE_PROTECT_BABY.ToString () == sOptionID) {

            if (data.br_option1_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCatSafeBaby -= (int)DEFINE.ON;
            } else if (data.br_option2_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCatSafeBaby -= (int)DEFINE.ON;
            } else if (data.br_option3_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCatSafeBaby -= (int)DEFINE.ON;
            }

        } else if (OPTIONID.BABYDIE_GETCOINAD.ToString () == sOptionID) {
            float getValue = 0;
            float sUpgrade = 0;

            // The index selects the slot and the value is scaled by upgrade only: index 0 with
            // value 10 and upgrade 10 subtracts 11 from m_fAddCoin, and an out-of-range index
            // subtracts 0.
            if (index == 0) {
                getValue = (float)System.Convert.ToDouble ((string)data.br_option1_val);
                sUpgrade = (float)System.Convert.ToDouble (data.br_option1_up);
                getValue = getValue + (getValue * (sUpgrade / 100));
            } else if (index == 1) {
                getValue = (float)System.Convert.ToDouble ((string)data.br_option2_val);
                sUpgrade = (float)System.Convert.ToDouble (data.br_option2_up);
                getValue = getValue + (getValue * (sUpgrade / 100));
            } else if (index == 2) {
                getValue = (float)System.Convert.ToDouble ((string)data.br_option3_val);
                sUpgrade = (float)System.Convert.ToDouble (data.br_option3_up);
                getValue = getValue + (getValue * (sUpgrade / 100));
            }

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddCoin -= getValue;
        } else if (OPTIONID.GETFLOWERCOINPLUS.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.GETFLOWERCOINPLUS.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFlowerAddCoin -= getValue;
        } else if (OPTIONID.COLLIDEFAIL_GETCOIN.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDEFAIL_GETCOIN.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideCoin -= getValue;
        } else if (OPTIONID.COLLIDEFAIL_COINADD.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDEFAIL_COINADD.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddCoin -= getValue;
        } else if (OPTIONID.ALPHATIME_ADD.ToString () == sOptionID) {
            float getValue = 0;
            if (OPTIONID.ALPHATIME_ADD.ToString () == sOptionID)
                getValue = CalcOptionValue (data, OPTIONID.ALPHATIME_ADD.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddAlphaTime -= getValue;
        } else if (OPTIONID.SAFE_RATIO_UP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.SAFE_RATIO_UP.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollideBlockPerSafe -= getValue;
        } else if (OPTIONID.GPSREBAIRD.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.GPSREBAIRD.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_bChangeSpeed = true;

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fMoveBlockDecreasePerSpeed -= getValue;

        } else if (OPTIONID.GPS_FINDGHOST.ToString () == sOptionID) {

            if (data.br_option1_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nGhostBlockPass -= (int)DEFINE.ON;
            } else if (data.br_option2_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nGhostBlockPass -= (int)DEFINE.ON;
            } else if (data.br_option3_sid == sOptionID) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nGhostBlockPass -= (int)DEFINE.ON;
            }
        } else if (OPTIONID.COLLIDESAFE_RATIO_UP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDESAFE_RATIO_UP.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollidePerSafe -= getValue;
        } else if (OPTIONID.COLLIDE_RANDOM.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideRandomItem -= (int)DEFINE.ON;
        } else if (OPTIONID.COLLIDE_BERADD.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDE_BERADD.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideAddPoint -= getValue;
        } else if (OPTIONID.COLLIDEFAILED_UP_DOWN.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideSpeed -= (int)DEFINE.ON;
        } else if (OPTIONID.UP_DOWN_SPEED_DOWN.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.UP_DOWN_SPEED_DOWN.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fDecreasePerSpeed -= getValue;

        } else if (OPTIONID.FEVER_SPEEDUP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVER_SPEEDUP.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fFeverAddPerSpeed -= getValue;
        } else if (OPTIONID.FEVERTIME_UP.ToString () == sOptionID) {

            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVERTIME_UP.ToString (), index);

            Character.GetInstance ().m_fFeverTime -= getValue;

        } else if (OPTIONID.FEVERTIME_TIMEUP.ToString () == sOptionID) {

            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVERTIME_TIMEUP.ToString (), index);

            Character.GetInstance ().m_fFeverTime -= 20 * (getValue / 100);

        } else if (OPTIONID.FEVERTIME_INCREBER.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVERTIME_INCREBER.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddFeverAddPerPoint -= getValue;
        } else if (OPTIONID.DEVIL_BLOCK.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.DEVIL_BLOCK.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fFirePerPass -= getValue;
        } else if (OPTIONID.DIE_SAFEBABY.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nDieToSafeBaby -= (int)DEFINE.ON;
        } else if (OPTIONID.ONEBABYDIE_FIREDOWN.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nDieAllBabyFirePass -= (int)DEFINE.ON;

        } else if (OPTIONID.ALLDIE_LAST_SURVIVE.ToString () == sOptionID) {
            // Turned off rather than decremented, matching the assignment of 1 on the add side.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nAllClearBabyCount = (int)DEFINE.OFF;
        } else if (OPTIONID.NIGHT_ITEM_RATIO.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValueNoPer (data, OPTIONID.NIGHT_ITEM_RATIO.ToString ());

            // Uses the first matching slot even though an index is given, so removing slot 2 when
            // slot 1 holds the same id subtracts slot 1's figure.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fMagnetItemAddPerArea -= getValue;

        } else if (OPTIONID.ITEM_BOTH_ADD.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.ITEM_BOTH_ADD.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddItemTime -= getValue;
        } else if (OPTIONID.BABYDIE_SPEEDUP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.BABYDIE_SPEEDUP.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fSunflowerAddPerPoint -= getValue;
        } else if (OPTIONID.WING_USE_PER_CHANGE.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.WING_USE_PER_CHANGE.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nAddWingPerTime -= getValue;
        } else if (OPTIONID.NEW_AUTOWING_USE_PER_CHANGE.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.NEW_AUTOWING_USE_PER_CHANGE.ToString ());
            // Passes no index, so the first matching slot's value is subtracted, as on the add
            // side of the index overload.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nAddAutoFlyPerTime -= getValue;
        } else if (OPTIONID.SAFE_COLLIDE_BABYGROW.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideToGrow -= (int)DEFINE.ON;
        } else if (OPTIONID.FEVER_TIME_DIE.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nDieToFever -= (int)DEFINE.ON;
        }

    }



    /// <summary>
    /// Scales the first slot holding sOptionID by the option table's percent, then by the slot's
    /// upgrade percent. Slots are tested in order 1, 2, 3, so a duplicated id only ever reads the
    /// lowest slot. It returns 0 when no slot holds the id, so callers that add or subtract the
    /// result do nothing for options the bird lacks.
    /// </summary>
    public float CalcOptionValue (CBirdListInfoData data, string sOptionID)
    {
        float getValue = 0;
        float sUpgrade = 0;
        float sByte_per = 0;

        // The table entry is fetched before any slot matches. If it is null and a slot matches,
        // reading br_option_per throws NullReferenceException; with no match it is never read.
        cBirdOptionData temp_data = GlobalGameData.GetInstance ().GetBirdOptionDataByOptionSID (sOptionID);


        if (data.br_option1_sid == sOptionID) {
            getValue = (float)System.Convert.ToDouble ((string)data.br_option1_val);
            sUpgrade = (float)System.Convert.ToDouble (data.br_option1_up);
            sByte_per = (float)System.Convert.ToDouble (temp_data.br_option_per);
            // The table percent is applied first and the upgrade second: value 10 with percent 50
            // gives 10 × 50 / 100 = 5, then upgrade 20 gives 5 + 5 × 0.2 = 6. Both steps are
            // multiplications, so their order changes only float rounding.
            getValue = (getValue * sByte_per) / 100;
            getValue = getValue + (getValue * (sUpgrade / 100));
        } else if (data.br_option2_sid == sOptionID) {
            getValue = (float)System.Convert.ToDouble ((string)data.br_option2_val);
            sUpgrade = (float)System.Convert.ToDouble (data.br_option2_up);
            sByte_per = (float)System.Convert.ToDouble (temp_data.br_option_per);
            getValue = (getValue * sByte_per) / 100;
            getValue = getValue + (getValue * (sUpgrade / 100));
        } else if (data.br_option3_sid == sOptionID) {
            getValue = (float)System.Convert.ToDouble ((string)data.br_option3_val);
            sUpgrade = (float)System.Convert.ToDouble (data.br_option3_up);
            sByte_per = (float)System.Convert.ToDouble (temp_data.br_option_per);
            getValue = (getValue * sByte_per) / 100;
            getValue = getValue + (getValue * (sUpgrade / 100));
        }
        // Stays 0 when no slot matched, including when the record's slots are all "0".
        return getValue;
    }

    /// <summary>
    /// Reads slot 0, 1 or 2 by position without checking that it holds sOptionID, applying
    /// sOptionID's table percent to that slot's value and upgrade. For example, slot 1 with a
    /// slot-2 value of 20, percent 25 and upgrade 100 gives 20 × 25 / 100 = 5, then 5 + 5 × 1 = 10.
    /// </summary>
    public float CalcOptionValue (CBirdListInfoData data, string sOptionID, int slot)
    {
        float getValue = 0;
        float sUpgrade = 0;
        float sByte_per = 0;

        // Fetched even for a slot outside 0..2. In that case it is never read and the result is 0.
        cBirdOptionData temp_data = GlobalGameData.GetInstance ().GetBirdOptionDataByOptionSID (sOptionID);

        if (slot == 0) {
            getValue = (float)System.Convert.ToDouble ((string)data.br_option1_val);
            sUpgrade = (float)System.Convert.ToDouble (data.br_option1_up);
            sByte_per = (float)System.Convert.ToDouble (temp_data.br_option_per);
            getValue = (getValue * sByte_per) / 100;
            getValue = getValue + (getValue * (sUpgrade / 100));
        } else if (slot == 1) {
            getValue = (float)System.Convert.ToDouble ((string)data.br_option2_val);
            sUpgrade = (float)System.Convert.ToDouble (data.br_option2_up);
            sByte_per = (float)System.Convert.ToDouble (temp_data.br_option_per);
            getValue = (getValue * sByte_per) / 100;
            getValue = getValue + (getValue * (sUpgrade / 100));
        } else if (slot == 2) {
            getValue = (float)System.Convert.ToDouble ((string)data.br_option3_val);
            sUpgrade = (float)System.Convert.ToDouble (data.br_option3_up);
            sByte_per = (float)System.Convert.ToDouble (temp_data.br_option_per);
            getValue = (getValue * sByte_per) / 100;
            getValue = getValue + (getValue * (sUpgrade / 100));
        }

        // A slot number outside 0..2 reaches here with getValue still 0.
        return getValue;
    }

    /// <summary>
    /// Whether the current hour is in NIGHT_BER_ADD2's window, 15 through 22 inclusive (UTC), in
    /// which its start adds the bonus and its relay removal takes it back.
    /// </summary>
    private bool InNightBerAdd2Hours ()
    {
        DateTime date = TimeManager.DateTimeFromUnixTimestamp (TimeManager.GetCurrentTimestamp ());
        // Only the hour is compared, so minutes never matter: 14:59 is out and 15:00 is in.
        return date.Hour >= 15 && date.Hour < 23;
    }

    /// <summary>
    /// Value of the first slot holding sOptionID as value × (1 + upgrade/100), without the table
    /// percent, as some options take it when applied and removed. Returns 0 if no slot holds it.
    /// </summary>
    private float CalcOptionValueNoPer (CBirdListInfoData data, string sOptionID)
    {
        float getValue = 0;
        float sUpgrade = 0;

        // The first matching slot wins, as in CalcOptionValue, and the table entry is not
        // consulted at all.
        if (data.br_option1_sid == sOptionID) {
            getValue = (float)System.Convert.ToDouble ((string)data.br_option1_val);
            sUpgrade = (float)System.Convert.ToDouble (data.br_option1_up);
        } else if (data.br_option2_sid == sOptionID) {
            getValue = (float)System.Convert.ToDouble ((string)data.br_option2_val);
            sUpgrade = (float)System.Convert.ToDouble (data.br_option2_up);
        } else if (data.br_option3_sid == sOptionID) {
            getValue = (float)System.Convert.ToDouble ((string)data.br_option3_val);
            sUpgrade = (float)System.Convert.ToDouble (data.br_option3_up);
        }
        // For example, value 10 with upgrade 20 gives 12. With no matching slot both locals are 0
        // and the result is 0.
        return getValue + (getValue * (sUpgrade / 100));
    }

    /// <summary>
    /// Takes back start-time effects of bird sBirdId for the ids listed here. Values are recomputed
    /// with CalcOptionValue and subtracted, flags go to DEFINE.OFF, counters drop by
    /// (int)DEFINE.ON, and fields the start assigned (m_nLastDash, m_nDevilFever,
    /// m_fDecreaseNightPerSpeed, m_nAddWing) are reset to DEFINE.OFF. Other ids change nothing, and
    /// nothing is returned.
    /// </summary>
    public void ObliterateOptionRelayBird (string sBirdId, string sOptionID)
    {
        CBirdListInfoData data = GlobalGameData.GetInstance ().GetAllInfoBYSID (sBirdId);

        if (OPTIONID.NIGHT_BER_ADD2.ToString () == sOptionID) {

            // Taken back only inside the 15-to-22 hour window in which the start added it.
            if (InNightBerAdd2Hours ()) {
                // The first matching slot's scaled value, the same figure the non-index start
                // check added during the window.
                float getValue = CalcOptionValue (data, OPTIONID.NIGHT_BER_ADD2.ToString ());
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddPoint -= getValue;
            }

        } else if (OPTIONID.SAFE_LIFE_FEATHER.ToString () == sOptionID) {
            // Flags are switched off outright, so one removal undoes any number of applications of
            // the same flag.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFeather4Safe = (int)DEFINE.OFF;
        } else if (OPTIONID.SAFE_GROW_BONUS.ToString () == sOptionID) {

            float getValue = CalcOptionValue (data, OPTIONID.SAFE_GROW_BONUS.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fGrowAddPoint -= getValue;

        } else if (OPTIONID.SAFE_PROTECT_GROW.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCatSafe = (int)DEFINE.OFF;
        } else if (OPTIONID.FASTUP_ON.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFastUpAndDown = (int)DEFINE.OFF;

        } else if (OPTIONID.GETFEATHERADDNIGHT.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.GETFEATHERADDNIGHT.ToString ());

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddFeather -= getValue;

        } else if (OPTIONID.GETBERPLUSUP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.GETBERPLUSUP.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddPoint -= getValue;
        } else if (OPTIONID.GETFLOWERCOINPLUSUP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.GETFLOWERCOINPLUSUP.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFlowerAddCoin -= getValue;
        } else if (OPTIONID.TOUCHADDBER.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.TOUCHADDBER.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nTouchAddPoint -= getValue;
        } else if (OPTIONID.TOUCHADDCOIN.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.TOUCHADDCOIN.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nTouchAddCoin -= getValue;
        } else if (OPTIONID.INGAME_DASH.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.INGAME_DASH.ToString ());
            // Resets the field without using the computed value, since the start check assigned it
            // rather than adding.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nLastDash = (int)DEFINE.OFF;
        } else if (OPTIONID.ALPHATIME_ADD2.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.ALPHATIME_ADD2.ToString ());
            // Shrinks Character.m_fAlphaTime by getValue percent of itself, not the offset field
            // the start check added to: 10 with a value of 20 becomes 10 − 0.2 × 10 = 8.
            Character.GetInstance ().m_fAlphaTime = Character.GetInstance ().m_fAlphaTime - (getValue / 100) * (float)Character.GetInstance ().m_fAlphaTime;
        } else if (OPTIONID.SAFE_RATIO_UPDOUBLE.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.SAFE_RATIO_UPDOUBLE.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollideBlockPerSafe -= getValue;
        } else if (OPTIONID.UP_DOWN_SPEED_DOWNDOUBLE.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.UP_DOWN_SPEED_DOWNDOUBLE.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fDecreasePerSpeed -= getValue;
        } else if (OPTIONID.ITEM_RUMBLE.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nStartRandomItem = (int)DEFINE.OFF;
        } else if (OPTIONID.SAFE_PROTECT_GETFEATHER.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.SAFE_PROTECT_GETFEATHER.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nSafeAllAddFeather -= getValue;
        } else if (OPTIONID.SAFE_PROTECT_BERADDPLUS.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.SAFE_PROTECT_BERADDPLUS.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nSafeAllAddPoint -= getValue;
        } else if (OPTIONID.NEEDGETGETCOINPLUS.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.NEEDGETGETCOINPLUS.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fNoBabyAddPerCoin -= getValue;
        } else if (OPTIONID.ITEM_BOTH_ADD.ToString () == sOptionID || OPTIONID.ITEM_BOTH_ADD2.ToString () == sOptionID) {
            float getValue = 0;
            // Passes sOptionID itself, so whichever id of the pair matched supplies its own table
            // percent and slot.
            getValue = CalcOptionValue (data, sOptionID);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddItemTime -= getValue;
        } else if (OPTIONID.MORE_SNEEZE.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.MORE_SNEEZE.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nDevilFever = (int)DEFINE.OFF;
        } else if (OPTIONID.GPSREBAIRD2.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.GPSREBAIRD2.ToString ());
            // Lowers m_bChangeSpeed, then subtracts the value. If the total drops to 0 or below it
            // is floored at DEFINE.OFF: 5 − 8 = −3 is replaced.
            Character.GetInstance ().m_stCharacterInfo.m_bChangeSpeed = false;
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fMoveBlockDecreasePerSpeed -= getValue;
            if (Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fMoveBlockDecreasePerSpeed <= 0) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fMoveBlockDecreasePerSpeed = (int)DEFINE.OFF;
            }
        } else if (OPTIONID.GPSREBAIRD_ON.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nRelayOneTime = (int)DEFINE.OFF;
        } else if (OPTIONID.GPSREBAIRD_TO1BIRD.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nRelayTo1Bird = (int)DEFINE.OFF;
        } else if (OPTIONID.NIGHT_MAGNET_RATIO_UP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.NIGHT_MAGNET_RATIO_UP.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddMagnetPerArea -= getValue;
        } else if (OPTIONID.NIGHT_BATTERYCOLLIDE_RATIO_UP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.NIGHT_BATTERYCOLLIDE_RATIO_UP.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fDecreaseCollidePerArea -= getValue;
        } else if (OPTIONID.BATTERYMAX_DASH_UP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.BATTERYMAX_DASH_UP.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nStartDash -= getValue;
        } else if (OPTIONID.COLLIDESAFE_RATIO_UPDOUBLE.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDESAFE_RATIO_UPDOUBLE.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollidePerSafe -= getValue;
        } else if (OPTIONID.COLLIDE_RANDOM2.ToString () == sOptionID) {
            // Cleared outright, so a value set by COLLIDE_RANDOM or raised by the in-game check is
            // cleared as well.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideRandomItem = (int)DEFINE.OFF;
        } else if (OPTIONID.COLLIDE_BER.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDE_BER.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollideAddPerPoint -= getValue;
        } else if (OPTIONID.COLLIDEFAILED_UP_DOWN.ToString () == sOptionID || OPTIONID.COLLIDEFAILED_UP_DOWN2.ToString () == sOptionID) {
            // Either id of the pair lowers the shared counter by one step.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideSpeed -= (int)DEFINE.ON;
        } else if (OPTIONID.COLLIDEFAIL_GETCOIN2.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDEFAIL_GETCOIN2.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideCoin -= getValue;
        } else if (OPTIONID.COLLIDEFAIL_COINADD2.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDEFAIL_COINADD2.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddCoin -= getValue;
        } else if (OPTIONID.NIGH_SPEEDDOWN.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.NIGH_SPEEDDOWN.ToString ());
            // Reset rather than subtracted, matching the assignment on the start side.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fDecreaseNightPerSpeed = (int)DEFINE.OFF;
        } else if (OPTIONID.FEVER_BABYUP.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFeverAddBaby = (int)DEFINE.OFF;
        } else if (OPTIONID.FEVER_SPEEDUP2.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVER_SPEEDUP2.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fFeverAddPerSpeed -= getValue;
        } else if (OPTIONID.FEVERTIME_MOVESPEED.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVERTIME_MOVESPEED.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fFeverStartSpeed -= getValue;
        } else if (OPTIONID.BABYDIE_GETPLUS.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.BABYDIE_GETPLUS.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fUnderflyAddPerPoint -= getValue;
        } else if (OPTIONID.BABYDIE_SPEEDUP2.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.BABYDIE_SPEEDUP2.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fSunflowerAddPerPoint -= getValue;
        } else if (OPTIONID.ALLDIE_SPEEDDOWN.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.ALLDIE_SPEEDDOWN.ToString ());
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fSunflowerDecreasePerSpeed -= getValue;
        } else if (OPTIONID.ALLBABYDIE_FIREDOWN.ToString () == sOptionID) {
            // One step off, matching the one step each start-time application adds.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nBabyFirePass -= (int)DEFINE.ON;
        } else if (OPTIONID.REBIRD_WING.ToString () == sOptionID) {
            // Reset to DEFINE.OFF, undoing the in-game assignment of the scaled value.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nAddWing = (int)DEFINE.OFF;
        } else if (OPTIONID.DEVIL_BLOCK_PASS.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nDevilAndClearPass = (int)DEFINE.OFF;
        }
    }

    /// <summary>
    /// Same branches as the two-argument relay removal, but values come from slot index through
    /// CalcOptionValue's slot overload. To cancel, removals must use the same index as the
    /// start-time applications. Flag and counter branches ignore the index.
    /// </summary>
    public void ObliterateOptionRelayBird (string sBirdId, string sOptionID, int index)
    {
        CBirdListInfoData data = GlobalGameData.GetInstance ().GetAllInfoBYSID (sBirdId);

        if (OPTIONID.NIGHT_BER_ADD2.ToString () == sOptionID) {

            // Taken back only inside the 15-to-22 hour window in which the start added it.
            if (InNightBerAdd2Hours ()) {
                // The given slot's scaled value, subtracted only inside the same hour window the
                // start used.
                float getValue = CalcOptionValue (data, OPTIONID.NIGHT_BER_ADD2.ToString (), index);
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddPoint -= getValue;
            }

        } else if (OPTIONID.SAFE_LIFE_FEATHER.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFeather4Safe = (int)DEFINE.OFF;
        } else if (OPTIONID.SAFE_GROW_BONUS.ToString () == sOptionID) {

            float getValue = CalcOptionValue (data, OPTIONID.SAFE_GROW_BONUS.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fGrowAddPoint -= getValue;

        } else if (OPTIONID.SAFE_PROTECT_GROW.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCatSafe = (int)DEFINE.OFF;
        } else if (OPTIONID.FASTUP_ON.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFastUpAndDown = (int)DEFINE.OFF;

        } else if (OPTIONID.GETFEATHERADDNIGHT.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.GETFEATHERADDNIGHT.ToString (), index);

            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddFeather -= getValue;

        } else if (OPTIONID.GETBERPLUSUP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.GETBERPLUSUP.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddPoint -= getValue;
        } else if (OPTIONID.GETFLOWERCOINPLUSUP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.GETFLOWERCOINPLUSUP.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFlowerAddCoin -= getValue;
        } else if (OPTIONID.TOUCHADDBER.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.TOUCHADDBER.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nTouchAddPoint -= getValue;
        } else if (OPTIONID.TOUCHADDCOIN.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.TOUCHADDCOIN.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nTouchAddCoin -= getValue;
        } else if (OPTIONID.INGAME_DASH.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.INGAME_DASH.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nLastDash = (int)DEFINE.OFF;
        } else if (OPTIONID.ALPHATIME_ADD2.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.ALPHATIME_ADD2.ToString (), index);
            // Same percent-of-itself shrink as the non-index path, using the given slot: a value
            // of 50 halves m_fAlphaTime.
            Character.GetInstance ().m_fAlphaTime = Character.GetInstance ().m_fAlphaTime - (getValue / 100) * (float)Character.GetInstance ().m_fAlphaTime;
        } else if (OPTIONID.SAFE_RATIO_UPDOUBLE.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.SAFE_RATIO_UPDOUBLE.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollideBlockPerSafe -= getValue;
        } else if (OPTIONID.UP_DOWN_SPEED_DOWNDOUBLE.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.UP_DOWN_SPEED_DOWNDOUBLE.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fDecreasePerSpeed -= getValue;
        } else if (OPTIONID.ITEM_RUMBLE.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nStartRandomItem = (int)DEFINE.OFF;
        } else if (OPTIONID.SAFE_PROTECT_GETFEATHER.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.SAFE_PROTECT_GETFEATHER.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nSafeAllAddFeather -= getValue;
        } else if (OPTIONID.SAFE_PROTECT_BERADDPLUS.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.SAFE_PROTECT_BERADDPLUS.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nSafeAllAddPoint -= getValue;
        } else if (OPTIONID.NEEDGETGETCOINPLUS.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.NEEDGETGETCOINPLUS.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fNoBabyAddPerCoin -= getValue;
        } else if (OPTIONID.ITEM_BOTH_ADD.ToString () == sOptionID || OPTIONID.ITEM_BOTH_ADD2.ToString () == sOptionID) {
            float getValue = 0;
            // The given slot is paired with sOptionID's own table percent, whichever id of the
            // pair it is.
            getValue = CalcOptionValue (data, sOptionID, index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddItemTime -= getValue;
        } else if (OPTIONID.MORE_SNEEZE.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.MORE_SNEEZE.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nDevilFever = (int)DEFINE.OFF;
        } else if (OPTIONID.GPSREBAIRD2.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.GPSREBAIRD2.ToString (), index);
            // As in the non-index path, the flag is lowered and a total at 0 or below is floored
            // at DEFINE.OFF.
            Character.GetInstance ().m_stCharacterInfo.m_bChangeSpeed = false;
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fMoveBlockDecreasePerSpeed -= getValue;
            if (Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fMoveBlockDecreasePerSpeed <= 0) {
                Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fMoveBlockDecreasePerSpeed = (int)DEFINE.OFF;
            }
        } else if (OPTIONID.GPSREBAIRD_ON.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nRelayOneTime = (int)DEFINE.OFF;
        } else if (OPTIONID.GPSREBAIRD_TO1BIRD.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nRelayTo1Bird = (int)DEFINE.OFF;
        } else if (OPTIONID.NIGHT_MAGNET_RATIO_UP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.NIGHT_MAGNET_RATIO_UP.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddMagnetPerArea -= getValue;
        } else if (OPTIONID.NIGHT_BATTERYCOLLIDE_RATIO_UP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.NIGHT_BATTERYCOLLIDE_RATIO_UP.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fDecreaseCollidePerArea -= getValue;
        } else if (OPTIONID.BATTERYMAX_DASH_UP.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.BATTERYMAX_DASH_UP.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nStartDash -= getValue;
        } else if (OPTIONID.COLLIDESAFE_RATIO_UPDOUBLE.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDESAFE_RATIO_UPDOUBLE.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollidePerSafe -= getValue;
        } else if (OPTIONID.COLLIDE_RANDOM2.ToString () == sOptionID) {
            // Cleared outright whatever index is given, so removing one of two COLLIDE_RANDOM2
            // slots also clears the other's effect.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideRandomItem = (int)DEFINE.OFF;
        } else if (OPTIONID.COLLIDE_BER.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDE_BER.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fCollideAddPerPoint -= getValue;
        } else if (OPTIONID.COLLIDEFAILED_UP_DOWN.ToString () == sOptionID || OPTIONID.COLLIDEFAILED_UP_DOWN2.ToString () == sOptionID) {
            // Lowers the counter by one step per call, whatever index is given.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideSpeed -= (int)DEFINE.ON;
        } else if (OPTIONID.COLLIDEFAIL_GETCOIN2.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDEFAIL_GETCOIN2.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nCollideCoin -= getValue;
        } else if (OPTIONID.COLLIDEFAIL_COINADD2.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.COLLIDEFAIL_COINADD2.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fAddCoin -= getValue;
        } else if (OPTIONID.NIGH_SPEEDDOWN.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.NIGH_SPEEDDOWN.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fDecreaseNightPerSpeed = (int)DEFINE.OFF;
        } else if (OPTIONID.FEVER_BABYUP.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nFeverAddBaby = (int)DEFINE.OFF;
        } else if (OPTIONID.FEVER_SPEEDUP2.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVER_SPEEDUP2.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fFeverAddPerSpeed -= getValue;
        } else if (OPTIONID.FEVERTIME_MOVESPEED.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.FEVERTIME_MOVESPEED.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fFeverStartSpeed -= getValue;
        } else if (OPTIONID.BABYDIE_GETPLUS.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.BABYDIE_GETPLUS.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fUnderflyAddPerPoint -= getValue;
        } else if (OPTIONID.BABYDIE_SPEEDUP2.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.BABYDIE_SPEEDUP2.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fSunflowerAddPerPoint -= getValue;
        } else if (OPTIONID.ALLDIE_SPEEDDOWN.ToString () == sOptionID) {
            float getValue = 0;
            getValue = CalcOptionValue (data, OPTIONID.ALLDIE_SPEEDDOWN.ToString (), index);
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_fSunflowerDecreasePerSpeed -= getValue;
        } else if (OPTIONID.ALLBABYDIE_FIREDOWN.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nBabyFirePass -= (int)DEFINE.ON;
        } else if (OPTIONID.REBIRD_WING.ToString () == sOptionID) {
            // Reset regardless of index, since the wing value is assigned rather than summed.
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nAddWing = (int)DEFINE.OFF;
        } else if (OPTIONID.DEVIL_BLOCK_PASS.ToString () == sOptionID) {
            Character.GetInstance ().m_stCharacterInfo.m_stIngameOffset.m_nDevilAndClearPass = (int)DEFINE.OFF;
        }
    }
}
