/*
 * Fills the wait-room detail panels for a baby bird or a grown bird from a CBirdListInfoData
 * record, and sends the equip and spawn requests those panels trigger. Each Open method shows or
 * hides panel children found by name, sets sprites and labels, builds up to three option lines
 * through cOptionCheck and GlobalGameData lookups, and writes a sell price derived from level and
 * grade. The Open methods record the bird's sid in m_iCurOpenSelectBaby, and the baby panels
 * record the equipped slot in m_iSlotID. The Select and Send methods read those fields, so a panel
 * must be opened before its buttons act. Network requests go through cGameNetwork after the
 * m_UINetworkWaiting overlay is shown.
 */
using UnityEngine;

public partial class UIWaitRoom  
{
	/// <summary>
	/// Shows the baby detail panel without advancing the tutorial. Apart from that, it fills the
	/// same widgets the same way as OpenSelectBabyOption.
	/// </summary>
	public void OpenSelectBabyOptionDirect(CBirdListInfoData data, bool type)
	{
		// The selection list is hidden and the slot-picker popup is closed, so only the option
		// panel is visible.
		m_UIBabySelect.m_UIBabySelectMain.SetActive(false);
		m_UIBabyInfo.m_UIBabyOptionMain.SetActive(true);
		m_UIBabyInfo.m_UIBabyEquipObject.SetActive(false);
		// The bird's sid is compared with the character's two pet slots to pick the button pair.
		// An equipped baby gets Btn_EquipOff and m_iSlotID 1 or 2. Any other baby gets Btn_Equip
		// and slot 0, which later makes SelectBabyEquip open the slot picker.
		if (data.br_sid == Character.GetInstance().m_stCharacterInfo.m_sPet1)
		{
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Btn_Equip").gameObject.SetActive(false);
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Btn_EquipOff").gameObject.SetActive(true);
			m_iSlotID = 1;
		}	
		else if (data.br_sid == Character.GetInstance().m_stCharacterInfo.m_sPet2)
		{
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Btn_Equip").gameObject.SetActive(false);
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Btn_EquipOff").gameObject.SetActive(true);
			m_iSlotID = 2;
		}
		else
		{
			m_iSlotID = 0;
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Btn_Equip").gameObject.SetActive(true);		
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Btn_EquipOff").gameObject.SetActive(false);
		}

		// Btn_Equip01 is hidden whichever branch matched.
		m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Btn_Equip01").gameObject.SetActive(false);
		// Convert.ToInt32 throws if br_sid is not numeric text. The integer is what the equip
		// requests use, and what SendDaySpawn uses to find this bird again.
		m_iCurOpenSelectBaby = System.Convert.ToInt32(data.br_sid);

		// Sprite names follow "baby" + code sid + "_1", so code "7" gives "baby7_1". When the
		// atlas has no such entry, "baby1_1" is shown instead.
		string spritename = "baby"+data.br_code_sid+"_1";	
		UISpriteData stData = m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("BirdBaby").GetComponent<UISprite>().atlas.GetSprite(spritename);
		if(stData == null)
		{
			spritename = "baby1_1";
		}
		m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("BirdBaby").GetComponent<UISprite>().spriteName = spritename;
		// The level label shows the raw br_level text, so level "3" reads "Lv. 3".
		m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("BabyBirdLevel").FindChild("Label_BirdBaby_Lv").GetComponent<UILabel>().text = "Lv. "+data.br_level;
		
		// The displayed name is looked up by the individual bird's sid, not by its code sid.
		string sPetName = GlobalGameData.GetInstance().GetPetNameBYSID(data.br_sid);
		m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Label_Name").GetComponent<UILabel>().text = sPetName;
		// Only "Y" and "N" are handled. Any other value leaves the three widgets as an earlier
		// open left them.
		if (data.br_unique_yn == "Y")
		{
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Icon_Safe").gameObject.SetActive(true);
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Icon_Spawn").gameObject.SetActive(false);
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("LevelupTip").gameObject.SetActive(true);			
		}
		else if (data.br_unique_yn == "N")
		{
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Icon_Safe").gameObject.SetActive(false);
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Icon_Spawn").gameObject.SetActive(true);
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("LevelupTip").gameObject.SetActive(false);
		}

		// Baby panels always offer the plain sell button and hide the alternate one.
		m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Btn_Sell").gameObject.SetActive(true);
		m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Btn_Sell01").gameObject.SetActive(false);
		// Grade strings "0" to "4" map to class icons D, C, B, A and S. Any other grade leaves
		// bRGrade empty, so the Class_A sprite name is set to an empty string.
		string bRGrade = string.Empty;
		// UI 등급 출력
		if ( data.br_grade == "0" )
			bRGrade = "icon_class_d";
		else if (  data.br_grade == "1" )
			bRGrade = "icon_class_c";
		else if( data.br_grade == "2" )
			bRGrade = "icon_class_b";
		else if( data.br_grade == "3" )
			bRGrade = "icon_class_a";
		else if( data.br_grade == "4" )
			bRGrade = "icon_class_s";

		m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Class_A").gameObject.GetComponent<UISprite>().spriteName = bRGrade;
		
		UILabel lTips = m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Label_Message2").gameObject.GetComponent<UILabel>();
		// The description comes from the static bird table keyed by code sid, not from the
		// per-bird record.
		cBirdInfoData _BirdifonoData = GlobalGameData.GetInstance().GetBirdInfoDataBySID(data.br_code_sid);
		lTips.text = (string)_BirdifonoData.br_desc;
		
		string szMsg = string.Empty;
		string op_val = string.Empty;
		
		// Each of the three option slots is skipped when its sid is "0", and the index 0, 1 or 2
		// passed to CalcOptionValue names the slot. The first slot assigns szMsg and the later two
		// append to it, one line per option.
		if (data.br_option1_sid != "0")
		{
			cBirdOptionData optionData = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID(data.br_option1_sid);
			float optionVal1 = cOptionCheck.GetInstance().CalcOptionValue(data, data.br_option1_sid, 0);
			if (optionVal1 != 0)
			{
				// Nonzero values are formatted with two decimals and the unit appended, so 12.5
				// with unit "%" becomes "12.50%". A value of exactly 0 leaves op_val empty.
				op_val = string.Format("{0:F2}", optionVal1) + optionData.br_option_unit;
			}
			else
			{
				op_val = string.Empty;
			}

			// Options without a unit print as "Name value". Options with a unit get a plus sign,
			// as in "Name +12.50%".
			if (optionData.br_option_unit == string.Empty)
			{
				if (op_val == "0")
				{
					szMsg = optionData.br_option_name_ko + "\n";
				}
				else
				{
					szMsg = optionData.br_option_name_ko + " " + op_val + "\n";
				}
			}
			else
			{
				szMsg = optionData.br_option_name_ko + " +" + op_val + "\n";
			}
		}

		// Uses the same formatting as the first slot and appends to szMsg. op_val is cleared first
		// so nothing from the previous slot carries over.
		if (data.br_option2_sid != "0")
		{
			op_val = string.Empty;
			cBirdOptionData optionData = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID(data.br_option2_sid);
			float optionVal1 = cOptionCheck.GetInstance().CalcOptionValue(data, data.br_option2_sid, 1);
			if (optionVal1 != 0)
			{
				op_val = string.Format("{0:F2}", optionVal1) + optionData.br_option_unit;
			}
			else
			{
				op_val = string.Empty;
			}

			if (optionData.br_option_unit == string.Empty)
			{
				if (op_val == "0")
				{
					szMsg += optionData.br_option_name_ko + "\n";
				}
				else
				{	
					szMsg += optionData.br_option_name_ko + " " + op_val + "\n";
				}
			}
			else
			{
				szMsg += optionData.br_option_name_ko + " +" + op_val + "\n";
			}
		}

		// The third slot, index 2, follows the same rules.
		if (data.br_option3_sid != "0")
		{
			op_val = string.Empty;
			cBirdOptionData optionData = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID(data.br_option3_sid);
			float optionVal1 = cOptionCheck.GetInstance().CalcOptionValue(data, data.br_option3_sid, 2);
			if (optionVal1 != 0)
			{
				op_val = string.Format("{0:F2}", optionVal1) + optionData.br_option_unit;
			}
			else
			{
				op_val = string.Empty;
			}
			if (optionData.br_option_unit == string.Empty)
			{
				if (op_val == "0")
				{
					szMsg += optionData.br_option_name_ko + "\n";
				}
				else
				{
					szMsg += optionData.br_option_name_ko + " " + op_val + "\n";
				}
			}
			else
			{
				szMsg += optionData.br_option_name_ko + " +" + op_val + "\n";
			}
		}	

		// The label is empty when all three option sids are "0".
		m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Label_Stat").gameObject.GetComponent<UILabel>().text = szMsg;
		float fLevelNum = (float)System.Convert.ToDouble(data.br_level);
		float iGradeInt = (float)System.Convert.ToDouble(data.br_grade);
		// Grade 0 is raised to 1, otherwise the price product below would be 0.
		if(iGradeInt == 0)
		{
			iGradeInt = 1;
		}
		
		// Baby price is 300 × level² × grade ÷ 2. Level 3 with grade 2 gives 300×9×2/2 = 2700.
		// Level 3 with grade 0 (counted as 1) gives 1350.
		string szPrice = (300 * (fLevelNum*fLevelNum) * iGradeInt / 2).ToString();
		// The price text is wrapped between UI strings 38 and 14 from cStringTable.
		m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Label_Money").gameObject.GetComponent<UILabel>().text = cStringTable.GetInstance().GetUIStringByIndex(38) + szPrice + cStringTable.GetInstance().GetUIStringByIndex(14);		
		// The money display is refreshed once the panel is filled.
		UpdateMoneyUI();
	}

