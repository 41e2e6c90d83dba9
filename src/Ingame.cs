/*
 * Drives one in-game scene. Awake resets shared GlobalGameData state and sets up the UI and the
 * character before LoadBaseObject and LoadLayer3BaseObject run, and Start picks day or night
 * music. Each Update either finishes a game over, moving to the next scene 1.5 seconds after
 * fGameOver, or advances game time and the tutorial steps. Outside the tutorial, Update also
 * closes timed popups and, at night, checks the mission. The relay coroutine polls every 0.2
 * seconds until three seconds have passed.
 */
using UnityEngine;
using System.Collections;

public class Ingame : MonoBehaviour {

	bool m_bSendResult;
	public bool m_bMissionCheckEnd;

	private int m_iTutorialAccum;

	private float m_fRelayTime;
	// Use this for initialization
	void Awake ()
	{
		// Initialize runs before Character.Initialize, so Character.ResetGameInfo is called ahead
		// of it, and the base objects load last, after SetMyCharacter.
		GlobalGameData.GetInstance().m_bSendStartGame = false;

		UIIngame.GetInstance().Initialize();
		Initialize();

		Character.GetInstance().Initialize();
		Character.GetInstance().SetMyCharacter();

		GlobalGameData.GetInstance().LoadBaseObject();
		GlobalGameData.GetInstance().LoadLayer3BaseObject();
	}
	
	void Start () 
	{
		Resources.UnloadUnusedAssets();
		System.GC.Collect();

		if(GlobalGameData.GetInstance().bNight == false)
		{
			SceneManager.GetInstance().PlayMusicSound("Ingame");
		}
		else
		{
			SceneManager.GetInstance().PlayMusicSound("Night");
		}

		GlobalGameData.GetInstance().m_bSendStartGame = false;
		GlobalGameData.GetInstance().m_bSendGuestLogin = false;
	}

	void Initialize()
	{
		m_bSendResult = false;

		// m_iCurStage is reset to 1 only for day runs; a night run keeps the stage it already had.
		if(GlobalGameData.GetInstance().bNight == false)
		{
			GlobalGameData.GetInstance().m_iCurStage = 1;
		}

		GlobalGameData.GetInstance().m_bOneCycle = false;

		GlobalGameData.GetInstance().GamePause = false;

		GlobalGameData.GetInstance().bOpenResult = false;

		GlobalGameData.GetInstance().bGameOver = false;
		GlobalGameData.GetInstance().fStartTime = GlobalGameData.GetInstance().fSystemTime;
		GlobalGameData.GetInstance().fGameAccumTime = 0;
		GlobalGameData.GetInstance().fDeltaTime = 0;

		GlobalGameData.GetInstance().bStartGame = true;

		GlobalGameData.GetInstance().GlobalSpeed = 1;

		// These later assignments win, so after Initialize fStartTime is 0 and bStartGame is
		// false.
		GlobalGameData.GetInstance().fGameAccumTime = 0;
		GlobalGameData.GetInstance().fDeltaTime = 0;
		GlobalGameData.GetInstance().fStartTime = 0;
		GlobalGameData.GetInstance().bStartGame = false;
		GlobalGameData.GetInstance().iCurSpeedStep = 0;
		GlobalGameData.GetInstance().fBirdAccumPos = 0;

		GlobalGameData.GetInstance().fUIBirdAccumPos = 0;
		GlobalGameData.GetInstance().fUIScoreAccumPos = 0;
			
		GlobalGameData.GetInstance().bGameOver = false;

		GlobalGameData.GetInstance().m_bReadyChangeStage = false;

		// For Tutorial
		GlobalGameData.GetInstance().IngameState = eIngameState.eIngameState_Intro;

		GlobalGameData.GetInstance().bEndNightMap = false;

		GlobalGameData.GetInstance().iMissionBabyCount = 0;

		GlobalGameData.GetInstance().bMissionComplete = false;
		m_bMissionCheckEnd = false;

		GlobalGameData.GetInstance().m_bLastDash = false;
		GlobalGameData.GetInstance().m_bStopAddWing = false;
		GlobalGameData.GetInstance().bChangeBird = false;

		GlobalGameData.GetInstance().m_bNightSuccess = false;
		GlobalGameData.GetInstance().m_bNightFail = false;
		GlobalGameData.GetInstance().m_bCheckMissionOnce = true;
		GlobalGameData.GetInstance().bMissionChangeStage = false;
		GlobalGameData.GetInstance().m_bAddBirdPos = true;

		GlobalGameData.GetInstance().fAddItemSpeed = 0;
		GlobalGameData.GetInstance().fAddFeverSpeed = 0;

		GlobalGameData.GetInstance().m_bCollidedOnce = false;

		Character.GetInstance().ResetGameInfo();
	}

