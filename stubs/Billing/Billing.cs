// Stand-in for the Android in-app billing plugin, written for this project. It always connects and
// answers every purchase unpaid: a purchase request is recorded and printed, and never makes an item
// purchased. Its store lists no product by itself; only a test's own call adds a product
// (BillingInventory.AddProduct) or marks one purchased (BillingInventory.AddPurchase).
// AndroidMessage prints the device dialog and keeps it for the host.
using System;
using System.Collections.Generic;
using UnityEngine;

public class CEvent
{
}

/// <summary>One object of T, made on first use.</summary>
public class Singletone<T> : MonoBehaviour where T : MonoBehaviour
{
    static T current;

    public static T instance
    {
        get
        {
            if (current == null) current = new GameObject(typeof(T).Name).AddComponent<T>();
            return current;
        }
    }
}

public class AndroidInAppPurchaseManager : Singletone<AndroidInAppPurchaseManager>
{
    public readonly BillingInventory inventory = new BillingInventory();
    public readonly List<string> purchaseRequests = new List<string>();

    internal bool Connect()
    {
        Console.WriteLine("billing: connected");
        return true;
    }

    public void purchase(string productId)
    {
        purchaseRequests.Add(productId);
        Console.WriteLine("billing: purchase of " + productId + " answered unpaid");
    }
}

public class BillingProduct
{
    public string id, title, price;
}

public class BillingInventory
{
    readonly Dictionary<string, BillingProduct> products = new Dictionary<string, BillingProduct>();
    readonly HashSet<string> purchased = new HashSet<string>();

    public BillingProduct GetProductDetails(string productId)
    {
        BillingProduct product;
        return productId != null && products.TryGetValue(productId, out product) ? product : null;
    }

    public bool IsProductPurchased(string productId) { return productId != null && purchased.Contains(productId); }

    public void AddProduct(BillingProduct product) { products[product.id] = product; }

    public void AddPurchase(string productId) { purchased.Add(productId); }
}

public class AndroidMessage
{
    public static readonly List<AndroidMessage> shown = new List<AndroidMessage>();

    public string title, message;

    public static AndroidMessage Create(string title, string message)
    {
        AndroidMessage dialog = new AndroidMessage { title = title, message = message };
        shown.Add(dialog);
        Console.WriteLine("dialog: " + title + ": " + message);
        return dialog;
    }
}

public static class GPaymnetManagerExample
{
    public static bool isInited;

    public static void init() { isInited = Singletone<AndroidInAppPurchaseManager>.instance.Connect(); }
}
