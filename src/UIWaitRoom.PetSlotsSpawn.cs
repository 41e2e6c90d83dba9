/*
 * Manages the waiting room's two pet slots and the egg-hatching flow. SetWaitRoomBaby draws the
 * pets stored in the character's m_sPet1 and m_sPet2 into the room. SetBabySlot draws them into
 * the shop slot panels through EquipBaby. RecvEquip applies a server's equip result to the
 * character data and then redraws. SpawnEgg moves the hatch screen between steps; steps 1 and 2_1
 * rebuild the bird model under "MyCharacterPos" and set up their panels. Pet slot values "0" and
 * "-1" both mean no pet is drawn.
 */
using UnityEngine;
using System.Security.Cryptography;
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.Zip;

public partial class UIWaitRoom
{
	/// <summary>
	/// Step last entered through SpawnEgg; each case sets it before building that step's UI.
	/// </summary>
	public eSpawnStep					m_eSpawnStep;
	
	/// <summary>
	/// Draws each equipped pet into its room slot, or hides the slot when its value is "0" or "-1".
	/// The prefab is loaded as "Bird/Baby/Baby_" plus the pet's code SID; when that load returns
	/// null, "Baby_1" is loaded instead. For example, a code SID of 7 tries "Bird/Baby/Baby_7"
	/// first. The new instance is named after whichever prefab was actually used.
	/// </summary>
	public void SetWaitRoomBaby()
	{
		CBirdListInfoData temp;
		string TempString = string.Empty;
		if (Character.GetInstance().m_stCharacterInfo.m_sPet1 != "0" && Character.GetInstance().m_stCharacterInfo.m_sPet1 != "-1")
		{
			m_UIWaitRoom.m_UIBaby1.SetActive(true);
			temp = GlobalGameData.GetInstance().GetPetInfoBYSID(Character.GetInstance().m_stCharacterInfo.m_sPet1);

			TempString = "Baby_" + temp.br_code_sid;

			string BundlePath = "Bird/Baby/" + TempString;

			GameObject BabyFont = (GameObject)Resources.Load(BundlePath);

			if (BabyFont == null)
			{
				TempString = "Baby_1";
				BundlePath = "Bird/Baby/" + TempString;
				BabyFont = (GameObject)Resources.Load(BundlePath);	
			}

			GameObject Obj1 = (GameObject)GameObject.Instantiate(BabyFont);
			Obj1.name = TempString;

			// Expects the slot to already hold at least one child, the previous model. Unity
			// defers Destroy to the end of the frame, so the new model can be parented right after
			// this.
			GameObject.Destroy(m_UIWaitRoom.m_UIBaby1.transform.GetChild(0).gameObject);

			Obj1.transform.parent = m_UIWaitRoom.m_UIBaby1.transform;
			Obj1.transform.localPosition = new Vector3 (0.0f, 0.0f, 0.0f);
			// Room slots show pets at half size on X and Y. The shop panels in EquipBaby use 240.
			Obj1.transform.localScale = new Vector3 (0.5f, 0.5f, 1.0f);
			Obj1.transform.FindChild("BabyWear_Effect").gameObject.SetActive(false);
			Obj1.layer = LayerMask.NameToLayer("CharacterLayer");
		}
		else
		{
			m_UIWaitRoom.m_UIBaby1.SetActive(false);
		}

		// Slot 2 repeats slot 1 with the same prefab fallback. Here the layer is set to 29 by
		// number rather than looked up by name.
		if (Character.GetInstance().m_stCharacterInfo.m_sPet2 != "0" && Character.GetInstance().m_stCharacterInfo.m_sPet2 != "-1")
		{
			m_UIWaitRoom.m_UIBaby2.SetActive(true);

			temp = GlobalGameData.GetInstance().GetPetInfoBYSID(Character.GetInstance().m_stCharacterInfo.m_sPet2);
			TempString = "Baby_" + temp.br_code_sid;
			
			string BundlePath = "Bird/Baby/" + TempString;
			
			GameObject BabyFont = (GameObject)Resources.Load(BundlePath);

			GameObject Obj1 = null;
			if (BabyFont == null)
			{
				TempString = "Baby_1";
				BundlePath = "Bird/Baby/" + TempString;
				BabyFont = (GameObject)Resources.Load(BundlePath);								
				Obj1 = (GameObject)GameObject.Instantiate(BabyFont);
				Obj1.name = TempString;
				Obj1.transform.FindChild("BabyWear_Effect").gameObject.SetActive(false);
				Obj1.layer = 29;
			}
			else
			{
				Obj1 = (GameObject)GameObject.Instantiate(BabyFont);
				Obj1.name = TempString;
			}

			GameObject.Destroy(m_UIWaitRoom.m_UIBaby2.transform.GetChild(0).gameObject);
			
			Obj1.transform.parent = m_UIWaitRoom.m_UIBaby2.transform;
			Obj1.transform.localPosition = new Vector3 (0.0f, 0.0f, 0.0f);
			Obj1.transform.localScale = new Vector3 (0.5f, 0.5f, 1.0f);
			Obj1.transform.FindChild("BabyWear_Effect").gameObject.SetActive(false);
			Obj1.layer = 29;
		}
		else
		{
			m_UIWaitRoom.m_UIBaby2.SetActive(false);
		}
	}
	