	/// <summary>
	/// Fills the same panel as OpenSelectBabyOptionDirect, but first advances the wait-room
	/// tutorial when m_bTutorial is set. It also hides Btn_Equip01 inside each slot branch instead
	/// of once afterwards.
	/// </summary>
	public void OpenSelectBabyOption( CBirdListInfoData data, bool type)
	{
		if(m_bTutorial)
		{
			NextWiatRoomTutorial();
		}
		
		m_UIBabySelect.m_UIBabySelectMain.SetActive(false);
		m_UIBabyInfo.m_UIBabyOptionMain.SetActive(true);
		m_UIBabyInfo.m_UIBabyEquipObject.SetActive(false);
		// Uses the same pet-slot comparison as OpenSelectBabyOptionDirect, selecting Btn_EquipOff
		// and slot 1 or 2 for an equipped baby.
		if (Character.GetInstance().m_stCharacterInfo.m_sPet1 == data.br_sid)
		{
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Btn_Equip").gameObject.SetActive(false);
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Btn_EquipOff").gameObject.SetActive(true);
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Btn_Equip01").gameObject.SetActive(false);
			m_iSlotID = 1;
		}
		else if (Character.GetInstance().m_stCharacterInfo.m_sPet2 == data.br_sid)
		{
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Btn_Equip").gameObject.SetActive(false);
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Btn_EquipOff").gameObject.SetActive(true);	
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Btn_Equip01").gameObject.SetActive(false);
			m_iSlotID = 2;
		}
		else
		{
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Btn_Equip").gameObject.SetActive(true);		
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Btn_EquipOff").gameObject.SetActive(false);
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Btn_Equip01").gameObject.SetActive(false);			
		}
		m_iCurOpenSelectBaby = System.Convert.ToInt32(data.br_sid);

		string spritename = "baby"+data.br_code_sid+"_1";	
		UISpriteData stData = m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("BirdBaby").GetComponent<UISprite>().atlas.GetSprite(spritename);
		if(stData == null)
		{
			spritename = "baby1_1";
		}
		m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("BirdBaby").GetComponent<UISprite>().spriteName = spritename;
		m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("BabyBirdLevel").FindChild("Label_BirdBaby_Lv").GetComponent<UILabel>().text = "Lv. "+data.br_level;

		string sPetName = GlobalGameData.GetInstance().GetPetNameBYSID(data.br_sid);
		m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Label_Name").GetComponent<UILabel>().text = sPetName;
		if (data.br_unique_yn == "Y")
		{
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Icon_Safe").gameObject.SetActive(true);
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Icon_Spawn").gameObject.SetActive(false);
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("LevelupTip").gameObject.SetActive(true);
		}
		else if (data.br_unique_yn == "N")
		{
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Icon_Safe").gameObject.SetActive(false);
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Icon_Spawn").gameObject.SetActive(true);
			m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("LevelupTip").gameObject.SetActive(false);
		}
		m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Btn_Sell").gameObject.SetActive(true);
		m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Btn_Sell01").gameObject.SetActive(false);
		string bRGrade = string.Empty;
		// UI 등급 출력
		if ( data.br_grade == "0" )
			bRGrade = "icon_class_d";
		else if (  data.br_grade == "1" )
			bRGrade = "icon_class_c";
		else if( data.br_grade == "2" )
			bRGrade = "icon_class_b";
		else if( data.br_grade == "3" )
			bRGrade = "icon_class_a";
		else if( data.br_grade == "4" )
			bRGrade = "icon_class_s";

		m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Class_A").gameObject.GetComponent<UISprite>().spriteName = bRGrade;	
		UILabel lTips = m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Label_Message2").gameObject.GetComponent<UILabel>();
		cBirdInfoData _BirdifonoData = GlobalGameData.GetInstance().GetBirdInfoDataBySID(data.br_code_sid);
		lTips.text = (string)_BirdifonoData.br_desc;

		string szMsg = string.Empty;
		string op_val = string.Empty;
		
		// Option lines are built by the same per-slot rules as in OpenSelectBabyOptionDirect.
		if (data.br_option1_sid != "0")
		{
			cBirdOptionData optionData = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID(data.br_option1_sid);
			float optionVal1 = cOptionCheck.GetInstance().CalcOptionValue(data, data.br_option1_sid, 0);
			if (optionVal1 != 0)
			{
				op_val = string.Format("{0:F2}", optionVal1) + optionData.br_option_unit;
			}
			else
			{
				op_val = string.Empty;
			}

			if (optionData.br_option_unit == string.Empty)
			{
				if (op_val == "0")
				{
					szMsg = optionData.br_option_name_ko + "\n";
				}
				else
				{
					szMsg = optionData.br_option_name_ko + " " + op_val + "\n";
				}
			}
			else
			{
				szMsg = optionData.br_option_name_ko + " +" + op_val + "\n";
			}
		}

		if (data.br_option2_sid != "0")
		{
			op_val = string.Empty;
			cBirdOptionData optionData = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID(data.br_option2_sid);
			float optionVal1 = cOptionCheck.GetInstance().CalcOptionValue(data, data.br_option2_sid, 1);
			if (optionVal1 != 0)
			{
				op_val = string.Format("{0:F2}", optionVal1) + optionData.br_option_unit;
			}
			else
			{
				op_val = string.Empty;
			}

			if (optionData.br_option_unit == string.Empty)
			{
				if (op_val == "0")
				{
					szMsg += optionData.br_option_name_ko + "\n";
				}
				else
				{	
					szMsg += optionData.br_option_name_ko + " " + op_val + "\n";
				}
			}
			else
			{
				szMsg += optionData.br_option_name_ko + " +" + op_val + "\n";
			}
		}

		if (data.br_option3_sid != "0")
		{
			op_val = string.Empty;
			cBirdOptionData optionData = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID(data.br_option3_sid);
			float optionVal1 = cOptionCheck.GetInstance().CalcOptionValue(data, data.br_option3_sid, 2);
			if (optionVal1 != 0)
			{
				op_val = string.Format("{0:F2}", optionVal1) + optionData.br_option_unit;
			}
			else
			{
				op_val = string.Empty;
			}
			if (optionData.br_option_unit == string.Empty)
			{
				if (op_val == "0")
				{
					szMsg += optionData.br_option_name_ko + "\n";
				}
				else
				{
					szMsg += optionData.br_option_name_ko + " " + op_val + "\n";
				}
			}
			else
			{
				szMsg += optionData.br_option_name_ko + " +" + op_val + "\n";
			}
		}	

		m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Label_Stat").gameObject.GetComponent<UILabel>().text = szMsg;
		float fLevelNum = (float)System.Convert.ToDouble(data.br_level);
		float iGradeInt = (float)System.Convert.ToDouble(data.br_grade);
		if(iGradeInt == 0)
		{
			iGradeInt = 1;
		}
		
		// Uses the same halved price formula as the direct variant.
		string szPrice = (300*(fLevelNum*fLevelNum) * iGradeInt/2).ToString();
		m_UIBabyInfo.m_UIBabyOptionMain.transform.FindChild("Label_Money").gameObject.GetComponent<UILabel>().text = cStringTable.GetInstance().GetUIStringByIndex(38) + szPrice + cStringTable.GetInstance().GetUIStringByIndex(14);		
		UpdateMoneyUI();
	}

