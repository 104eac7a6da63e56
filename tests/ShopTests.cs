/*
 * Checks spending coins in the booster shop and buying coin packs through the purchaser. OpenShop
 * sets the coin count right after Play.Start and then opens the shop, whose labels are compared
 * with DataManager's counts. Whether a purchase succeeds depends on the paysForTests switch, which
 * Play.Start turns off.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    static BoosterPopup OpenShop(int coins)
    {
        Play.Start();
        // Coins are set right after Start, before the 2.2 s of waiting in which the home screen
        // and then the shop open.
        DataManager.Instance.Coins = coins;
        Play.Wait(1.1f);
        Play.Do("LevelManager LoadShop");
        Play.Wait(1.1f);
        return Play.Get<BoosterPopup>("BoosterPopup");
    }

    [Fact]
    public void ABoosterTradesCoinsForBulletsAndBombs()
    {
        BoosterPopup shop = OpenShop(1000);
        // Booster1Grab takes 940 of the 1000 coins, leaving 60, and grants 50 bullets and 10
        // bombs; the three labels show the new counts and the no-money warning stays hidden.
        Play.Do("BoosterPopup Booster1Grab");
        Play.Wait(0.1f);
        Assert.Equal(60, DataManager.Instance.Coins);
        Assert.Equal(50, DataManager.Instance.Bullets);
        Assert.Equal(10, DataManager.Instance.Bombs);
        Assert.Equal("60", shop.CoinBoosterTex.text);
        Assert.Equal("10", shop.BombSalelTex.text);
        Assert.Equal("50", shop.BulletSpecialTex.text);
        Assert.False(shop.NoMoney.activeSelf);
    }

    [Fact]
    public void ABoosterWithTooFewCoinsShowsNoMoneyAndTakesNothing()
    {
        // 64999 coins are too few for the fifth booster: the warning and refused sound appear and
        // coins and bombs are unchanged; Back hides the warning.
        BoosterPopup shop = OpenShop(64999);
        Play.Do("BoosterPopup Booster5Grab");
        Assert.True(shop.NoMoney.activeSelf);
        Assert.Contains("[sound] DisactiveButtonSound", Play.Output);
        Assert.Equal(64999, DataManager.Instance.Coins);
        Assert.Equal(0, DataManager.Instance.Bombs);
        Play.Do("BoosterPopup Back");
        Assert.False(shop.NoMoney.activeSelf);
    }

    [Fact]
    public void TheUnpaidStoreFailsThePurchaseAndAddsNoCoins()
    {
        Play.Start();
        Play.Wait(0.1f);
        // With paysForTests off, the purchase fails with its product id in the log, adds no coins
        // and leaves the thank-you animator without a state.
        Play.Do("Purchaser BuyCoins_Event2");
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'iapevent3500coins'", Play.Output);
        Assert.Equal(0, DataManager.Instance.Coins);
        Assert.Null(Play.Get<Animator>("PurchaseCallbackAnimation").state);
    }

    [Theory]
    [InlineData("Buy1000Coins", 1000, GameIAPstate.IAP1)]
    [InlineData("BuyCoins_Event6", 160000, GameIAPstate.IAPEVEN6)]
    [InlineData("BuyCoins_Sale1_1_99", 6500, GameIAPstate.IAPSALE1)]
    public void APaidCoinPackAddsItsCoinsAndThanks(string buy, int coins, GameIAPstate state)
    {
        Play.Start();
        Play.Wait(0.1f);
        // Payment is switched on after Start, which turns it off; each pack credits its coins to
        // the empty balance and sets its purchase state, and a restore afterwards logs no failure.
        UnityPurchasing.paysForTests = true;
        Play.Do("Purchaser " + buy);
        Assert.Equal(coins, DataManager.Instance.Coins);
        Assert.Equal(state, PurchaseCallbackAnimation.THIS.stateIAP);
        Assert.Equal("Running", Play.Get<Animator>("PurchaseCallbackAnimation").state);
        Play.Do("Purchaser RestorePurchases");
        Assert.DoesNotContain("RestorePurchases FAIL", Play.Output);
    }
}
