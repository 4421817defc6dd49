/*
 * Holds the twelve store product ids, the index of the product being bought, and a busy flag that
 * allows one purchase at a time. Start finds SaveManage and starts billing. AppPurchase applies a
 * verified purchase to the save data and writes it, and ConsumeProduct consumes every id.
 */
using UnityEngine;

public class IABManage : MonoBehaviour {

	/// <summary>
	/// Order matters: entries 0 and 1 set save flags, and entries 2 to 11 add gold, matching
	/// price_Lab and the button indices.
	/// </summary>
	public string[] iabPurchase;
	public int productIndex;
	public UILabel[] price_Lab;
	public bool isBuyying;

	private SaveManage saveManage;

	void Start()
	{
		saveManage = GameObject.Find("SaveManage").GetComponent<SaveManage>();
		GetItemData();
	}


	// 加载商品数据
	public void GetItemData()
	{
		string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.init(key);
	}


	// 购买道具
	public void AppPurchase(int index)
	{
		if(index == 0)
		{
			// 12 is the value UIEvent_Buy checks to stop this item from being offered again.
			saveManage._saveState.openTheBra = 12;
		}
		else if(index == 1)
		{
			saveManage._saveState.removeAD = 1;
		}
		else
		{
			// The gold amount is chosen by the productIndex field; for example, 4 adds 3300. The
			// listener passes that same field as index, so the two agree. The new total goes to
			// both gold labels and to currentGoldSum.
			if(productIndex == 2)
			{
				saveManage._saveState.goldSum += 1000;
			}
			else if(productIndex == 3)
			{
				saveManage._saveState.goldSum += 2100;
			}
			else if(productIndex == 4)
			{
				saveManage._saveState.goldSum += 3300;
			}
			else if(productIndex == 5)
			{
				saveManage._saveState.goldSum += 4700;
			}
			else if(productIndex == 6)
			{
				saveManage._saveState.goldSum += 6300;
			}
			else if(productIndex == 7)
			{
				saveManage._saveState.goldSum += 8100;
			}
			else if(productIndex == 8)
			{
				saveManage._saveState.goldSum += 10000;
			}
			else if(productIndex == 9)
			{
				saveManage._saveState.goldSum += 12300;
			}
			else if(productIndex == 10)
			{
				saveManage._saveState.goldSum += 15000;
			}
			else if(productIndex == 11)
			{
				saveManage._saveState.goldSum += 18200;
			}
			ShopManage shopManage = GameObject.Find("ShopManage").GetComponent<ShopManage>();
			shopManage.goldSumA_Lab.text = saveManage._saveState.goldSum + string.Empty;
			shopManage.goldSumB_Lab.text = saveManage._saveState.goldSum + string.Empty;
			shopManage.currentGoldSum = saveManage._saveState.goldSum;
		}
		saveManage.WritePlayerData(saveManage._saveState);
	}


	// 消耗商品
	public void ConsumeProduct()
	{
		// Needs at least twelve entries in iabPurchase, or indexing throws.
		GoogleIAB.consumeProduct(iabPurchase[0]);
		GoogleIAB.consumeProduct(iabPurchase[1]);
		GoogleIAB.consumeProduct(iabPurchase[2]);
		GoogleIAB.consumeProduct(iabPurchase[3]);
		GoogleIAB.consumeProduct(iabPurchase[4]);
		GoogleIAB.consumeProduct(iabPurchase[5]);
		GoogleIAB.consumeProduct(iabPurchase[6]);
		GoogleIAB.consumeProduct(iabPurchase[7]);
		GoogleIAB.consumeProduct(iabPurchase[8]);
		GoogleIAB.consumeProduct(iabPurchase[9]);
		GoogleIAB.consumeProduct(iabPurchase[10]);
		GoogleIAB.consumeProduct(iabPurchase[11]);
	}
}
