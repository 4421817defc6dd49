/*
 * Handles the title screen buttons by GameObject name. Play shows a cover and loads the loading
 * scene after two seconds, and each social button grants 300 gold once and opens a page. Other
 * buttons set AndroidKey.escapeKeyCount, open the shop or achievements, or quit. Opening the shop
 * starts an inventory query, whose result the billing listener uses to fill prices and reveal the
 * panel.
 */
using UnityEngine;
using System.Collections;

public class UIEvent_Login : MonoBehaviour 
{

	public GameObject bg_Open;
	private SaveManage saveManage;
	private AndroidKey androidKey;

	void Start()
	{
		androidKey = GameObject.Find("AndroidKey").GetComponent<AndroidKey>();
		saveManage = GameObject.Find("SaveManage").GetComponent<SaveManage>();
	}


	//按钮执行事件
	void OnClick()
	{
		switch(name)
		{
			case "Btn_Play":
			NGUITools.SetActive(bg_Open,true);
			StartCoroutine( StartGame( 2.0f ) );
			break;

			case "Btn_FaceBook":
			// Each reward is guarded by a saved flag that is set to 1 and written before the page
			// opens, so it is paid only once; the page itself opens on every click.
			if(saveManage._saveState.isClickFaceBook == 0)
			{
				saveManage._saveState.goldSum += 300;
				saveManage._saveState.isClickFaceBook = 1;
				NGUITools.SetActive(saveManage.faceBookGold,false);
				saveManage.WritePlayerData(saveManage._saveState);
			}
			Application.OpenURL("http://facebook.example/game-studio");
			break;

			case "Btn_Twitter":
			if(saveManage._saveState.isClickTwitter == 0)
			{
				saveManage._saveState.goldSum += 300;
				saveManage._saveState.isClickTwitter = 1;
				NGUITools.SetActive(saveManage.twitterGold,false);
				saveManage.WritePlayerData(saveManage._saveState);
			}
			Application.OpenURL("https://twitter.example/game-studio");
			break;

			case "Btn_Google":
			if(saveManage._saveState.isClickGoogle == 0)
			{
				saveManage._saveState.goldSum += 300;
				saveManage._saveState.isClickGoogle = 1;
				NGUITools.SetActive(saveManage.googleGold,false);
				saveManage.WritePlayerData(saveManage._saveState);
			}
			Application.OpenURL("https://plus.example/game-studio/posts");
			break;

			case "Btn_WeiBo":
			if(saveManage._saveState.isClickWeiBo == 0)
			{
				saveManage._saveState.goldSum += 300;
				saveManage._saveState.isClickWeiBo = 1;
				saveManage.WritePlayerData(saveManage._saveState);
			}
			Application.OpenURL("http://weibo.example/game-studio");
			break;

	//手机返回按钮计数
			case "Btn_No":
			androidKey.escapeKeyCount = 0;
			break;
			
			case "Btn_Modif":
			androidKey.escapeKeyCount = 4;
			break;

			case "Btn_Renbevia":
			Application.OpenURL("http://www.game-studio.example");
			break;

			case "Btn_Shop":
			androidKey.escapeKeyCount = 5;
			// These ids are listed separately from IABManage.iabPurchase, but the listener matches
			// results against iabPurchase, so both lists must hold the same ids for prices to
			// appear.
			string[] purchase = new string[]{"com.renbevia.unhookit.bra",
				"com.renbevia.unhookit.ads","com.renbevia.unhookit.1","com.renbevia.unhookit.2",
				"com.renbevia.unhookit.3","com.renbevia.unhookit.4","com.renbevia.unhookit.5",
				"com.renbevia.unhookit.6","com.renbevia.unhookit.7","com.renbevia.unhookit.8",
				"com.renbevia.unhookit.9","com.renbevia.unhookit.10"
			};
			GoogleIAB.queryInventory(purchase);
			ShopManage shopManage = GameObject.Find("ShopManage").GetComponent<ShopManage>();
			shopManage.goldSumA_Lab.text = saveManage._saveState.goldSum + string.Empty; 
			shopManage.currentGoldSum = saveManage._saveState.goldSum;
			// Only the loading tween starts here; panel A appears when the query succeeds.
			shopManage.shopLoadingTweener.Play(true);
			break;


			case "Btn_Gold":
			androidKey.escapeKeyCount = 3;
			break;

			//开启游戏中心
			case "Btn_GameCenter":
			androidKey.escapeKeyCount = 1;
			AchievementManage achievementManage = GameObject.Find("AchievementManage").GetComponent<AchievementManage>();
			// Achievement data is read before UpdateAchievement is broadcast, so the children
			// update from current data.
			achievementManage.ReadAchData();
			achievementManage.achParent.BroadcastMessage("UpdateAchievement");
			break;

			case "Btn_Yes":
			Application.Quit();
			break;
		}
	}

	
	IEnumerator StartGame( float waitTime )
	{
		// WaitForSeconds uses scaled time, so with a time scale of 0 the scene never loads.
		yield return new WaitForSeconds( waitTime );
		
		GameController.levelName = "Main";
		Application.LoadLevel( "Loading" );
	}
}
