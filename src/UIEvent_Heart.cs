/*
 * Works like the double item buttons, but for hearts. Pending picks reserve gold from
 * ShopManage.currentGoldSum, and only Buy adds them to heartSum, deducts their cost and writes the
 * save.
 */
using UnityEngine;

public class UIEvent_Heart : MonoBehaviour {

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
			// Each add costs heartPrice, 300 by default. For example, owning 990 allows 9 more
			// picks, because the check before the tenth sees 999, which is not below 999.
			if(shopManage.currentGoldSum >= shopManage.heartPrice
			   	&& shopManage.currentHeartCount < 99
			    && (shopManage.currentHeartCount + saveManage._saveState.heartSum) < 999)
			{
				shopManage.currentHeartCount ++;
				shopManage.currentGoldSum -= shopManage.heartPrice;
				shopManage.goldSumA_Lab.text = shopManage.currentGoldSum + string.Empty;
				shopManage.heart_Lab.text = shopManage.currentHeartCount + string.Empty;
			}
			break;
			
			case "Btn_Red":
			if(shopManage.currentHeartCount > 0)
			{
				shopManage.currentHeartCount --;
				shopManage.currentGoldSum += shopManage.heartPrice;
				shopManage.goldSumA_Lab.text = shopManage.currentGoldSum + string.Empty;
				shopManage.heart_Lab.text = shopManage.currentHeartCount + string.Empty;
			}
			
			break;
			
			case "Btn_Buy":
			// If Add was never pressed the count is 0, and Buy writes the saved values unchanged.
			saveManage._saveState.heartSum = saveManage._saveState.heartSum + shopManage.currentHeartCount;
			saveManage._saveState.goldSum = saveManage._saveState.goldSum - (shopManage.currentHeartCount * shopManage.heartPrice);
			saveManage.WritePlayerData(saveManage._saveState);
			shopManage.currentHeartCount = 0;
			shopManage.heart_Lab.text = shopManage.currentHeartCount + string.Empty;
			break;
		}
	}
}
