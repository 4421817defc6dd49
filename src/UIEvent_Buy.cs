/*
 * Handles the shop's buttons, choosing the action by the clicked GameObject's name. Purchase
 * buttons store a product index on IABManage, start a store purchase for that id and set
 * isBuyying, which blocks further buys until the listener clears it. The other buttons switch
 * between shop panels, reload gold labels and set the Android back key count.
 */
using UnityEngine;

public class UIEvent_Buy : MonoBehaviour {

	private SaveManage saveManage;
	private IABManage iABManage;
	private ShopManage shopManage;
	private AndroidKey androidkey;


	void Start()
	{
		saveManage = GameObject.Find("SaveManage").GetComponent<SaveManage>();
		iABManage = GameObject.Find("IAB").GetComponent<IABManage>();
		shopManage = GameObject.Find("ShopManage").GetComponent<ShopManage>();
		androidkey = GameObject.Find("AndroidKey").GetComponent<AndroidKey>();
	}

	void OnClick()
	{
		switch(name)
		{
			case "Btn_Bra":
			// Index 0 is offered only while openTheBra is not 12, the value AppPurchase stores
			// after buying it, and only when no purchase is pending.
			if( saveManage._saveState.openTheBra != 12 && iABManage.isBuyying == false)
			{
				iABManage.productIndex = 0;
				GoogleIAB.purchaseProduct( iABManage.iabPurchase[iABManage.productIndex] );
				iABManage.isBuyying = true;
			}
			break;
			
			case "Btn_Ads":
			// Ads removal is likewise offered only while removeAD is still 0.
			if(saveManage._saveState.removeAD == 0 && iABManage.isBuyying == false)
			{
				iABManage.productIndex = 1;
				GoogleIAB.purchaseProduct( iABManage.iabPurchase[iABManage.productIndex] );
				iABManage.isBuyying = true;
			}
			break;
			
			case "Btn_0.99":
			// Gold pack buttons map in order to indices 2 to 11 and can be bought again and again,
			// limited only by the busy flag.
			if(iABManage.isBuyying == false)
			{
				iABManage.productIndex = 2;
				GoogleIAB.purchaseProduct( iABManage.iabPurchase[iABManage.productIndex] );
				iABManage.isBuyying = true;
			}
			break;
			
			case "Btn_1.99":
			if(iABManage.isBuyying == false)
			{
				iABManage.productIndex = 3;
				GoogleIAB.purchaseProduct( iABManage.iabPurchase[iABManage.productIndex] );
				iABManage.isBuyying = true;
			}
			break;
			
			case "Btn_2.99":
			if(iABManage.isBuyying == false)
			{
				iABManage.productIndex = 4;
				GoogleIAB.purchaseProduct( iABManage.iabPurchase[iABManage.productIndex] );
				iABManage.isBuyying = true;
			}
			break;
			
			case "Btn_3.99":
			if(iABManage.isBuyying == false)
			{
				iABManage.productIndex = 5;
				GoogleIAB.purchaseProduct( iABManage.iabPurchase[iABManage.productIndex] );
				iABManage.isBuyying = true;
			}
			break;
			
			case "Btn_4.99":
			if(iABManage.isBuyying == false)
			{
				iABManage.productIndex = 6;
				GoogleIAB.purchaseProduct( iABManage.iabPurchase[iABManage.productIndex] );
				iABManage.isBuyying = true;
			}
			break;
			
			case "Btn_5.99":
			if(iABManage.isBuyying == false)
			{
				iABManage.productIndex = 7;
				GoogleIAB.purchaseProduct( iABManage.iabPurchase[iABManage.productIndex] );
				iABManage.isBuyying = true;
			}
			break;
			
			case "Btn_6.99":
			if(iABManage.isBuyying == false)
			{
				iABManage.productIndex = 8;
				GoogleIAB.purchaseProduct( iABManage.iabPurchase[iABManage.productIndex] );
				iABManage.isBuyying = true;
			}
			break;
			
			case "Btn_7.99":
			if(iABManage.isBuyying == false)
			{
				iABManage.productIndex = 9;
				GoogleIAB.purchaseProduct( iABManage.iabPurchase[iABManage.productIndex] );
				iABManage.isBuyying = true;
			}
			break;
			
			case "Btn_8.99":
			if(iABManage.isBuyying == false)
			{
				iABManage.productIndex = 10;
				GoogleIAB.purchaseProduct( iABManage.iabPurchase[iABManage.productIndex] );
				iABManage.isBuyying = true;
			}
			break;
			
			case "Btn_9.99":
			if(iABManage.isBuyying == false)
			{
				iABManage.productIndex = 11;
				GoogleIAB.purchaseProduct( iABManage.iabPurchase[iABManage.productIndex] );
				iABManage.isBuyying = true;
			}
			break;
			
			case "Btn_BuyGold":
			// Opening panel B first resets panel A, dropping any unbought picks, and then sets
			// back key count 3.
			shopManage.ResectShopA();
			shopManage.shopB_Tweener.Play(true);
			shopManage.goldSumB_Lab.text = saveManage._saveState.goldSum + string.Empty;
			androidkey = GameObject.Find("AndroidKey").GetComponent<AndroidKey>();
			androidkey.escapeKeyCount = 3;
			break;
			
			case "Btn_ShopBBack":
			// Returning from B reloads A's gold from the save, because a gold purchase on B may
			// have changed it, and sets back key count 2.
			shopManage.goldSumA_Lab.text = saveManage._saveState.goldSum + string.Empty;
			shopManage.currentGoldSum = saveManage._saveState.goldSum;
			androidkey = GameObject.Find("AndroidKey").GetComponent<AndroidKey>();
			androidkey.escapeKeyCount = 2;
			shopManage.shopB_Tweener.Play(false);
			break;
			
			case "Btn_Back":
			// Leaving the shop discards pending picks and resets the back key count to 0.
			shopManage.ResectShopA();
			androidkey.escapeKeyCount = 0;
			break;
			
			case "Btn_BraRestore":
			// The restore buttons rerun the purchase for index 0 or 1 without checking the save
			// flags or isBuyying; the listener grants the item when the id matches.
			iABManage.productIndex = 0;
			GoogleIAB.purchaseProduct( iABManage.iabPurchase[iABManage.productIndex] );
			iABManage.isBuyying = true;
			break;
			
			case "Btn_ADRestore":
			iABManage.productIndex = 1;
			GoogleIAB.purchaseProduct( iABManage.iabPurchase[iABManage.productIndex] );
			iABManage.isBuyying = true;
			break;
		}
	}
}