	void OnDestroy()
	{
		Character.GetInstance().Destroy();

		UIIngame.GetInstance().Destroy();
	}

	// Update is called once per frame
	void Update () 
	{
		// Outside the tutorial this branch does not return, so the popup and mission checks at the
		// end still run while the scene change is pending.
		if(GlobalGameData.GetInstance().bGameOver)
		{
			// A tutorial game over goes straight to the wait room with no delay, clears bTutorial
			// and m_bOpenEvent, and returns before the checks below.
			if(GlobalGameData.GetInstance().bTutorial == true)
			{
				GlobalGameData.GetInstance().m_bOpenEvent = false;
				GlobalGameData.GetInstance().bTutorial = false;
				SceneManager.GetInstance().NextScene = "Scene_WaitRoom";
				return; 
			}

			// m_bSendResult makes this block run once per scene. The 1.5-second wait is measured
			// from fGameOver, which is cleared here before both layers are emptied.
			if(!m_bSendResult)
			{
				if(GlobalGameData.GetInstance().fSystemTime - GlobalGameData.GetInstance().fGameOver > 1.5f)
				{
	                m_bSendResult = true;
	                GlobalGameData.GetInstance().fGameOver = 0;

	                GameLayer gl = GameObject.Find("GameLayer").GetComponent<GameLayer>();
	                gl.ClearLayer();

					Layer3 l3 = GameObject.Find("Layer3Root").GetComponent<Layer3>();
	                l3.ClearLayer();

					GlobalGameData.GetInstance().IngameState = eIngameState.eIngameState_None;

                    // Guest logins go back to the login scene with the in-game music stopped; all
                    // other logins go to the result scene.
                    if (GlobalGameData.GetInstance().bGuestLogin)
                    {
						SceneManager.GetInstance().StopMusicSound("Ingame");
						SceneManager.GetInstance().NextScene = "Scene_Login";
                    }
                    else
                    {
	                	SceneManager.GetInstance().NextScene = "Scene_Result";
                    }
				}

			}
		}
		else
		{
			GlobalGameData.GetInstance().fGameAccumTime += GlobalGameData.GetInstance().fDeltaTime;

			if (GlobalGameData.GetInstance().bTutorial)
			{
				if (UIIngame.GetInstance().m_bClickCheck)
				{
					if (Time.time - UIIngame.GetInstance().m_fStartNextBtn > 1.0f)
					{
						UIIngame.GetInstance().SetNextBtn();
					}
				}

				// Each step moves on under its own condition, mostly a threshold on whole units of
				// fUIBirdAccumPos: 600, 1200, 2500 and 3600 from Welcome through Feather. Ready
				// and Exit take no action here.
				switch ((int)UIIngame.GetInstance().m_eTutorialStep)
				{
					case (int)eTutorialStep.eTutorialStep_Ready:
						break;
					case (int)eTutorialStep.eTutorialStep_Welcome:
						{
							int ipos = (int)GlobalGameData.GetInstance().fUIBirdAccumPos;

							if (ipos >= 600)
							{
								UIIngame.GetInstance().SetNextTutorialStep();
							}
						}
						break;
					case (int)eTutorialStep.eTutorialStep_Touch:
						{
							int ipos = (int)GlobalGameData.GetInstance().fUIBirdAccumPos;

							if (ipos >= 1200)
							{
								UIIngame.GetInstance().SetNextTutorialStep();
							}
						}
						break;
					case (int)eTutorialStep.eTutorialStep_Flower:
						{
							int ipos = (int)GlobalGameData.GetInstance().fUIBirdAccumPos;

							if (ipos >= 2500)
							{
								UIIngame.GetInstance().SetNextTutorialStep();
							}
						}
						break;
					case (int)eTutorialStep.eTutorialStep_Feather:
						{
							int ipos = (int)GlobalGameData.GetInstance().fUIBirdAccumPos;

							if (ipos >= 3600)
							{
								// If no child named Baby_1 is left under GameLayer, the cage is
								// opened; the step advances in both cases.
								bool bexist = false;

								GameObject objbg = GameObject.Find("GameLayer");
								Transform[] trans = objbg.gameObject.GetComponentsInChildren<Transform>();
								
								foreach(Transform objitem in trans)
								{
								    if (objitem.name == "Baby_1")
									{
										bexist = true;
										break;
									}
								}

								if(bexist == false)
								{
									Character.GetInstance().OpenCage();
								}
								UIIngame.GetInstance().SetNextTutorialStep();
							}
						}
						break;
					case (int)eTutorialStep.eTutorialStep_Baby:
						{
							int ipos = (int)GlobalGameData.GetInstance().fUIBirdAccumPos;

							// Advances as soon as one chick is held. Otherwise it waits until
							// Baby_1 is within 30 units of the bird's x, then enables its collider
							// and adds it as a chick directly. Either way, the current distance is
							// saved for the Fever step.
							if(Character.GetInstance().ChickCount == 1)
							{
								m_iTutorialAccum = ipos;
								UIIngame.GetInstance().SetNextTutorialStep();
							}
							else
							{
								GameObject objbg = GameObject.Find("GameLayer");
								Transform[] trans = objbg.gameObject.GetComponentsInChildren<Transform>();
								
								foreach(Transform objitem in trans)
								{
								    if (objitem.name == "Baby_1")
									{
										if (objitem.localPosition.x - 30 < GlobalGameData.GetInstance().vBirdPos.x)
										{
											Collider col = objitem.gameObject.collider;
											col.enabled = true;

											Character.GetInstance().AddChick(objitem.gameObject, false);

											m_iTutorialAccum = ipos;

											UIIngame.GetInstance().SetNextTutorialStep();
											break;
										}
									}
								}
							}
						}
						break;
					case (int)eTutorialStep.eTutorialStep_Fever:
						{
							int ipos = (int)GlobalGameData.GetInstance().fUIBirdAccumPos;
							// Fever begins once more than 600 units have passed since the chick
							// was taken; for example, a chick taken at 3700 starts fever at 4301.
							if (ipos - m_iTutorialAccum > 600)
							{
								Character.GetInstance().SetTutorialFeverBaby();
								UIIngame.GetInstance().SetNextTutorialStep();
							}
						}
						break;
					case (int)eTutorialStep.eTutorialStep_FeverPlay:
						{
							if (UIIngame.GetInstance().m_bTutorialFeverEnd)
							{
								UIIngame.GetInstance().SetNextTutorialStep();
								UIIngame.GetInstance().m_bTutorialFeverEnd = false;
							}
						}
						break;
			
					case (int)eTutorialStep.eTutorialStep_Ending:
						{
							UIIngame.GetInstance().SetNextTutorialStep();
						}
						break;
					case (int)eTutorialStep.eTutorialStep_Exit:
						break;
				}
			}
		}

		if(GlobalGameData.GetInstance().bTutorial == false)
		{
			// The relay popup closes three seconds after m_fOpenRelay; the item and tooltip checks
			// below use the same three-second wait with a strict comparison.
			if(UIIngame.GetInstance().m_bOpenRelay)
			{
				if(GlobalGameData.GetInstance().fSystemTime >= UIIngame.GetInstance().m_fOpenRelay + 3.0f)
				{
					UIIngame.GetInstance().m_bOpenRelay = false;	
					UIIngame.GetInstance().m_fOpenRelay = 0;
					UIIngame.GetInstance().CloseRelay();						
                }
			}

			// 아이템 
			if(UIIngame.GetInstance().m_bItem)
			{
				if(GlobalGameData.GetInstance().fSystemTime - 3 > UIIngame.GetInstance().m_fItem)
				{
                    UIIngame.GetInstance().CloseIngameItem();
				}
			}

			if (UIIngame.GetInstance().m_bStartMissionToolTip)
			{
				if (GlobalGameData.GetInstance().fSystemTime - 3 > UIIngame.GetInstance().m_fStartMissionToolTip)
				{
					UIIngame.GetInstance().SetMission2();
				}
			}

			// 미션완료 체크 : 무조건 체크해야함!!!!!
			if (GlobalGameData.GetInstance().bNight)
			{
				CheckMissionComplete();
			}

		}
	}
	
