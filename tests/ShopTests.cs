using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static TestSupport;

/// <summary>
/// The shop room, the charge room, hatching, birds and pets and the bird book, from the
/// wait room of a new member, tapped as the Player taps them.
/// </summary>
public class ShopTests
{

    public ShopTests()
    {
        BootToLogin();
        RegisterToWaitRoom();
        s_iFirst = GameServer.ServerHost.Requests.Count;
    }

    // A chosen play item is bought at the price the shop shows; its count and the coins follow.
    [Fact]
    public void PlayItemsBoughtRaiseTheirCountsAndTakeTheirPrice()
    {
        Run(SHOP, "click Items2 ShopRoomInvoke OnClickedItemSlot2Btn");
        Assert.Contains("[text: 500]", Dump("Shop_Coin"));
        Run(ITEM_BUY);
        FramesUntil(() => Dump("Items2/Label_Num").Contains("+1"));
        Run("click Items6 ShopRoomInvoke OnClickedItemSlot6Btn", "click Window_WaitRoom_Shop/Btn_Buy");
        FramesUntil(() => Dump("Items6/Label_Num").Contains("+1"));

        Assert.Contains("[text: +1]", Dump("Items2/Label_Num"));
        Assert.Contains("[text: 1,800]", Dump("TopBar_Heve_Coin"));
        Assert.Equal(2, Sent().Count(x => x == "buyitem"));
    }

    // When the coins run short the notice asks to go to the shop, whose confirm opens the coin tab.
    [Fact]
    public void ShortCoinsLeadToTheCoinShop()
    {
        Run(SHOP, "click Items3 ShopRoomInvoke OnClickedItemSlot3Btn");
        for (int i = 0; i < 4; i++)
        {
            int iSent = Sent().Count;
            Run(ITEM_BUY);
            FramesUntil(() => !Waiting() && Sent().Count > iSent);
        }

        Assert.Contains("Not enough coins." + String(132), Dump("Label_NoticeMessage"));
        Assert.Equal("0", (string)Character.GetInstance().m_stCharacterInfo.m_sCoInfo);
        Run(CONFIRM);
        FramesUntil(() => Dump("ChargeMoney").Contains("charge_coin01"));
        Assert.Contains("charge_coin01", Dump("ChargeMoney"));
    }

    // A coin pack and a wing pack are bought with stars only after the notice's confirm.
    [Fact]
    public void CoinsAndWingsAreBoughtWithStarsAfterTheConfirm()
    {
        Run("click Top_Menu/Btn_Menu_Coin ShopRoomInvoke OnClickedChargeCoinBtn");
        FramesUntil(() => Dump("ChargeMoney").Contains("charge_coin01"));
        Run("click ChargeMoney/List/Grid/Money_list(Clone)");
        Assert.Contains("Coin X 1000", Dump("Label_NoticeMessage"));
        Assert.DoesNotContain("buyitem", Sent());
        Run(CONFIRM);
        FramesUntil(() => (string)Character.GetInstance().m_stCharacterInfo.m_sCoInfo == "4000");

        Run("click Tab_Charge3 ShopRoomInvoke OnClickedChargeWingBtn");
        FramesUntil(() => Dump("ChargeMoney").Contains("charge_wing01"));
        Run("frames 1", "click ChargeMoney/List/Grid/Money_list(Clone)", CONFIRM);
        FramesUntil(() => (string)Character.GetInstance().m_stCharacterInfo.m_sStrInfo == "10");

        Assert.Equal("8", (string)Character.GetInstance().m_stCharacterInfo.m_sCaInfo);
        Run(CLOSE, "click ChargeMoney/Btn_Close ShopRoomInvoke OnClickedChargeCloseBtn");
        Assert.Contains("[text: +5]", Dump("LifeBar/Num_Lift"));
    }

