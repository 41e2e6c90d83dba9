using UnityEngine;

public class CenterUIInvoke : MonoBehaviour {

	public enum Trigger
	{
		OnClickedCenterBuySlot1Btn = 0,
		OnClickedCenterBuySlot2Btn,
		OnClickedCenterChangeSlot1Btn,
		OnClickedCenterChangeSlot2Btn,
		OnClickedCenterChangeMySlotBtn,

		OnClickedBabySelectCloseBtn,
		OnClickedBabySelectAllBtn,
		OnClickedBabySelectSafeBtn,
		OnClickedBabySelectBuyBtn,

		OnClickedBabySelectEnchanteBtn,
		OnClickedBabySelectEnchanteOkBtn,
		OnClickedBabySelectSellBtn,
		OnClickedBabySelectEquipBtn,
		OnClickedBabySelectInfoCloseBtn,
		OnClickedBabySlot1BuyBtn,
		OnClickedBabySlot2BuyBtn,

		OnclickedBabyStep2Change1Btn,
		OnclickedBabyStep2Change2Btn,

		OnclickedBabyStep3Change1Btn,
		OnclickedBabyStep3Change2Btn,

		OnClickedBabySelectChangeBtn,
		OnClickedBirdSelectCloseBtn,
		OnClickedBirdSelectAllBtn,
		OnClickedBirdSelectSafeBtn,
		OnClickedBirdSelectBuyBtn,
		OnClickedBirdSelectInfoCloseBtn,
		OnClickedBirdSelectEquipBtn,
		OnClickedBirdSelectEnchanteOkBtn,
		OnClickedBirdSelectSellBtn,
		OnClickedBirdSelectEquipOffBtn,
		OnClickedBabyNestAddBtn,
		OnClickedBirdNestAddBtn,
		OnClickedBirdSelectChangeConfirmBtn,
		OnClickedBirdSelectChangeCancelBtn,
		OnClickedWaitroomChangemySlotBtn,
		OnClickedEventMoonExitBtn,
		OnClickedBirdBookCloseBtn,
		OnClickedBirdBookOptionCloseBtn,
		OnClickedBirdBookOpenBtn,
		OnClickedStartAutoFlyBtn,
		OnClickedStopAutoFlyBtn,
		OnClickedDaySpawnBtn,
		OnClickedBabyBookOpenBtn,

		OnClickedBabySelectWaitRoom1Btn,
		OnClickedBabySelectWaitRoom2Btn,

