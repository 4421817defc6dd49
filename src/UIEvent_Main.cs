/*
 * Handles clicks on the in-game buttons, branching on the clicked object's name. The heart, speed
 * and double buttons act only while playing with stock left: each changes GameController state,
 * spends one saved item, refreshes its label, saves the player data and advances capped
 * achievement counters. Pause freezes play and stores the timer; Play starts a three-second
 * countdown in Update that restores the timer and status. Other names open the shop, reload scenes
 * or open links.
 */
using UnityEngine;

public class UIEvent_Main : MonoBehaviour {

	public UITweener pauseTweener;
	public UILabel start_lab;

	public AudioClip btnEffectAudioClip;

	private GameController gameController;
	private StatusController statusController;
	private AchievementManage achievementManage;
	private SaveManage saveManage;
	private AndroidKey androidKey;

	private float timer= 0f;
	private bool isStartGame;

	void Start () {

		// The shared controllers are looked up once by object name; OnClick relies on all five
		// having been found here.
		gameController = GameObject.Find("GameController").GetComponent<GameController>();
		statusController = GameObject.Find ("StatusController").GetComponent<StatusController>();
		achievementManage = GameObject.Find("AchievementManage").GetComponent<AchievementManage>();
		saveManage = GameObject.Find ("SaveManage").GetComponent<SaveManage>();
		androidKey = GameObject.Find("AndroidKey").GetComponent<AndroidKey>();
	}

