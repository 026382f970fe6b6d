/*
 * Handles the purchase that removes ads, through the OpenIAB library on the Google Play store.
 * OnEnable and OnDisable add and remove the same eight event handlers. Start maps the product and
 * initializes billing, and the library then reports back through those handlers. When billing is
 * supported, the inventory is queried so that an earlier purchase is restored. BuyRemoveAds starts
 * a new purchase, and its result arrives in purchaseSucceededEvent or purchaseFailedEvent. Both
 * the restore and the purchase path end in NoAdsPurchase, and each status message is chosen by the
 * Language preference.
 */
using OnePF;
using UnityEngine;

public class InAppController : MonoBehaviour {

    // Attributes - Static
    private const string NO_ADS = "com.example.spacegame.noads"; // Android In_App Name
    private const string GOOGLE_PLAY_PUBLIC_KEY = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

    // Properties
    public static InAppController Instance { get; set; }

    // Methods
    void OnEnable() {
        // Listen to all events
        OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }

    void OnDisable() {
        // Remove all event handlers
        OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    void Awake() {
        Instance = this;
    }

    void Start() {
        // The product id is mapped to itself for the Google store, so the same string serves for
        // both purchase and inventory lookups.
        OpenIAB.mapSku(NO_ADS, OpenIAB_Android.STORE_GOOGLE, NO_ADS);

        // Construct object for OpenIAB.init
        var options = new OnePF.Options();
        options.checkInventory = true;
        options.prefferedStoreNames = new string[] { OnePF.OpenIAB_Android.STORE_GOOGLE };
        options.verifyMode = OptionsVerifyMode.VERIFY_ONLY_KNOWN;
        options.storeKeys.Add(OnePF.OpenIAB_Android.STORE_GOOGLE, GOOGLE_PLAY_PUBLIC_KEY);
        // Only the Google store is preferred and registered with a key. The search looks at the
        // installing store first and then at the best fitting one.
        options.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;
        OpenIAB.init(options);
    }

    private bool VerifyDeveloperPayload(string developerPayload) {
        return true;
    }

    public void BuyRemoveAds() {
        // This wait text stays until one of the purchase handlers replaces it.
        UIController.Instance.purchaseStatusText.text = ((GamePreferences.Instance.Language == 0) ? "PLEASE WAIT.." : "PROSÍM ČAKAJTE...");
        OpenIAB.purchaseProduct(NO_ADS);
    }

    private void billingSupportedEvent() {
        // Starts the restore path: a successful query that finds an owned no-ads purchase calls
        // NoAdsPurchase.
        OpenIAB.queryInventory(new[] { NO_ADS });
    }

    private void billingNotSupportedEvent(string error) {
    }

    private void queryInventorySucceededEvent(OnePF.Inventory inventory) {
        OnePF.Purchase purchase = inventory.GetPurchase(NO_ADS);
        if (purchase != null && VerifyDeveloperPayload(purchase.DeveloperPayload)) { // Checks the Game Purchase
            NoAdsPurchase();
        }
    }

    private void queryInventoryFailedEvent(string error) {
        
    }

    private void purchaseSucceededEvent(OnePF.Purchase purchase) {
        // The success text is set before the payload check, so it shows even when that check stops
        // the unlock.
        UIController.Instance.purchaseStatusText.text = ((GamePreferences.Instance.Language == 0) ? "PURCHASE SUCCEEDED!" : "NÁKUP ÚSPEŠNÝ!");

        if (!VerifyDeveloperPayload(purchase.DeveloperPayload))
            return;

        // Only the no-ads product is acted on; any other sku is ignored.
        switch (purchase.Sku) {
            case NO_ADS:
                NoAdsPurchase();
                break;
            default:
                break;
        }
    }

    private void NoAdsPurchase() {
        // Sets NoAds to 1, not 2, then hides the banner at once and refreshes the UI. Both the
        // restore and the purchase path can reach this, and repeating it writes the same values.
        GamePreferences.Instance.NoAds = 1;
        AdsController.Instance.ShowBanner(false);
        UIController.Instance.UpdateUI();
    }

    private void purchaseFailedEvent(int errorCode, string errorMessage) {
        UIController.Instance.purchaseStatusText.text = ((GamePreferences.Instance.Language == 0) ? "PURCHASE CANCELLED!" : "NÁKUP ZRUŠENÝ!");
    }

    void consumePurchaseSucceededEvent(OnePF.Purchase purchase) {
        UIController.Instance.purchaseStatusText.text = ((GamePreferences.Instance.Language == 0) ? "PURCHASE SUCCEEDED!" : "NÁKUP ÚSPEŠNÝ!");
    }

    void consumePurchaseFailedEvent(string error) {
        UIController.Instance.purchaseStatusText.text = ((GamePreferences.Instance.Language == 0) ? "PURCHASE CANCELLED!" : "NÁKUP ZRUŠENÝ!");
    }
}
