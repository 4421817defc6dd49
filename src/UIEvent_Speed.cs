/*
 * Shop controls for speed items: add and remove change a pending count and a gold preview held in
 * ShopManage, and only Buy changes and saves the stored player data.
 */
using UnityEngine;

public class UIEvent_Speed : MonoBehaviour {

	private ShopManage shopManage;
	private SaveManage saveManage;


	void Start () {
		saveManage = GameObject.Find ("SaveManage").GetComponent<SaveManage>();
		shopManage = GameObject.Find("ShopManage").GetComponent<ShopManage>();
	}

	void OnClick()
	{
		switch(gameObject.name)
		{
		case "Btn_Add":
			// Adds only while the preview gold covers the price, the pending count is under 99 and
			// pending plus owned stays under 999; for example, a price of 50 and 120 gold allow
			// two adds, leaving a preview of 20.
			if (shopManage.currentGoldSum >= shopManage.speedPrice && shopManage.currentSpeedCount < 99 && (shopManage.currentSpeedCount+saveManage._saveState.speedSum<999))
			{
				shopManage.currentSpeedCount ++;
				shopManage.currentGoldSum = shopManage.currentGoldSum - shopManage.speedPrice;
				shopManage.goldSumA_Lab.text = shopManage.currentGoldSum + "";
				shopManage.speed_Lab.text = shopManage.currentSpeedCount + "";
			}
			break;
		case "Btn_Red":
			if (shopManage.currentSpeedCount > 0)
			{
				shopManage.currentSpeedCount --;
				shopManage.currentGoldSum = shopManage.currentGoldSum + shopManage.speedPrice;
				shopManage.goldSumA_Lab.text = shopManage.currentGoldSum + "";
				shopManage.speed_Lab.text = shopManage.currentSpeedCount + "";
			}
			break;
		// Commits the pending count: owned speed grows by it and saved gold drops by count times
		// price, matching the preview; for example, 2 at 50 takes 100 from 120, leaving 20.
		case "Btn_Buy":
			saveManage._saveState.speedSum += shopManage.currentSpeedCount;
			saveManage._saveState.goldSum = saveManage._saveState.goldSum - (shopManage.currentSpeedCount * shopManage.speedPrice);
			saveManage.WritePlayerData(saveManage._saveState);
			shopManage.currentSpeedCount = 0;
			shopManage.speed_Lab.text = shopManage.currentSpeedCount + "";
			break;
		}
	}
}
