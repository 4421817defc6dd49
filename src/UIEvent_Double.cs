/*
 * Drives the plus, minus and buy buttons for double items in shop panel A. Add and Red change the
 * pending count and the shown gold without saving, and Buy commits the count and its cost to the
 * save.
 */
using UnityEngine;

public class UIEvent_Double : MonoBehaviour {

	private ShopManage shopManage;
	private SaveManage saveManage;

	void Start()
	{
		saveManage = GameObject.Find("SaveManage").GetComponent<SaveManage>();
		shopManage = GameObject.Find("ShopManage").GetComponent<ShopManage>();
	}

	
	void OnClick()
	{
		switch(name)
		{
			case "Btn_Add":
			// Add needs enough unreserved gold, fewer than 99 pending, and pending plus owned
			// below 999. For example, with 700 gold at price 300, two clicks leave 100 and a third
			// is refused.
			if(shopManage.currentGoldSum >= shopManage.doublePrice
			   	&& shopManage.currentDoubleCount < 99
			    && (shopManage.currentDoubleCount + saveManage._saveState.doubleSoucreSum) < 999)
			{
				shopManage.currentDoubleCount ++;
				shopManage.currentGoldSum -= shopManage.doublePrice;
				shopManage.goldSumA_Lab.text = shopManage.currentGoldSum + string.Empty;
				shopManage.double_Lab.text = shopManage.currentDoubleCount + string.Empty;
			}
			break;
			
			case "Btn_Red":
			// Red refunds one price per click and stops at zero.
			if(shopManage.currentDoubleCount > 0)
			{
				shopManage.currentDoubleCount --;
				shopManage.currentGoldSum += shopManage.doublePrice;
				shopManage.goldSumA_Lab.text = shopManage.currentGoldSum + string.Empty;
				shopManage.double_Lab.text = shopManage.currentDoubleCount + string.Empty;
			}
			
			break;
			
			case "Btn_Buy":
			// Buy charges count times price against the saved gold. currentGoldSum already
			// reflects this deduction from Add, so it is left as is.
			saveManage._saveState.doubleSoucreSum = saveManage._saveState.doubleSoucreSum + shopManage.currentDoubleCount;
			saveManage._saveState.goldSum = saveManage._saveState.goldSum - (shopManage.currentDoubleCount * shopManage.doublePrice);
			saveManage.WritePlayerData(saveManage._saveState);
			shopManage.currentDoubleCount = 0;
			shopManage.double_Lab.text = shopManage.currentDoubleCount + string.Empty;
			break;
		}
	}
}