	/// <summary>
	/// Equips a bird (slot "0") or a pet (slot "1" or "2") on the client side and refreshes the
	/// shop slot. Slot "0" looks the SID up as a bird, stores it as BirdIndex and hands it to
	/// BirdSelectChange. Pet slots load the pet prefab with the same Baby_1 fallback, store the SID
	/// in that slot and rebuild the slot's model, level and name labels. Any other slot value
	/// changes nothing except hiding the network-waiting overlay and calling ResetBirdOption.
	/// </summary>
	public void EquipBaby(string iSlot, string iBabySID)
	{
		GetInstance().m_UINetworkWaiting.SetActive(false);
		
		CBirdListInfoData temp;
		
		if (iSlot == "0")
		{
			temp = GlobalGameData.GetInstance().GetBirdInfoBYSID(iBabySID);
		}
		else
		{
			temp = GlobalGameData.GetInstance().GetPetInfoBYSID(iBabySID);
		}
		
		string TempString = string.Empty;
		string sName = string.Empty;
		string BundlePath = string.Empty;
		
		GameObject BabyFont = null;
		GameObject Obj1 = null;
		
		if (iSlot == "0")
		{
			// Convert.ToInt32 throws on a SID that is not numeric.
			Character.GetInstance().BirdIndex = System.Convert.ToInt32(iBabySID);
			BirdSelectChange (iBabySID);
		}
		else if (iSlot == "1")
		{
			TempString = "Baby_";
			sName = GlobalGameData.GetInstance().GetPetNameBYSID(iBabySID);
			TempString += temp.br_code_sid;
			BundlePath = "Bird/Baby/Baby_" + temp.br_code_sid;
			BabyFont = (GameObject)Resources.Load(BundlePath);	
			
			if (BabyFont == null)
			{
				TempString = "Baby_1";
				BundlePath = "Bird/Baby/Baby_1";
				BabyFont = (GameObject)Resources.Load(BundlePath);
			}
			Obj1 = (GameObject)GameObject.Instantiate(BabyFont);
			Obj1.name = TempString;
			
			// Equipping a pet already held by slot 2 clears slot 2 to "0", so one pet never sits
			// in both slots. The slot-2 branch mirrors this for slot 1.
			if (Character.GetInstance().m_stCharacterInfo.m_sPet2 == iBabySID)
			{
				Character.GetInstance().m_stCharacterInfo.m_sPet2 = "0";
			}
			
			Character.GetInstance().m_stCharacterInfo.m_sPet1 = iBabySID;
			
			GameObject Temp = m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot1Step3.transform.FindChild("Baby1_position").gameObject;
			if (Temp.transform.childCount > 0)
			{
				// Removes every existing child of the position node, counting down by index, so
				// only the new model remains.
				for (int i = Temp.transform.childCount-1; i>=0; i--)
				{
					GameObject.Destroy( Temp.transform.GetChild(i).gameObject);
				}
			}

			Obj1.transform.parent = m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot1Step3.transform.FindChild("Baby1_position");
			Obj1.transform.localPosition = new Vector3 (0.0f, 0.0f, 0.0f);
			// Shop panel models are scaled to 240 on X and Y, much larger than the 0.5 used in the
			// room.
			Obj1.transform.localScale = new Vector3 (240.0f, 240.0f, 1.0f);
			
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot1Step3.transform.FindChild("BirdBaby_Lv1").gameObject.GetComponent<UILabel>().text = "Lv. " + temp.br_level;
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot1Step3.transform.FindChild("BirdBaby_Name1").gameObject.GetComponent<UILabel>().text = sName;
			Obj1.transform.FindChild("BabyWear_Effect").gameObject.SetActive(false);
			Obj1.layer = 29;
		}
		else if (iSlot == "2")
		{
			TempString = "Baby_";
			sName = GlobalGameData.GetInstance().GetPetNameBYSID(iBabySID);
			TempString += temp.br_code_sid;
			BundlePath = "Bird/Baby/Baby_" + temp.br_code_sid;
			BabyFont = (GameObject)Resources.Load(BundlePath);	
			
			if (BabyFont == null)
			{
				TempString = "Baby_1";
				BundlePath = "Bird/Baby/Baby_1";
				BabyFont = (GameObject)Resources.Load(BundlePath);
			}
			Obj1 = (GameObject)GameObject.Instantiate(BabyFont);
			Obj1.name = TempString;
			
			if (Character.GetInstance().m_stCharacterInfo.m_sPet1 == iBabySID)
			{
				Character.GetInstance().m_stCharacterInfo.m_sPet1 = "0";
			}
			
			Character.GetInstance().m_stCharacterInfo.m_sPet2 = iBabySID;

			GameObject Temp = m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot2Step3.transform.FindChild("Baby2_position").gameObject;
			if (Temp.transform.childCount > 0)
			{
				for (int i = Temp.transform.childCount-1; i>=0; i--)
				{
					GameObject.Destroy( Temp.transform.GetChild(i).gameObject);
				}
			}
			
			Obj1.transform.parent = m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot2Step3.transform.FindChild("Baby2_position");
			Obj1.transform.localPosition = new Vector3 (0.0f, 0.0f, 0.0f);
			Obj1.transform.localScale = new Vector3 (240.0f, 240.0f, 1.0f);
			
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot2Step3.transform.FindChild("BirdBaby_Lv2").gameObject.GetComponent<UILabel>().text = "Lv. " + temp.br_level;
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot2Step3.transform.FindChild("BirdBaby_Name2").gameObject.GetComponent<UILabel>().text = sName;
			Obj1.transform.FindChild("BabyWear_Effect").gameObject.SetActive(false);
			Obj1.layer = 29;
		}
		// Runs for every slot value, so option effects are recomputed after each equip.
		Character.GetInstance().ResetBirdOption();
	}
	
