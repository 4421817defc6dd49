// Stand-in for the store plug-in (in-app billing); no store can be reached here. The catalogue of
// product ids and prices is what Store.txt in the working folder lists, one productId=price a line,
// or empty without it; a purchase fails unless a test's own call has set pays, whatever the file says.
// Every answer comes in a later frame, never inside the call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class GoogleIAB
{
	public static readonly Dictionary<string, string> catalogue = new Dictionary<string, string>();
	public static readonly List<string> owned = new List<string>();
	public static bool pays;
	public static bool ready;

	public static void init(string publicKey)
	{
		foreach (KeyValuePair<string, string> product in PlayerPrefs.Read("Store.txt")) catalogue[product.Key] = product.Value;
		ready = true;
		GoogleIABManager.Answer("billingSupportedEvent");
	}

	/// <summary>Answers with the products owned and the asked ids that the catalogue holds.</summary>
	public static void queryInventory(string[] skus)
	{
		if (!ready)
		{
			GoogleIABManager.Answer("queryInventoryFailedEvent", "billing is not set up");
			return;
		}
		List<GooglePurchase> purchases = new List<GooglePurchase>();
		foreach (string id in owned) purchases.Add(new GooglePurchase { productId = id });
		List<GoogleSkuInfo> skuInfos = new List<GoogleSkuInfo>();
		foreach (string id in skus)
			if (catalogue.ContainsKey(id)) skuInfos.Add(new GoogleSkuInfo { productId = id, price = catalogue[id] });
		GoogleIABManager.Answer("queryInventorySucceededEvent", purchases, skuInfos);
	}

	public static void purchaseProduct(string sku)
	{
		if (!pays)
		{
			GoogleIABManager.Answer("purchaseFailedEvent", "not paid: " + sku);
			return;
		}
		owned.Add(sku);
		GoogleIABManager.Answer("purchaseSucceededEvent", new GooglePurchase { productId = sku });
	}

	public static void consumeProduct(string sku)
	{
		if (owned.Remove(sku)) GoogleIABManager.Answer("consumePurchaseSucceededEvent", new GooglePurchase { productId = sku });
		else GoogleIABManager.Answer("consumePurchaseFailedEvent", "not owned: " + sku);
	}
}

#pragma warning disable 67 // the events are raised through Answer
public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	/// <summary>Raises the named event in a later frame; an event's field carries its name.</summary>
	internal static void Answer(string name, params object[] args)
	{
		FieldInfo field = typeof(GoogleIABManager).GetField(name, BindingFlags.Static | BindingFlags.NonPublic);
		Engine.Later(delegate
		{
			Delegate handlers = (Delegate)field.GetValue(null);
			if (handlers != null) handlers.DynamicInvoke(args);
		});
	}
}

public class GooglePurchase
{
	public string productId;

	public override string ToString() { return productId; }
}

public class GoogleSkuInfo
{
	public string productId;
	public string price;

	public override string ToString() { return productId + " " + price; }
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			List<string> items = new List<string>();
			foreach (object item in (IEnumerable)obj) items.Add(item.ToString());
			Debug.Log("[" + string.Join(", ", items) + "]");
		}
	}
}