	/// <summary>
	/// Decides the night mission picked by iNightMapIndex at most once per scene.
	/// m_bMissionCheckEnd stops all later checks, and nothing runs while bMissionCheck is already
	/// set. A type outside "1" to "7" never decides, so it is looked up again every frame. A
	/// condition that is not a number makes Convert throw.
	/// </summary>
	void CheckMissionComplete()
	{
		if (m_bMissionCheckEnd)
			return;

		cNightInfoData nightinfo = GlobalGameData.GetInstance().m_NightInfoList.NIGHT_LIST[GlobalGameData.GetInstance().iNightMapIndex];

		if (GlobalGameData.GetInstance().bMissionCheck == false)
		{
			// Types 1 and 7 complete only while m_bAddBirdPos is still true. Otherwise the check
			// ends with bMissionComplete unchanged and bMissionCheck unset.
			if (nightinfo.nm_type == "1")
			{
				float cond1 = (float)System.Convert.ToDouble(nightinfo.nm_cond1);
				if ((float)GlobalGameData.GetInstance().fUIScoreAccumPos >= cond1)
				{
					if(GlobalGameData.GetInstance().m_bAddBirdPos)
					{
						GlobalGameData.GetInstance().bMissionComplete = true;
						GlobalGameData.GetInstance().bMissionCheck = true;
					}
					m_bMissionCheckEnd = true;
				}
			}
			else if (nightinfo.nm_type == "2")
			{
				int cond1 = System.Convert.ToInt32(nightinfo.nm_cond1);
				// Score must be strictly above cond1, whereas the distance types use at-least.
				if ((int)Character.GetInstance().TotalGameScore > cond1)
				{
					GlobalGameData.GetInstance().bMissionComplete = true;
					GlobalGameData.GetInstance().bMissionCheck = true;
					m_bMissionCheckEnd = true;
				}
			}
			else if (nightinfo.nm_type == "3")
			{
				// The baby count is compared as text, so cond1 matches only when it is written
				// exactly as the integer prints, for example "3" and not "03".
				if (GlobalGameData.GetInstance().iMissionBabyCount.ToString() == nightinfo.nm_cond1)
				{
					GlobalGameData.GetInstance().bMissionComplete = true;
					GlobalGameData.GetInstance().bMissionCheck = true;	
					m_bMissionCheckEnd = true;
				}
			}
			else if (nightinfo.nm_type == "4")
			{
				// Same test as type 3, but against nm_cond2.
				if (GlobalGameData.GetInstance().iMissionBabyCount.ToString() == nightinfo.nm_cond2)
				{
					GlobalGameData.GetInstance().bMissionComplete = true;
					GlobalGameData.GetInstance().bMissionCheck = true;
					m_bMissionCheckEnd = true;
				}
			}
			else if (nightinfo.nm_type == "5")
			{
				// Type 5 needs the distance with no babies. Reaching it with a count of zero
				// completes the mission; any nonzero count fails it, at once if the distance has
				// not been reached yet.
				float cond1 = (float)System.Convert.ToDouble(nightinfo.nm_cond1);
				if ((float)GlobalGameData.GetInstance().fUIScoreAccumPos >= cond1)
				{
					if (GlobalGameData.GetInstance().iMissionBabyCount.ToString() == "0")
					{
						GlobalGameData.GetInstance().bMissionComplete = true;
					}
					else
					{
						GlobalGameData.GetInstance().bMissionComplete = false;
					}
					GlobalGameData.GetInstance().bMissionCheck = true;
					m_bMissionCheckEnd = true;
				}
				else
				{
					if (GlobalGameData.GetInstance().iMissionBabyCount.ToString() != "0")
					{
						GlobalGameData.GetInstance().bMissionComplete = false;
						GlobalGameData.GetInstance().bMissionCheck = true;
						m_bMissionCheckEnd = true;
					}
				}
			}
			else if (nightinfo.nm_type == "6")
			{
				int cond1 = System.Convert.ToInt32(nightinfo.nm_cond1);
				if ((int)Character.GetInstance().ChickCount >= cond1)
				{
					GlobalGameData.GetInstance().bMissionComplete = true;
					GlobalGameData.GetInstance().bMissionCheck = true;
					m_bMissionCheckEnd = true;
				}
			}
			else if (nightinfo.nm_type == "7")
			{
				float cond1 = (float)System.Convert.ToDouble(nightinfo.nm_cond1);
				if ((float)GlobalGameData.GetInstance().fUIScoreAccumPos >= cond1)
				{
					if (GlobalGameData.GetInstance().m_bAddBirdPos)
					{
						GlobalGameData.GetInstance().bMissionComplete = true;
						GlobalGameData.GetInstance().bMissionCheck = true;
					}
					m_bMissionCheckEnd = true;
				}
				else
				{
					// Type 7 fails on the first collision before the distance is reached.
					if (GlobalGameData.GetInstance().m_bCollidedOnce)
					{
						GlobalGameData.GetInstance().bMissionComplete = false;
						GlobalGameData.GetInstance().bMissionCheck = true;
						m_bMissionCheckEnd = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Stopping by name works because the coroutine is always started with its name string.
	/// </summary>
	public void StopRelayTimeCount()
	{
		StopCoroutine("RelayWaitTime");
	}

	public void SetRelayTimeCount()
	{
		m_fRelayTime = Time.time;
		StartCoroutine("RelayWaitTime", 0.2f);
	}
	
	/// <summary>
	/// Each pass waits fTime, then restarts itself for another 0.2 seconds until three seconds have
	/// passed since SetRelayTimeCount. At that point, a set m_bRelayStart is cleared and the relay
	/// is left open; otherwise the relay is closed.
	/// </summary>
	IEnumerator RelayWaitTime(float fTime)
	{
		yield return new WaitForSeconds(fTime);
		
		StopCoroutine("RelayWaitTime");

		if (Time.time >= m_fRelayTime + 3.0f)
		{
			if(UIIngame.GetInstance().m_bRelayStart)
			{
				UIIngame.GetInstance().m_bRelayStart = false;
				StopCoroutine("RelayWaitTime");
			}
			else
			{
				UIIngame.GetInstance().CloseRelay();						
			}
		}
		else
		{
			StartCoroutine("RelayWaitTime", 0.2f);						
		}
	}
}
