// Stand-in for the billing side, which no registry serves and whose stores cannot be reached here:
// Unity IAP (UnityEngine.Purchasing: Product, IAPButton), the Unity IAP sample's CompleteProject.Purchaser,
// and Unity's Android bridge (UnityEngine.AndroidJavaObject / AndroidJavaClass) that PayController,
// PayController_old and AlipayUI call for the Android pay SDKs.
// The purchase check stays in force: every purchase is answered unpaid. The one switch,
// BillingStandIn.Paid, is internal and visible only to the tests assembly (InternalsVisibleTo below).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;
using UnityEngine.UI;

[assembly: InternalsVisibleTo("Tests")]

namespace UnityEngine.Purchasing
{
    /// <summary>The store's answer to a purchase. Unpaid unless a test sets Paid.</summary>
    internal static class BillingStandIn
    {
        /// <summary>The store's answer: false (unpaid) always, outside the tests.</summary>
        internal static bool Paid;

        /// <summary>Product ids asked for, in order, with the answer given.</summary>
        internal static readonly List<(string productId, bool paid)> Requests = new List<(string, bool)>();

        internal static bool Purchase(string productId)
        {
            bool paid = Paid;
            lock (Requests) Requests.Add((productId, paid));
            Debug.Log("Store: purchase of " + productId + (paid ? " paid" : " not paid"));
            return paid;
        }
    }

    public class ProductDefinition
    {
        public string id;
        public ProductDefinition(string id) { this.id = id; }
    }

    public class Product
    {
        public ProductDefinition definition;
        public Product(string id) { definition = new ProductDefinition(id); }
    }

    /// <summary>A button that buys productId when clicked; a paid purchase raises onPurchaseComplete.</summary>
    public class IAPButton : MonoBehaviour
    {
        [Serializable] public class OnPurchaseCompletedEvent : UnityEvent<Product> { }

        public string productId;
        public OnPurchaseCompletedEvent onPurchaseComplete = new OnPurchaseCompletedEvent();

        void Start()
        {
            Button button = GetComponent<Button>();
            if (button) button.onClick.AddListener(PurchaseProduct);
        }

        void PurchaseProduct()
        {
            if (!enabled) return;
            if (BillingStandIn.Purchase(productId)) onPurchaseComplete.Invoke(new Product(productId));
        }
    }
}

namespace CompleteProject
{
    using UnityEngine;
    using UnityEngine.Purchasing;

    /// <summary>The IAP sample's purchaser: buys a product and hands a paid one to ProcessPurchase(string id)
    /// of the components on its GameObject (IAPController's).</summary>
    public class Purchaser : MonoBehaviour
    {
        public void BuyProductID(string productId)
        {
            if (!BillingStandIn.Purchase(productId)) return;
            foreach (MonoBehaviour mb in GetComponents<MonoBehaviour>())
            {
                MethodInfo m = mb.GetType().GetMethod("ProcessPurchase", BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance, null, new[] { typeof(string) }, null);
                if (m != null) m.Invoke(m.IsStatic ? null : mb, new object[] { productId });
            }
        }
    }
}

namespace UnityEngine
{
    /// <summary>A Java object on the Android side. There is no Java here: calls are recorded and the pay
    /// SDKs never answer paid.</summary>
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>Every call made, as "Class.method(args)", for the tests.</summary>
        internal static readonly List<string> Calls = new List<string>();

        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public void Call(string methodName, params object[] args) { Record(className + "." + methodName, args); }

        public T GetStatic<T>(string fieldName)
        {
            Record(className + "." + fieldName, null);
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + fieldName);
            return default(T);
        }

        public void CallStatic(string methodName, params object[] args) { Record(className + "." + methodName, args); }

        public void Dispose() { }

        static void Record(string call, object[] args)
        {
            string line = call + "(" + (args == null ? "" : string.Join(", ", Array.ConvertAll(args, a => a?.ToString() ?? "null"))) + ")";
            lock (Calls) Calls.Add(line);
            Debug.Log("Android: " + line + " (no Java side here: nothing is paid)");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
