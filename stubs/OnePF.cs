// Stand-in for the OpenIAB in-app billing plugin. No store can be reached, so it answers unpaid:
// billing is supported, the inventory holds no purchase, and every purchase fails. Its answers
// come through OpenIABEventManager on the next frame, as the store's would.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace OnePF {
    public enum OptionsVerifyMode {
        VERIFY_ONLY_KNOWN
    }

    public enum SearchStrategy {
        INSTALLER_THEN_BEST_FIT
    }

    public class Options {
        public bool checkInventory;
        public string[] prefferedStoreNames;
        public OptionsVerifyMode verifyMode;
        public Dictionary<string, string> storeKeys = new Dictionary<string, string>();
        public SearchStrategy storeSearchStrategy;
    }

    public static class OpenIAB_Android {
        public const string STORE_GOOGLE = "com.google.play";
    }

    public class Purchase {
        public string Sku { get; internal set; }
        public string DeveloperPayload { get; internal set; }
    }

    public class Inventory {
        readonly Dictionary<string, Purchase> purchases = new Dictionary<string, Purchase>();

        public Purchase GetPurchase(string sku) {
            return purchases.TryGetValue(sku, out Purchase purchase) ? purchase : null;
        }
    }

    public static class OpenIAB {
        public static void mapSku(string sku, string storeName, string storeSku) {
        }

        public static void init(Options options) {
            OpenIABEventManager.Post(OpenIABEventManager.BillingSupported);
        }

        public static void queryInventory(string[] skus) {
            OpenIABEventManager.Post(() => OpenIABEventManager.QueryInventorySucceeded(new Inventory()));
        }

        public static void purchaseProduct(string sku) {
            OpenIABEventManager.Post(() => OpenIABEventManager.PurchaseFailed(-1005, "no store can be reached"));
        }
    }

    /// <summary>
    /// Lies in the scene and raises the store's answers on its next Update.
    /// </summary>
    public class OpenIABEventManager : MonoBehaviour {
        static readonly Queue<Action> pending = new Queue<Action>();

        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<Inventory> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<Purchase> purchaseSucceededEvent;
        public static event Action<int, string> purchaseFailedEvent;
        public static event Action<Purchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;

        internal static void Post(Action answer) {
            pending.Enqueue(answer);
        }

        internal static void BillingSupported() {
            billingSupportedEvent?.Invoke();
        }

        internal static void QueryInventorySucceeded(Inventory inventory) {
            queryInventorySucceededEvent?.Invoke(inventory);
        }

        internal static void PurchaseFailed(int errorCode, string errorMessage) {
            purchaseFailedEvent?.Invoke(errorCode, errorMessage);
        }

        void Update() {
            while (pending.Count > 0)
                pending.Dequeue()();
        }

        // Answers still on their way are lost with the scene
        void OnDisable() {
            pending.Clear();
        }
    }
}
