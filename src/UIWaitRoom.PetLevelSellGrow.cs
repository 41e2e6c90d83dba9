/*
 * Drives the pet and bird management flows of the wait room: hatch-option pricing, level-up, sell
 * and grow-up, each as a request method paired with a handler for the server reply. Request
 * methods check the selected record (m_iCurOpenSelectBaby) against the character's equipped pet
 * slots or bird, show m_UINetworkWaiting and call cGameNetwork. The Recv handlers write the
 * reply's values into the cached records in GlobalGameData and the Character lists, rebuild the
 * option and price labels, and call UpdateMoneyUI. OpenSellBaby and OpenGrowUp save the previous
 * m_NoticConfirmType before replacing it, and RecvSell reads it to choose which screen to restore.
 * m_bSendGrowUp blocks a second grow-up request until RecvGrowUp clears it.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using UnityEngine;

public partial class UIWaitRoom
{
	/// <summary>
	/// Stores the light flag, derives a hatch level from the music and light flags, takes a coin
	/// discount from any equipped pet that carries option SID "1039", then picks that level's price
	/// row, shows the matching class markers and writes the price label.
	/// </summary>
	public void HatchLightOption(bool bLight)
	{
		m_bHatchLight = bLight;
		// Starts at 1 and gains one per enabled flag: both off gives 1, either one on gives 2,
		// both on gives 3.
		int hatchLevel = 1;
		if (m_bHatchMusic)
		{
			hatchLevel++;
		}
		if (m_bHatchLight)
		{
			hatchLevel++;
		}
		int cashCost = 0;
		int coinCost = 0;
		float optionValue = 0f;
		float optionUp = 0f;
		float coinDiscount = 0f;
		float optionPercent = 0f;
		// A pet slot holding "0" or "-1" counts as empty and is not looked up.
		if (Character.GetInstance().m_stCharacterInfo.m_sPet1 != "0" && Character.GetInstance().m_stCharacterInfo.m_sPet1 != "-1")
		{
			// Only a positive count from IsExistOption leads on to reading the pet's option slots.
			int pet1OptionCount = cOptionCheck.GetInstance().IsExistOption(Character.GetInstance().m_stCharacterInfo.m_sPet1, "1039");
			if (pet1OptionCount > 0)
			{
				CBirdListInfoData pet1Info = GlobalGameData.GetInstance().GetAllInfoBYSID(Character.GetInstance().m_stCharacterInfo.m_sPet1);
				cBirdOptionData pet1OptionData = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID("1039");
				// The three slots are tested in order, and only the first slot whose SID matches
				// is used.
				if (pet1Info.br_option1_sid == "1039")
				{
					optionValue = (float)System.Convert.ToDouble((string)pet1Info.br_option1_val);
					optionUp = (float)System.Convert.ToDouble(pet1Info.br_option1_up);
					optionPercent = (float)System.Convert.ToDouble(pet1OptionData.br_option_per);
					// Example: val 10 and br_option_per 50 give 10*50/100 = 5; the next line adds
					// 20% for an up value of 20, giving 5 + 1 = 6.
					optionValue = optionValue * optionPercent / 100f;
					optionValue += optionValue * (optionUp / 100f);
				}
				else if (pet1Info.br_option2_sid == "1039")
				{
					optionValue = (float)System.Convert.ToDouble((string)pet1Info.br_option2_val);
					optionUp = (float)System.Convert.ToDouble(pet1Info.br_option2_up);
					optionPercent = (float)System.Convert.ToDouble(pet1OptionData.br_option_per);
					optionValue = optionValue * optionPercent / 100f;
					optionValue += optionValue * (optionUp / 100f);
				}
				else if (pet1Info.br_option3_sid == "1039")
				{
					optionValue = (float)System.Convert.ToDouble((string)pet1Info.br_option3_val);
					optionUp = (float)System.Convert.ToDouble(pet1Info.br_option3_up);
					optionPercent = (float)System.Convert.ToDouble(pet1OptionData.br_option_per);
					optionValue = optionValue * optionPercent / 100f;
					optionValue += optionValue * (optionUp / 100f);
				}
			}
		}
		// Pet 2 goes through the same steps, but its result is assigned to optionValue afresh, so
		// when both pets carry the option the value from pet 2 is the one used.
		if (Character.GetInstance().m_stCharacterInfo.m_sPet2 != "0" && Character.GetInstance().m_stCharacterInfo.m_sPet2 != "-1")
		{
			int pet2OptionCount = cOptionCheck.GetInstance().IsExistOption(Character.GetInstance().m_stCharacterInfo.m_sPet2, "1039");
			if (pet2OptionCount > 0)
			{
				CBirdListInfoData pet2Info = GlobalGameData.GetInstance().GetAllInfoBYSID(Character.GetInstance().m_stCharacterInfo.m_sPet2);
				cBirdOptionData pet2OptionData = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID("1039");
				if (pet2Info.br_option1_sid == "1039")
				{
					optionValue = (float)System.Convert.ToDouble((string)pet2Info.br_option1_val);
					optionUp = (float)System.Convert.ToDouble(pet2Info.br_option1_up);
					optionPercent = (float)System.Convert.ToDouble(pet2OptionData.br_option_per);
					optionValue = optionValue * optionPercent / 100f;
					optionValue += optionValue * (optionUp / 100f);
				}
				else if (pet2Info.br_option2_sid == "1039")
				{
					optionValue = (float)System.Convert.ToDouble((string)pet2Info.br_option2_val);
					optionUp = (float)System.Convert.ToDouble(pet2Info.br_option2_up);
					optionPercent = (float)System.Convert.ToDouble(pet2OptionData.br_option_per);
					optionValue = optionValue * optionPercent / 100f;
					optionValue += optionValue * (optionUp / 100f);
				}
				else if (pet2Info.br_option3_sid == "1039")
				{
					optionValue = (float)System.Convert.ToDouble((string)pet2Info.br_option3_val);
					optionUp = (float)System.Convert.ToDouble(pet2Info.br_option3_up);
					optionPercent = (float)System.Convert.ToDouble(pet2OptionData.br_option_per);
					optionValue = optionValue * optionPercent / 100f;
					optionValue += optionValue * (optionUp / 100f);
				}
			}
		}
		// The value computed above is the coin discount percentage. Each coin line below
		// subtracts (int)(coin*coinDiscount/100) from the table price.
		coinDiscount = optionValue;
		if (hatchLevel == 1)
		{
			cashCost = System.Convert.ToInt32(GlobalGameData.GetInstance().GetItemTableInfoBySID("1000").im_code_cash);
			coinCost = System.Convert.ToInt32(GlobalGameData.GetInstance().GetItemTableInfoBySID("1000").im_code_coin);
			// The cast truncates: a coin price of 1000 with a discount of 6 loses 60 and becomes
			// 940; a price of 15 with 6 loses (int)0.9 = 0.
			coinCost -= (int)((float)coinCost * coinDiscount / 100f);
			// m_iSpawnRate follows the hatch level; level 1 shows all four class markers, level 2
			// hides Class_C, and level 3 hides Class_B and Class_C.
			m_iSpawnRate = 1;
			m_UISpawn.m_UISpawnOn.transform.FindChild("Class_S").gameObject.SetActive(true);
			m_UISpawn.m_UISpawnOn.transform.FindChild("Class_A").gameObject.SetActive(true);
			m_UISpawn.m_UISpawnOn.transform.FindChild("Class_B").gameObject.SetActive(true);
			m_UISpawn.m_UISpawnOn.transform.FindChild("Class_C").gameObject.SetActive(true);
		}
		else if (hatchLevel == 2)
		{
			cashCost = System.Convert.ToInt32(GlobalGameData.GetInstance().GetItemTableInfoBySID("1001").im_code_cash);
			coinCost = System.Convert.ToInt32(GlobalGameData.GetInstance().GetItemTableInfoBySID("1001").im_code_coin);
			coinCost -= (int)((float)coinCost * coinDiscount / 100f);
			m_iSpawnRate = 2;
			m_UISpawn.m_UISpawnOn.transform.FindChild("Class_S").gameObject.SetActive(true);
			m_UISpawn.m_UISpawnOn.transform.FindChild("Class_A").gameObject.SetActive(true);
			m_UISpawn.m_UISpawnOn.transform.FindChild("Class_B").gameObject.SetActive(true);
			m_UISpawn.m_UISpawnOn.transform.FindChild("Class_C").gameObject.SetActive(false);
		}
		else if (hatchLevel == 3)
		{
			cashCost = System.Convert.ToInt32(GlobalGameData.GetInstance().GetItemTableInfoBySID("1002").im_code_cash);
			// At level 3 the cash figure comes from the character's m_sHatchPrice, which replaces
			// the table value read on the line above.
			cashCost = System.Convert.ToInt32(Character.GetInstance().m_stCharacterInfo.m_sHatchPrice);
			coinCost = System.Convert.ToInt32(GlobalGameData.GetInstance().GetItemTableInfoBySID("1002").im_code_coin);
			coinCost -= (int)((float)coinCost * coinDiscount / 100f);
			m_iSpawnRate = 3;
			m_UISpawn.m_UISpawnOn.transform.FindChild("Class_S").gameObject.SetActive(true);
			m_UISpawn.m_UISpawnOn.transform.FindChild("Class_A").gameObject.SetActive(true);
			m_UISpawn.m_UISpawnOn.transform.FindChild("Class_B").gameObject.SetActive(false);
			m_UISpawn.m_UISpawnOn.transform.FindChild("Class_C").gameObject.SetActive(false);
		}
		GlobalGameData.GetInstance().GetItemTableInfoBySID("1000");
		UILabel starLabel = m_UISpawn.m_UISpawn1.transform.FindChild("Label_Star").gameObject.GetComponent<UILabel>();
		// The label reads as the cash cost, UI string 13, " + ", the discounted coin cost, then UI
		// strings 14 and 15.
		starLabel.text = string.Concat(cashCost, cStringTable.GetInstance().GetUIStringByIndex(13), " + ", coinCost, cStringTable.GetInstance().GetUIStringByIndex(14), cStringTable.GetInstance().GetUIStringByIndex(15));
	}

	/// <summary>
	/// Shows the waiting overlay and asks the server to level up the selected record; RecvLevelUp
	/// hides the overlay when the reply arrives.
	/// </summary>
	public void SelectBabyLevelUp()
	{
		m_UINetworkWaiting.SetActive(true);
		cGameNetwork.GetInstance().LevelUpBird(m_iCurOpenSelectBaby.ToString());
	}

	/// <summary>
	/// sPet "Y" selects the pet path. Each branch saves the current confirm type in
	/// m_PrevNoticConfirmType before replacing it, and the spawn status always uses SpawnSell. A
	/// unique pet outside the spawn status is not offered for sale: it gets BabySellError and UI
	/// string 61 with button type 3.
	/// </summary>
	public void OpenSellBaby(string sPet)
	{
		bool isUniqueBaby = false;
		stStringTable noticeData;
		if (sPet == "Y")
		{
			if (m_eStatus == eWaitRoomStatus.eWaitRoomStatus_Spawn)
			{
				m_PrevNoticConfirmType = m_NoticConfirmType;
				m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_SpawnSell;
			}
			else
			{
				// Only pets outside the spawn status are checked for br_unique_yn; in the spawn
				// status the confirm type is set without this lookup.
				CBirdListInfoData petInfoBYSID = GlobalGameData.GetInstance().GetPetInfoBYSID(m_iCurOpenSelectBaby.ToString());
				if (petInfoBYSID.br_unique_yn == "Y")
				{
					isUniqueBaby = true;
				}
				else
				{
					m_PrevNoticConfirmType = m_NoticConfirmType;
					m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_SellPet;
				}
			}
			// Pets use UI string entry 1 for the confirm notice and birds use entry 2.
			noticeData = cStringTable.GetInstance().GetUIStringDataByIndex(1);
		}
		else
		{
			if (m_eStatus == eWaitRoomStatus.eWaitRoomStatus_Spawn)
			{
				m_PrevNoticConfirmType = m_NoticConfirmType;
				m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_SpawnSell;
			}
			else
			{
				m_PrevNoticConfirmType = m_NoticConfirmType;
				m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_SellBird;
			}
			noticeData = cStringTable.GetInstance().GetUIStringDataByIndex(2);
		}
		// The unique case sets its confirm type only here, since its branch above left
		// m_NoticConfirmType unchanged.
		if (isUniqueBaby)
		{
			m_PrevNoticConfirmType = m_NoticConfirmType;
			m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_BabySellError;
			OpenNotice(3, cStringTable.GetInstance().GetUIStringByIndex(61));
		}
		else
		{
			OpenNotice(noticeData.m_iButtonType, noticeData.m_sText);
		}
	}

	/// <summary>
	/// Refuses the sale with notice entry 10 when the record is the pet in either pet slot or, on
	/// the bird path, the character's current bird; each refusal returns before any request is
	/// sent.
	/// </summary>
	public void SelectBabySell(string sPet)
	{
		CBirdListInfoData birdInfo = null;
		if (sPet == "Y")
		{
			birdInfo = GlobalGameData.GetInstance().GetPetInfoBYSID(m_iCurOpenSelectBaby.ToString());
			if (Character.GetInstance().m_stCharacterInfo.m_sPet1 == birdInfo.br_sid)
			{
				stStringTable noticeData = cStringTable.GetInstance().GetUIStringDataByIndex(10);
				OpenNotice(noticeData.m_iButtonType, noticeData.m_sText);
				return;
			}
			if (Character.GetInstance().m_stCharacterInfo.m_sPet2 == birdInfo.br_sid)
			{
				stStringTable noticeData = cStringTable.GetInstance().GetUIStringDataByIndex(10);
				OpenNotice(noticeData.m_iButtonType, noticeData.m_sText);
				return;
			}
		}
		else
		{
			birdInfo = GlobalGameData.GetInstance().GetBirdInfoBYSID(m_iCurOpenSelectBaby.ToString());
			if (Character.GetInstance().m_stCharacterInfo.m_sBirdID == birdInfo.br_sid)
			{
				stStringTable noticeData = cStringTable.GetInstance().GetUIStringDataByIndex(10);
				OpenNotice(noticeData.m_iButtonType, noticeData.m_sText);
				return;
			}
		}
		// The overlay stays up until RecvSell turns it off after the screens are restored.
		GetInstance().m_UINetworkWaiting.SetActive(true);
		// The sPet flag is passed through so the server can tell a pet sale from a bird sale.
		cGameNetwork.GetInstance().SellBird(birdInfo.br_sid, sPet);
	}

	/// <summary>
	/// Copies the reply's three option-up values and its level into the all-birds record and into
	/// the matching pet or bird record, stores the new coin value, plays the level effects, then
	/// rebuilds the stat and sell-price labels.
	/// </summary>
	public void RecvLevelUp(CLevelUpBirdInfoResultData data)
	{
		m_UINetworkWaiting.SetActive(false);
		SceneManager.GetInstance().PlayEffectSound(37);
		CBirdListInfoData allInfo = GlobalGameData.GetInstance().GetAllInfoBYSID(data.br_sid);
		allInfo.br_option1_up = data.br_option1_up;
		allInfo.br_option2_up = data.br_option2_up;
		allInfo.br_option3_up = data.br_option3_up;
		allInfo.br_level = data.br_level;
		Character.GetInstance().m_stCharacterInfo.m_sCoInfo = data.pl_coin;
		CBirdListInfoData birdInfo = null;
		// br_pet_yn on the all-birds record decides whether the baby panel or the bird panel is
		// updated.
		if (allInfo.br_pet_yn == "Y")
		{
			birdInfo = GlobalGameData.GetInstance().GetPetInfoBYSID(data.br_sid);
			birdInfo.br_option1_up = data.br_option1_up;
			birdInfo.br_option2_up = data.br_option2_up;
			birdInfo.br_option3_up = data.br_option3_up;
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("BabyBirdLevel").FindChild("Label_BirdBaby_Lv").GetComponent<UILabel>().text = "Lv. " + data.br_level;
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("BabyBirdLevel").FindChild("UIEffectLight").GetComponent<UISpriteAnimationEx>().PlayAnimation();
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("BabyBirdLevel").FindChild("UIEffectStar").GetComponent<UISpriteAnimationEx>().PlayAnimation();
		}
		else
		{
			birdInfo = GlobalGameData.GetInstance().GetBirdInfoBYSID(data.br_sid);
			birdInfo.br_option1_up = data.br_option1_up;
			birdInfo.br_option2_up = data.br_option2_up;
			birdInfo.br_option3_up = data.br_option3_up;
			birdInfo.br_level = data.br_level;
			m_UIBirdInfo.m_UIBirdOptionMain.transform.FindChild("Label_Character_Lv").GetComponent<UILabel>().text = "Lv. " + data.br_level;
			m_UIBirdInfo.m_UIBirdOptionMain.transform.FindChild("BabyBirdLevel").FindChild("UIEffectLight").GetComponent<UISpriteAnimationEx>().PlayAnimation();
			m_UIBirdInfo.m_UIBirdOptionMain.transform.FindChild("BabyBirdLevel").FindChild("UIEffectStar").GetComponent<UISpriteAnimationEx>().PlayAnimation();
		}
		// The pet branch above does not set the level, so this line sets it on whichever record
		// was picked before CalcOptionValue reads it.
		birdInfo.br_level = data.br_level;
		string optionValueText = string.Empty;
		string statText = string.Empty;
		// Each slot whose SID is not "0" appends one line, passing slot index 0, 1 or 2 to
		// CalcOptionValue. A zero value leaves the value text empty. With a unit, the line reads
		// name + " +" + value; without one it reads name + " " + value. Example: 6.5 with unit "%"
		// gives "Name +6.50%".
		if (birdInfo.br_option1_sid != "0")
		{
			cBirdOptionData optionData = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID(birdInfo.br_option1_sid);
			float optionValue = cOptionCheck.GetInstance().CalcOptionValue(birdInfo, birdInfo.br_option1_sid, 0);
			if (optionValue != 0f)
			{
				// F2 always prints two decimals, so 6.5 becomes "6.50" and 3 becomes "3.00".
				optionValueText = string.Format("{0:F2}", optionValue) + optionData.br_option_unit;
			}
			else
			{
				optionValueText = string.Empty;
			}
			if (optionData.br_option_unit == string.Empty)
			{
				if (optionValueText == "0")
				{
					statText = optionData.br_option_name_ko + "\n";
				}
				else
				{
					statText = optionData.br_option_name_ko + " " + optionValueText + "\n";
				}
			}
			else
			{
				statText = optionData.br_option_name_ko + " +" + optionValueText + "\n";
			}
		}
		if (birdInfo.br_option2_sid != "0")
		{
			// Cleared so a value from the previous slot never carries into this one.
			optionValueText = string.Empty;
			cBirdOptionData optionData = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID(birdInfo.br_option2_sid);
			float optionValue = cOptionCheck.GetInstance().CalcOptionValue(birdInfo, birdInfo.br_option2_sid, 1);
			if (optionValue != 0f)
			{
				optionValueText = string.Format("{0:F2}", optionValue) + optionData.br_option_unit;
			}
			else
			{
				optionValueText = string.Empty;
			}
			if (optionData.br_option_unit == string.Empty)
			{
				if (optionValueText == "0")
				{
					statText = statText + optionData.br_option_name_ko + "\n";
				}
				else
				{
					statText = statText + optionData.br_option_name_ko + " " + optionValueText + "\n";
				}
			}
			else
			{
				statText = statText + optionData.br_option_name_ko + " +" + optionValueText + "\n";
			}
		}
		if (birdInfo.br_option3_sid != "0")
		{
			optionValueText = string.Empty;
			cBirdOptionData optionData = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID(birdInfo.br_option3_sid);
			float optionValue = cOptionCheck.GetInstance().CalcOptionValue(birdInfo, birdInfo.br_option3_sid, 2);
			if (optionValue != 0f)
			{
				optionValueText = string.Format("{0:F2}", optionValue) + optionData.br_option_unit;
			}
			else
			{
				optionValueText = string.Empty;
			}
			if (optionData.br_option_unit == string.Empty)
			{
				if (optionValueText == "0")
				{
					statText = statText + optionData.br_option_name_ko + "\n";
				}
				else
				{
					statText = statText + optionData.br_option_name_ko + " " + optionValueText + "\n";
				}
			}
			else
			{
				statText = statText + optionData.br_option_name_ko + " +" + optionValueText + "\n";
			}
		}
		if (allInfo.br_pet_yn == "Y")
		{
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Label_Stat").gameObject.GetComponent<UILabel>().text = statText;
			// The sell price is level squared times grade times 300, halved for pets; a grade of 0
			// counts as 1.
			float level = System.Convert.ToSingle(allInfo.br_level);
			float grade = System.Convert.ToSingle(allInfo.br_grade);
			if (grade == 0f)
			{
				grade = 1f;
			}
			// Example: level 3, grade 2 gives 9*2*300 = 5400, halved to 2700 for a pet.
			string sellPrice = (level * level * grade * 300f / 2f).ToString();
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Label_Money").gameObject.GetComponent<UILabel>().text = cStringTable.GetInstance().GetUIStringByIndex(38) + sellPrice + cStringTable.GetInstance().GetUIStringByIndex(14);
		}
		else
		{
			m_UIBirdInfo.m_UIBirdOptionMain.transform.FindChild("Label_Stat").gameObject.GetComponent<UILabel>().text = statText;
			float level = System.Convert.ToSingle(allInfo.br_level);
			float grade = System.Convert.ToSingle(allInfo.br_grade);
			if (grade == 0f)
			{
				grade = 1f;
			}
			// Birds are not halved: level 3, grade 2 shows 5400.
			string sellPrice = (level * level * grade * 300f).ToString();
			m_UIBirdInfo.m_UIBirdOptionMain.transform.FindChild("Label_Money").gameObject.GetComponent<UILabel>().text = cStringTable.GetInstance().GetUIStringByIndex(38) + sellPrice + cStringTable.GetInstance().GetUIStringByIndex(14);
		}
		// Refreshes the money display after the coin value stored from the reply.
		UpdateMoneyUI();
	}

	/// <summary>
	/// Stores the new coin value, removes the sold record from the character's lists, and restores
	/// a screen chosen by the sold record's br_pet_yn, the GlobalGameData panel-mode flags and the
	/// m_NoticConfirmType that OpenSellBaby set.
	/// </summary>
	public void RecvSell(CSellBirdInfoResultData data)
	{
		CBirdListInfoData soldBird = GlobalGameData.GetInstance().GetAllInfoBYSID(data.br_sid);
		Character.GetInstance().m_stCharacterInfo.m_sCoInfo = data.pl_coin;
		if (soldBird.br_pet_yn == "Y")
		{
			if (GlobalGameData.GetInstance().m_bOpenEnchantType)
			{
				m_UIBabyInfo.m_UIBabyOptionMain.SetActive(false);
				if (m_NoticConfirmType != eNoticeConfirmType.eNoticeConfirmType_SpawnSell)
				{
					m_UIBabySelect.m_UIBabySelectMain.SetActive(true);
				}
				// In enchant mode the record found in GlobalGameData is removed from both lists by
				// reference; otherwise the loops below match on br_sid.
				Character.GetInstance().m_stCharacterInfo.m_MyPetList.Remove(soldBird);
				Character.GetInstance().m_stCharacterInfo.m_MyAllBirdList.Remove(soldBird);
				if (m_NoticConfirmType != eNoticeConfirmType.eNoticeConfirmType_SpawnSell)
				{
					SetBabySelect(m_eBabySelect);
				}
			}
			else
			{
				m_UIBabyInfo.m_UIBabyOptionMain.SetActive(false);
				m_UIBabySelect.m_UIBabySelectMain.SetActive(false);
				if (m_NoticConfirmType != eNoticeConfirmType.eNoticeConfirmType_SpawnSell)
				{
					m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom.SetActive(true);
				}
				// Each loop stops after its first br_sid match, so at most one entry leaves each
				// list.
				for (int i = 0; i < Character.GetInstance().m_stCharacterInfo.m_MyPetList.Count; i++)
				{
					if (Character.GetInstance().m_stCharacterInfo.m_MyPetList[i].br_sid == soldBird.br_sid)
					{
						Character.GetInstance().m_stCharacterInfo.m_MyPetList.Remove(Character.GetInstance().m_stCharacterInfo.m_MyPetList[i]);
						break;
					}
				}
				for (int k = 0; k < Character.GetInstance().m_stCharacterInfo.m_MyAllBirdList.Count; k++)
				{
					if (Character.GetInstance().m_stCharacterInfo.m_MyAllBirdList[k].br_sid == soldBird.br_sid)
					{
						Character.GetInstance().m_stCharacterInfo.m_MyAllBirdList.Remove(Character.GetInstance().m_stCharacterInfo.m_MyAllBirdList[k]);
						break;
					}
				}
				// When m_bBuySelectBaby is set, the spawn close and the shop list refresh are
				// skipped.
				if (!m_bBuySelectBaby)
				{
					if (m_eStatus == eWaitRoomStatus.eWaitRoomStatus_Spawn)
					{
						CloseSpawnEgg3();
					}
					SetShopPetList();
				}
			}
			// After a sale in the spawn flow, a set m_bBuySelectBaby opens the bird book;
			// otherwise spawn step 3 is hidden and the flow returns to step 1.
			if (m_NoticConfirmType == eNoticeConfirmType.eNoticeConfirmType_SpawnSell)
			{
				if (m_bBuySelectBaby)
				{
					OpenBirdBook();
				}
				else
				{
					m_UISpawn.m_UISpawn3.SetActive(false);
					SetSpawnStep1();
				}
			}
		}
		else if (GlobalGameData.GetInstance().m_bOpenBirdOptionType)
		{
			m_UIBirdInfo.m_UIBirdOptionMain.SetActive(false);
			m_UIBirdSelect.m_UIBirdSelectMain.SetActive(true);
			Character.GetInstance().m_stCharacterInfo.m_MyBirdList.Remove(soldBird);
			Character.GetInstance().m_stCharacterInfo.m_MyAllBirdList.Remove(soldBird);
			SetBirdSelect(m_eBirdSelect, false);
		}
		else
		{
			m_UIBirdInfo.m_UIBirdOptionMain.SetActive(false);
			m_UIBirdSelect.m_UIBirdSelectMain.SetActive(false);
			Character.GetInstance().m_stCharacterInfo.m_MyBirdList.Remove(soldBird);
			Character.GetInstance().m_stCharacterInfo.m_MyAllBirdList.Remove(soldBird);
			// GrowUpBird is the confirm type OpenGrowUp sets, so in that case the sale returns to
			// the baby select list rather than the shop.
			if (m_NoticConfirmType == eNoticeConfirmType.eNoticeConfirmType_GrowUpBird)
			{
				m_UIBabySelect.m_UIBabySelectMain.SetActive(true);
				SetBabySelect(m_eBabySelect);
			}
			else
			{
				m_UITopTitle.m_UITopMoney.SetActive(true);
				m_UILifeBar.m_UILifeBarMain.SetActive(true);
				m_UIBirdSelect.m_UIBirdSelectMain.SetActive(false);
				m_UIBabySelect.m_UIBabySelectMain.SetActive(false);
				m_UIShopRoom.m_UIShopMain.SetActive(true);
				m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom.SetActive(true);
				SetShopPetList();
			}
		}
		// Hidden only after the screens are restored and the lists are updated.
		GetInstance().m_UINetworkWaiting.SetActive(false);
		UpdateMoneyUI();
	}

	/// <summary>
	/// In enchant mode this returns to the baby select list with the All filter; otherwise it
	/// returns to the shop's pet list.
	/// </summary>
	public void CloseBabyInfo()
	{
		if (GlobalGameData.GetInstance().m_bOpenEnchantType)
		{
			m_UIBabyInfo.m_UIBabyOptionMain.SetActive(false);
			m_UIBabySelect.m_UIBabySelectMain.SetActive(true);
			SetBabySelect(eBabySelect.eBabySelect_All);
		}
		else
		{
			m_UIBabyInfo.m_UIBabyOptionMain.SetActive(false);
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom.SetActive(true);
			SetShopPetList();
		}
	}

	/// <summary>
	/// In enchant mode this goes back to the selected bird's option-change view; otherwise it
	/// rebuilds the shop room.
	/// </summary>
	public void CloseBirdInfo()
	{
		if (GlobalGameData.GetInstance().m_bOpenEnchantType)
		{
			m_UIBirdInfo.m_UIBirdOptionMain.SetActive(false);
			SetSelectBirdOptionChangeLevel(m_SelectBirdInfo);
		}
		else
		{
			m_UIBirdInfo.m_UIBirdOptionMain.SetActive(false);
			SetShopRoom();
		}
	}

	/// <summary>
	/// Requests the pet-to-bird change. A pending request returns at once. Below level 10 (9 is
	/// refused, 10 passes) it shows notice entry 11. A pet in either pet slot gets notice entry 12.
	/// Otherwise it sends GrowUpBird and closes the change panel.
	/// </summary>
	public void BabyToBirdChange()
	{
		if (m_bSendGrowUp)
		{
			return;
		}
		CBirdListInfoData petInfoBYSID = GlobalGameData.GetInstance().GetPetInfoBYSID(m_iCurOpenSelectBaby.ToString());
		int level = System.Convert.ToInt32(petInfoBYSID.br_level);
		if (level < 10)
		{
			stStringTable noticeData = cStringTable.GetInstance().GetUIStringDataByIndex(11);
			OpenNotice(noticeData.m_iButtonType, noticeData.m_sText);
			return;
		}
		if (Character.GetInstance().m_stCharacterInfo.m_sPet1 == m_iCurOpenSelectBaby.ToString())
		{
			stStringTable noticeData = cStringTable.GetInstance().GetUIStringDataByIndex(12);
			OpenNotice(noticeData.m_iButtonType, noticeData.m_sText);
			return;
		}
		if (Character.GetInstance().m_stCharacterInfo.m_sPet2 == m_iCurOpenSelectBaby.ToString())
		{
			stStringTable noticeData = cStringTable.GetInstance().GetUIStringDataByIndex(12);
			OpenNotice(noticeData.m_iButtonType, noticeData.m_sText);
			return;
		}
		GetInstance().m_UINetworkWaiting.SetActive(true);
		// Set before sending so repeated taps are ignored until RecvGrowUp clears it.
		m_bSendGrowUp = true;
		cGameNetwork.GetInstance().GrowUpBird(petInfoBYSID.br_sid);
		m_UICharacterChange.m_UICharChangeMain.SetActive(false);
	}

	public void CloseBabyToBirdChange()
	{
		m_UICharacterChange.m_UICharChangeMain.SetActive(false);
	}

	/// <summary>
	/// Opens the change panel for the selected pet. Unique pets show the Safe part with UI strings
	/// 39 and 92; others show the Money part with 40 and 91. It then sets the confirm type to
	/// GrowUpBird and refreshes the money display.
	/// </summary>
	public void OpenGrowUp()
	{
		m_UICharacterChange.m_UICharChangeMain.SetActive(true);
		string descText = string.Empty;
		CBirdListInfoData petInfoBYSID = GlobalGameData.GetInstance().GetPetInfoBYSID(m_iCurOpenSelectBaby.ToString());
		if (petInfoBYSID.br_unique_yn == "Y")
		{
			m_UICharacterChange.m_UICharChangeSafe.SetActive(true);
			m_UICharacterChange.m_UICharChangeMoney.SetActive(false);
			descText = cStringTable.GetInstance().GetUIStringByIndex(39);
			m_UICharacterChange.m_UICharChangeMain.transform.FindChild("Label_Name").gameObject.GetComponent<UILabel>().text = cStringTable.GetInstance().GetUIStringByIndex(92);
		}
		else
		{
			m_UICharacterChange.m_UICharChangeSafe.SetActive(false);
			m_UICharacterChange.m_UICharChangeMoney.SetActive(true);
			descText = cStringTable.GetInstance().GetUIStringByIndex(40);
			m_UICharacterChange.m_UICharChangeMain.transform.FindChild("Label_Name").gameObject.GetComponent<UILabel>().text = cStringTable.GetInstance().GetUIStringByIndex(91);
		}
		string optionName = string.Empty;
		// The option shown comes from the species data: br_code_sid leads to the bird info, whose
		// br_code_option names the option row.
		cBirdInfoData birdInfoByCodeSID = GlobalGameData.GetInstance().GetBirdInfoByCodeSID(petInfoBYSID.br_code_sid);
		cBirdOptionData birdOptionDataByOptionSID = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID((string)birdInfoByCodeSID.br_code_option);
		optionName = birdOptionDataByOptionSID.br_option_name_ko;
		m_UICharacterChange.m_UICharChangeMain.transform.FindChild("Label_Option").gameObject.GetComponent<UILabel>().text = optionName;
		m_UICharacterChange.m_UICharChangeDesc.text = descText;
		m_PrevNoticConfirmType = m_NoticConfirmType;
		m_NoticConfirmType = eNoticeConfirmType.eNoticeConfirmType_GrowUpBird;
		UpdateMoneyUI();
	}

	/// <summary>
	/// Builds a new bird record from the reply with br_pet_yn "N", stores the coin value, adds the
	/// record to the character's bird lists, switches from the baby panel to the bird panel, writes
	/// its stats and price, and opens its option view.
	/// </summary>
	public void RecvGrowUp(CGrowUpBirdInfoResultData data)
	{
		m_bSendGrowUp = false;
		m_UINetworkWaiting.SetActive(false);
		CBirdListInfoData grownBird = new CBirdListInfoData();
		grownBird.br_beak = data.br_beak;
		grownBird.br_eye = data.br_eye;
		grownBird.br_level = data.br_level;
		grownBird.br_option1_sid = data.br_option1_sid;
		grownBird.br_option1_val = data.br_option1_val;
		grownBird.br_option2_sid = data.br_option2_sid;
		grownBird.br_option2_val = data.br_option2_val;
		grownBird.br_option3_sid = data.br_option3_sid;
		grownBird.br_option3_val = data.br_option3_val;
		grownBird.br_sid = data.br_sid;
		grownBird.br_unique_yn = data.br_unique_yn;
		grownBird.br_wing = data.br_wing;
		grownBird.br_code_sid = data.br_code_sid;
		grownBird.br_grade = data.br_grade;
		grownBird.br_pet_yn = "N";
		Character.GetInstance().m_stCharacterInfo.m_sCoInfo = data.pl_coin;
		// Only a non-unique pet's cached pet and all-birds records are removed; a unique pet's
		// records stay.
		if (data.br_unique_yn == "N")
		{
			GlobalGameData.GetInstance().RemovePetInfoBYSID(data.br_sid);
			GlobalGameData.GetInstance().RemoveAllInfoBYSID(data.br_sid);
		}
		Character.GetInstance().m_stCharacterInfo.m_MyBirdList.Add(grownBird);
		Character.GetInstance().m_stCharacterInfo.m_MyAllBirdList.Add(grownBird);
		m_UINetworkWaiting.SetActive(false);
		m_UIBabyInfo.m_UIBabyOptionMain.SetActive(false);
		m_UIBirdInfo.m_UIBirdOptionMain.SetActive(true);
		// With both flags cleared, CloseBirdInfo takes its SetShopRoom path, and a later RecvSell
		// of this bird falls through to its last branch.
		GlobalGameData.GetInstance().m_bOpenBirdOptionType = false;
		GlobalGameData.GetInstance().m_bOpenEnchantType = false;
		string statText = string.Empty;
		string optionValueText = string.Empty;
		if (data.br_option1_sid != "0")
		{
			cBirdOptionData optionData = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID(data.br_option1_sid);
			// Stats here use the raw option value from the reply, while RecvLevelUp formats the
			// result of CalcOptionValue.
			float optionValue = (float)System.Convert.ToDouble((string)data.br_option1_val);
			if (optionValue != 0f)
			{
				optionValueText = string.Format("{0:F2}", optionValue) + optionData.br_option_unit;
			}
			else
			{
				optionValueText = string.Empty;
			}
			if (optionData.br_option_unit == string.Empty)
			{
				if (optionValueText == "0")
				{
					statText = optionData.br_option_name_ko + "\n";
				}
				else
				{
					statText = optionData.br_option_name_ko + " " + optionValueText + "\n";
				}
			}
			else
			{
				statText = optionData.br_option_name_ko + " +" + optionValueText + "\n";
			}
		}
		if (data.br_option2_sid != "0")
		{
			optionValueText = string.Empty;
			cBirdOptionData optionData = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID(data.br_option2_sid);
			float optionValue = (float)System.Convert.ToDouble((string)data.br_option2_val);
			if (optionValue != 0f)
			{
				optionValueText = string.Format("{0:F2}", optionValue) + optionData.br_option_unit;
			}
			else
			{
				optionValueText = string.Empty;
			}
			if (optionData.br_option_unit == string.Empty)
			{
				if (optionValueText == "0")
				{
					statText = statText + optionData.br_option_name_ko + "\n";
				}
				else
				{
					statText = statText + optionData.br_option_name_ko + " " + optionValueText + "\n";
				}
			}
			else
			{
				statText = statText + optionData.br_option_name_ko + " +" + optionValueText + "\n";
			}
		}
		if (data.br_option3_sid != "0")
		{
			optionValueText = string.Empty;
			cBirdOptionData optionData = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID(data.br_option3_sid);
			float optionValue = (float)System.Convert.ToDouble((string)data.br_option3_val);
			if (optionValue != 0f)
			{
				optionValueText = string.Format("{0:F2}", optionValue) + optionData.br_option_unit;
			}
			else
			{
				optionValueText = string.Empty;
			}
			if (optionData.br_option_unit == string.Empty)
			{
				if (optionValueText == "0")
				{
					statText = statText + optionData.br_option_name_ko + "\n";
				}
				else
				{
					statText = statText + optionData.br_option_name_ko + " " + optionValueText + "\n";
				}
			}
			else
			{
				statText = statText + optionData.br_option_name_ko + " +" + optionValueText + "\n";
			}
		}
		m_UIBirdInfo.m_UIBirdOptionMain.transform.FindChild("Label_Stat").gameObject.GetComponent<UILabel>().text = statText;
		float level = (float)System.Convert.ToDouble((string)data.br_level);
		float grade = (float)System.Convert.ToDouble((string)data.br_grade);
		// This price is always halved and uses the grade as given: level 2, grade 3 gives
		// 300*4*3/2 = 1800.
		string sellPrice = (300f * (level * level) * grade / 2f).ToString();
		GameObject moneyObject = m_UIBirdInfo.m_UIBirdOptionMain.transform.FindChild("Label_Money").gameObject;
		UILabel moneyLabel = moneyObject.GetComponent<UILabel>();
		string moneyText = cStringTable.GetInstance().GetUIStringByIndex(38) + sellPrice + cStringTable.GetInstance().GetUIStringByIndex(14);
		moneyLabel.text = moneyText;
		UpdateMoneyUI();
		// Opens the option view for the new record, passing false.
		OpenSelectBirdOption(grownBird, false);
	}
}