	/// <summary>
	/// Shows the grown-bird detail panel and keeps the record in m_SelectBirdInfo. The spawn button
	/// starts hidden and is shown when any of six option codes exists on the bird. SendDaySpawn
	/// checks the same six codes.
	/// </summary>
	public void OpenSelectBirdOption( CBirdListInfoData data, bool type)
	{
		m_SelectBirdInfo = data;
		m_UIBirdInfo.m_UIBirdOptionMain.SetActive(true);
		m_UIBirdInfo.m_UIOptionSpawnBtn.SetActive(false);
		
		cOptionCheck ck = cOptionCheck.GetInstance();
		string sid = data.br_sid;
		int check = 1029;
		// IsExistOption takes the sid and the code as strings, and any result above 0 counts as
		// present. Once shown, the button is not hidden again by the later checks.
		int result = ck.IsExistOption(sid, check.ToString());
		if(result > 0)
		{
			m_UIBirdInfo.m_UIOptionSpawnBtn.SetActive(true);
		}

		ck = cOptionCheck.GetInstance();
		sid = data.br_sid;
		check = 1030;
		result = ck.IsExistOption(sid, check.ToString());
		if(result > 0)
		{
			m_UIBirdInfo.m_UIOptionSpawnBtn.SetActive(true);
		}

		ck = cOptionCheck.GetInstance();
		sid = data.br_sid;
		check = 1099;
		result = ck.IsExistOption(sid, check.ToString());
		if(result > 0)
		{
			m_UIBirdInfo.m_UIOptionSpawnBtn.SetActive(true);
		}
		
		ck = cOptionCheck.GetInstance();
		sid = data.br_sid;
		check = 1100;
		result = ck.IsExistOption(sid, check.ToString());
		if(result > 0)
		{
			m_UIBirdInfo.m_UIOptionSpawnBtn.SetActive(true);
		}
		
		ck = cOptionCheck.GetInstance();
		sid = data.br_sid;
		check = 1031;
		result = ck.IsExistOption(sid, check.ToString());
		if(result > 0)
		{
			m_UIBirdInfo.m_UIOptionSpawnBtn.SetActive(true);
		}
		
		ck = cOptionCheck.GetInstance();
		sid = data.br_sid;
		check = 1032;
		result = ck.IsExistOption(sid, check.ToString());
		if(result > 0)
		{
			m_UIBirdInfo.m_UIOptionSpawnBtn.SetActive(true);
		}

		// Stored so that SendDaySpawn and SelectBirdEquip act on this bird.
		m_iCurOpenSelectBaby = System.Convert.ToInt32(data.br_sid);

		string szMsg = string.Empty;
		string op_val = string.Empty;
		
		// Option text follows the per-slot rules of the baby panels and is written to this panel's
		// Label_Stat.
		if (data.br_option1_sid != "0")
		{
			cBirdOptionData optionData = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID(data.br_option1_sid);
			float optionVal1 = cOptionCheck.GetInstance().CalcOptionValue(data, data.br_option1_sid, 0);
			if (optionVal1 != 0)
			{
				op_val = string.Format("{0:F2}", optionVal1) + optionData.br_option_unit;
			}
			else
			{
				op_val = string.Empty;
			}

			if (optionData.br_option_unit == string.Empty)
			{
				if (op_val == "0")
				{
					szMsg = optionData.br_option_name_ko + "\n";
				}
				else
				{
					szMsg = optionData.br_option_name_ko + " " + op_val + "\n";
				}
			}
			else
			{
				szMsg = optionData.br_option_name_ko + " +" + op_val + "\n";
			}
		}


		if (data.br_option2_sid != "0")
		{
			op_val = string.Empty;
			cBirdOptionData optionData = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID(data.br_option2_sid);
			float optionVal1 = cOptionCheck.GetInstance().CalcOptionValue(data, data.br_option2_sid, 1);
			if (optionVal1 != 0)
			{
				op_val = string.Format("{0:F2}", optionVal1) + optionData.br_option_unit;
			}
			else
			{
				op_val = string.Empty;
			}

			if (optionData.br_option_unit == string.Empty)
			{
				if (op_val == "0")
				{
					szMsg = optionData.br_option_name_ko + "\n";
				}
				else
				{	
					szMsg += optionData.br_option_name_ko + " " + op_val + "\n";
				}
			}
			else
			{
				szMsg += optionData.br_option_name_ko + " +" + op_val + "\n";
			}
		}

		if (data.br_option3_sid != "0")
		{
			op_val = string.Empty;
			cBirdOptionData optionData = GlobalGameData.GetInstance().GetBirdOptionDataByOptionSID(data.br_option3_sid);
			float optionVal1 = cOptionCheck.GetInstance().CalcOptionValue(data, data.br_option3_sid, 2);
			if (optionVal1 != 0)
			{
				op_val = string.Format("{0:F2}", optionVal1) + optionData.br_option_unit;
			}
			else
			{
				op_val = string.Empty;
			}
			if (optionData.br_option_unit == string.Empty)
			{
				if (op_val == "0")
				{
					szMsg += optionData.br_option_name_ko + "\n";
				}
				else
				{
					szMsg += optionData.br_option_name_ko + " " + op_val + "\n";
				}
			}
			else
			{
				szMsg += optionData.br_option_name_ko + " +" + op_val + "\n";
			}
		}	

		m_UIBirdInfo.m_UIBirdOptionMain.transform.FindChild("Label_Stat").gameObject.GetComponent<UILabel>().text = szMsg;

		// 펫 이미지
		string spritename = "Bird_"+data.br_code_sid;
		// Bird sprites are named "Bird_" + code sid, for example "Bird_7". There is no fallback
		// name when the atlas lacks that entry.
		m_UIBirdInfo.m_UIBirdOptionMain.transform.FindChild("MyBird").GetComponent<UISprite>().spriteName = spritename;
		// The sprite is first sized to its native pixels. Its scale is then multiplied by 1.5 on
		// every axis, so (1,1,1) becomes (1.5,1.5,1.5).
		m_UIBirdInfo.m_UIBirdOptionMain.transform.FindChild("MyBird").GetComponent<UISprite>().MakePixelPerfect();
		Vector3 vSize = m_UIBirdInfo.m_UIBirdOptionMain.transform.FindChild("MyBird").transform.localScale;
		vSize *= 1.5f;
		m_UIBirdInfo.m_UIBirdOptionMain.transform.FindChild("MyBird").transform.localScale = vSize;
		m_UIBirdInfo.m_UIBirdOptionMain.transform.FindChild("Label_Character_Lv").GetComponent<UILabel>().text = "Lv. "+data.br_level;
		// The name shown is the code name from the static bird table, whereas baby panels use
		// GetPetNameBYSID on the individual sid.
		m_UIBirdInfo.m_UIBirdOptionMain.transform.FindChild("Label_Name").GetComponent<UILabel>().text = (string)GlobalGameData.GetInstance().GetBirdInfoDataBySID(data.br_code_sid).br_code_name;
		// A "Y" bird shows Btn_Sell01 in place of Btn_Sell. Values other than "Y" and "N" leave
		// both buttons unchanged.
		if (data.br_unique_yn == "Y")
		{
			m_UIBirdInfo.m_UIBirdOptionMain.transform.FindChild("Btn_Sell").gameObject.SetActive(false);
			m_UIBirdInfo.m_UIBirdOptionMain.transform.FindChild("Btn_Sell01").gameObject.SetActive(true);
		}
		else if (data.br_unique_yn == "N")
		{
			m_UIBirdInfo.m_UIBirdOptionMain.transform.FindChild("Btn_Sell").gameObject.SetActive(true);	
			m_UIBirdInfo.m_UIBirdOptionMain.transform.FindChild("Btn_Sell01").gameObject.SetActive(false);
		}

		string bRGrade = string.Empty;
		// UI 등급 출력
		if ( data.br_grade == "0" )
			bRGrade = "icon_class_d";
		else if (  data.br_grade == "1" )
			bRGrade = "icon_class_c";
		else if( data.br_grade == "2" )
			bRGrade = "icon_class_b";
		else if( data.br_grade == "3" )
			bRGrade = "icon_class_a";
		else if( data.br_grade == "4" )
			bRGrade = "icon_class_s";
		
		// The grade icon uses the same D to S mapping as the baby panels.
		m_UIBirdInfo.m_UIBirdOptionMain.transform.FindChild("Class_A").gameObject.GetComponent<UISprite>().spriteName = bRGrade;
		UILabel lTips = m_UIBirdInfo.m_UIBirdOptionMain.transform.FindChild("Label_Message2").gameObject.GetComponent<UILabel>();
		cBirdInfoData _BirdifonoData = GlobalGameData.GetInstance().GetBirdInfoDataBySID(data.br_code_sid);
		lTips.text = (string)_BirdifonoData.br_desc;

		// Grade 0 is again treated as 1 for pricing.
		float fLevelNum = (float)System.Convert.ToDouble(data.br_level);
		float iGradeInt = (float)System.Convert.ToDouble(data.br_grade);
		if(iGradeInt == 0)
		{
			iGradeInt = 1;
		}
		// Unlike the baby panels, the price is not halved: level 3 with grade 2 gives 300×9×2 =
		// 5400.
		string szPrice = (300*(fLevelNum*fLevelNum) * iGradeInt).ToString();
		m_UIBirdInfo.m_UIBirdOptionMain.transform.FindChild("Label_Money").gameObject.GetComponent<UILabel>().text = cStringTable.GetInstance().GetUIStringByIndex(38) + szPrice + cStringTable.GetInstance().GetUIStringByIndex(14);		
		UpdateMoneyUI();
	}