		OnClickedBirdBookOptionDirectBtn,
		OnClickedBabyEquipSlot1,
		OnClickedBabyEquipSlot2,
		OnClickedBirdBookPosting,
		OnClickedGiftBoxBtn,
		OnClickedBirdSelectRelayBtn,
		OnClickedBirdSelectRelayCancelBtn,
		OnClickedAutoFlyOpenBtn,
		OnClickedAutoFlyCloseBtn,
		OnClickedWaitRoomBackBtn,
		OnClickedEventOpenBtn,
		OnClickedEventViewBtn,
		OnClickedEventCloseBtn,
		OnClickedEventMoonTodayBtn,
		OnClickedEventMoonGetBtn,
		OnClickedBirdBookSelectBtn,
		OnClickedBirdBookBuyBtn,
		OnClickedAutoFlyCompleteBtn,
	} ;
	public Trigger trigger = Trigger.OnClickedCenterChangeMySlotBtn;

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
		if( enabled && trigger == Trigger.OnClickedCenterChangeMySlotBtn )
		{
			GlobalGameData.GetInstance().m_bOpenSelectBird = false;
			GlobalGameData.GetInstance().m_bOpenBirdOptionType = true;
			UIWaitRoom.GetInstance().OpenBirdSelect();
		}
		else if( enabled && trigger == Trigger.OnClickedWaitroomChangemySlotBtn )
		{
			GlobalGameData.GetInstance().m_bOpenSelectBird = true;
			GlobalGameData.GetInstance().m_bOpenBirdOptionType = true;
			UIWaitRoom.GetInstance().OpenWaitroomBirdSelect();
		}
		else if( enabled && trigger == Trigger.OnClickedBirdBookCloseBtn )
		{
			UIWaitRoom.GetInstance().CloseBirdBook();
		}
		else if( enabled && trigger == Trigger.OnClickedBirdBookPosting )
		{
#if UNITY_ANDROID && !UNITY_EDITOR
			UIWaitRoom.GetInstance().PostKakaoStory_BirdInfo();
#endif
		}
		else if( enabled && trigger == Trigger.OnClickedBirdBookOptionCloseBtn )
		{
			UIWaitRoom.GetInstance().CloseBirdBookOption();
		}
		else if( enabled && trigger == Trigger.OnClickedCenterBuySlot1Btn )
		{
		}
		else if( enabled && trigger == Trigger.OnClickedCenterBuySlot2Btn )
		{
		}
		else if( enabled && trigger == Trigger.OnClickedCenterChangeSlot1Btn )
		{
			Character.GetInstance().SetChangeBaby( 1 );
		}
		else if( enabled && trigger == Trigger.OnClickedCenterChangeSlot2Btn )
		{
			Character.GetInstance().SetChangeBaby( 2 );
		}
		else if( enabled && trigger == Trigger.OnClickedBabySelectCloseBtn )
		{
			if( GlobalGameData.GetInstance().m_bOpenSelectBird )
			{
				UIWaitRoom.GetInstance().CloseSelectBaby();
				UIWaitRoom.GetInstance().SetShopRoom();
			}
			else
			{
				UIWaitRoom.GetInstance().CloseSelectBaby();
				UIWaitRoom.GetInstance().SetWaitRoom();
			}
		}
		else if( enabled && trigger == Trigger.OnClickedBabySelectAllBtn )
		{
			UIWaitRoom.GetInstance().SetBabySelect( eBabySelect.eBabySelect_All );
		}
		else if( enabled && trigger == Trigger.OnClickedBabySelectSafeBtn )
		{
			UIWaitRoom.GetInstance().SetBabySelect( eBabySelect.eBabySelect_Safe );
		}
		else if( enabled && trigger == Trigger.OnClickedBabySelectBuyBtn )
		{
			UIWaitRoom.GetInstance().SetBabySelect( eBabySelect.eBabySelect_Buy );
		}
		else if( enabled && trigger == Trigger.OnClickedBabySelectEnchanteBtn )
		{
			string	strSubString = this.gameObject.name.Substring( 5 );
		}
		else if( enabled && trigger == Trigger.OnClickedBabySelectEnchanteOkBtn )
		{
			UIWaitRoom.GetInstance().SelectBabyLevelUp();
		}
		else if( enabled && trigger == Trigger.OnClickedBabySelectSellBtn )
		{
			UIWaitRoom.GetInstance().OpenSellBaby( "Y" );
		}
		else if( enabled && trigger == Trigger.OnClickedBabySelectEquipBtn )
		{
			UIWaitRoom.GetInstance().SelectBabyEquip();
		}
		else if( enabled && trigger == Trigger.OnClickedBabyEquipSlot1 )
		{
			UIWaitRoom.GetInstance().SelectBabyEquipSlot1();
		}
		else if( enabled && trigger == Trigger.OnClickedBabyEquipSlot2 )
		{
			UIWaitRoom.GetInstance().SelectBabyEquipSlot2();
		}
		else if( enabled && trigger == Trigger.OnClickedBabySlot1BuyBtn )
		{
			UIWaitRoom.GetInstance().BuyPetSlot( 1 );
		}
		else if( enabled && trigger == Trigger.OnClickedBabySlot2BuyBtn )
		{
			UIWaitRoom.GetInstance().BuyPetSlot( 2 );
		}
		else if( enabled && trigger == Trigger.OnclickedBabyStep2Change1Btn )
		{
			GlobalGameData.GetInstance().m_bOpenSelectBird = true;
			UIWaitRoom.GetInstance().NextWiatRoomTutorial();
			UIWaitRoom.GetInstance().OpenBabySelect( 1 );
		}
		else if( enabled && trigger == Trigger.OnclickedBabyStep2Change2Btn )
		{
			GlobalGameData.GetInstance().m_bOpenSelectBird = true;
			UIWaitRoom.GetInstance().OpenBabySelect( 2 );
		}
		else if( enabled && trigger == Trigger.OnclickedBabyStep3Change1Btn )
		{
			GlobalGameData.GetInstance().m_bOpenSelectBird = true;
			UIWaitRoom.GetInstance().OpenBabySelect( 1 );
		}
		else if( enabled && trigger == Trigger.OnclickedBabyStep3Change2Btn )
		{
			GlobalGameData.GetInstance().m_bOpenSelectBird = true;
			UIWaitRoom.GetInstance().OpenBabySelect( 2 );
		}
		else if( enabled && trigger == Trigger.OnClickedBabySelectInfoCloseBtn )
		{
			UIWaitRoom.GetInstance().CloseBabyInfo();
		}
		else if( enabled && trigger == Trigger.OnClickedBabySelectChangeBtn )
		{
			UIWaitRoom.GetInstance().OpenGrowUp();
		}
		else if( enabled && trigger == Trigger.OnClickedBirdSelectCloseBtn )
		{
			UIWaitRoom.GetInstance().CloseSelectBird();
			if( GlobalGameData.GetInstance().m_bOpenSelectBird == false )
			{
				UIWaitRoom.GetInstance().SetShopRoom();
			}
			else
			{
				UIWaitRoom.GetInstance().SetWaitRoom();
			}
		}
		else if( enabled && trigger == Trigger.OnClickedBirdSelectAllBtn )
		{
			UIWaitRoom.GetInstance().SetBirdSelect( eBirdSelect.eBirdSelect_All, true );
		}
		else if( enabled && trigger == Trigger.OnClickedBirdSelectSafeBtn )
		{
			UIWaitRoom.GetInstance().SetBirdSelect( eBirdSelect.eBirdSelect_Safe, true );
		}
		else if( enabled && trigger == Trigger.OnClickedBirdSelectBuyBtn )
		{
			UIWaitRoom.GetInstance().SetBirdSelect( eBirdSelect.eBirdSelect_Buy, true );
		}
		else if( enabled && trigger == Trigger.OnClickedBirdSelectInfoCloseBtn )
		{
			UIWaitRoom.GetInstance().CloseBirdInfo();
		}
		else if( enabled && trigger == Trigger.OnClickedBirdSelectEquipBtn )
		{
			UIWaitRoom.GetInstance().SelectBirdEquip();
		}
		else if( enabled && trigger == Trigger.OnClickedBirdSelectEnchanteOkBtn )
		{
			UIWaitRoom.GetInstance().SelectBabyLevelUp();
		}
		else if( enabled && trigger == Trigger.OnClickedBirdSelectSellBtn )
		{
			UIWaitRoom.GetInstance().OpenSellBaby( "N" );
		}
		else if( enabled && trigger == Trigger.OnClickedBirdSelectEquipOffBtn )
		{
			UIWaitRoom.GetInstance().SelectBabyEquipOff();
		}
		else if( enabled && trigger == Trigger.OnClickedBabyNestAddBtn )
		{
			UIWaitRoom.GetInstance().SendAddBabyNest();
		}
		else if( enabled && trigger == Trigger.OnClickedBirdNestAddBtn )
		{
			UIWaitRoom.GetInstance().SendAddBirdNest();
		}
		else if( enabled && trigger == Trigger.OnClickedBirdSelectChangeConfirmBtn )
		{
			UIWaitRoom.GetInstance().BabyToBirdChange();
		}
		else if( enabled && trigger == Trigger.OnClickedBirdSelectChangeCancelBtn )
		{
			UIWaitRoom.GetInstance().CloseBabyToBirdChange();
		}
		else if( enabled && trigger == Trigger.OnClickedEventMoonExitBtn )
		{
			UIWaitRoom.GetInstance().CloseEventMoon();
		}
		else if( enabled && trigger == Trigger.OnClickedBirdBookOpenBtn )
		{
			UIWaitRoom.GetInstance().m_bOpenBookType = true;
			UIWaitRoom.GetInstance().m_bDirectOpenBirdBook = false;
			UIWaitRoom.GetInstance().SendBirdPrice();
		}
		else if( enabled && trigger == Trigger.OnClickedBirdBookOptionDirectBtn )
		{
			UIWaitRoom.GetInstance().m_bOpenBookType = true;
			UIWaitRoom.GetInstance().m_bDirectOpenBirdBook = true;
			UIWaitRoom.GetInstance().SendBirdPrice();
		}
		else if( enabled && trigger == Trigger.OnClickedBabyBookOpenBtn )
		{
			UIWaitRoom.GetInstance().m_bOpenBookType = false;
			UIWaitRoom.GetInstance().SendBirdPrice();
		}
		else if( enabled && trigger == Trigger.OnClickedStartAutoFlyBtn )
		{
			UIWaitRoom.GetInstance().ClickedStartAutoFly();
		}
		else if( enabled && trigger == Trigger.OnClickedStopAutoFlyBtn )
		{
			UIWaitRoom.GetInstance().SendStopAutoFly();
		}
		else if( enabled && trigger == Trigger.OnClickedDaySpawnBtn )
		{
			UIWaitRoom.GetInstance().SendDaySpawn();
		}
		else if( enabled && trigger == Trigger.OnClickedBabySelectWaitRoom1Btn )
		{
			GlobalGameData.GetInstance().m_bOpenSelectBird = false;
			UIWaitRoom.GetInstance().OpenBabyWaitroomSelect( 1 );
		}
		else if( enabled && trigger == Trigger.OnClickedBabySelectWaitRoom2Btn )
		{
			GlobalGameData.GetInstance().m_bOpenSelectBird = false;
			UIWaitRoom.GetInstance().OpenBabyWaitroomSelect( 2 );
		}
		else if( enabled && trigger == Trigger.OnClickedGiftBoxBtn )
		{
			UIWaitRoom.GetInstance().SetGiftBox();
		}
		else if( enabled && trigger == Trigger.OnClickedBirdSelectRelayBtn )
		{
			UIWaitRoom.GetInstance().SetRelay();
		}
		else if( enabled && trigger == Trigger.OnClickedBirdSelectRelayCancelBtn )
		{
			UIWaitRoom.GetInstance().SetCancelRelay();
		}
		else if( enabled && trigger == Trigger.OnClickedAutoFlyOpenBtn )
		{
			UIWaitRoom.GetInstance().SetAutoFlyWaitroom();
		}
		else if( enabled && trigger == Trigger.OnClickedAutoFlyCloseBtn )
		{
			UIWaitRoom.GetInstance().CloseAutoFly();
		}
		else if( enabled && trigger == Trigger.OnClickedWaitRoomBackBtn )
		{
			// The back button of the gift box, invite and event list title bars.
			UIWaitRoom.GetInstance().SetWaitRoom();
		}
		else if( enabled && trigger == Trigger.OnClickedEventOpenBtn )
		{
			UIWaitRoom.GetInstance().OpenEventList();
		}
		else if( enabled && trigger == Trigger.OnClickedEventViewBtn )
		{
			UIWaitRoom.GetInstance().OpenEventLink();
		}
		else if( enabled && trigger == Trigger.OnClickedEventCloseBtn )
		{
			UIWaitRoom.GetInstance().CloseLoginEventImage();
		}
		else if( enabled && trigger == Trigger.OnClickedEventMoonTodayBtn )
		{
			UIWaitRoom.GetInstance().SendMoonToday();
		}
		else if( enabled && trigger == Trigger.OnClickedEventMoonGetBtn )
		{
			UIWaitRoom.GetInstance().SendMoonSuccess();
		}
		else if( enabled && trigger == Trigger.OnClickedBirdBookSelectBtn )
		{
			UIWaitRoom.GetInstance().OpenSelectBirdBook( gameObject.GetComponent<cBirdBookInfo>().m_iIndexInList );
		}
		else if( enabled && trigger == Trigger.OnClickedBirdBookBuyBtn )
		{
			UIWaitRoom.GetInstance().OpenConfirmSelectBabySpawn();
		}
		else if( enabled && trigger == Trigger.OnClickedAutoFlyCompleteBtn )
		{
			UIWaitRoom.GetInstance().SendAutoFlyComplete();
		}
	}
}
