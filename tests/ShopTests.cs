/*
 * Tests drive the shop, buy, charge and gift windows through the GameTest helpers: Run takes click
 * or send commands and returns their output, and Shown, Text and Backdrop read the screen back.
 * OpenShop is the shared entry point, and PlayerPerfsData holds the gold, diamonds and item counts
 * that each purchase is checked against. The charge and gift tests show that clicks credit
 * diamonds only after PaymentSDK is set to paid.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
    // The gameplay opens the shop on the game panel.
    WindowShop OpenShop(bool unlocked = true)
    {
        // Guide step 4 is what enables the item buttons; the first test opens without it and finds
        // them all disabled.
        if (unlocked) PlayerPerfsData.setNewHandType(4);
        // ToGame is skipped when the game window is already up, so the shop can be reopened
        // without re-entering the game.
        if (!Shown("windowGame(Clone)")) ToGame();
        var shop = Part<WindowShop>("shop", "windowGame(Clone)");
        shop.open();
        // Waits one step so the slide-in finishes before positions or buttons are read.
        Run("wait 1");
        return shop;
    }

    static ButtonShopItem[] Items()
    {
        // Children are read in hierarchy order, which is the order the first test checks the item
        // names in.
        var container = GameObject.Find("itemContainer").transform;
        return Enumerable.Range(0, container.childCount).Select(i => (ButtonShopItem)container.GetChild(i).GetComponent("ButtonShopItem")).ToArray();
    }

    [Fact]
    public void ShopSlidesInWithNineItemsLockedUntilGuideFour()
    {
        var shop = OpenShop(false);
        // The shop settles 50 units above the camera, compared to three decimal places.
        Assert.Equal(Camera.main.transform.position.y + 50, shop.transform.position.y, 3);
        Assert.Equal(100, Backdrop());
        Assert.Equal(new[] { "6", "8", "7", "3", "4", "1", "2", "5", "0" }, Items().Select(b => b.name));
        Assert.All(Items(), b => Assert.False(b.btnEnable));

        PlayerPerfsData.setNewHandType(4);
        shop.open();
        Assert.All(Items(), b => Assert.True(b.btnEnable));
        // Opening the buy window raises the backdrop from 100 to 200 and disables every item
        // button behind it.
        Run("click 3");
        Assert.True(Shown("buyUI"));
        Assert.Equal(3, WindowBuy.showIndex);
        Assert.Equal(200, Backdrop());
        Assert.All(Items(), b => Assert.False(b.btnEnable));

        GameConfig.gameStatu = 2;
        Run("click btnClose", "click btnMainGame");
        Assert.False(Shown("shop"));
        Assert.True(Shown("uiLable"));
    }

    [Fact]
    public void BuyWithGoldWhenEnoughElseTheChargeWindow()
    {
        OpenShop();
        Run("click 0");
        // Item 0 costs 500 gold; with no gold, buyGold opens ico1 and adds nothing.
        Assert.Equal("500", Text("txtGold", "buyUI"));
        Run("click buyGold");
        Assert.True(Shown("ico1"));
        Assert.Equal(0, PlayerPerfsData.getItemNum(0));

        Run("click btnOK");
        // 600 gold minus the 500 price leaves 100, and that count shows in the bar, the item and
        // the buy window.
        PlayerPerfsData.addGold(600);
        Run("click buyGold");
        Assert.Equal(100, PlayerPerfsData.getGold());
        Assert.Equal(1, PlayerPerfsData.getItemNum(0));
        Assert.Equal("100", Text("txtGold", "downContainer"));
        Assert.Equal("1", Text("txtNum", "0"));
        Assert.Equal("1", Text("skillNum", "buyUI"));
    }

    [Fact]
    public void BuyWithDiamondsAtATenthOfTheGoldPrice()
    {
        OpenShop();
        PlayerPerfsData.addDiamon(60);
        Run("click 0", "click buyDiamon");
        // The diamond price is 50: 60 minus 50 leaves 10, too few for a second buy, which opens
        // ico1 instead.
        Assert.Equal(10, PlayerPerfsData.getDiamon());
        Assert.Equal(1, PlayerPerfsData.getItemNum(0));
        Run("click buyDiamon");
        Assert.Equal(10, PlayerPerfsData.getDiamon());
        Assert.True(Shown("ico1"));
    }

    [Fact]
    public void UseMakesTheItemCurrentAndCloses()
    {
        OpenShop();
        PlayerPerfsData.setItemNum(2, 4);
        Run("click 2");
        // The use button appears only when the item is already the current one.
        Assert.False(Shown("uiUse"));
        Run("click buyUse");
        Assert.Equal(2, PlayerPerfsData.getCurrentItemIndex());
        Assert.Equal("4", Text("txtNum", "btnSkill"));
        Assert.False(Shown("buyUI"));
        Assert.Equal(100, Backdrop());
        Assert.All(Items(), b => Assert.True(b.btnEnable));
        Run("click 2");
        Assert.True(Shown("uiUse"));
    }

    [Fact]
    public void ChargePacksGoToTheStoreAndOnlyPaidOnesCredit()
    {
        WindowCJ.instance.openCJWin();
        Assert.Equal("600", Text("txtDiamon", "ico3"));
        Assert.Equal("50", Text("txtPrice", "ico3"));
        // Unpaid, the click only reports "charge 3"; diamonds stay at 0 and the window stays open.
        Assert.Contains("charge 3", Run("click ico3"));
        Assert.Equal(0, PlayerPerfsData.getDiamon());
        Assert.True(Shown("ico3"));

        PaymentSDK.getInstance.setPaid(true);
        Run("click ico3");
        Assert.Equal(600, PlayerPerfsData.getDiamon());
    }

    [Fact]
    public void ClosingRestoresTheBackdropOfWhereItOpened()
    {
        WindowCJ.instance.openCJWin();
        Run("click btnOK");
        // Closing returns the backdrop to where the window opened: 0 outside the shop, 100 over
        // the shop, 200 over the buy window.
        Assert.Equal(0, Backdrop());

        OpenShop();
        WindowCJ.instance.openCJWin();
        Run("click btnOK");
        Assert.Equal(100, Backdrop());
        Run("click 6");
        GiftUI.instance.openGiftWin();
        Run("click btnOK");
        Assert.Equal(200, Backdrop());
        Assert.False(Shown("btnGetFreeKey1"));
    }

    [Fact]
    public void GiftsGoToTheStoreAndOnlyGrantedOnesCredit()
    {
        Run("send windowMain(Clone) onShowGift");
        string output = Run("click btnGetFreeKey1", "click btnExchangeGift2");
        // Unpaid, each gift click only reports its request; once paid they credit 50, then 200
        // more, for 250.
        Assert.Contains("free key 7", output);
        Assert.Contains("exchange gift 8", output);
        Assert.Equal(0, PlayerPerfsData.getDiamon());

        PaymentSDK.getInstance.setPaid(true);
        Run("click btnGetFreeKey1");
        Assert.Equal(50, PlayerPerfsData.getDiamon());
        Run("click btnExchangeGift2");
        Assert.Equal(250, PlayerPerfsData.getDiamon());
        Run("click btnOK");
        Assert.False(Shown("btnGetFreeKey1"));
        Assert.Equal(0, Backdrop());
    }
}