	/// <summary>
	/// Sends the spawn request for the bird last opened with OpenSelectBirdOption, found again from
	/// m_iCurOpenSelectBaby. Codes are tried in the order 1029, 1030, 1031, 1032, 1099, 1100, and
	/// only the first match acts. If none matches, nothing is sent and m_bDaySpawn keeps its value.
	/// </summary>
	public void SendDaySpawn()
	{
		CBirdListInfoData data = GlobalGameData.GetInstance().GetBirdInfoBYSID(m_iCurOpenSelectBaby.ToString());
		
		cOptionCheck ck = cOptionCheck.GetInstance();
		int check = 1029;
		int result = ck.IsExistOption(data.br_sid, check.ToString());
		if(result > 0)
		{
			// m_bDaySpawn is set before the request in every branch. Code 1029 goes through
			// SpawnEgg step 2_1 instead of a direct network call.
			GlobalGameData.GetInstance().m_bDaySpawn = true;
			SpawnEgg(eSpawnStep.eSpawnStep_2_1);
			return;
		}

		check = 1030;
		result = ck.IsExistOption(data.br_sid, check.ToString());
		if(result > 0)
		{
			GlobalGameData.GetInstance().m_bDaySpawn = true;
			// The other five codes all send the same HatchEgg request with 99 and the bird's sid.
			cGameNetwork.GetInstance().HatchEgg(99, data.br_sid);
			return;
		}

		check = 1031;
		result = ck.IsExistOption(data.br_sid, check.ToString());
		if(result > 0)
		{
			GlobalGameData.GetInstance().m_bDaySpawn = true;
			cGameNetwork.GetInstance().HatchEgg(99, data.br_sid);
			return;
		}

		check = 1032;
		result = ck.IsExistOption(data.br_sid, check.ToString());
		if(result > 0)
		{
			GlobalGameData.GetInstance().m_bDaySpawn = true;
			cGameNetwork.GetInstance().HatchEgg(99, data.br_sid);
			return;
		}

		check = 1099;
		result = ck.IsExistOption(data.br_sid, check.ToString());
		if(result > 0)
		{
			GlobalGameData.GetInstance().m_bDaySpawn = true;
			cGameNetwork.GetInstance().HatchEgg(99, data.br_sid);
			return;
		}

		check = 1100;
		result = ck.IsExistOption(data.br_sid, check.ToString());
		if(result > 0)
		{
			GlobalGameData.GetInstance().m_bDaySpawn = true;
			cGameNetwork.GetInstance().HatchEgg(99, data.br_sid);
			return;
		}
	}

