/*
 * Keeps the shop's prices, UI tweens and labels, and the working state of panel A. That state is a
 * gold balance plus counts of hearts, speed and double items picked but not yet bought. The
 * UIEvent handlers change these fields, and ResectShopA rolls them back to the saved values.
 */
using UnityEngine;

public class ShopManage : MonoBehaviour {

	//商店商品价格
	[System.NonSerialized]public int currentGoldSum;
	public int braPrice = 1500;
	public int removeADPrice = 1500;
	public int heartPrice = 300;
	public int speedPrice = 300;
	public int doublePrice = 300;
	public UITweener shopLoadingTweener;
	public UITweener shopA_Tweener;
	public UITweener shopB_Tweener;
	
	//商店背包道具价格
	public UILabel heart_Lab,speed_Lab,double_Lab;
	[System.NonSerialized]public int currentHeartCount;
	[System.NonSerialized]public int currentSpeedCount;
	[System.NonSerialized]public int currentDoubleCount;
	
	//获得商店金币
	public UILabel goldSumA_Lab;
	public UILabel goldSumB_Lab;
	
	
	private SaveManage saveManage;

	void Start () 
	{
		heart_Lab.text = 0 + string.Empty;
		speed_Lab.text = 0 + string.Empty;
		double_Lab.text = 0 + string.Empty;
		saveManage = GameObject.Find("SaveManage").GetComponent<SaveManage>();
	}

	//重置商店背包
	public void ResectShopA()
	{
		currentDoubleCount = 0;
		currentHeartCount = 0;
		currentSpeedCount = 0;
		heart_Lab.text = 0 + string.Empty;
		speed_Lab.text = 0 + string.Empty;
		double_Lab.text = 0 + string.Empty;
		// Pending picks are dropped without charging, and gold is reloaded from the save, so any
		// gold the picks had reserved comes back.
		currentGoldSum = saveManage._saveState.goldSum;
		goldSumA_Lab.text = currentGoldSum + string.Empty;
	}
}
