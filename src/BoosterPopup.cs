/*
 * Shop panel that trades coins for bullet and bomb bundles. Update rewrites twelve labels from
 * DataManager's counts every frame, so they reflect each purchase without extra calls. Each
 * BoosterNGrab compares the coin balance with that tier's cost. On success it grants the bundle
 * and deducts the cost. Otherwise it shows the NoMoney panel, which Back closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoosterPopup : MonoBehaviour {

    public Text BulletIAPTex;
    public Text BombIAPTex;
    public Text BulletBoosterTex;
    public Text BombBoosterTex;
    public Text CoinIAPTex;
    public Text CoinBoosterTex;

    public Text BulletSpecialTex;
    public Text BombSpecialTex;
    public Text BulletSaleTex;
    public Text BombSalelTex;
    public Text CoinSpecialTex;
    public Text CoinSaleTex;

    public GameObject NoMoney;
    /// <summary>
    /// Tier prices for Booster1Grab through Booster5Grab can be edited in the Inspector; they are
    /// deducted after an int cast, which drops any fraction.
    /// </summary>
    public float CostBooster1 = 940;
    public float CostBooster2 = 2305;
    public float CostBooster3 = 6700;
    public float CostBooster4 = 29000;
    public float CostBooster5 = 65000;
   

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update ()
    {

        // Labels are refreshed every frame rather than on change, and each of the three counts
        // feeds four labels.
        BulletIAPTex.text = string.Empty + DataManager.Instance.Bullets;
        BulletBoosterTex.text = string.Empty + DataManager.Instance.Bullets;
        BombIAPTex.text = string.Empty + DataManager.Instance.Bombs;
        BombBoosterTex.text = string.Empty + DataManager.Instance.Bombs;
        CoinIAPTex.text = string.Empty + DataManager.Instance.Coins;
        CoinBoosterTex.text = string.Empty + DataManager.Instance.Coins;

        BulletSpecialTex.text = string.Empty + DataManager.Instance.Bullets;
        BulletSaleTex.text = string.Empty + DataManager.Instance.Bullets;
        BombSpecialTex.text = string.Empty + DataManager.Instance.Bombs;
        BombSalelTex.text = string.Empty + DataManager.Instance.Bombs;
        CoinSpecialTex.text = string.Empty + DataManager.Instance.Coins;
        CoinSaleTex.text = string.Empty + DataManager.Instance.Coins;

    }

    /// <summary>
    /// Closes the not-enough-coins panel that a failed BoosterNGrab opens.
    /// </summary>
    public void Back()
    {
        NoMoney.SetActive(false);
    }


    public void Booster1Grab()
    {

        // An equal balance is enough: with 940 coins at the default cost the player gets 50
        // bullets and 10 bombs and ends at 0 coins.
        if (DataManager.Instance.Coins >= CostBooster1)
        {
            SoundController.Sound.ClickBtn();
            DataManager.Instance.AddBullets(50);
            DataManager.Instance.AddBombs(10);
            DataManager.Instance.RemoveCoins((int)CostBooster1);
          

        }
        else
        {
            // Insufficient coins: the two Constant calls run before NoMoney is shown, and nothing
            // is granted or deducted.
            Constant.instance.openInsertOP(0);
            Constant.instance.openInsertVO(1);
            NoMoney.SetActive(true);
             SoundController.Sound.DisactiveButtonSound();
        }
    }


    public void Booster2Grab()
    {

        // Default tier 2 costs 2305 coins for 120 bullets and 25 bombs, using the same
        // grant-then-deduct order as tier 1.
        if (DataManager.Instance.Coins >= CostBooster2)
        {
       
            SoundController.Sound.ClickBtn();
            DataManager.Instance.AddBullets(120);
            DataManager.Instance.AddBombs(25);
            DataManager.Instance.RemoveCoins((int)CostBooster2);
           

        }
        else
        {
            // Here and in tiers 3 to 5 the two Constant calls run in the reverse order of tier 1.
            Constant.instance.openInsertVO(1);
            Constant.instance.openInsertOP(0);
            NoMoney.SetActive(true);
            SoundController.Sound.DisactiveButtonSound();
        }
    }

    public void Booster3Grab()
    {

        // Default tier 3 costs 6700 coins for 330 bullets and 77 bombs.
        if (DataManager.Instance.Coins >= CostBooster3)
        {
            SoundController.Sound.ClickBtn();
            DataManager.Instance.AddBullets(330);
            DataManager.Instance.AddBombs(77);
            DataManager.Instance.RemoveCoins((int)CostBooster3);
           
        }
        else
        {
            Constant.instance.openInsertVO(1);
            Constant.instance.openInsertOP(0);
            NoMoney.SetActive(true);
            SoundController.Sound.DisactiveButtonSound();
        }
    }
    public void Booster4Grab()
    {

        // Default tier 4 costs 29000 coins for 1500 bullets and 330 bombs.
        if (DataManager.Instance.Coins >= CostBooster4)
        {
       
            SoundController.Sound.ClickBtn();
            DataManager.Instance.AddBullets(1500);
            DataManager.Instance.AddBombs(330);
            DataManager.Instance.RemoveCoins((int)CostBooster4);
           
        }
        else
        {
            Constant.instance.openInsertVO(1);
            Constant.instance.openInsertOP(0);
            NoMoney.SetActive(true);
            SoundController.Sound.DisactiveButtonSound();
        }
    }
    public void Booster5Grab()
    {

        // Default tier 5 costs 65000 coins for 3000 bullets and 777 bombs, so a balance of 64999
        // takes the else branch.
        if (DataManager.Instance.Coins >= CostBooster5)
        {
            SoundController.Sound.ClickBtn();
            DataManager.Instance.AddBullets(3000);
            DataManager.Instance.AddBombs(777);
            DataManager.Instance.RemoveCoins((int)CostBooster5);
          
        }
        else
        {
            Constant.instance.openInsertVO(1);
            Constant.instance.openInsertOP(0);
            NoMoney.SetActive(true);
            SoundController.Sound.DisactiveButtonSound();
        }
    }
 
}
