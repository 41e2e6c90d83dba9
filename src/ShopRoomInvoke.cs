/*
 * Sends clicks on shop-room and charge-screen buttons to the wait-room UI singleton. The trigger
 * chosen in the Inspector selects which branch runs. Starting a game goes through a shared flag so
 * that only one start request is sent. Egg spawning first advances the wait-room tutorial.
 */
using UnityEngine;

public class ShopRoomInvoke : MonoBehaviour 
{
	public enum Trigger
	{
		/// <summary>
		/// The six slot triggers come first so that slot N maps to shop icon index N-1.
		/// </summary>
		OnClickedItemSlot1Btn = 0,
		OnClickedItemSlot2Btn,
		OnClickedItemSlot3Btn,
		OnClickedItemSlot4Btn,
		OnClickedItemSlot5Btn,
		OnClickedItemSlot6Btn,
		OnClickedItemBuyBtn,

		OnClickedStartGameBtn,
		OnClickedAutoGameBtn,

		OnClickedEggSpawnBtn,

		OnClickedShopRoomBtn,

		OnClickedChargeStarBtn,
		OnClickedChargeCoinBtn,
		OnClickedChargeWingBtn,
		OnClickedChargeCloseBtn,
	} ;

	/// <summary>
	/// The default here is the start-game button, not the first enum value.
	/// </summary>
	public	Trigger		trigger = Trigger.OnClickedStartGameBtn;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnClick()
	{
		// For example, Slot1 selects index 0 and Slot6 selects index 5.
		if( enabled && trigger == Trigger.OnClickedItemSlot1Btn )
		{
			UIWaitRoom.GetInstance().SelectShopIcon( 0 );
		}
		else if( enabled && trigger == Trigger.OnClickedItemSlot2Btn )
		{
			UIWaitRoom.GetInstance().SelectShopIcon( 1 );
		}
		else if( enabled && trigger == Trigger.OnClickedItemSlot3Btn )
		{
			UIWaitRoom.GetInstance().SelectShopIcon( 2 );
		}
		else if( enabled && trigger == Trigger.OnClickedItemSlot4Btn )
		{
			UIWaitRoom.GetInstance().SelectShopIcon( 3 );
		}
		else if( enabled && trigger == Trigger.OnClickedItemSlot5Btn )
		{
			UIWaitRoom.GetInstance().SelectShopIcon( 4 );
		}
		else if( enabled && trigger == Trigger.OnClickedItemSlot6Btn )
		{
			UIWaitRoom.GetInstance().SelectShopIcon( 5 );
		}
		else if( enabled && trigger == Trigger.OnClickedItemBuyBtn )
		{
			UIWaitRoom.GetInstance().BuyShopItem();
		}
		else if( enabled && trigger == Trigger.OnClickedStartGameBtn )
		{
			// A game can start only when the auto-fly count string is exactly "0"; any other value
			// shows a notice instead.
			if( Character.GetInstance().m_stCharacterInfo.m_sAutoFlyCount == "0" )
			{
				// The shared flag is set before SetStartGame runs, so further clicks send nothing.
				// This component never clears the flag.
				if( !GlobalGameData.GetInstance().m_bSendStartGame )
				{
					GlobalGameData.GetInstance().m_bSendStartGame = true;
					UIWaitRoom.GetInstance().SetStartGame();
				}
			}
			else
			{
				// The notice text is entry 34 of the UI string table and is shown with notice type
				// 3.
				string	strMessage = cStringTable.GetInstance().GetUIStringByIndex( 34 );
				UIWaitRoom.GetInstance().OpenNotice( 3, strMessage );
			}
		}
		else if( enabled && trigger == Trigger.OnClickedAutoGameBtn )
		{
		}
		else if( enabled && trigger == Trigger.OnClickedEggSpawnBtn )
		{
			// The tutorial step is advanced before the first spawn step starts.
			UIWaitRoom.GetInstance().NextWiatRoomTutorial();
			UIWaitRoom.GetInstance().SpawnEgg( eSpawnStep.eSpawnStep_1 );
		}
		else if( enabled && trigger == Trigger.OnClickedShopRoomBtn )
		{
			UIWaitRoom.GetInstance().SetShopRoom();
		}
		else if( enabled && trigger == Trigger.OnClickedChargeStarBtn )
		{
			// The three charge buttons open the shop list, each filtered to one currency.
			UIWaitRoom.GetInstance().SetShopList( eShopSelect.eShopSelect_Star );
		}
		else if( enabled && trigger == Trigger.OnClickedChargeCoinBtn )
		{
			UIWaitRoom.GetInstance().SetShopList( eShopSelect.eShopSelect_Coin );
		}
		else if( enabled && trigger == Trigger.OnClickedChargeWingBtn )
		{
			UIWaitRoom.GetInstance().SetShopList( eShopSelect.eShopSelect_Wing );
		}
		else if( enabled && trigger == Trigger.OnClickedChargeCloseBtn )
		{
			UIWaitRoom.GetInstance().CloseShopList();
		}
	}
}