	/// <summary>
	/// Called from the equip button. During the tutorial, the request is sent with the current
	/// m_iSlotID and the tutorial advances. Outside the tutorial, a positive slot sends the request
	/// at once, and slot 0 opens the slot picker whose buttons are SelectBabyEquipSlot1 and
	/// SelectBabyEquipSlot2.
	/// </summary>
	public void SelectBabyEquip()
	{
		if(m_bTutorial)
		{
			m_UINetworkWaiting.SetActive(true);
			cGameNetwork.GetInstance().EquipBaby(m_iSlotID,m_iCurOpenSelectBaby); 
			NextWiatRoomTutorial();
		}
		else if(m_iSlotID > 0)
		{
			m_UINetworkWaiting.SetActive(true);
			cGameNetwork.GetInstance().EquipBaby(m_iSlotID,m_iCurOpenSelectBaby); 
		}
		else
		{
			// No request is sent here; the choice of slot is left to the picker's handlers.
			m_UIBabyInfo.m_UIBabyEquipObject.SetActive(true);
		}
	}

	/// <summary>
	/// Closes the slot picker and equips the open baby into pet slot 1. SelectBabyEquipSlot2 does
	/// the same for slot 2.
	/// </summary>
	public void SelectBabyEquipSlot1()
	{
		m_UIBabyInfo.m_UIBabyEquipObject.SetActive(false);
		m_UINetworkWaiting.SetActive(true);
		cGameNetwork.GetInstance().EquipBaby(1,m_iCurOpenSelectBaby); 
	}

	public void SelectBabyEquipSlot2()
	{
		m_UIBabyInfo.m_UIBabyEquipObject.SetActive(false);
		m_UINetworkWaiting.SetActive(true);
		cGameNetwork.GetInstance().EquipBaby(2,m_iCurOpenSelectBaby); 
	}
	
	/// <summary>
	/// Sends EquipBaby with slot 0 for the bird open in the grown-bird panel. It reaches the
	/// overlay through the UIWaitRoom singleton rather than this instance.
	/// </summary>
	public void SelectBirdEquip() 
	{	
		UIWaitRoom.GetInstance().m_UINetworkWaiting.SetActive(true);
		cGameNetwork.GetInstance().EquipBaby(0,m_iCurOpenSelectBaby); 
	}

	/// <summary>
	/// Sends the same EquipBaby call as the positive-slot path of SelectBabyEquip, using the slot
	/// recorded when the baby panel opened.
	/// </summary>
	public void SelectBabyEquipOff()
	{
		UIWaitRoom.GetInstance().m_UINetworkWaiting.SetActive(true);
		cGameNetwork.GetInstance().EquipBaby(m_iSlotID,m_iCurOpenSelectBaby); 
	}

}
