/*
 * Receives the billing plugin's static events and turns them into shop behaviour. A successful
 * inventory query fills the price labels and reveals shop panel A, and a successful purchase
 * grants the item through IABManage.AppPurchase. Query, purchase and consume results all clear
 * IABManage.isBuyying, so the buy buttons work again. Handlers are attached in OnEnable and
 * detached in OnDisable, so events arrive only while this component is enabled. Scene objects are
 * looked up by name inside each handler instead of being cached.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;


public class GoogleIABEventListener : MonoBehaviour
{
	void OnEnable()
	{
		// Listen to all events
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	
	
	/// <summary>
	/// Detaching mirrors OnEnable; without it the static events would keep calling this instance
	/// after it is disabled or destroyed.
	/// </summary>
	void OnDisable()
	{
		// Remove all event handlers
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	
	
	void billingSupportedEvent()
	{
		Debug.Log( "billingSupportedEvent" );
	}
	
	
	void billingNotSupportedEvent( string error )
	{
		Debug.Log( "billingNotSupportedEvent: " + error );
	}
	
	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( "queryInventorySucceededEvent" );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );

		// Lookups use exact GameObject names; if one is missing, Find returns null and
		// GetComponent throws.
		IABManage iabManage = GameObject.Find("IAB").GetComponent<IABManage>();
		ShopManage shopManage = GameObject.Find("ShopManage").GetComponent<ShopManage>();
		AndroidKey androidKey = GameObject.Find("AndroidKey").GetComponent<AndroidKey>();
		// Each returned SKU is compared with the twelve configured ids, and a match writes its
		// price string into the label at the same index. So iabPurchase and price_Lab need at
		// least 12 aligned entries, and a SKU with no match changes no label.
		for(int i=0;i<skus.Count;i++)
		{
			for(int o=0;o<12;o++)
			{
				if(skus[i].productId.Equals(iabManage.iabPurchase[o]))
				{
					iabManage.price_Lab[o].text = skus[i].price + string.Empty; 
				}
			}
		}
		// All twelve ids are consumed after every query and purchase result. Back key count 2 and
		// the tweens then switch from the loading view to panel A.
		iabManage.ConsumeProduct();
		androidKey.escapeKeyCount = 2;
		shopManage.shopLoadingTweener.Play(false);
		shopManage.shopA_Tweener.Play(true);
		iabManage.isBuyying = false;
	}

	/// <summary>
	/// On failure only the loading tween is reversed; panel A stays hidden and the back key count
	/// is unchanged.
	/// </summary>
	void queryInventoryFailedEvent( string error )
	{
		Debug.Log( "queryInventoryFailedEvent: " + error );
		ShopManage shopManage = GameObject.Find("ShopManage").GetComponent<ShopManage>();
		shopManage.shopLoadingTweener.Play(false);
		IABManage iabManage = GameObject.Find("IAB").GetComponent<IABManage>();
		iabManage.ConsumeProduct();
		iabManage.isBuyying = false;
	}
	
	
	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
		Debug.Log( "purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature );
	}


	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "purchaseSucceededEvent: " + purchase );
		IABManage iabManage = GameObject.Find("IAB").GetComponent<IABManage>();
		// The item is granted only when the returned id equals the id at productIndex, which the
		// buy button set. For example, productIndex 3 with a purchase of iabPurchase[3] calls
		// AppPurchase(3); a null purchase or an out-of-range index grants nothing.
		if( purchase != null
			&& iabManage.productIndex >= 0
			&& iabManage.productIndex < iabManage.iabPurchase.Length
			&& iabManage.iabPurchase[iabManage.productIndex].Equals( purchase.productId ) )
		{
			iabManage.AppPurchase(iabManage.productIndex);
		}
		iabManage.ConsumeProduct();
		iabManage.isBuyying = false;
	}


	void purchaseFailedEvent( string error )
	{
		Debug.Log( "purchaseFailedEvent: " + error );
		IABManage iabManage = GameObject.Find("IAB").GetComponent<IABManage>();
		iabManage.ConsumeProduct();
		iabManage.isBuyying = false;
	}

	/// <summary>
	/// Consume results only clear the busy flag; ConsumeProduct issues twelve requests, so this may
	/// run several times per purchase.
	/// </summary>
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "consumePurchaseSucceededEvent: " + purchase );
		IABManage iabManage = GameObject.Find("IAB").GetComponent<IABManage>();
		iabManage.isBuyying = false;
	}


	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( "consumePurchaseFailedEvent: " + error );
		IABManage iabManage = GameObject.Find("IAB").GetComponent<IABManage>();
		iabManage.isBuyying = false;
	}
}