	void OnClick()
	{
		// The click sound uses the button's own AudioSource; the speed and double branches add one
		// when it is absent.
		AudioSource effectAudioSource = gameObject.GetComponent<AudioSource>();
		switch(gameObject.name)
		{
		case "Btn_Heart":
			// Hearts are refilled to 3 only when below it, so a full bar never uses up a stored
			// heart.
			if (saveManage._saveState.heartSum>0 && gameController.heartCurrent<3 && gameController.gameStatus == GameStatus.Play)
			{
				effectAudioSource.clip = btnEffectAudioClip;
				effectAudioSource.Play ();
				gameController.heartCurrent = 3;
				statusController.ApplyHeart();
				saveManage._saveState.heartSum--;
				statusController.heart_Lab.text = saveManage._saveState.heartSum + "";
				saveManage.WritePlayerData(saveManage._saveState);
				// Each achievement counter rises by one only while under its target in
				// setAchArray, so it stops at the target; heart uses indices 1, 5 and 9.
				if(achievementManage.achArray[1]<achievementManage.setAchArray[1])
					achievementManage.achArray[1]++;
				if(achievementManage.achArray[5]<achievementManage.setAchArray[5])
					achievementManage.achArray[5]++;
				if(achievementManage.achArray[9]<achievementManage.setAchArray[9])
					achievementManage.achArray[9]++;
				achievementManage.WriteAchData();
			}
			break;
		case "Btn_Speed":
			// speedSwitch stops a second boost from starting while one is active.
			if (!gameController.speedSwitch && saveManage._saveState.speedSum>0 && gameController.gameStatus == GameStatus.Play)
			{
				if(effectAudioSource==null)
					effectAudioSource = gameObject.AddComponent<AudioSource>();
				effectAudioSource.clip = btnEffectAudioClip;
				effectAudioSource.Play ();
				// The prior speedIndex and timer are kept in the Current fields before speedIndex
				// is overwritten, so those values are not lost.
				gameController.speedIndexCurrent = gameController.speedIndex;
				gameController.speedIndex = 0;
				gameController.timerCurrent = gameController.timer;
				gameController.speedSwitch = true;
				saveManage._saveState.speedSum--;
				statusController.speed_Lab.text = saveManage._saveState.speedSum + "";
				saveManage.WritePlayerData(saveManage._saveState);
				// Same capped counting as the heart branch, on indices 2, 6 and 10.
				if(achievementManage.achArray[2]<achievementManage.setAchArray[2])
					achievementManage.achArray[2]++;
				if(achievementManage.achArray[6]<achievementManage.setAchArray[6])
					achievementManage.achArray[6]++;
				if(achievementManage.achArray[10]<achievementManage.setAchArray[10])
					achievementManage.achArray[10]++;
				achievementManage.WriteAchData();
			}
			break;
		case "Btn_Double":
			if (!gameController.doubleSwitch && saveManage._saveState.doubleSoucreSum>0 && gameController.gameStatus == GameStatus.Play)
			{
				if(effectAudioSource==null)
					effectAudioSource = gameObject.AddComponent<AudioSource>();
				effectAudioSource.clip = btnEffectAudioClip;
				effectAudioSource.Play ();
				// The old multiplier is saved before doubleCurrent becomes 2; doubleSwitch stops a
				// second use from stacking.
				gameController.doubleIndexCurrent = gameController.doubleCurrent;
				gameController.doubleCurrent = 2;
				gameController.doubleSwitch = true;
				saveManage._saveState.doubleSoucreSum--;
				statusController.double_Lab.text = saveManage._saveState.doubleSoucreSum + "";
				saveManage.WritePlayerData(saveManage._saveState);
				// Indices 3, 7 and 11 count double uses, capped like the others.
				if(achievementManage.achArray[3]<achievementManage.setAchArray[3])
					achievementManage.achArray[3]++;
				if(achievementManage.achArray[7]<achievementManage.setAchArray[7])
					achievementManage.achArray[7]++;
				if(achievementManage.achArray[11]<achievementManage.setAchArray[11])
					achievementManage.achArray[11]++;
				achievementManage.WriteAchData();
			}
			break;
		case "Btn_Pause":
			// Pausing is ignored unless the game is playing, so a second click cannot overwrite
			// the stored timer.
			if (gameController.gameStatus == GameStatus.Play)
			{
				gameController.isPause = true;
				gameController.gameStatus = GameStatus.Pause;
				// timerCurrent holds the timer at the moment of pause; Update copies it back when
				// the countdown ends.
				gameController.timerCurrent = gameController.timer;
				// The fullscreen ad is preloaded only when the saved removeAD flag is 0.
				if(saveManage._saveState.removeAD == 0)
					AppFlood.Preload(AppFlood.AD_FULLSCREEN, AppFlood.LIST_ALL, "Main Camera", "LoadFinish");
				// escapeKeyCount is set to 1 on pause, 0 on resume and 6 when the shop opens.
				androidKey.escapeKeyCount = 1;
				pauseTweener.Play(true);
				// The label is cleared and shown so Update can draw the countdown after Play is
				// pressed.
				start_lab.text = "";
				NGUITools.SetActive(start_lab.gameObject, true);
			}
			break;
		case "Btn_Play":
			// Play does not resume at once: status stays Pause until Update finishes the
			// three-second countdown.
			isStartGame = true;
			pauseTweener.Play(false);
			gameController.isPause = false;
			androidKey.escapeKeyCount = 0;
			break;
		case "Btn_Shop":
			androidKey.escapeKeyCount = 6;
			string[] skus = new string[]{"com.renbevia.unhookit.ads", "com.renbevia.unhookit.bra", "com.renbevia.unhookit.1", "com.renbevia.unhookit.2", "com.renbevia.unhookit.3", "com.renbevia.unhookit.4", "com.renbevia.unhookit.5",
				"com.renbevia.unhookit.6" , "com.renbevia.unhookit.7" , "com.renbevia.unhookit.8" , "com.renbevia.unhookit.9" , "com.renbevia.unhookit.10"};
			// Queries purchase inventory for the listed product IDs, then seeds the shop's gold
			// preview from saved gold so shop edits start from the stored balance.
			GoogleIAB.queryInventory(skus);
			ShopManage shopManage = GameObject.Find("ShopManage").GetComponent<ShopManage>();
			shopManage.goldSumA_Lab.text = saveManage._saveState.goldSum + "";
			shopManage.currentGoldSum = saveManage._saveState.goldSum;
			shopManage.shopLoadingTweener.Play(true);
			break;
		case "Btn_Main":
			// Time scale is restored to 1, then the Loading scene is loaded with Login as the
			// level name.
			Time.timeScale = 1;
			GameController.levelName = "Login";
			Application.LoadLevel("Loading");
			break;
		case "Btn_Reset":
			// Reloads the current scene to restart the round, with time scale reset to 1.
			Application.LoadLevel (Application.loadedLevel);
			Time.timeScale = 1;
			break;
		case "Btn_FaceBook":
			Application.OpenURL("http://www.facebook.com/UnhookIt");
			break;
		case "Btn_Google":
			Application.OpenURL("https://plus.google.com/b/000000000000000000000/000000000000000000000/posts");
			break;
			
		}
	}

	/// <summary>
	/// Runs the resume countdown while isStartGame is set. The label shows 3 - (int)timer: at timer
	/// 0.4 it reads 3, at 1.5 it reads 2, at 2.9 it reads 1.
	/// </summary>
	void Update () {
		if (isStartGame)
		{
			Time.timeScale = 1;
			timer += Time.deltaTime;
			string timerString = (3-(int)timer) + "";
			// Past 3 seconds the timer resets, the stored timer is restored, play resumes and the
			// label is hidden; the text assigned afterwards lands on the hidden label.
			if (timer > 3f)
			{
				timer = 0;
				isStartGame = false;
				gameController.timer = gameController.timerCurrent;
				gameController.gameStatus = GameStatus.Play;
				NGUITools.SetActive(start_lab.gameObject, false);
				
			}
			start_lab.text = timerString;
		}
	}

}
