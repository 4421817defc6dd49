// The start's level builders. In the engine, the levels are scene files that create the scripts'
// objects and set their fields; here each level is built in code, with just the objects that its
// scripts find by name or that their fields use, named as the scripts name them. No art.
using UnityEngine;

public static class Levels
{
	public const string saveName = "PlayerSave";
	public const string achievementSaveName = "AchievementSave";

	public static void Register()
	{
		Engine.AddLevel("Login", Login);
		Engine.AddLevel("Loading", Loading);
		Engine.AddLevel("Main", MainLevel);
		Engine.AddLevel("AppFloodDemo", delegate { Make<AppFloodDemo>("Main Camera"); });
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static T Make<T>(string name, GameObject parent = null) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	static SaveManage Save(AndroidKeyOfScene scene)
	{
		SaveManage save = Make<SaveManage>("SaveManage");
		save._saveName = saveName;
		save.androidKeyOfScene = scene;
		return save;
	}

	static AchievementManage Achievements()
	{
		AchievementManage achievements = Make<AchievementManage>("AchievementManage");
		achievements._saveName = achievementSaveName;
		achievements.achSum = 13;
		achievements.achArray = new float[13];
		// Score sums in 0, 4 and 8; heart, speed and double uses in 1-3, 5-7 and 9-11; the last score in 12.
		achievements.setAchArray = new float[] { 100, 5, 5, 5, 500, 20, 20, 20, 1000, 50, 50, 50, 100 };
		return achievements;
	}

	static void MainCamera(bool isFirstLoad, SaveManage save)
	{
		GameObject go = Make("Main Camera");
		go.tag = "MainCamera";
		go.transform.position = new Vector3(0, 0, -10);
		go.AddComponent<Camera>();
		ADManager ads = go.AddComponent<ADManager>();
		ads.isFirstLoad = isFirstLoad;
		ads.saveManager = save;
	}

	static AndroidKey Keys(AndroidKeyOfScene scene, ShopManage shop, SaveManage save)
	{
		AndroidKey keys = Make<AndroidKey>("AndroidKey");
		keys.thisScene = scene;
		keys.shopATweener = shop.shopA_Tweener;
		keys.shopBTweener = shop.shopB_Tweener;
		keys.saveManager = save;
		return keys;
	}

	/// <summary>The shop of both levels: gold boosters in shop A, gold packs in shop B, and the store.</summary>
	static ShopManage Shop()
	{
		ShopManage shop = Make<ShopManage>("ShopManage");
		shop.shopLoadingTweener = Make<UITweener>("ShopLoading");
		shop.shopA_Tweener = Make<UITweener>("ShopA");
		shop.shopB_Tweener = Make<UITweener>("ShopB");
		GameObject a = shop.shopA_Tweener.gameObject, b = shop.shopB_Tweener.gameObject;
		shop.goldSumA_Lab = Make<UILabel>("Gold", a);
		shop.goldSumB_Lab = Make<UILabel>("Gold", b);
		shop.heart_Lab = Row<UIEvent_Heart>("ShopHeart", a);
		shop.speed_Lab = Row<UIEvent_Speed>("ShopSpeed", a);
		shop.double_Lab = Row<UIEvent_Double>("ShopDouble", a);
		foreach (string name in new[] { "Btn_BuyGold", "Btn_Back", "Btn_BraRestore", "Btn_ADRestore" }) Make<UIEvent_Buy>(name, a);
		Make<UIEvent_Buy>("Btn_ShopBBack", b);

		GameObject iab = Make("IAB");
		IABManage store = iab.AddComponent<IABManage>();
		iab.AddComponent<GoogleIABEventListener>();
		store.iabPurchase = new string[12];
		store.price_Lab = new UILabel[12];
		for (int i = 0; i < 12; i++)
		{
			store.iabPurchase[i] = "com.renbevia.unhookit." + (i == 0 ? "bra" : i == 1 ? "ads" : (i - 1).ToString());
			string button = i == 0 ? "Btn_Bra" : i == 1 ? "Btn_Ads" : "Btn_" + (i - 2) + ".99";
			store.price_Lab[i] = Make<UILabel>("Price", Make<UIEvent_Buy>(button, i < 2 ? a : b).gameObject);
		}
		return shop;
	}

	static UILabel Row<T>(string name, GameObject parent) where T : Component, new()
	{
		GameObject row = Make(name, parent);
		foreach (string button in new[] { "Btn_Add", "Btn_Red", "Btn_Buy" }) Make<T>(button, row);
		return Make<UILabel>("Count", row);
	}

	static void Login()
	{
		SaveManage save = Save(AndroidKeyOfScene.Login);
		ShopManage shop = Shop();
		AndroidKey keys = Keys(AndroidKeyOfScene.Login, shop, save);
		keys.exitTweener = Make<UITweener>("ExitPanel");
		keys.achTweener = Make<UITweener>("AchievementPanel");
		keys.helpTweener = Make<UITweener>("HelpPanel");

		GameObject bgOpen = Make("bg_Open", null, false);
		foreach (string name in new[] { "Btn_Play", "Btn_FaceBook", "Btn_Twitter", "Btn_Google", "Btn_WeiBo", "Btn_No",
			"Btn_Modif", "Btn_Renbevia", "Btn_Shop", "Btn_Gold", "Btn_GameCenter", "Btn_Yes" })
			Make<UIEvent_Login>(name).bg_Open = bgOpen;
		save.faceBookGold = Make("Gold", GameObject.Find("Btn_FaceBook"));
		save.twitterGold = Make("Gold", GameObject.Find("Btn_Twitter"));
		save.googleGold = Make("Gold", GameObject.Find("Btn_Google"));

		AchievementManage achievements = Achievements();
		achievements.achParent = Make("Achievements", keys.achTweener.gameObject).transform;
		for (int i = 0; i < 13; i++)
		{
			AchievementUpdate item = Make<AchievementUpdate>("Achievement" + i, achievements.achParent.gameObject);
			item.achievementManage = achievements;
			item.thisAchIndex = i;
			item.ach_No_Pic = Make("Locked", item.gameObject);
			item.ach_Yes_Pic = Make("Done", item.gameObject, false);
			item.bar_Pic = Make("Bar", item.gameObject, false);
			item.bar_Pic.AddComponent<UIFilledSprite>();
			item.bar_Lab = Make<UILabel>("Percent", item.bar_Pic);
		}

		GameObject sound = Make("Sound");
		sound.AddComponent<UICheckbox>();
		sound.AddComponent<UIEvent_Sound>();
		MainCamera(true, save);
	}

	static void Loading()
	{
		Make<Loading>("Loading").progress_Lab = Make<UILabel>("Progress");
		Make<WaitLoading>("WaitLoading");
	}

	static void MainLevel()
	{
		SaveManage save = Save(AndroidKeyOfScene.MainScene);
		AchievementManage achievements = Achievements();
		ShopManage shop = Shop();

		GameObject controller = Make("GameController");
		GameController game = controller.AddComponent<GameController>();
		game.mainBgGo = Make<UITexture>("MainBG");
		game.mainBG = new Texture2D { name = "mainBG" };
		game.effectBG = new Texture2D { name = "effectBG" };
		game.speedArray = new float[] { 2, 2.5f, 3, 3.5f, 4 };
		game.doubleCurrent = 1;
		game.gameStatus = GameStatus.Pause;
		game.backAudioSource = controller.AddComponent<AudioSource>();
		game.gameOverClip = new AudioClip { name = "gameOver" };
		game.failClip = new AudioClip { name = "fail" };
		game.pauseTweener = Make<UITweener>("PausePanel");
		game.start_Lab = Make<UILabel>("Countdown");

		AndroidKey keys = Keys(AndroidKeyOfScene.MainScene, shop, save);
		keys.exitTweener = game.pauseTweener;
		keys.gameController = game;
		keys.start_lab = game.start_Lab;

		StatusController status = Make<StatusController>("StatusController");
		status.score_Lab = Make<UILabel>("Score");
		status.lostScore_Lab = Make<UILabel>("LostScore", Make<UITweener>("LostPanel").gameObject);
		status.heartStatus = new[] { Make("Heart1"), Make("Heart2"), Make("Heart3") };
		AudioClip click = new AudioClip { name = "click" };
		foreach (string name in new[] { "Btn_Heart", "Btn_Speed", "Btn_Double", "Btn_Pause", "Btn_Play", "Btn_Shop",
			"Btn_Main", "Btn_Reset", "Btn_FaceBook", "Btn_Google" })
		{
			UIEvent_Main button = Make<UIEvent_Main>(name);
			button.pauseTweener = game.pauseTweener;
			button.start_lab = game.start_Lab;
			button.btnEffectAudioClip = click;
		}
		GameObject heart = GameObject.Find("Btn_Heart"), speed = GameObject.Find("Btn_Speed"), doubleScore = GameObject.Find("Btn_Double");
		heart.AddComponent<AudioSource>();
		status.heart_Lab = Make<UILabel>("Count", heart);
		status.speed_Lab = Make<UILabel>("Count", speed);
		status.double_Lab = Make<UILabel>("Count", doubleScore);
		status.speed_Bar = Make<UIFilledSprite>("Bar", speed);
		status.double_Bar = Make<UIFilledSprite>("Bar", doubleScore);
		UIEvent_ChangeMainShop back = GameObject.Find("ShopA/Btn_Back").AddComponent<UIEvent_ChangeMainShop>();
		back.heart_Lab = status.heart_Lab;
		back.speed_Lab = status.speed_Lab;
		back.double_Lab = status.double_Lab;

		// The figures enter at x = 8 and move left through the Start, Success and End zones.
		GameObject prefabs = Make("Prefabs");
		GameObject[] bars = new GameObject[12];
		for (int i = 0; i < 12; i++)
		{
			ShowBarSuccess bar = Make<ShowBarSuccess>("Bar" + (i + 1), prefabs);
			bar.standBar = Make("BarStand", bar.gameObject);
			bar.successBar = Make("BarSuccess", bar.gameObject, false);
			bars[i] = bar.gameObject;
		}
		GameObject[] arrows = { Make("Up", prefabs), Make("Down", prefabs), Make("Left", prefabs), Make("Right", prefabs) };
		InstantiateGirlController spawner = Make<InstantiateGirlController>("InstantiateGirlController");
		spawner.transform.position = new Vector3(8, 0, 0);
		spawner.parentPosition = Make("Cards").transform;
		spawner.girlArray = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			GameObject figure = Make(i < 4 ? "Girl" + (i + 1) : "WeiNiang" + (i - 3), prefabs);
			figure.tag = i < 4 ? "Girl" : "WeiNiang";
			figure.AddComponent<CardMove>();
			figure.AddComponent<InstantiateGirl>();
			figure.AddComponent<Collider>();
			ShowGirlSuccess show = figure.AddComponent<ShowGirlSuccess>();
			show.girlStand = Make("GirlStand", figure);
			show.girlSuccess = Make("GirlSuccess", figure, false);
			if (i < 4)
			{
				InstantiateBarAndSwipe swipe = figure.AddComponent<InstantiateBarAndSwipe>();
				swipe.barArray = bars;
				swipe.directionPictureArray = arrows;
			}
			else figure.AddComponent<InstantiateBar>().barArray = bars;
			spawner.girlArray[i] = figure;
		}
		Engine.Prefab(prefabs);
		foreach (string zone in new[] { "Start", "Success", "End" })
			Make<Collider>(zone).transform.position = new Vector3(zone == "Start" ? 5 : zone == "Success" ? -4 : -8, 0, 0);

		GameObject start = Make("StartGame");
		start.AddComponent<UILabel>();
		start.AddComponent<UITweener>();
		start.AddComponent<StartGame>().instantiateGirlController = spawner;
		BasicGesturesSample gestures = Make<BasicGesturesSample>("BasicGesturesSample");
		gestures.gameController = game;
		gestures.statusController = status;
		gestures.achievementManage = achievements;
		MainCamera(false, save);
	}
}
