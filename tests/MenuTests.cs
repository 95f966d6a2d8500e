/*
 * Checks the main menu's per-level stars, total and level locks, read from saved PlayerPrefs, and
 * store items that buy through the Android billing singleton. Scenes are built and unloaded within
 * a test, and prefs and input set before an unload still apply after it.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    static int[] OpenLevels(MenuLogic menu)
    {
        // A level counts as open when its lock sprite and its star-unlock label are both hidden.
        // Level l sits at index l - 1.
        return Enumerable.Range(1, 25).Where(l => !menu.lockSprites[l - 1].enabled && !menu.starsUnlockLabels[l - 1].enabled).ToArray();
    }

    /// <summary>The star count whose sprite alone is shown.</summary>
    static int Shown(UISprite[] sprites)
    {
        // Fails unless exactly one sprite is enabled; that sprite's index is the star count.
        Assert.Single(sprites, s => s.enabled);
        return Array.FindIndex(sprites, s => s.enabled);
    }

    [Fact]
    public void MenuShowsStarsTotalsAndUnlockedLevels()
    {
        PlayerPrefs.SetInt("Level1Stars", 3);
        PlayerPrefs.SetInt("Level2Stars", 1);
        MenuLogic menu = Scenes.MainMenu();
        Frames(1);
        // Saved 3 and 1 stars show on levels 1 and 2, and unsaved level 25 shows 0. Levels 1 to 3
        // are open, and level 4's label reads 6.
        Assert.Equal(new[] { 3, 1, 0 }, new[] { Shown(menu.starsSprites1), Shown(menu.starsSprites2), Shown(menu.starsSprites25) });
        Assert.Equal("4 / 12", menu.allStarsLabel.text);
        Assert.Equal(new[] { 1, 2, 3 }, OpenLevels(menu));
        Assert.Equal("6", menu.starsUnlockLabels[3].text);
        Assert.True(GPaymnetManagerExample.isInited);
        Input.SetKey(KeyCode.Escape, true);
        Frames(1);
        Assert.True(Application.quitRequested);

        Engine.Unload();
        // With unlock_levels set, all 25 levels open and the total's divisor becomes 100.
        PlayerPrefs.SetInt("unlock_levels", 1);
        menu = Scenes.MainMenu();
        Frames(1);
        Assert.Equal("4 / 100", menu.allStarsLabel.text);
        Assert.Equal(25, OpenLevels(menu).Length);
    }

    [Fact]
    public void StoreItemBuysThroughBillingAndShowsItsProduct()
    {
        BuyItem item = Scenes.Make<BuyItem>("CoinsItem");
        item.inventoryId = "coins";
        item.titleLabel = Scenes.Make<UILabel>("Title");
        item.priceLabel = Scenes.Make<UILabel>("Price");
        BuyItem unnamed = Scenes.Make<BuyItem>("UnnamedItem");
        Scenes.Make<StoreLogic>("Store");
        Frames(1);
        // Before any menu scene exists, a click shows one Error message. The list is cleared
        // first, so only that click counts.
        AndroidMessage.shown.Clear();
        item.gameObject.SendMessage("OnClick");
        Assert.Equal("Error", Assert.Single(AndroidMessage.shown).title);

        Scenes.MainMenu();
        Frames(1);
        AndroidInAppPurchaseManager billing = Singletone<AndroidInAppPurchaseManager>.instance;
        // With billing present, only the item with an inventory id sends a request, and the
        // unnamed item adds no message.
        item.gameObject.SendMessage("OnClick");
        unnamed.gameObject.SendMessage("OnClick");
        Frames(1);
        Assert.Equal(new[] { "coins" }, billing.purchaseRequests);
        Assert.Single(AndroidMessage.shown);
        Assert.Equal("", item.priceLabel.text);

        billing.inventory.AddProduct(new BillingProduct { id = "coins", title = "Bag of coins", price = "$0.99" });
        Frames(1);
        Assert.Equal("Bag of coins $0.99", item.titleLabel.text + " " + item.priceLabel.text);
        billing.inventory.AddPurchase("coins");
        Frames(1);
        Assert.Equal("Purchased", item.priceLabel.text);

        Input.SetKey(KeyCode.Escape, true);
        Engine.Unload();
        Scenes.Make<StoreLogic>("Store");
        Frames(1);
        Assert.True(Application.quitRequested);
    }
}
