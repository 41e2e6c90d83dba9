/*
 * Builds the list screens of this wait-room UI from game data: the pet picker, the shop item
 * lists, the bird catalogue, and a level refresh for one entry in the bird grid. The list builders
 * share a pattern: load a row prefab from Resources, destroy the old children of a grid,
 * instantiate and fill one row per entry (or per two or three entries), then set the grid's
 * repositionNow so it lays the rows out. Data comes from the Character and GlobalGameData
 * singletons. SetShopList moves the screen into the charge-room status before handing the tab type
 * to SetShopSelect.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class UIWaitRoom
{
	/// <summary>
	/// Fills the pet picker grid from the character's pet list, two pets per row prefab (slots
	/// "Baby1" and "Baby2"), filtered by eType on br_unique_yn. It also writes the nest counter
	/// label. If the row prefab cannot be loaded it returns before touching the grid.
	/// </summary>
	public void			SetSelectPetList(eBabySelect eType)
	{
		// iCount1 counts the pets that pass the filter and are drawn. iCount2 counts every pet
		// with br_unique_yn "N", whatever the filter.
		int iCount1 = 0;

		int iCount2 = 0;
		
		GameObject Load = null;	
		
		GameObject SelBaby = null;
		
		GameObject C_Obj = null;
		
		
		int iListCount = Character.GetInstance().m_stCharacterInfo.m_MyPetList.Count;
		
		Load = Resources.Load ("Prefabs/Ui/List/BirdBaby_list_group") as GameObject;
		
		if(Load == null)
		{
			return;	
		}
		
		// The grid must sit under a "List" object whose parent holds the UIScrollView that is
		// reset below.
		GameObject GirdRoot = m_UIBabySelect.m_UIBabySelectMain.transform.FindChild ("List").FindChild ("Grid").gameObject;
		
		//==================
		for (int i=GirdRoot.transform.childCount-1; i>=0; i--)
		{
			Transform t = GirdRoot.transform.GetChild(i);

			GameObject.Destroy(t.gameObject);
			
			t = null;
		}
		
		//============================
		GirdRoot.transform.parent.gameObject.GetComponent<UIScrollView>().ResetPosition();
		// Asks the grid to lay out again. The same flag is set once more at the end, after the new
		// rows are added.
		GirdRoot.GetComponent<UIGrid>().repositionNow = true; 
		//============================

		int iFlag = 0;

		for(int i=0; i<iListCount; ++i)
		{
			CBirdListInfoData CurServerBirdInfo = Character.GetInstance().m_stCharacterInfo.m_MyPetList[i];

			// iCount2 is counted before the filter runs, so the nest counter is the same whichever
			// eType is shown.
			if(CurServerBirdInfo.br_unique_yn == "N")
			{
				iCount2++;
			}

			if(eType == eBabySelect.eBabySelect_Buy)
			{
				// 구매는 N 인애들만
				if(CurServerBirdInfo.br_unique_yn == "Y")
				{
					continue;
				}

				iCount1++;
			}
			else if(eType == eBabySelect.eBabySelect_Safe)
			{
				// 보관은 Y 인애들만
				if(CurServerBirdInfo.br_unique_yn == "N")
				{
					continue;
				}

				iCount1++;
			}
			else
			{
				// Any other eType shows every pet without filtering.
				iCount1++;
			}

			if(iFlag == 0)
			{
				C_Obj = null;
				
				C_Obj = GameObject.Instantiate(Load) as GameObject;
				
				SelBaby = C_Obj.transform.FindChild ("Baby1").gameObject;
				iFlag = 1;
			}
			else
			{
				SelBaby = C_Obj.transform.FindChild ("Baby2").gameObject;
				iFlag = 0;
			}

			// Stores i, the index in the full pet list, not the pet's position among the filtered
			// rows. With a filter, the stored indices can therefore skip numbers.
			SelBaby.GetComponent<cEnchantBaby>().m_iIndexInList = i;

			SelBaby.GetComponent<cEnchantBaby>().m_BirdInfo = Character.GetInstance ().m_stCharacterInfo.m_MyPetList [i];
			
			CBirdListInfoData data = Character.GetInstance ().m_stCharacterInfo.m_MyPetList [i];

			// Re-parenting happens on every pet, including the second pet of a row. It is harmless
			// because C_Obj is the same row.
			C_Obj.transform.parent = GirdRoot.transform;
			
			//=============
			
			C_Obj.transform.localScale = new Vector3 (1f, 1f, 1f);
			C_Obj.transform.localPosition = new Vector3 (0f, 0f, 0f);
			
			// Grades "0" to "4" map to the d, c, b, a and s class icons. Any other grade leaves
			// the sprite name empty.
			string szGrade = string.Empty;
			
			if(CurServerBirdInfo.br_grade == "0")
			{
				szGrade = "icon_class_d";
			}
			else if(CurServerBirdInfo.br_grade == "1")
			{
				szGrade = "icon_class_c";
			}
			else if(CurServerBirdInfo.br_grade == "2")
			{
				szGrade = "icon_class_b";
			}
			else if(CurServerBirdInfo.br_grade == "3")
			{
				szGrade = "icon_class_a";
			}
			else if(CurServerBirdInfo.br_grade == "4")
			{
				szGrade = "icon_class_s";
			}
			
			SelBaby.transform.FindChild ("Blank_Slot").FindChild ("Class_A").gameObject.GetComponent<UISprite> ().spriteName = szGrade;
			
			//=============
			int iPrintCount = 0;
			
			// Searches every descendant Transform of the slot, including the slot itself, for the
			// five named parts.
			Component[] C = SelBaby.gameObject.GetComponentsInChildren<Transform> ();
			
			foreach (Transform c in C) 
			{
				if (c.name == "BirdBaby")
				{
					iPrintCount++;
					// 입양아 프리팹
					string sz = "baby" + data.br_code_sid + "_1";
					UISprite uis = c.gameObject.GetComponent<UISprite>();
					// Falls back to "baby1_1" when the atlas has no sprite for this code. For
					// example, br_code_sid "7" looks up "baby7_1" first.
					UISpriteData s = uis.atlas.GetSprite( sz );

					if(s == null)
					{
						sz = "baby1_1";
					}

					c.gameObject.GetComponent<UISprite> ().spriteName = sz;

					c.gameObject.transform.localScale = new Vector3 (1f, 1f, 1f);
				}
				else if (c.name == "Label_BirdBaby_Name")
				{
					iPrintCount++;
					
					c.gameObject.GetComponent<UILabel>().text = GlobalGameData.GetInstance().GetPetNameBYSID(data.br_sid);
				}
				else if (c.name == "Label_BirdBaby_Lv")
				{
					iPrintCount++;
					
					c.gameObject.GetComponent<UILabel>().text = "Lv." + data.br_level;
				}
				else if(c.name == "Select_ani")
				{
					// The selection highlight is active only when the pet's br_sid equals m_sPet1
					// or m_sPet2.
					iPrintCount++;
					
					string s1 = Character.GetInstance ().m_stCharacterInfo.m_sPet1;
					string s2 = Character.GetInstance ().m_stCharacterInfo.m_sPet2;
					
					if(s1 == CurServerBirdInfo.br_sid)
					{
						c.gameObject.SetActive (true);
					}
					else if(s2 == CurServerBirdInfo.br_sid)
					{
						c.gameObject.SetActive (true);
					}
					else
					{
						c.gameObject.SetActive (false);
					}
				}
				else if(c.name == "Icon_Equip")
				{
					iPrintCount++;
					
					string s1 = Character.GetInstance ().m_stCharacterInfo.m_sPet1;
					string s2 = Character.GetInstance ().m_stCharacterInfo.m_sPet2;
					
					if(s1 == CurServerBirdInfo.br_sid)
					{
						c.gameObject.SetActive (true);
					}
					else if(s2 == CurServerBirdInfo.br_sid)
					{
						c.gameObject.SetActive (true);
					}
					else
					{
						c.gameObject.SetActive (false);
					}
				}
				
				// Once all five named children have been handled, the search stops early. If a
				// name is missing, the whole hierarchy is scanned.
				if (iPrintCount == 5)
				{
					break;	
				}
			}
			//=============
		}

		// After an odd number of drawn pets, the last row has only "Baby1" filled, so its empty
		// "Baby2" slot is hidden. For example, 5 pets make 3 rows and the third row's Baby2 is
		// turned off.
		int res = iCount1 % 2;

		if(res == 1)
		{
			C_Obj.transform.FindChild ("Baby2").gameObject.SetActive (false);
		}
		//================
		GameObject Label_Nest_Counter = m_UIBabySelect.m_UIBabySelectMain.transform.FindChild ("Label_Nest_Counter").gameObject;
		
		UILabel in_UILabel =  Label_Nest_Counter.GetComponent<UILabel>();
		
		// Free nest slots are the slot size minus the pets counted in iCount2. For example, a slot
		// size of "10" with 3 such pets shows "7". Convert.ToInt32 throws if m_sPetSlotSize is not
		// numeric text.
		int _iNum1 = System.Convert.ToInt32 (Character.GetInstance ().m_stCharacterInfo.m_sPetSlotSize) - iCount2;

		in_UILabel.text = _iNum1.ToString();
		//=============
		
		GirdRoot.GetComponent<UIGrid>().repositionNow = true; 
	}

	/// <summary>
	/// Opens the shop selection screen. It hides whatever panels belong to the current m_eStatus,
	/// hides the top title and life bar, switches the status to the charge room, shows the shop
	/// select panel, then passes type to SetShopSelect.
	/// </summary>
	public void 		SetShopList(eShopSelect type)
	{	
		// Requests item table "99" from the network layer before the screen switches.
		cGameNetwork.GetInstance ().GetItemTable ("99");

		Debug.Log (m_eStatus);
		
		if(m_eStatus == eWaitRoomStatus.eWaitRoomStatus_WaitRoom)
		{
			m_UICenter.m_UICenterUIWaitRoom.m_UICenterUIWaitRoom.SetActive(false);
			m_UIWaitRoom.m_UIWaitRoomMain.SetActive(false);
		}
		else if(m_eStatus == eWaitRoomStatus.eWaitRoomStatus_Shop)
		{
			m_UITopTitle.m_UITopMoney.SetActive(false);
			m_UICenter.m_UICenterUIShopRoom.m_UICenterUIShopRoom.SetActive(false);
			m_UIShopRoom.m_UIShopMain.SetActive(false);

			// From the shop, the bird, baby and select option panels are hidden only when the
			// pending notice asks to buy coins or stars.
			if( m_NoticConfirmType == eNoticeConfirmType.eNoticeConfirmType_AskBuyCoin ||
			    m_NoticConfirmType == eNoticeConfirmType.eNoticeConfirmType_AskBuyStar)
			{
				m_UIBirdInfo.m_UIBirdOptionMain.SetActive(false);
				m_UIBabyInfo.m_UIBabyOptionMain.SetActive(false);
				m_UIBabySelect.m_UIBabySelectMain.SetActive(false);
				m_UIBirdSelect.m_UIBirdSelectMain.SetActive(false);
			}
		}
		else if(m_eStatus == eWaitRoomStatus.eWaitRoomStatus_Invite)
		{
			m_UIInvite.m_UIInviteMain.SetActive(false);	
		}
		else if(m_eStatus == eWaitRoomStatus.eWaitRoomStatus_Gift)
		{
			m_UIGift.m_UIGiftMain.SetActive(false);	
		}
		else if(m_eStatus == eWaitRoomStatus.eWaitRoomStatus_Event)
		{
			m_UIEventWindow.m_UIEventMain.SetActive(false);	
		}
		else if(m_eStatus == eWaitRoomStatus.eWaitRoomStatus_AutoFlyWaitroom)
		{
			m_UIAutoFly.m_UIAutoFlyMain.SetActive(false);	
		}
		else if(m_eStatus == eWaitRoomStatus.eWaitRoomStatus_NightMap)
		{
			m_UIEvent.m_UIEventSelectMap.SetActive(false);	
		}
		else if(m_eStatus == eWaitRoomStatus.eWaitRoomStatus_BabySelect)
		{
			m_UIBirdInfo.m_UIBirdOptionMain.SetActive(false);
			m_UIBabyInfo.m_UIBabyOptionMain.SetActive(false);
			m_UIBabySelect.m_UIBabySelectMain.SetActive(false);
			m_UIBirdSelect.m_UIBirdSelectMain.SetActive(false);
		}
		
		m_UITopTitle.m_UITopMain.SetActive(false);
		
		m_UILifeBar.m_UILifeBarMain.SetActive(false);
		
		// The status changes before SetShopSelect runs, so anything that reads m_eStatus during
		// that call sees the charge-room state.
		m_eStatus = eWaitRoomStatus.eWaitRoomStatus_Chargeroom;

		m_UIShopSelect.m_UIShopSelectMain.SetActive(true);

		SetShopSelect(type);
	}

	/// <summary>
	/// Rebuilds the shop list for one tab (star, coin or wing), one Money_list row per item. Items
	/// the server marks "N" for the running mobile platform are skipped. If the prefab fails to
	/// load it returns before clearing the old rows.
	/// </summary>
	public void 		SetSelectShopList(eShopSelect eType)
	{
		GameObject Load = null;			
		
		Load = Resources.Load("Prefabs/Ui/List/Money_list") as GameObject;
		
		if(Load == null)
		{
			return;	
		}
		
		//=========
		for(int i=m_UIShopSelect.m_UIShopSelectListMain.transform.childCount-1; i>=0; i--)
		{
			Transform t = m_UIShopSelect.m_UIShopSelectListMain.transform.GetChild(i);
			
			GameObject.Destroy(t.gameObject);
			
			t = null;
		}

		//=========
		
		if(eType == eShopSelect.eShopSelect_Star)
		{

			for(int i=0; i<GlobalGameData.GetInstance().m_ItemStarList.Count; ++i)
			{
				// Only Android and iPhone players check availability flags; on any other platform,
				// such as the editor, every item is listed.
				if(Application.platform == RuntimePlatform.Android)
				{
					if(GlobalGameData.GetInstance().m_ItemStarList[i].im_code_use_android == "N")
					{
						continue;
					}
				}
				else if(Application.platform == RuntimePlatform.IPhonePlayer)
				{
					if(GlobalGameData.GetInstance().m_ItemStarList[i].im_code_use_ios == "N")
					{
						continue;
					}
				}

				GameObject C_Obj = GameObject.Instantiate (Load) as GameObject;

				C_Obj.transform.parent =  m_UIShopSelect.m_UIShopSelectListMain.transform;
			
				//=============
			
				C_Obj.transform.localScale = new Vector3 (1f, 1f, 1f);
				C_Obj.transform.localPosition = new Vector3 (0f, 0f, 0f);
				
				C_Obj.GetComponent<ShopItemInfo>().m_ItemInfo = GlobalGameData.GetInstance().m_ItemStarList[i];
				//=============
				
				C_Obj.transform.FindChild ("Label_ShopMoney").gameObject.GetComponent<UILabel> ().text = GlobalGameData.GetInstance().m_ItemStarList[i].im_code_amount;
				
				// The icon name uses i + 1 from the full list, not the count of rows shown.
				// Skipped items therefore leave gaps, and i = 9 gives "charge_star010".
				C_Obj.transform.FindChild ("ShopMoney").gameObject.GetComponent<UISprite> ().spriteName = "charge_star0" + (i + 1);
				
				// The sprite is sized to its native pixels first, and then the icon transform is
				// enlarged 1.5 times.
				C_Obj.transform.FindChild("ShopMoney").gameObject.GetComponent< UISprite >().MakePixelPerfect();
				
				C_Obj.transform.FindChild ("ShopMoney").localScale = new Vector3 (1.5f, 1.5f, 1.5f);
				
				GameObject wr_Coin = C_Obj.transform.FindChild ("WaitRoom_Coin").gameObject;
				
				// Star prices depend on platform. Android and unknown platforms show im_code_cash
				// with the won icon, while iPhone and the Windows editor show im_code_dollar with
				// the dollar icon.
				if (Application.platform == RuntimePlatform.Android)
				{
					wr_Coin.transform.FindChild ("TopBar_Heve_Coin").gameObject.GetComponent<UILabel> ().text = GlobalGameData.GetInstance().m_ItemStarList[i].im_code_cash;
					
					wr_Coin.transform.FindChild ("icon_dollar").gameObject.SetActive (false);
					
					wr_Coin.transform.FindChild ("icon_star").gameObject.SetActive (false);
					
					wr_Coin.transform.FindChild ("icon_won").gameObject.SetActive (true);

					// Each row shows its first-purchase badge when m_bFirst is set. The shared
					// first-purchase panel is shown only when m_bFirst is set and m_sBirdEvent is
					// "1".
					if(m_bFirst == true)
					{
						C_Obj.transform.FindChild("FirstIcon").gameObject.SetActive (true);

						// This panel is set again on every row, but the condition does not depend
						// on the item, so all rows leave it in the same state.
						if(Character.GetInstance ().m_stCharacterInfo.m_sBirdEvent == "1")
							m_UIShopSelect.m_UIShopSelectFirstPurchase.SetActive (true);
						else
							m_UIShopSelect.m_UIShopSelectFirstPurchase.SetActive (false);
					}
					else
					{
						C_Obj.transform.FindChild("FirstIcon").gameObject.SetActive (false);

						m_UIShopSelect.m_UIShopSelectFirstPurchase.SetActive (false);
					}
				}
				else if(Application.platform == RuntimePlatform.IPhonePlayer ||
				        Application.platform == RuntimePlatform.WindowsEditor)
				{
					wr_Coin.transform.FindChild ("TopBar_Heve_Coin").gameObject.GetComponent<UILabel> ().text = GlobalGameData.GetInstance().m_ItemStarList[i].im_code_dollar;
					
					wr_Coin.transform.FindChild ("icon_dollar").gameObject.SetActive (true);
					
					wr_Coin.transform.FindChild ("icon_star").gameObject.SetActive (false);
					
					wr_Coin.transform.FindChild ("icon_won").gameObject.SetActive (false);
					
					if(m_bFirst == true)
					{
						C_Obj.transform.FindChild("FirstIcon").gameObject.SetActive (true);

						if(Character.GetInstance ().m_stCharacterInfo.m_sBirdEvent == "1")
							m_UIShopSelect.m_UIShopSelectFirstPurchase.SetActive (true);
						else
							m_UIShopSelect.m_UIShopSelectFirstPurchase.SetActive (false);
					}
					else
					{
						C_Obj.transform.FindChild("FirstIcon").gameObject.SetActive (false);

						m_UIShopSelect.m_UIShopSelectFirstPurchase.SetActive (false);
					}
				}
				else
				{
					wr_Coin.transform.FindChild ("TopBar_Heve_Coin").gameObject.GetComponent<UILabel> ().text = GlobalGameData.GetInstance().m_ItemStarList[i].im_code_cash;
					
					wr_Coin.transform.FindChild ("icon_dollar").gameObject.SetActive (false);
					
					wr_Coin.transform.FindChild ("icon_star").gameObject.SetActive (false);
					
					wr_Coin.transform.FindChild ("icon_won").gameObject.SetActive (true);

					if(m_bFirst == true)
					{
						C_Obj.transform.FindChild("FirstIcon").gameObject.SetActive (true);
						
						if(Character.GetInstance ().m_stCharacterInfo.m_sBirdEvent == "1")
							m_UIShopSelect.m_UIShopSelectFirstPurchase.SetActive (true);
						else
							m_UIShopSelect.m_UIShopSelectFirstPurchase.SetActive (false);
					}
					else
					{
						C_Obj.transform.FindChild("FirstIcon").gameObject.SetActive (false);
						
						m_UIShopSelect.m_UIShopSelectFirstPurchase.SetActive (false);
					}
				}
				
				// A bonus of "0" hides the badge. Any other value is shown with a percent sign, so
				// "20" displays "20%".
				if (GlobalGameData.GetInstance().m_ItemStarList[i].im_code_event == "0")
				{
					C_Obj.transform.FindChild ("Icon_Bonus").gameObject.SetActive (false);
				}
				else
				{
					C_Obj.transform.FindChild ("Icon_Bonus").gameObject.SetActive (true);
					
					C_Obj.transform.FindChild ("Icon_Bonus").FindChild ("Label_Num").gameObject.GetComponent<UILabel> ().text = GlobalGameData.GetInstance().m_ItemStarList[i].im_code_event + "%";
				}
			}
		}
		else if(eType == eShopSelect.eShopSelect_Coin)
		{
			for(int i=0; i<GlobalGameData.GetInstance().m_ItemCoinList.Count; ++i)
			{
				if(Application.platform == RuntimePlatform.Android)
				{
					if(GlobalGameData.GetInstance().m_ItemCoinList[i].im_code_use_android == "N")
					{
						continue;
					}
				}
				else if(Application.platform == RuntimePlatform.IPhonePlayer)
				{
					if(GlobalGameData.GetInstance().m_ItemCoinList[i].im_code_use_ios == "N")
					{
						continue;
					}
				}

				GameObject C_Obj = GameObject.Instantiate (Load) as GameObject;
				
				C_Obj.transform.parent =  m_UIShopSelect.m_UIShopSelectListMain.transform;
				
				//=============
				
				C_Obj.transform.localScale = new Vector3 (1f, 1f, 1f);
				// Coin and wing rows use z = -1, while star rows use z = 0.
				C_Obj.transform.localPosition = new Vector3 (0f, 0f, -1f);

				C_Obj.GetComponent<ShopItemInfo>().m_ItemInfo = GlobalGameData.GetInstance().m_ItemCoinList[i];
				//=============
				
				C_Obj.transform.FindChild ("Label_ShopMoney").gameObject.GetComponent<UILabel> ().text = GlobalGameData.GetInstance().m_ItemCoinList[i].im_code_amount;
				
				C_Obj.transform.FindChild ("ShopMoney").gameObject.GetComponent<UISprite> ().spriteName = "charge_coin0" + (i + 1);
				
				C_Obj.transform.FindChild("ShopMoney").gameObject.GetComponent< UISprite >().MakePixelPerfect();
				
				C_Obj.transform.FindChild ("ShopMoney").localScale = new Vector3 (1.5f, 1.5f, 1.5f);

				C_Obj.transform.FindChild("FirstIcon").gameObject.SetActive (false);

				GameObject wr_Coin = C_Obj.transform.FindChild ("WaitRoom_Coin").gameObject;
				
				// Coin rows are always priced in im_code_cash with the star icon, whatever the
				// platform.
				wr_Coin.transform.FindChild ("TopBar_Heve_Coin").gameObject.GetComponent<UILabel> ().text = GlobalGameData.GetInstance().m_ItemCoinList[i].im_code_cash;
				
				wr_Coin.transform.FindChild ("icon_dollar").gameObject.SetActive (false);
				
				wr_Coin.transform.FindChild ("icon_star").gameObject.SetActive (true);
				
				wr_Coin.transform.FindChild ("icon_won").gameObject.SetActive (false);
				
				if (GlobalGameData.GetInstance().m_ItemCoinList[i].im_code_event == "0")
				{
					C_Obj.transform.FindChild ("Icon_Bonus").gameObject.SetActive (false);
				}
				else
				{
					C_Obj.transform.FindChild ("Icon_Bonus").gameObject.SetActive (true);
					
					C_Obj.transform.FindChild ("Icon_Bonus").FindChild ("Label_Num").gameObject.GetComponent<UILabel> ().text = GlobalGameData.GetInstance().m_ItemCoinList[i].im_code_event + "%";
				}
				
				// The first-purchase panel is hidden only inside the loop. If the coin list is
				// empty, or every item is skipped, it keeps its previous state.
				m_UIShopSelect.m_UIShopSelectFirstPurchase.SetActive (false);
			}
		}
		else if(eType == eShopSelect.eShopSelect_Wing)
		{
			for(int i=0; i<GlobalGameData.GetInstance().m_ItemWingList.Count; ++i)
			{
				if(Application.platform == RuntimePlatform.Android)
				{
					if(GlobalGameData.GetInstance().m_ItemWingList[i].im_code_use_android == "N")
					{
						continue;
					}
				}
				else if(Application.platform == RuntimePlatform.IPhonePlayer)
				{
					if(GlobalGameData.GetInstance().m_ItemWingList[i].im_code_use_ios == "N")
					{
						continue;
					}
				}

				GameObject C_Obj = GameObject.Instantiate (Load) as GameObject;
				
				C_Obj.transform.parent =  m_UIShopSelect.m_UIShopSelectListMain.transform;
				
				//=============
				
				C_Obj.transform.localScale = new Vector3 (1f, 1f, 1f);
				C_Obj.transform.localPosition = new Vector3 (0f, 0f, -1f);
				
				C_Obj.GetComponent<ShopItemInfo>().m_ItemInfo = GlobalGameData.GetInstance().m_ItemWingList[i];
				//=============
				
				C_Obj.transform.FindChild ("Label_ShopMoney").gameObject.GetComponent<UILabel> ().text = GlobalGameData.GetInstance().m_ItemWingList[i].im_code_amount + cStringTable.GetInstance().GetUIStringByIndex(57);
				
				C_Obj.transform.FindChild ("ShopMoney").gameObject.GetComponent<UISprite> ().spriteName = "charge_wing0" + (i + 1);
				
				C_Obj.transform.FindChild("ShopMoney").gameObject.GetComponent< UISprite >().MakePixelPerfect();
				
				C_Obj.transform.FindChild ("ShopMoney").localScale = new Vector3 (1.5f, 1.5f, 1.5f);

				C_Obj.transform.FindChild("FirstIcon").gameObject.SetActive (false);

				GameObject wr_Coin = C_Obj.transform.FindChild ("WaitRoom_Coin").gameObject;
				
				wr_Coin.transform.FindChild ("TopBar_Heve_Coin").gameObject.GetComponent<UILabel> ().text = GlobalGameData.GetInstance().m_ItemWingList[i].im_code_cash;
				
				wr_Coin.transform.FindChild ("icon_dollar").gameObject.SetActive (false);
				
				wr_Coin.transform.FindChild ("icon_star").gameObject.SetActive (true);
				
				wr_Coin.transform.FindChild ("icon_won").gameObject.SetActive (false);
				
				if (GlobalGameData.GetInstance().m_ItemWingList[i].im_code_event == "0")
				{
					C_Obj.transform.FindChild ("Icon_Bonus").gameObject.SetActive (false);
				}
				else
				{
					C_Obj.transform.FindChild ("Icon_Bonus").gameObject.SetActive (true);
					
					C_Obj.transform.FindChild ("Icon_Bonus").FindChild ("Label_Num").gameObject.GetComponent<UILabel> ().text = GlobalGameData.GetInstance().m_ItemWingList[i].im_code_event + "%";
				}
				
				m_UIShopSelect.m_UIShopSelectFirstPurchase.SetActive (false);
			}
		}			
		
		m_UIShopSelect.m_UIShopSelectListMain.GetComponent<UIGrid> ().repositionNow = true;
	}

	/// <summary>
	/// Fills the bird catalogue grid from m_SelectBabyList, three birds per row prefab (slots
	/// "Bird1" to "Bird3"). It shows each bird's sprite, name and price, then calls
	/// OpenSelectBirdBook(0) and UpdateMoneyUI. If the prefab fails to load it returns without
	/// clearing the grid.
	/// </summary>
	public void SetSelectBirdBook()
	{
		int iCount1 = 0;
		
		GameObject Load = null;	
		
		int iListCount = GlobalGameData.GetInstance().m_SelectBabyList.Count;
		
		Load = Resources.Load ("Prefabs/Ui/List/BirdBook_list_group1") as GameObject;
		
		GameObject C_Obj = null;
		
		GameObject SelBird1 = null;	
		
		if(Load == null)
		{
			return;	
		}
		
		for(int i=m_UIBirdBook.m_UIBirdSelectGrid.transform.childCount-1; i>=0; i--)
		{
			Transform t = m_UIBirdBook.m_UIBirdSelectGrid.transform.GetChild(i);
			
			GameObject.Destroy(t.gameObject);
			
			t = null;
		}

		for(int i=0; i<iListCount; ++i)
		{
			CBirdPriceInfoResultData CurServerBirdInfo = GlobalGameData.GetInstance().m_SelectBabyList[i];

			// br_code_sid is a 1-based number, and BIRD_DATA is indexed from 0. For example, sid
			// "3" reads BIRD_DATA[2]. Non-numeric text makes Convert.ToInt32 throw.
			int iSid1 = System.Convert.ToInt32(CurServerBirdInfo.br_code_sid);

			cBirdInfoData CurBirdInfo = GlobalGameData.GetInstance().m_BirdInfoList.BIRD_DATA[iSid1-1];

			// iCount1 cycles 0, 1, 2. At 0 a new row is created and parented to the grid; then
			// "Bird2" and "Bird3" of that row are filled.
			if(iCount1 == 0)
			{
				C_Obj = null;
				
				C_Obj = GameObject.Instantiate (Load) as GameObject;
				
				C_Obj.transform.parent =  m_UIBirdBook.m_UIBirdSelectGrid.transform;
				
				//=============
				
				C_Obj.transform.localPosition = new Vector3 (0f, 0f, 0f);
				C_Obj.transform.localScale = new Vector3 (1f, 1f, 1f);
				
				SelBird1 = C_Obj.transform.FindChild ("Bird1").gameObject;
				iCount1 = 1;
			}
			else if(iCount1 == 1)
			{
				SelBird1 = C_Obj.transform.FindChild ("Bird2").gameObject;
				iCount1 = 2;
			}
			else
			{
				SelBird1 = C_Obj.transform.FindChild ("Bird3").gameObject;
				iCount1 = 0;
			}
			
			// Stores the position in m_SelectBabyList so the slot can be mapped back to its entry.
			SelBird1.GetComponent<cBirdBookInfo>().m_iIndexInList = i;
			
			//=============

			int iSid = System.Convert.ToInt32(CurServerBirdInfo.br_code_sid);

			cBirdInfoData data = GlobalGameData.GetInstance().m_BirdInfoList.BIRD_DATA[iSid-1];
			
			int iPrintCount1 = 0;


			Component[] C = SelBird1.gameObject.GetComponentsInChildren<Transform>();
			foreach (Transform c in C)
			{
				if (c.name == "MyBird")
				{
					iPrintCount1++;
					// 입양아 프리팹
					c.gameObject.GetComponent<UISprite> ().spriteName = "Bird_" + (string)data.br_code_sid;
					c.gameObject.GetComponent<UISprite>().MakePixelPerfect();
				}
				else if (c.name == "Label_Character_Name")
				{
					iPrintCount1++;
					
					c.gameObject.GetComponent<UILabel>().text = (string)data.br_code_name;
				}
				
				// The search stops once both the sprite and the name label are found.
				if (iPrintCount1 == 2)
				{
					break;	
				}
			}
			
			
			// A star price of "0" shows UI string 143 in place of a number and hides both sale
			// parts.
			if(CurServerBirdInfo.br_code_star == "0")
			{
				SelBird1.transform.FindChild("Blank_Slot").FindChild("Price").FindChild("LabelPrice").gameObject.GetComponent<UILabel>().text = cStringTable.GetInstance().GetUIStringByIndex(143);
				
				SelBird1.transform.FindChild("Blank_Slot").FindChild("Icon_Sale").gameObject.SetActive(false);
				
				SelBird1.transform.FindChild("Blank_Slot").FindChild("Price").FindChild("LabelSale").gameObject.SetActive(false);
				
				
			}
			else
			{
				// With no sale, the plain price shows br_code_star. With a sale, the plain label
				// is hidden and the sale label shows br_code_sale next to br_code_star.
				if(CurServerBirdInfo.br_code_sale == "0")
				{
					SelBird1.transform.FindChild("Blank_Slot").FindChild("Icon_Sale").gameObject.SetActive(false);
					
					SelBird1.transform.FindChild("Blank_Slot").FindChild("Price").FindChild("LabelPrice").gameObject.GetComponent<UILabel>().text = CurServerBirdInfo.br_code_star;
					
					SelBird1.transform.FindChild("Blank_Slot").FindChild("Price").FindChild("LabelSale").gameObject.SetActive(false);
					
				}
				else
				{
					SelBird1.transform.FindChild("Blank_Slot").FindChild("Icon_Sale").gameObject.SetActive(true);
					
					SelBird1.transform.FindChild("Blank_Slot").FindChild("Price").FindChild("LabelPrice").gameObject.SetActive(false);
					
					SelBird1.transform.FindChild("Blank_Slot").FindChild("Price").FindChild("LabelSale").gameObject.SetActive(true);
					
					SelBird1.transform.FindChild("Blank_Slot").FindChild("Price").FindChild("LabelSale").FindChild("LabelPriceSale").gameObject.GetComponent<UILabel>().text = CurServerBirdInfo.br_code_sale;
					
					SelBird1.transform.FindChild("Blank_Slot").FindChild("Price").FindChild("LabelSale").FindChild("LabelPriceSale1").gameObject.GetComponent<UILabel>().text = CurServerBirdInfo.br_code_star;
				}
			}
		}
		
		// iCount1 is already 0, 1 or 2, and it equals the next free slot in the last row. For
		// example, 7 birds leave it at 1, so Bird2 and Bird3 of the last row are hidden; at 0 the
		// last row is full.
		int res = iCount1 % 3;
		
		if(res == 1)
		{
			C_Obj.transform.FindChild ("Bird2").gameObject.SetActive (false);
			C_Obj.transform.FindChild ("Bird3").gameObject.SetActive (false);
		}
		else if(res == 2)
		{
			C_Obj.transform.FindChild ("Bird3").gameObject.SetActive (false);
		}
		
		m_UIBirdBook.m_UIBirdSelectGrid.GetComponent<UIGrid>().repositionNow = true; 
		
		OpenSelectBirdBook (0);
		UpdateMoneyUI();
	}

	/// <summary>
	/// Refreshes the level label of one bird in the bird select grid. It matches direct children of
	/// the grid by the br_sid on their cEnchantBaby component and updates the first match only.
	/// With no match, nothing changes.
	/// </summary>
	public void		SetSelectBirdOptionChangeLevel(CBirdListInfoData data)
	{
		int _iChildCount = m_UIBirdSelect.m_UIBirdSelectGrid.transform.childCount;
		
		for( int i = 0 ; i < _iChildCount ; ++i )
		{
			GameObject _Go = m_UIBirdSelect.m_UIBirdSelectGrid.transform.GetChild(i).gameObject;
			
			if( _Go.GetComponent<cEnchantBaby>().m_BirdInfo.br_sid == data.br_sid )
			{
				// The new text comes from the passed data, for example br_level "12" gives
				// "Lv.12".
				_Go.transform.FindChild("Blank_Slot").transform.FindChild ("Label_Character_Lv").gameObject.GetComponent<UILabel> ().text = "Lv." + data.br_level ;
				break;
			}
		}
	}
}
