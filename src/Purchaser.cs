using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Unity IAP listener. It registers every coin product as a consumable, starts purchases, and
/// credits coins when the store reports one.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener
{
    // IAP Application product names
    public static string PRODUCT_1000_COINS = "iap1000coins";
    /// <summary>
    /// These ids are matched ordinally in ProcessPurchase, so case and spelling must equal the ids
    /// configured in the store.
    /// </summary>
    public static string PRODUCT_2500_COINS = "iap2500coins";
    public static string PRODUCT_6500_COINS = "iap6500coins";
    public static string PRODUCT_30000_COINS = "iap30000coins";
    public static string PRODUCT_100000_COINS = "iap100000coins";

    public static string PRODUCT_1400_COINS_Event = "iapevent1400coins"; 
    public static string PRODUCT_3500_COINS_Event = "iapevent3500coins"; 
    public static string PRODUCT_9800_COINS_Event = "iapevent9800coins"; 
    public static string PRODUCT_20000_COINS_Event = "iapevent20000coins"; 
    public static string PRODUCT_48000_COINS_Event = "iapevent48000coins"; 
    public static string PRODUCT_160000_COINS_Event = "iapevent16000coins";

    public static string PRODUCT_1_COINS_Sale = "iapsale1";
    public static string PRODUCT_2_COINS_Sale = "iapsale2";
    public static string PRODUCT_3_COINS_Sale = "iapsale3";

    // refer to the Store Controller method called Purchase instance controller
    public static Purchaser Instance;

    // instance Store Extension Provider +++ To get reaction from the store by rebroadcast extensions.
    private static IStoreController m_StoreController;
    /// <summary>
    /// Static, so the controller outlives this instance and later Purchasers reuse it instead of
    /// initializing again.
    /// </summary>
    private static IExtensionProvider m_StoreExtensionProvider;

    void Start()
    {
        // If the Store Controller is empty initiate the purchasing

         if (m_StoreController == null)
         {

             // Initialization is asynchronous. The result arrives through OnInitialized or
             // OnInitializeFailed, and until then every buy call only logs.
             InitializePurchasing();
         }
        // If we do not initiate the control instance we will equal the object to this.
        if (Instance == null)
        {
            // The first Purchaser to start becomes Instance; later ones leave it unchanged.
            Instance = this;
        }
    }

    // Function to initiate the purchase process
    public void InitializePurchasing()
    {
        // There if Purchasing has already been set ignore.
        if (IsInitialized())
        {
            return;
        }
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // Only ids in this list exist in the store controller; WithID returns null for any other
        // id, so it cannot be bought.
        foreach (string id in new[] { PRODUCT_1000_COINS, PRODUCT_2500_COINS, PRODUCT_6500_COINS, PRODUCT_30000_COINS, PRODUCT_100000_COINS,
            PRODUCT_1400_COINS_Event, PRODUCT_3500_COINS_Event, PRODUCT_9800_COINS_Event, PRODUCT_20000_COINS_Event, PRODUCT_48000_COINS_Event,
            PRODUCT_160000_COINS_Event, PRODUCT_1_COINS_Sale, PRODUCT_2_COINS_Sale, PRODUCT_3_COINS_Sale })
        {
            builder.AddProduct(id, ProductType.Consumable);
        }
        // The store calls back into this object, so it must stay alive until initialization
        // reports.
        UnityPurchasing.Initialize(this, builder);
    }

    // To see if it has been set up
    private bool IsInitialized()
    {
        
        // Both are set together in OnInitialized. After a failed initialization they stay null and
        // every purchase is refused.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    // These are the functions are made for each game item. Will be linked later with the button.

    public void Buy1000Coins()
    {
        // The click sound plays even if the purchase is then refused.
        SoundController.Sound.ClickBtn();
        // Buy the Product, using it's receipt number.

        BuyProductID(PRODUCT_1000_COINS);
    }
    public void Buy2500Coins()
    {
        SoundController.Sound.ClickBtn();
        BuyProductID(PRODUCT_2500_COINS);
    }
    public void Buy6500Coins()
    {
        SoundController.Sound.ClickBtn();
        BuyProductID(PRODUCT_6500_COINS);
    }
    public void Buy30000Coins()
    {
        SoundController.Sound.ClickBtn();
        BuyProductID(PRODUCT_30000_COINS);
    }
    public void Buy100000Coins()
    {
        SoundController.Sound.ClickBtn();
        BuyProductID(PRODUCT_100000_COINS);
    }

    public void BuyCoins_Event1()
    {
        SoundController.Sound.ClickBtn();
        BuyProductID(PRODUCT_1400_COINS_Event);
    }
    public void BuyCoins_Event2()
    {
        SoundController.Sound.ClickBtn();
        BuyProductID(PRODUCT_3500_COINS_Event);
    }
    public void BuyCoins_Event3()
    {
        SoundController.Sound.ClickBtn();
        BuyProductID(PRODUCT_9800_COINS_Event);
    }
    public void BuyCoins_Event4()
    {
        SoundController.Sound.ClickBtn();
        BuyProductID(PRODUCT_20000_COINS_Event);
    }
    public void BuyCoins_Event5()
    {
        SoundController.Sound.ClickBtn();
        BuyProductID(PRODUCT_48000_COINS_Event);
    }
    public void BuyCoins_Event6()
    {
        SoundController.Sound.ClickBtn();
        BuyProductID(PRODUCT_160000_COINS_Event);
    }
    public void BuyCoins_Sale1_1_99()
    {
        SoundController.Sound.ClickBtn();
        BuyProductID(PRODUCT_1_COINS_Sale);
    }
    public void BuyCoins_Sale2_4_99()
    {
        SoundController.Sound.ClickBtn();
        BuyProductID(PRODUCT_2_COINS_Sale);
    }
    public void BuyCoins_Sale3_19_99()
    {
        SoundController.Sound.ClickBtn();
        BuyProductID(PRODUCT_3_COINS_Sale);
    }
    // Buy an item
    void BuyProductID(string productId)
    {
        // if the control instance is initialized
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);
            //  Buy the item if it is available
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // This returns at once. The outcome comes later through ProcessPurchase or
                // OnPurchaseFailed, not here.
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise there is a mistake in buying the item if does not exist or is not available
            else
            {

                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // The error has occurred while initiating the application instance 
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    // Restore purchase function: This feature allows users to re claim their purchases if they install the game again or scape their device
    // This function should be executed in the application when the user presses the following Restore Purchase button for example.
    public void RestorePurchases()
    {
        // If the store instance is not initialized, this is probably mistake of internet or something like that.
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            // Not initialized, so the disabled-button sound plays instead of the click.
            SoundController.Sound.DisactiveButtonSound();
            return;
        }

        // only for Apple platforms
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");
        }
    }

    // the control instance is active now.
      public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
         Debug.Log("OnInitialized: PASS");
        //  prepare the store controller and the extensions providers
        m_StoreController = controller;
        // Stored statically, so IsInitialized turns true for every instance from here on.
        m_StoreExtensionProvider = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // There is initation mistake
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    /// <summary>
    /// here you need to identify the coins or weapons the player has bought 
    /// -- To make sure the game is updated with the new balance
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {

        // The checks are independent ifs, but the ids are distinct, so at most one branch runs per
        // purchase. Each branch shows the animation, sets the state, then adds coins.
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_1000_COINS, StringComparison.Ordinal))
        {

            // A PurchaseCallbackAnimation must be in the scene, because this runs before AddCoins.
            FindObjectOfType<PurchaseCallbackAnimation>().ShowPurchaseAnimation();
            PurchaseCallbackAnimation.THIS.stateIAP = GameIAPstate.IAP1;
            DataManager.Instance.AddCoins(1000);          
        }


        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_2500_COINS, StringComparison.Ordinal))
        {

            FindObjectOfType<PurchaseCallbackAnimation>().ShowPurchaseAnimation();
            PurchaseCallbackAnimation.THIS.stateIAP = GameIAPstate.IAP2;
            DataManager.Instance.AddCoins(2500);
        }

        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_6500_COINS, StringComparison.Ordinal))
        {

            FindObjectOfType<PurchaseCallbackAnimation>().ShowPurchaseAnimation();
            PurchaseCallbackAnimation.THIS.stateIAP = GameIAPstate.IAP3;
            DataManager.Instance.AddCoins(6500);
        }

        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_30000_COINS, StringComparison.Ordinal))
        {

            FindObjectOfType<PurchaseCallbackAnimation>().ShowPurchaseAnimation();
            PurchaseCallbackAnimation.THIS.stateIAP = GameIAPstate.IAP4;
            DataManager.Instance.AddCoins(30000);
        }
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_100000_COINS, StringComparison.Ordinal))
        {

            FindObjectOfType<PurchaseCallbackAnimation>().ShowPurchaseAnimation();
            PurchaseCallbackAnimation.THIS.stateIAP = GameIAPstate.IAP5;
            DataManager.Instance.AddCoins(100000);
        }

        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_1400_COINS_Event, StringComparison.Ordinal))
        {

            FindObjectOfType<PurchaseCallbackAnimation>().ShowPurchaseAnimation();
            PurchaseCallbackAnimation.THIS.stateIAP = GameIAPstate.IAPEVEN1;
            DataManager.Instance.AddCoins(1400);
        }

        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_3500_COINS_Event, StringComparison.Ordinal))
        {

            FindObjectOfType<PurchaseCallbackAnimation>().ShowPurchaseAnimation();
            PurchaseCallbackAnimation.THIS.stateIAP = GameIAPstate.IAPEVEN2;
            DataManager.Instance.AddCoins(3500);
        }
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_9800_COINS_Event, StringComparison.Ordinal))
        {

            FindObjectOfType<PurchaseCallbackAnimation>().ShowPurchaseAnimation();
            PurchaseCallbackAnimation.THIS.stateIAP = GameIAPstate.IAPEVEN3;
            DataManager.Instance.AddCoins(9800);
        }
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_20000_COINS_Event, StringComparison.Ordinal))
        {

            FindObjectOfType<PurchaseCallbackAnimation>().ShowPurchaseAnimation();
            PurchaseCallbackAnimation.THIS.stateIAP = GameIAPstate.IAPEVEN4;
            DataManager.Instance.AddCoins(20000);
        }
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_48000_COINS_Event, StringComparison.Ordinal))
        {

            FindObjectOfType<PurchaseCallbackAnimation>().ShowPurchaseAnimation();
            PurchaseCallbackAnimation.THIS.stateIAP = GameIAPstate.IAPEVEN5;
            DataManager.Instance.AddCoins(48000);
        }
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_160000_COINS_Event, StringComparison.Ordinal))
        {

            FindObjectOfType<PurchaseCallbackAnimation>().ShowPurchaseAnimation();
            PurchaseCallbackAnimation.THIS.stateIAP = GameIAPstate.IAPEVEN6;
            DataManager.Instance.AddCoins(160000);
        }

        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_1_COINS_Sale, StringComparison.Ordinal))
        {

            FindObjectOfType<PurchaseCallbackAnimation>().ShowPurchaseAnimation();
            // Sale products credit the same amounts as base packs: sale 1 gives 6500, sale 2 gives
            // 30000, sale 3 gives 100000.
            PurchaseCallbackAnimation.THIS.stateIAP = GameIAPstate.IAPSALE1;
            DataManager.Instance.AddCoins(6500);
        }
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_2_COINS_Sale, StringComparison.Ordinal))
        {

            FindObjectOfType<PurchaseCallbackAnimation>().ShowPurchaseAnimation();
            PurchaseCallbackAnimation.THIS.stateIAP = GameIAPstate.IAPSALE2;
            DataManager.Instance.AddCoins(30000);
        }
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_3_COINS_Sale, StringComparison.Ordinal))
        {

            FindObjectOfType<PurchaseCallbackAnimation>().ShowPurchaseAnimation();
            PurchaseCallbackAnimation.THIS.stateIAP = GameIAPstate.IAPSALE3;
            DataManager.Instance.AddCoins(100000);
        }
           
        // Complete tells Unity IAP the consumable is finished and will not be delivered again. It
        // is returned for every id, including one that matched no branch and credited nothing.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // Logs the store-specific id, which can differ from definition.id.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