    // A coin chest the stars cannot pay for asks to go to the star shop.
    [Fact]
    public void CoinChestWithoutTheStarsLeadsToTheStarShop()
    {
        Run("click Top_Menu/Btn_Menu_Coin ShopRoomInvoke OnClickedChargeCoinBtn");
        FramesUntil(() => Dump("ChargeMoney").Contains("charge_coin02"));
        for (int i = 0; i < 3; i++)
        {
            int iSent = Sent().Count;
            UnityEngine.GameObject.Find("ChargeMoney/List/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
            Run(CONFIRM);
            FramesUntil(() => Sent().Count > iSent && !Dump("Label_NoticeMessage").Contains("Buy now"));
        }

        Assert.Contains("Not enough stars." + String(132), Dump("Label_NoticeMessage"));
        Run(CONFIRM);
        FramesUntil(() => Dump("ChargeMoney").Contains("charge_star01"));
        Assert.Contains("charge_star01", Dump("ChargeMoney"));
    }

    // Only a store that answers paid leads to the charge; its stars are then the player's.
    [Fact]
    public void PaidStarPurchaseIsChargedAndAddsTheStars()
    {
        Run("click Top_Menu/Btn_Menu_Star ShopRoomInvoke OnClickedChargeStarBtn");
        FramesUntil(() => Dump("ChargeMoney").Contains("charge_star01"));
        UnityEngine.AndroidJavaObject.StorePaysForTests = true;
        try
        {
            Run("click ChargeMoney/List/Grid/Money_list(Clone)");
            FramesUntil(() => (string)Character.GetInstance().m_stCharacterInfo.m_sCaInfo == "20");
        }
        finally
        {
            UnityEngine.AndroidJavaObject.StorePaysForTests = false;
        }

        Assert.Contains("charge", Sent());
        Assert.Contains(String(87), Dump("Label_NoticeMessage"));
    }

    // The music and light toggles pick the price tier; the hatch is paid at that tier.
    [Fact]
    public void HatchPriceFollowsTheMusicAndLightToggles()
    {
        Run(SHOP, "click Window_WaitRoom_Shop/Btn_EggSpawn ShopRoomInvoke OnClickedEggSpawnBtn");
        Assert.Contains("0 Star + 1000 Coin", Dump("Panel_Spawn1/Label_Star"));
        Run("click Panel_Spawn1/Music/Checkbox_Music cSpawnEggMusicInvoke");
        Assert.Contains("1 Star + 2000 Coin", Dump("Panel_Spawn1/Label_Star"));
        Assert.DoesNotContain("Class_C", Dump("Panel_Spawn1/ClassGroupOn"));
        Run("click Panel_Spawn1/Light/Checkbox_Light cSpawnEggLightInvoke");
        Assert.Contains("10 Star + 3000 Coin", Dump("Panel_Spawn1/Label_Star"));
        Assert.DoesNotContain("Class_B", Dump("Panel_Spawn1/ClassGroupOn"));
        Run("click Panel_Spawn1/Music/Checkbox_Music");
        Assert.Contains("1 Star + 2000 Coin", Dump("Panel_Spawn1/Label_Star"));

        Run("click Panel_Spawn1/Btn_OK cSpawnInvoke OnClickedSpawnOKBtn");
        FramesUntil(() => UIWaitRoom.GetInstance().m_bHatchEgg);
        Run("click Panel_Spawn2/SpawnStep1 cSpawnInvoke OnClickedSpawnEggBtn", "click Panel_Spawn2/SpawnStep3 cSpawnInvoke OnClickedSpawnHatchBtn");

        Assert.Contains("You got ", Dump("Panel_Spawn3/Label_Message"));
        Assert.Equal("1000", (string)Character.GetInstance().m_stCharacterInfo.m_sCoInfo);
        Assert.Equal("9", (string)Character.GetInstance().m_stCharacterInfo.m_sCaInfo);
    }

    // A bird chosen in the book hatches for its stars, and the book comes back.
    [Fact]
    public void AChosenBirdHatchesFromTheBookForItsStars()
    {
        OpenBirdList();
        Run("click MyCharacter_Sellect/Btn_Book CenterUIInvoke OnClickedBirdBookOpenBtn");
        FramesUntil(() => Dump("Character_Book1").Contains("Robin"));
        Run("click Character_Book1/BookList/List/Grid/BirdBook_list_group1(Clone)/Bird2 CenterUIInvoke OnClickedBirdBookSelectBtn");
        Run("click Character_Book1/BookCharacterInfo/Btn_Buy CenterUIInvoke OnClickedBirdBookBuyBtn");
        Assert.Contains("Hatch Robin for 10 Star?", Dump("Label_NoticeMessage"));
        Run(CONFIRM);
        FramesUntil(() => UIWaitRoom.GetInstance().m_bHatchEgg);
        Run("click Panel_Spawn2/SpawnStep1 cSpawnInvoke OnClickedSpawnEggBtn", "click Panel_Spawn2/SpawnStep3 cSpawnInvoke OnClickedSpawnHatchBtn");
        Assert.Contains("You got Robin!", Dump("Panel_Spawn3/Label_Message"));
        Run("click Panel_Spawn3/Btn_Complete cSpawnInvoke OnClickedSpawnCompleteBtn");

        Assert.Equal("2", Character.GetInstance().m_stCharacterInfo.m_MyPetList.Last().br_code_sid);
        Assert.Equal("0", (string)Character.GetInstance().m_stCharacterInfo.m_sCaInfo);
        Assert.StartsWith("Character_Book1", Dump("Character_Book1"));
    }

    // A second egg right after the first waits for its own reply: it shows the pet the server
    // sent and the coins it left, and Sell sells that pet.
    [Fact]
    public void ASecondHatchShowsAndSellsItsOwnPet()
    {
        Run(SHOP, "click Window_WaitRoom_Shop/Btn_EggSpawn ShopRoomInvoke OnClickedEggSpawnBtn", "click Panel_Spawn1/Btn_OK cSpawnInvoke OnClickedSpawnOKBtn");
        FramesUntil(() => UIWaitRoom.GetInstance().m_bHatchEgg);
        Run("click Panel_Spawn2/SpawnStep1 cSpawnInvoke OnClickedSpawnEggBtn", "click Panel_Spawn2/SpawnStep3 cSpawnInvoke OnClickedSpawnHatchBtn",
            "click Panel_Spawn3/Btn_Complete cSpawnInvoke OnClickedSpawnCompleteBtn", "click Panel_Spawn1/Btn_OK");
        FramesUntil(() => UIWaitRoom.GetInstance().m_bHatchEgg);
        Run("click Panel_Spawn2/SpawnStep1", "click Panel_Spawn2/SpawnStep3");
        List<CBirdListInfoData> listPets = Character.GetInstance().m_stCharacterInfo.m_MyPetList;
        FramesUntil(() => listPets.Count == 2);
        string sFirst = listPets[0].br_sid, sSecond = listPets.Last().br_sid;

        Assert.Equal(String(16) + GlobalGameData.GetInstance().GetPetNameBYSID(sSecond) + String(17), Text("Panel_Spawn3/Label_Message"));
        Assert.Contains("[text: 1,000]", Dump("TopBar_Heve_Coin"));
        Run("click Panel_Spawn3/Btn_Sell cSpawnInvoke OnClickedSpawnSellBtn", CONFIRM);
        FramesUntil(() => listPets.Count == 1);
        Assert.True(PetListed(sFirst) && !PetListed(sSecond));
    }

    // After a chosen bird refused for stars and the notice's Cancel, the normal egg hatches for
    // its coins.
    [Fact]
    public void ANormalEggAfterARefusedChosenHatchHatchesForCoins()
    {
        OpenBirdList();
        Run("click MyCharacter_Sellect/Btn_Book CenterUIInvoke OnClickedBirdBookOpenBtn");
        FramesUntil(() => Dump("Character_Book1").Contains("Swallow"));
        Run("click Character_Book1/BookList/List/Grid/BirdBook_list_group1(Clone)/Bird3 CenterUIInvoke OnClickedBirdBookSelectBtn",
            "click Character_Book1/BookCharacterInfo/Btn_Buy CenterUIInvoke OnClickedBirdBookBuyBtn", CONFIRM);
        FramesUntil(() => Dump("Label_NoticeMessage").Contains("Not enough stars."));
        Run("click Panel_Notice/Btn_NoticeCancel cNoticeInvoke OnClickedCancelBtn", "click Window_WaitRoom_Shop/Btn_EggSpawn ShopRoomInvoke OnClickedEggSpawnBtn",
            "click Panel_Spawn1/Btn_OK cSpawnInvoke OnClickedSpawnOKBtn");
        FramesUntil(() => !Waiting());

        Assert.Single(Character.GetInstance().m_stCharacterInfo.m_MyPetList);
        Assert.Equal("2000", (string)Character.GetInstance().m_stCharacterInfo.m_sCoInfo);
        Assert.Equal("10", (string)Character.GetInstance().m_stCharacterInfo.m_sCaInfo);
    }

    // The bird with the egg-a-day option hatches one egg a day; the second try is refused.
    [Fact]
    public void TheDailyEggHatchesOnceADay()
    {
        OpenBirdList();
        Run("click MyCharacter_Sellect/List/Grid/Bird_1 cBirdSelectInvoke", "click Panel_CharacterInfo/Btn_Spawn CenterUIInvoke OnClickedDaySpawnBtn");
        FramesUntil(() => UIWaitRoom.GetInstance().m_bHatchEgg);
        Run("click Panel_Spawn2/SpawnStep1 cSpawnInvoke OnClickedSpawnEggBtn", "click Panel_Spawn2/SpawnStep3 cSpawnInvoke OnClickedSpawnHatchBtn");
        Assert.Single(Character.GetInstance().m_stCharacterInfo.m_MyPetList);
        Run("click Panel_Spawn3/Btn_Complete cSpawnInvoke OnClickedSpawnCompleteBtn", "click Panel_Spawn1/Btn_Cancel cSpawnInvoke OnClickedSpawnCancelBtn");

        OpenBirdList();
        Run("click MyCharacter_Sellect/List/Grid/Bird_1 cBirdSelectInvoke", "click Panel_CharacterInfo/Btn_Spawn");
        FramesUntil(() => Dump("Label_NoticeMessage").Contains("tomorrow"));

        Assert.Single(Character.GetInstance().m_stCharacterInfo.m_MyPetList);
        Assert.Equal(string.Empty, Dump("Panel_Spawn2"));
    }

    // A daily hatch answered with stars instead of a pet shows the reward and lists no pet.
    [Fact]
    public void ADailyStarRewardShowsTheNoticeAndAddsNoPet()
    {
        OpenBirdList();
        Run("click MyCharacter_Sellect/List/Grid/Bird_1 cBirdSelectInvoke");

        cGameNetwork.GetInstance().OnCompleteHatchEgg("{\"RESULT\":\"SUCCESS\",\"DATA\":{\"RESULT_DATA\":{\"br_sid\":\"0\",\"br_grade\":\"0\",\"br_level\":\"1\","
            + "\"pl_star\":\"11\",\"pl_coin\":\"3000\",\"add_coin\":\"0\",\"add_star\":\"1\",\"br_code_sid\":\"0\"}}}");

        Assert.Equal("You got Sparrow" + String(35) + "1" + String(13) + String(36) + String(37), Text("Label_NoticeMessage"));
        Assert.Empty(Character.GetInstance().m_stCharacterInfo.m_MyPetList);
        Assert.Equal("11", (string)Character.GetInstance().m_stCharacterInfo.m_sCaInfo);
    }

    // A pet goes into a slot from its panel and comes out with Equip-off; a pet in a slot is
    // not sold.
    [Fact]
    public void APetGoesIntoASlotAndComesOutAgain()
    {
        string sPet = HatchAPet();
        OpenPet();
        Run("click Panel_BirdBabyInfo/Btn_Equip CenterUIInvoke OnClickedBabySelectEquipBtn", "click Panel_BirdBabyInfo/Btn_EquipMenu/Btn_Slot1 CenterUIInvoke OnClickedBabyEquipSlot1");
        FramesUntil(() => (string)Character.GetInstance().m_stCharacterInfo.m_sPet1 == sPet);
        Assert.Contains(GlobalGameData.GetInstance().GetPetNameBYSID(sPet), Dump("BirdBaby_Slot1/Slot1_3/BirdBaby_Name1"));

        OpenPet();
        Run("click Panel_BirdBabyInfo/Btn_Sell CenterUIInvoke OnClickedBabySelectSellBtn", CONFIRM);
        Assert.Contains(String(10), Dump("Label_NoticeMessage"));
        Run("click Panel_BirdBabyInfo/Btn_EquipOff CenterUIInvoke OnClickedBirdSelectEquipOffBtn");
        FramesUntil(() => (string)Character.GetInstance().m_stCharacterInfo.m_sPet1 == "0");

        Assert.DoesNotContain("sellbird", Sent());
        Assert.Contains("Slot1_2", Dump("BirdBaby_Slot1"));
    }

    // The second pet slot is locked until bought; slot 1 is open already.
    [Fact]
    public void TheSecondPetSlotIsBoughtWithStars()
    {
        Run(SHOP);
        Assert.Equal("-1", (string)Character.GetInstance().m_stCharacterInfo.m_sPet2);
        Run("click BirdBaby_Slot2/Slot2_1 CenterUIInvoke OnClickedBabySlot2BuyBtn");
        Assert.Contains(String(7), Dump("Label_NoticeMessage"));
        Run(CONFIRM);
        FramesUntil(() => (string)Character.GetInstance().m_stCharacterInfo.m_sPet2 == "0");

        Assert.Equal("0", (string)Character.GetInstance().m_stCharacterInfo.m_sCaInfo);
        Assert.Contains("Slot2_2", Dump("BirdBaby_Slot2"));
    }

    // A level-up raises the price the panel shows, and the sale after the confirm pays it.
    [Fact]
    public void ALevelledPetSellsForThePriceItsPanelShows()
    {
        string sPet = HatchAPet();
        OpenPet();
        Run("click Panel_BirdBabyInfo/Btn_LevelUp CenterUIInvoke OnClickedBabySelectEnchanteOkBtn");
        FramesUntil(() => Dump("Panel_BirdBabyInfo/BabyBirdLevel").Contains("Lv. 2"));
        int iCoin = Convert.ToInt32((string)Character.GetInstance().m_stCharacterInfo.m_sCoInfo);
        string sPrice = Text("Panel_BirdBabyInfo/Label_Money").Replace(String(38), string.Empty).Replace(String(14), string.Empty);

        Run("click Panel_BirdBabyInfo/Btn_Sell CenterUIInvoke OnClickedBabySelectSellBtn", CONFIRM);
        FramesUntil(() => !PetListed(sPet));

        Assert.Equal(iCoin + Convert.ToInt32(sPrice), Convert.ToInt32((string)Character.GetInstance().m_stCharacterInfo.m_sCoInfo));
        Assert.Contains("sellbird", Sent());
    }

    // A pet grows into a bird at level 10 only; the new bird is listed and equipped.
    [Fact]
    public void APetGrowsIntoABirdAtLevelTen()
    {
        string sPet = HatchAPet();
        OpenPet();
        Run("click Panel_BirdBabyInfo/Btn_Change CenterUIInvoke OnClickedBabySelectChangeBtn", "click Panel_CharacterChange/Btn_Confirm CenterUIInvoke OnClickedBirdSelectChangeConfirmBtn");
        Assert.Contains(String(11), Dump("Label_NoticeMessage"));
        Assert.DoesNotContain("growupbird", Sent());

        BuyStarsPaid();
        for (int i = 0; i < 2; i++)
        {
            cGameNetwork.GetInstance().BuyCoinItem("1201");
            FramesUntil(() => Dump("Label_NoticeMessage").Contains(String(89)));
            Run(CLOSE);
        }
        for (int i = 2; i <= 10; i++)
        {
            Run("click Panel_BirdBabyInfo/Btn_LevelUp CenterUIInvoke OnClickedBabySelectEnchanteOkBtn");
            FramesUntil(() => !Waiting());
        }
        Assert.Contains("Lv. 10", Dump("Panel_BirdBabyInfo/BabyBirdLevel"));
        Run("click Panel_BirdBabyInfo/Btn_Change", "click Panel_CharacterChange/Btn_Confirm");
        FramesUntil(() => !PetListed(sPet));
        Run("click Panel_CharacterInfo/Btn_Equip CenterUIInvoke OnClickedBirdSelectEquipBtn");
        FramesUntil(() => Character.GetInstance().BirdIndex.ToString() == sPet);

        Assert.Contains(Character.GetInstance().m_stCharacterInfo.m_MyBirdList, x => x.br_sid == sPet);
    }

    // The relay bird is picked in the bird list, and the bird nest grows by one for stars.
    [Fact]
    public void TheRelayBirdIsPickedAndTheNestGrows()
    {
        OpenBirdList();
        Run("click MyCharacter_Sellect/Btn_Select1 CenterUIInvoke OnClickedBirdSelectRelayBtn");
        Assert.Contains("RelayTitle", Dump("MyCharacter_Sellect"));
        Run("click MyCharacter_Sellect/List/Grid/Bird_1 cBirdSelectInvoke");
        FramesUntil(() => Dump("MyCharacter_Sellect/List/Grid/Bird_1").Contains("Icon_Relay"));
        Assert.Contains(String(43), Dump("Label_NoticeMessage"));
        Assert.Equal(Character.GetInstance().m_stCharacterInfo.m_sBirdID, (string)Character.GetInstance().m_stCharacterInfo.m_sRelayBird);

        Assert.Contains("[text: 4]", Dump("MyCharacter_Sellect/Label_Nest_Counter"));
        Run("click MyCharacter_Sellect/Btn_NestAdd CenterUIInvoke OnClickedBirdNestAddBtn", CONFIRM);
        FramesUntil(() => Dump("MyCharacter_Sellect/Label_Nest_Counter").Contains("[text: 5]"));
        Assert.Equal("5", (string)Character.GetInstance().m_stCharacterInfo.m_sCaInfo);
    }

    // The book opened from the bird list goes back to it; opened from the shop (price list) it
    // goes back to the shop. A bird priced 0 is not for sale.
    [Fact]
    public void TheBirdBookReturnsToWhereItWasOpened()
    {
        OpenBirdList();
        Run("click MyCharacter_Sellect/Btn_Book CenterUIInvoke OnClickedBirdBookOpenBtn");
        FramesUntil(() => Dump("Character_Book1").Contains("Eagle"));
        Assert.Contains(String(143), Dump("Character_Book1/BookList/List/Grid/BirdBook_list_group1(Clone)/Bird1"));
        Assert.DoesNotContain("Btn_Buy", Dump("Character_Book1/BookCharacterInfo"));
        Run("click Character_Book1/Btn_Close CenterUIInvoke OnClickedBirdBookCloseBtn");
        Assert.StartsWith("MyCharacter_Sellect", Dump("MyCharacter_Sellect"));

        Run("click MyCharacter_Sellect/Btn_Close CenterUIInvoke OnClickedBirdSelectCloseBtn", "click Window_WaitRoom_Shop/Btn_BirdBook CenterUIInvoke OnClickedBirdBookOptionDirectBtn");
        FramesUntil(() => Dump("Character_Book1").Contains("Eagle"));
        Run("click Character_Book1/Btn_Close");

        Assert.Equal(2, Sent().Count(x => x == "birdprice"));
        Assert.StartsWith("Window_WaitRoom_Shop", Dump("Window_WaitRoom_Shop"));
    }

    // The pet list's tabs: Safe shows the unique pets, Buy the others; the free nest places count
    // the others only.
    [Fact]
    public void PetListTabsFilterUniquePets()
    {
        List<CBirdListInfoData> listPets = Character.GetInstance().m_stCharacterInfo.m_MyPetList;
        listPets.Add(Pet("901", "2", "Y"));
        listPets.Add(Pet("902", "3", "N"));
        listPets.Add(Pet("903", "4", "N"));
        Run(SHOP, "click BirdBaby_Slot1/Slot1_2 CenterUIInvoke OnclickedBabyStep2Change1Btn");
        Assert.Equal(3, Listed("Label_BirdBaby_Name"));
        Run("click Tab_BirdBaby2 CenterUIInvoke OnClickedBabySelectSafeBtn", "frames 1");
        Assert.Equal(1, Listed("Label_BirdBaby_Name"));
        Assert.Contains("Robin", Dump("BirdBaby_Sellect/List"));
        Run("click Tab_BirdBaby3 CenterUIInvoke OnClickedBabySelectBuyBtn", "frames 1");

        Assert.Equal(2, Listed("Label_BirdBaby_Name"));
        Assert.DoesNotContain("Robin", Dump("BirdBaby_Sellect/List"));
        Assert.Contains("[text: 3]", Dump("BirdBaby_Sellect/Label_Nest_Counter"));
    }

    static CBirdListInfoData Pet(string sSID, string sCode, string sUnique)
    {
        CBirdListInfoData hPet = new CBirdListInfoData();
        hPet.br_sid = sSID;
        hPet.br_code_sid = sCode;
        hPet.br_unique_yn = sUnique;
        hPet.br_pet_yn = "Y";
        hPet.br_grade = "1";
        hPet.br_level = "1";
        return hPet;
    }

    // A normal hatch from the shop room, back in the shop room; the new pet's id.
    static string HatchAPet()
    {
        Run(SHOP, "click Window_WaitRoom_Shop/Btn_EggSpawn ShopRoomInvoke OnClickedEggSpawnBtn", "click Panel_Spawn1/Btn_OK cSpawnInvoke OnClickedSpawnOKBtn");
        FramesUntil(() => UIWaitRoom.GetInstance().m_bHatchEgg);
        Run("click Panel_Spawn2/SpawnStep1 cSpawnInvoke OnClickedSpawnEggBtn", "click Panel_Spawn2/SpawnStep3 cSpawnInvoke OnClickedSpawnHatchBtn",
            "click Panel_Spawn3/Btn_Complete cSpawnInvoke OnClickedSpawnCompleteBtn", "click Panel_Spawn1/Btn_Cancel cSpawnInvoke OnClickedSpawnCancelBtn", "frames 1");
        return Character.GetInstance().m_stCharacterInfo.m_MyPetList.Last().br_sid;
    }

    static void OpenPet()
    {
        Run("click Window_WaitRoom_Shop/BirdBaby_List/List/Grid/BirdBaby_list_group(Clone)/Baby1/BirdBaby cShopRoomEnchantInvoke");
    }

    static void OpenBirdList()
    {
        Run(SHOP, "click WaitRoom_MyCharacter_Shop/MyCharacter_Slot CenterUIInvoke OnClickedCenterChangeMySlotBtn");
    }

    // Fifty stars from a store that answers paid.
    static void BuyStarsPaid()
    {
        UnityEngine.AndroidJavaObject.StorePaysForTests = true;
        try
        {
            cGameNetwork.GetInstance().OnPurchase("star_50");
            FramesUntil(() => Sent().Contains("charge") && !Waiting());
        }
        finally
        {
            UnityEngine.AndroidJavaObject.StorePaysForTests = false;
        }
    }

    static int Listed(string strName)
    {
        return Dump("BirdBaby_Sellect/List").Split('\n').Count(x => x.Trim().StartsWith(strName));
    }

    static bool Waiting()
    {
        return UIWaitRoom.GetInstance().m_UINetworkWaiting.activeSelf;
    }

    static string String(int iIndex)
    {
        return cStringTable.GetInstance().GetUIStringByIndex(iIndex);
    }

    static string Text(string strPath)
    {
        return UnityEngine.GameObject.Find(strPath).GetComponent<UILabel>().text;
    }

    static string Dump(string strPath)
    {
        string strText = Player.Host.Command("dump " + strPath);
        return strText.StartsWith("no object") ? string.Empty : strText;
    }

    static void Run(params string[] arrLines)
    {
        foreach (string strLine in arrLines)
        {
            Player.Host.Command(strLine);
        }
    }

    // The requests sent since the wait room came up.
    static int s_iFirst;

    static List<string> Sent()
    {
        return RequestsSince(s_iFirst);
    }
}
