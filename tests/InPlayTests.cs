using UnityEngine;
using Xunit;

public class InPlayTests : Play
{
	static string Counts { get { return Text("Btn_Heart/Count") + Text("Btn_Speed/Count") + Text("Btn_Double/Count"); } }

	[Fact]
	public void BoostersRefillTheHeartsSlowDownOrDoubleTheScoreAndSpendOne()
	{
		Playing("0,0,0,0,0,2,2,2,6,0");
		Game.heartCurrent = 1;
		Run("click Btn_Heart", "click Btn_Speed", "click Btn_Double");
		Assert.Equal(3, Game.heartCurrent);
		Assert.True(Shown("Heart3"));
		Assert.Equal(new object[] { 0, true, 2, true }, new object[] { Game.speedIndex, Game.speedSwitch, Game.doubleCurrent, Game.doubleSwitch });
		Assert.Equal("111", Counts);
		Assert.Equal("0,0,0,0,0,1,1,1,6,0", Saved(Levels.saveName));
		Assert.Equal("0,1,1,1,0,1,1,1,0,1,1,1,0", Saved(Levels.achievementSaveName));
		Assert.Same(Game.effectBG, Game.mainBgGo.mainTexture);
		Run("wait 5");
		Assert.Equal(0.75, Get<UIFilledSprite>("Btn_Speed/Bar").fillAmount, 0.01);
		Assert.Equal(0.75, Get<UIFilledSprite>("Btn_Double/Bar").fillAmount, 0.01);
	}

	[Fact]
	public void BoostersRefuseWithoutStockWithFullHeartsWhileRunningAndOutsidePlay()
	{
		Playing("0,0,0,0,0,1,3,0,6,0");
		Run("click Btn_Heart", "click Btn_Double", "click Btn_Speed", "click Btn_Speed");
		Assert.Equal("120", Counts);
		Game.heartCurrent = 2;
		Run("click Btn_Pause", "click Btn_Heart", "click Btn_Speed");
		Assert.Equal("120", Counts);
		Assert.Equal(2, Game.heartCurrent);
	}

	[Fact]
	public void BoostsEndAfterTwentySecondsRestoringTheSpeedStepAndTheScoreStep()
	{
		Playing("0,0,0,0,0,0,1,1,6,0");
		Game.speedIndex = 2;
		Game.timer = 7;
		Run("click Btn_Speed", "click Btn_Double", "wait 19.9");
		Assert.Equal(new object[] { 0, 2 }, new object[] { Game.speedIndex, Game.doubleCurrent });
		Run("wait 0.2");
		Assert.Equal(new object[] { 2, 1, false, false }, new object[] { Game.speedIndex, Game.doubleCurrent, Game.speedSwitch, Game.doubleSwitch });
		Assert.Equal(7.1, Game.timer, 0.1);
		Assert.Same(Game.mainBG, Game.mainBgGo.mainTexture);
	}

	[Fact]
	public void PauseStopsPlayAndPlayResumesAfterACountdown()
	{
		Playing();
		Run("wait 1", "click Btn_Pause");
		float timer = Game.timer;
		Assert.Equal(GameStatus.Pause, Game.gameStatus);
		Assert.True(Out("PausePanel"));
		Assert.Equal(1, EscapeCount);
		Run("wait 2", "click Btn_Play");
		Assert.False(Out("PausePanel"));
		Assert.Equal("3", Text("Countdown"));
		Run("wait 1");
		Assert.Equal("2", Text("Countdown"));
		Run("wait 2.1");
		Assert.Equal(GameStatus.Play, Game.gameStatus);
		Assert.False(Shown("Countdown"));
		Assert.Equal(timer, Game.timer, 0.1);

		Run("key escape");
		Assert.Equal(new object[] { GameStatus.Pause, 0f, true }, new object[] { Game.gameStatus, Time.timeScale, Out("PausePanel") });
		Run("key escape", "wait 0.1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);

		Playing();
		Run("pause");
		Assert.Equal(new object[] { GameStatus.Pause, true, 1 }, new object[] { Game.gameStatus, Out("PausePanel"), EscapeCount });
	}

	[Fact]
	public void BackKeyInPlayClosesTheShopsAndLeavesOnlyWhenPlaying()
	{
		Start("Main");
		Run("key escape");
		Assert.False(Out("PausePanel"));
		Assert.Equal(0, EscapeCount);
		Run("wait 3.1", "click Btn_Shop");
		Assert.Equal(6, EscapeCount);
		Run("wait 0.1", "click Btn_BuyGold", "key escape");
		Assert.Equal(new object[] { false, true, 2 }, new object[] { Out("ShopB"), Out("ShopA"), EscapeCount });
		Run("key escape");
		Assert.Equal(new object[] { false, 1 }, new object[] { Out("ShopA"), EscapeCount });
		Run("key escape", "wait 0.1");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void MainGoesBackToLoginResetReplaysAndTheSocialButtonsOpenTheirAddresses()
	{
		Playing();
		GameController before = Game;
		Time.timeScale = 0;
		Run("click Btn_Reset", "click Btn_FaceBook", "click Btn_Google");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotSame(before, Game);
		Assert.Contains("OpenURL http://www.facebook.com/UnhookIt", Said);
		Assert.Contains("OpenURL https://plus.google.com/", Said);
		Run("click Btn_Main", "wait 0.1");
		Assert.Equal("Login", GameController.levelName);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void FullScreenAdsOutsideTheFirstLoadWhileAdsAreNotRemoved()
	{
		Start("Login");
		Run("wait 0.1");
		Assert.DoesNotContain("AppFlood", Said);
		Start("Main");
		Assert.Contains("AppFlood.Initialize", Said);
		Assert.DoesNotContain("load finish", Said);
		Run("wait 3.1");
		Assert.Contains("load finish, json:{\"call\":\"Preload\",\"values\":[" + AppFlood.AD_FULLSCREEN + "," + AppFlood.LIST_ALL + "]}\nAppFlood.ShowFullScreen()", Said);
		output.GetStringBuilder().Clear();
		Run("click Btn_Pause", "wait 0.1");
		Assert.Contains("AppFlood.ShowFullScreen()", Said);

		output.GetStringBuilder().Clear();
		Playing("0,0,0,0,0,0,0,0,6,1");
		Run("click Btn_Pause", "wait 0.1");
		Assert.DoesNotContain("AppFlood", Said);
	}

	[Fact]
	public void AdTestScreenPrintsEachCallsResultAndEscapeReleasesTheSdkAndQuits()
	{
		Start("AppFloodDemo");
		Run("gui full screen");
		Assert.DoesNotContain("load finish", Said);
		Run("wait 0.1", "gui test connect", "gui get ad type", "gui consume point", "gui query point", "wait 0.1");
		Assert.Contains("load finish, json:", Said);
		Assert.Contains("AppFlood.ShowFullScreen()", Said);
		Assert.Contains("connected:False", Said);
		Assert.Contains("ad type:" + AppFlood.AD_ALL, Said);
		Assert.Contains("consume finished, json:{\"call\":\"ConsumeAFPoint\",\"values\":[2]}", Said);
		Assert.Contains("query finished, json:", Said);
		Assert.False(Engine.quit);
		Run("key escape");
		Assert.Contains("AppFlood.Destroy()", Said);
		Assert.True(Engine.quit);
	}
}