	/// <summary>
	/// Applies the server's reply to an equip request. For slot "0", the reply's bird SID is mapped
	/// to a bird index and stored on the character. The method then looks up the player's ranking
	/// entry, redraws through EquipBaby and closes the option and selection panels. It rechecks
	/// three option IDs on each of three option positions. Finally it reconciles the wing and
	/// auto-fly flags with the new bird. For pet slots it copies both pet values from the reply and
	/// refreshes the shop.
	/// </summary>
	public void RecvEquip(CEquipBirdInfoResultData data)
	{
		GetInstance().m_UINetworkWaiting.SetActive(false);

		if (data.m_nSlot == "0")
		{
			// These flags record that the bird changed, for code that reads them later.
			m_bChangeBird = true;
			m_bChangeBirdShop = true;

			string RealBirdIndex = GlobalGameData.GetInstance().GetBirdIndexBySID(data.m_nBirdSID);
			Character.GetInstance().m_stCharacterInfo.m_sBirdIndex = RealBirdIndex;
			
			for (int i=0; i<GlobalGameData.GetInstance().m_lRankingList.Count; i++)
			{
				if (GlobalGameData.GetInstance().m_lRankingList[i].m_sMemberID == Character.GetInstance().m_stCharacterInfo.m_sMemberID)
				{
					// Finds the entry whose member ID matches the player; the loop stops at the
					// first match.
					stRankingInfo temp = GlobalGameData.GetInstance().m_lRankingList[i];
					temp.m_sBirdIndex = RealBirdIndex;
					break;
				}
			}
			EquipBaby(data.m_nSlot, data.pl_bird);

			m_UIBirdInfo.m_UIBirdOptionMain.SetActive(false);
			m_UIBabyInfo.m_UIBabyOptionMain.SetActive(false);			
			
			CloseSelectBird();

			UpdateRanking();
			SetShopRoom();

			// Checks option positions 0 to 2. Each option ID is handed to BirdOptionCheckIngameing
			// only when IsExistOption returns a value above zero.
			for (int i=0; i<3; i++)
			{
				// 날개 랜덤 충전 옵션 체크
				int bIndex = cOptionCheck.GetInstance().IsExistOption(data.m_nBirdSID, "1025", i);
				if (bIndex > 0)
				{
					cOptionCheck.GetInstance().BirdOptionCheckIngameing(data.m_nBirdSID, "1025", i);
				}
				// 자동비행 옵션 체크
				bIndex = cOptionCheck.GetInstance().IsExistOption(data.m_nBirdSID, "1058", i);
				if (bIndex > 0)
				{
					cOptionCheck.GetInstance().BirdOptionCheckIngameing(data.m_nBirdSID, "1058", i);
				}
				// 젤 체크
				bIndex = cOptionCheck.GetInstance().IsExistOption(data.m_nBirdSID, "1095", i);
				if (bIndex > 0)
				{
					cOptionCheck.GetInstance().BirdOptionCheckIngameing(data.m_nBirdSID, "1095", i);
				}
			}

			// When the new bird adds wing time, the flag is set and CheckWing is sent. When it
			// does not, CheckWing is still sent once if the previous bird had set the flag, and
			// then the flag is cleared. This way the server hears about both gaining and losing
			// the effect.
			if ((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nAddWingPerTime > 0)
			{
				Character.GetInstance().m_bWingCheckBird = true;
				cGameNetwork.GetInstance().CheckWing();
			}
			else
			{
				if (Character.GetInstance().m_bWingCheckBird)
				{
					cGameNetwork.GetInstance().CheckWing();
				}
				Character.GetInstance().m_bWingCheckBird = false;
			}

			// Same pattern for auto-fly, except the start request is only sent while
			// m_sAutoFlyCount is not "0".
			if ((float)Character.GetInstance().m_stCharacterInfo.m_stIngameOffset.m_nAddAutoFlyPerTime > 0)
			{
				if(Character.GetInstance().m_stCharacterInfo.m_sAutoFlyCount != "0")
				{
					GetInstance().SendStartAutoFly();
				}
				Character.GetInstance().m_bAutoCheckBird = true;
			}
			else
			{
				if (Character.GetInstance().m_bAutoCheckBird)
				{
					if(Character.GetInstance().m_stCharacterInfo.m_sAutoFlyCount != "0")
					{
						GetInstance().SendStartAutoFly();
					}
				}
				Character.GetInstance().m_bAutoCheckBird = false;
			}
		}
		else
		{
			Character.GetInstance().m_stCharacterInfo.m_sPet1 = data.pl_pet1;
			Character.GetInstance().m_stCharacterInfo.m_sPet2 = data.pl_pet2;
			m_UIBabyInfo.m_UIBabyOptionMain.SetActive(false);
			CloseSelectBaby();
			SetShopRoom();
		}
		// Option effects are recomputed after both bird and pet results.
		Character.GetInstance().ResetBirdOption();
	}
	
	/// <summary>
	/// Chooses which of three sub-panels each shop slot shows from the slot's numeric value. For
	/// slot 1, a negative value or 0 shows Step2. For slot 2, a negative value shows Step1 and 0
	/// shows Step2. A positive value shows Step3 and draws the pet through EquipBaby. That call
	/// also writes the same SID back into the slot.
	/// </summary>
	public void SetBabySlot()
	{
		m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot1.SetActive(true);
		// Convert.ToInt32 throws on a value that is not numeric, so both slot values must be
		// integer strings.
		int iBabySID = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sPet1);
		if (iBabySID < 0)
		{
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot1Step1.SetActive(false);
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot1Step2.SetActive(true);
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot1Step3.SetActive(false);
		}
		else if (iBabySID == 0)
		{
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot1Step1.SetActive(false);
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot1Step2.SetActive(true);
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot1Step3.SetActive(false);
		}
		else
		{
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot1Step1.SetActive(false);
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot1Step2.SetActive(false);
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot1Step3.SetActive(true);
			EquipBaby("1", Character.GetInstance().m_stCharacterInfo.m_sPet1);
		}
		m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot2.SetActive(true);
		iBabySID = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sPet2);
		if (iBabySID < 0)
		{
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot2Step1.SetActive(true);
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot2Step2.SetActive(false);
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot2Step3.SetActive(false);
		}
		else if (iBabySID == 0)
		{
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot2Step1.SetActive(false);
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot2Step2.SetActive(true);
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot2Step3.SetActive(false);
		}
		else
		{
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot2Step1.SetActive(false);
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot2Step2.SetActive(false);
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopBirdBabySlot2Step3.SetActive(true);
			EquipBaby("2", Character.GetInstance().m_stCharacterInfo.m_sPet2);
		}
	}
	
	/// <summary>
	/// Fills UI string 142 with the selected bird's star and name as format arguments. It records
	/// which confirmation this notice is for, then opens notice type 1.
	/// </summary>
	public void OpenConfirmSelectBabySpawn()
	{
		string Star = m_sSelectBirdIndex.br_code_star;
		string Name = m_sSelectBirdIndex.br_code_name;
		
		string contents = string.Format(cStringTable.GetInstance().GetUIStringByIndex(142), Star, Name);
		m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_SelectBabySpawn;
		OpenNotice(1, contents);
	}
	
	/// <summary>
	/// m_bBuySelectBaby must be set before SpawnEgg so that step 2_1 sends the selected bird's code
	/// SID instead of the hatch item count.
	/// </summary>
	void ConfirmSelectBabySpawn()
	{
		m_bBuySelectBaby = true;
		m_UIBirdBook.m_UIBirdSelectMain.SetActive(false);
		SpawnEgg(eSpawnStep.eSpawnStep_2_1);
	}
	
	public void OpenBuySelectBaby()
	{
	}
	
	/// <summary>
	/// Drives the hatching screen. Each step records m_eSpawnStep and builds its own UI. Step 1
	/// resets the hatch and selected-purchase flags and hides the shop, life bar, money bar and
	/// center shop room. Step 2_1 sends the hatch request and timestamps it. Step 2_2 plays sound
	/// 40 and renews the timestamp. Step 3 plays sound 41. A value outside these four cases does
	/// nothing.
	/// </summary>
	public void SpawnEgg(eSpawnStep step)
	{
		switch (step)
		{
		case eSpawnStep.eSpawnStep_1:
			
			m_eSpawnStep = eSpawnStep.eSpawnStep_1;
	
			m_fSendHatch = 0;
			m_bSendHatch = false;
			
			m_bHatchEgg = false;
			// Clearing this here means a selected purchase only survives from
			// ConfirmSelectBabySpawn into step 2_1.
			m_bBuySelectBaby = false;
			
			m_UIShopRoom.m_UIShopMain.SetActive(false);
			m_UILifeBar.m_UILifeBarMain.SetActive(false);
			m_UITopTitle.m_UITopMoney.SetActive(false);
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom.SetActive(false);
			
			SetSpawnStep1();
			
			break;
			
		case eSpawnStep.eSpawnStep_2_1:
			
			m_eSpawnStep = eSpawnStep.eSpawnStep_2_1;
			m_bHatchEgg = false;
			
			// There are three request forms. On a day spawn, 99 is sent with m_iCurOpenSelectBaby.
			// A selected purchase sends 100 with the chosen bird's code SID. Otherwise the count
			// of hatch items is sent with "0". That count starts at 0 here, so it ranges from 0 to
			// 2.
			if (GlobalGameData.GetInstance().m_bDaySpawn)
			{
				m_UINetworkWaiting.SetActive(true);
				cGameNetwork.GetInstance().HatchEgg(99, m_iCurOpenSelectBaby.ToString());
				m_UIBirdInfo.m_UIBirdOptionMain.SetActive(false);
			}
			else
			{
				int ItemCount = 0;
			
				if (m_bHatchLight)	ItemCount++;
				if (m_bHatchMusic)	ItemCount++;
			
				m_UINetworkWaiting.SetActive(true);
				
				if (m_bBuySelectBaby)
				{
					cGameNetwork.GetInstance().HatchEgg(100, m_sSelectBirdIndex.br_code_sid);
				}
				else
				{
					cGameNetwork.GetInstance().HatchEgg(ItemCount, "0");
				}
			}
			// Records that a request is pending and the time it was sent.
			m_bSendHatch = true;
			m_fSendHatch = Time.time;
			
			SetSpawnStep2_1();
			
			break;
			
		case eSpawnStep.eSpawnStep_2_2:
			
			SceneManager.GetInstance().PlayEffectSound(40);
			
			m_eSpawnStep = eSpawnStep.eSpawnStep_2_2;
			m_bSendHatch = true;
			m_fSendHatch = Time.time;
			
			SetSpawnStep2_2();
			
			break;
			
		case eSpawnStep.eSpawnStep_3:
			
			SceneManager.GetInstance().PlayEffectSound(41);
			
			m_eSpawnStep = eSpawnStep.eSpawnStep_3;
			
			SetSpawnStep3();
			
			break;
		}
	}	
	
	/// <summary>
	/// Builds the step-1 hatch panel. It replaces the model under "MyCharacterPos" with the current
	/// bird's "Char_" prefab and sets the name label. It syncs the light and music checkboxes to
	/// the stored flags. It then prices the hatch from the item table, applying any discount from
	/// the option equipped pets carry.
	/// </summary>
	void SetSpawnStep1()
	{
		m_UISpawn.m_UISpawn1.SetActive(true);

		int iBIndex = (int)Character.GetInstance().BirdIndex;
		CBirdListInfoData temp = GlobalGameData.GetInstance().GetBirdInfoBYSID(iBIndex.ToString());
		
		GameObject firstBird = null;

		firstBird = (GameObject)Resources.Load("Bird/Character/Char_" + temp.br_code_sid);

		GameObject CharacterPos = GameObject.Find("MyCharacterPos");
		int iChild = CharacterPos.transform.childCount;
		
		// Every existing child is removed, counting down by index, before the new model is added.
		for (int i=iChild-1; i>=0; i--)
		{
			GameObject.Destroy(CharacterPos.transform.GetChild(i).gameObject);
		}
		
		GameObject Obj = (GameObject)GameObject.Instantiate(firstBird);
		
		Obj.transform.parent = CharacterPos.transform;
		// The model is placed 0.5 units nearer the camera on Z than the holder.
		Obj.transform.localPosition = new Vector3 (0.0f, 0.0f, -0.5f);
		Obj.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		Obj.layer = 29;

		cBirdInfoData data = GlobalGameData.GetInstance().GetBirdInfoDataBySID(temp.br_code_sid);
		GameObject itemObj = m_UISpawn.m_UISpawn1.transform.FindChild("Label_Name").gameObject;


		itemObj.GetComponent<UILabel>().text = data.br_code_name;


		UIToggle lightToggle = m_UISpawn.m_UISpawn1.transform.FindChild("Light").FindChild("Checkbox_Light").gameObject.GetComponent<UIToggle>();
		lightToggle.value = m_bHatchLight;
		
		UIToggle musicToggle = m_UISpawn.m_UISpawn1.transform.FindChild("Music").FindChild("Checkbox_Music").gameObject.GetComponent<UIToggle>();
		musicToggle.value = m_bHatchMusic;
		
		// 확률업 개수 - 1,2	<- 조명 아이템, 음악 아이템
		int ItemCount = 1;
		if (m_bHatchMusic)	ItemCount++;
		if (m_bHatchLight)	ItemCount++;

		// 부화 비용
		int StarCash = 0;
		int StarCoin = 0;

		float tempOption = 0.0f;

		float pOption = 0.0f;
		float ratePer = 0.0f;

		float sumOption = 0.0f;

		// For each equipped pet whose option check finds option 1039, the discount percentage is
		// computed from whichever of its three option slots holds that ID. The formula is value ×
		// option percent / 100, raised by the slot's "up" percent. For example, value 10, percent
		// 50 and up 20 give 5 and then 6. Two pets with the option add their results into
		// sumOption.
		if (Character.GetInstance().m_stCharacterInfo.m_sPet1 != "0" && Character.GetInstance().m_stCharacterInfo.m_sPet1 != "-1")
		{
			int slot = cOptionCheck.GetInstance().IsExistOption(Character.GetInstance().m_stCharacterInfo.m_sPet1, "1039");
			if (slot > 0)
			{
				CBirdListInfoData petInfo = GlobalGameData.GetInstance().GetAllInfoBYSID(Character.GetInstance().m_stCharacterInfo.m_sPet1);
				cBirdOptionData optionInfo = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID("1039");

				// 펫가격 옵션체크
				if (petInfo.br_option1_sid == "1039")
				{
					tempOption = (float)System.Convert.ToDouble(petInfo.br_option1_val);
					pOption = (float)System.Convert.ToDouble(petInfo.br_option1_up);
					ratePer = (float)System.Convert.ToDouble(optionInfo.br_option_per);
					tempOption = (tempOption * ratePer)/100;
					tempOption += tempOption*(pOption/100);
				}
				else if (petInfo.br_option2_sid == "1039")
				{
					tempOption = (float)System.Convert.ToDouble(petInfo.br_option2_val);
					pOption = (float)System.Convert.ToDouble(petInfo.br_option2_up);
					ratePer = (float)System.Convert.ToDouble(optionInfo.br_option_per);
					tempOption = (tempOption * ratePer)/100;
					tempOption += tempOption*(pOption/100);
				}
				else if (petInfo.br_option3_sid == "1039")
				{
					tempOption = (float)System.Convert.ToDouble(petInfo.br_option3_val);
					pOption = (float)System.Convert.ToDouble(petInfo.br_option3_up);
					ratePer = (float)System.Convert.ToDouble(optionInfo.br_option_per);
					tempOption = (tempOption * ratePer)/100;
					tempOption += tempOption*(pOption/100);				}

				sumOption += tempOption;
			}
		}
		if (Character.GetInstance().m_stCharacterInfo.m_sPet2 != "0" && Character.GetInstance().m_stCharacterInfo.m_sPet2 != "-1")
		{
			int slot = cOptionCheck.GetInstance().IsExistOption(Character.GetInstance().m_stCharacterInfo.m_sPet2, "1039");
			if (slot > 0)
			{
				CBirdListInfoData petInfo = GlobalGameData.GetInstance().GetAllInfoBYSID(Character.GetInstance().m_stCharacterInfo.m_sPet2);
				cBirdOptionData optionInfo = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID("1039");

				// 펫가격 옵션체크
				if (petInfo.br_option1_sid == "1039")
				{
					tempOption = (float)System.Convert.ToDouble(petInfo.br_option1_val);
					pOption = (float)System.Convert.ToDouble(petInfo.br_option1_up);
					ratePer = (float)System.Convert.ToDouble(optionInfo.br_option_per);
					tempOption = (tempOption * ratePer)/100;
					tempOption += tempOption*(pOption/100);
				}
				else if (petInfo.br_option2_sid == "1039")
				{
					tempOption = (float)System.Convert.ToDouble(petInfo.br_option2_val);
					pOption = (float)System.Convert.ToDouble(petInfo.br_option2_up);
					ratePer = (float)System.Convert.ToDouble(optionInfo.br_option_per);
					tempOption = (tempOption * ratePer)/100;
					tempOption += tempOption*(pOption/100);				}
				else if (petInfo.br_option3_sid == "1039")
				{
					tempOption = (float)System.Convert.ToDouble(petInfo.br_option3_val);
					pOption = (float)System.Convert.ToDouble(petInfo.br_option3_up);
					ratePer = (float)System.Convert.ToDouble(optionInfo.br_option_per);
					tempOption = (tempOption * ratePer)/100;
					tempOption += tempOption*(pOption/100);
				}

				sumOption += tempOption;
			}
		}

		if (ItemCount == 1)
		{
			StarCash = System.Convert.ToInt32(GlobalGameData.GetInstance().GetItemTableInfoBySID("1000").im_code_cash);
			StarCoin = System.Convert.ToInt32(GlobalGameData.GetInstance().GetItemTableInfoBySID("1000").im_code_coin);
			// Only the coin price is discounted, by sumOption percent and truncated to an int. For
			// example, a coin price of 1000 with sumOption 6 gives 1000 − 60 = 940.
			StarCoin = StarCoin - (int)(StarCoin*sumOption/100);

			m_iSpawnRate = 1;
			// Each extra hatch item hides one more of the class icons shown on the "on" panel,
			// from the lowest up. One item shows S, A, B and C; three show only S and A.
			m_UISpawn.m_UISpawnOn.transform.FindChild("Class_S").gameObject.SetActive(true);
			m_UISpawn.m_UISpawnOn.transform.FindChild("Class_A").gameObject.SetActive(true);
			m_UISpawn.m_UISpawnOn.transform.FindChild("Class_B").gameObject.SetActive(true);
			m_UISpawn.m_UISpawnOn.transform.FindChild("Class_C").gameObject.SetActive(true);
		}
		else if (ItemCount == 2)
		{
			StarCash = System.Convert.ToInt32(GlobalGameData.GetInstance().GetItemTableInfoBySID("1001").im_code_cash);
			StarCoin = System.Convert.ToInt32(GlobalGameData.GetInstance().GetItemTableInfoBySID("1001").im_code_coin);
			StarCoin = StarCoin - (int)(StarCoin*sumOption/100);

			m_iSpawnRate = 2;

			m_UISpawn.m_UISpawnOn.transform.FindChild("Class_S").gameObject.SetActive(true);
			m_UISpawn.m_UISpawnOn.transform.FindChild("Class_A").gameObject.SetActive(true);
			m_UISpawn.m_UISpawnOn.transform.FindChild("Class_B").gameObject.SetActive(true);
			m_UISpawn.m_UISpawnOn.transform.FindChild("Class_C").gameObject.SetActive(false);
		}
		else if (ItemCount == 3)
		{
			StarCash = System.Convert.ToInt32(GlobalGameData.GetInstance().GetItemTableInfoBySID("1002").im_code_cash);
			// For three items, the displayed cash price comes from the character's m_sHatchPrice
			// and replaces the item-table value read just before.
			StarCash = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sHatchPrice);
			StarCoin = System.Convert.ToInt32(GlobalGameData.GetInstance().GetItemTableInfoBySID("1002").im_code_coin);
			StarCoin = StarCoin - (int)(StarCoin*sumOption/100);

			m_iSpawnRate = 3;

			m_UISpawn.m_UISpawnOn.transform.FindChild("Class_S").gameObject.SetActive(true);
			m_UISpawn.m_UISpawnOn.transform.FindChild("Class_A").gameObject.SetActive(true);
			m_UISpawn.m_UISpawnOn.transform.FindChild("Class_B").gameObject.SetActive(false);
			m_UISpawn.m_UISpawnOn.transform.FindChild("Class_C").gameObject.SetActive(false);
		}
		string ClassLogo = string.Empty;
		// Maps bird grades "0" to "4" onto class icons D to S. Any other grade leaves the sprite
		// name empty.
		if(temp.br_grade == "0")
		{
			ClassLogo = "icon_class_d";
		}
		else if(temp.br_grade == "1")
		{
			ClassLogo = "icon_class_c";
		}
		else if(temp.br_grade == "2")
		{
			ClassLogo = "icon_class_b";
		}
		else if(temp.br_grade == "3")
		{
			ClassLogo = "icon_class_a";
		}
		else if(temp.br_grade == "4")
		{
			ClassLogo = "icon_class_s";
		}
		m_UISpawn.m_UISpawn1.transform.FindChild("Class_A").gameObject.GetComponent<UISprite>().spriteName = ClassLogo;
		GlobalGameData.GetInstance().GetItemTableInfoBySID("1000");
		UILabel starPrice = m_UISpawn.m_UISpawn1.transform.FindChild("Label_Star").gameObject.GetComponent<UILabel>();
		// The price text is the cash amount, UI string 13, " + ", the coin amount, UI string 14,
		// then UI string 15.
		starPrice.text = StarCash+cStringTable.GetInstance().GetUIStringByIndex(13) + " + " + StarCoin+cStringTable.GetInstance().GetUIStringByIndex(14) +cStringTable.GetInstance().GetUIStringByIndex(15);

		UpdateMoneyUI();
	}
	/// <summary>
	/// Swaps the step-1 panel for step 2 and rebuilds the bird model. On a day spawn the model
	/// comes from m_iCurOpenSelectBaby; otherwise it comes from the character's BirdIndex. The game
	/// state becomes Spawn. The new instance is given to the character controller as its animation
	/// object with m_bSpawn cleared. Only the first of the three sub-step panels is shown.
	/// </summary>
	void SetSpawnStep2_1()
	{
		m_UISpawn.m_UISpawn1.SetActive(false);
		m_UISpawn.m_UISpawn2.SetActive(true);
		
		int iBIndex = 0;
		
		if (GlobalGameData.GetInstance().m_bDaySpawn)
		{
			iBIndex = m_iCurOpenSelectBaby;
		}
		else
		{
			iBIndex = (int)Character.GetInstance().BirdIndex;
		}
		
		CBirdListInfoData temp = GlobalGameData.GetInstance().GetBirdInfoBYSID(iBIndex.ToString());
		
		GameObject firstBird = (GameObject)Resources.Load("Bird/Character/Char_" + temp.br_code_sid);
		GameObject CharacterPos = GameObject.Find("MyCharacterPos");
		
		int iChild = CharacterPos.transform.childCount;
		
		for (int i=iChild-1; i>=0; i--)
		{
			GameObject.Destroy(CharacterPos.transform.GetChild(i).gameObject);
		}
		
		GameObject Obj = (GameObject)GameObject.Instantiate(firstBird);
		
		Obj.transform.parent = CharacterPos.transform;
		Obj.transform.localPosition = new Vector3 (0.0f, 0.0f, -0.5f);
		Obj.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		Obj.layer = 29;
		
		GlobalGameData.GetInstance().IngameState = eIngameState.eIngameState_Spawn;
		
		// The controller receives the freshly created instance; the one destroyed above is no
		// longer used.
		CharacterPos.GetComponent<cCharacterController>().AniObject = Obj;
		
		CharacterPos.GetComponent<cCharacterController>().m_bSpawn = false;
		
		m_UISpawn.m_UISpawn2.transform.FindChild("SpawnStep1").gameObject.SetActive(true);
		m_UISpawn.m_UISpawn2.transform.FindChild("SpawnStep2").gameObject.SetActive(false);
		m_UISpawn.m_UISpawn2.transform.FindChild("SpawnStep3").gameObject.SetActive(false);

		UpdateMoneyUI();
	}
} // End of class 'UIWaitRoom'
