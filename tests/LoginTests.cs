using System.Linq;
using UnityEngine;
using Xunit;

public class LoginTests : Play
{
	[Fact]
	public void FirstLaunchWritesTheDefaultProfileAndALaterOneReadsItBack()
	{
		Start("Login");
		Assert.Equal("0,0,0,0,0,0,0,0,6,0", Saved(Levels.saveName));
		Start("Login", "1,0,1,0,-25,3,2,1,12,1");
		SaveState expected = new SaveState { isClickFaceBook = 1, isClickGoogle = 1, goldSum = -25, heartSum = 3, speedSum = 2, doubleSoucreSum = 1, openTheBra = 12, removeAD = 1 };
		Assert.Equal(expected, Get<SaveManage>("SaveManage")._saveState);
		Assert.False(Shown("Btn_FaceBook/Gold") || Shown("Btn_Google/Gold"));
		Assert.True(Shown("Btn_Twitter/Gold"));
	}

	[Fact]
	public void EachSocialButtonRewardsOnceAndOpensItsAddress()
	{
		Start("Login");
		Run("click Btn_FaceBook", "click Btn_FaceBook", "click Btn_Twitter", "click Btn_Google", "click Btn_WeiBo", "click Btn_Renbevia");
		Assert.Equal("1,1,1,1,1200,0,0,0,6,0", Saved(Levels.saveName));
		Assert.False(Shown("Btn_FaceBook/Gold") || Shown("Btn_Twitter/Gold") || Shown("Btn_Google/Gold"));
		Assert.Equal(3, Said.Split("OpenURL http://facebook.example/game-studio").Length);
		foreach (string url in new[] { "https://twitter.example/game-studio", "https://plus.example/game-studio/posts", "http://weibo.example/game-studio", "http://www.game-studio.example" })
			Assert.Contains("OpenURL " + url, Said);
	}

	[Fact]
	public void PlayShowsTheOpeningThenLoadingLoadsMainWhileTheSpinnerTurns()
	{
		Start("Login");
		Run("click Btn_Play");
		Assert.True(Shown("bg_Open"));
		Run("wait 1.9");
		Assert.Equal(0, Application.loadedLevel);
		Until(() => Application.loadedLevel != 0);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("Main", GameController.levelName);
		UILabel progress = Get<UILabel>("Progress");
		Engine.Frame();
		Assert.Equal("0%", progress.text);
		Assert.Equal(2, Application.loadedLevel);

		GameController.levelName = "NoSuchLevel";
		Start("Loading");
		Run("wait 0.55");
		Assert.Equal(90, Get<WaitLoading>("WaitLoading").rotateAngle);
		Assert.Equal(new Vector3(0, 0, -90), Get<WaitLoading>("WaitLoading").transform.rotation.eulerAngles);
	}

	static string Achievement(int i)
	{
		AchievementUpdate a = Get<AchievementUpdate>("Achievement" + i);
		return a.ach_No_Pic.activeInHierarchy ? "locked" : a.ach_Yes_Pic.activeInHierarchy ? "done" : a.bar_Lab.text;
	}

	[Fact]
	public void AchievementsScreenShowsEachItemLockedInProgressOrDone()
	{
		PlayerPrefs.SetString(Levels.achievementSaveName, "-3,5,50,0,0,0,0,0,0,0,0,0,120");
		Start("Login");
		Get<AchievementManage>("AchievementManage").setAchArray[2] = 200;
		Run("click Btn_GameCenter");
		Assert.Equal(new[] { "locked", "done", "25%", "locked" }, Enumerable.Range(0, 4).Select(Achievement));
		Assert.Equal("done", Achievement(12));
		Assert.Equal(0.75f, Get<UIFilledSprite>("Achievement2/Bar").fillAmount);
		Assert.Equal(1, EscapeCount);
	}

	[Fact]
	public void BackKeyOpensTheExitDialogOrClosesThePanelTheButtonsCounted()
	{
		Start("Login");
		foreach (var step in new[] { ("Btn_GameCenter", "AchievementPanel", 0), ("Btn_Gold", "ShopB", 2), ("Btn_Modif", "HelpPanel", 0) })
		{
			Get<UITweener>(step.Item2).Play(true);
			Run("click " + step.Item1, "key escape");
			Assert.False(Out(step.Item2));
			Assert.Equal(step.Item3, EscapeCount);
		}
		Run("click Btn_Shop");
		Assert.Equal(5, EscapeCount);
		Run("wait 0.1", "key escape");
		Assert.False(Out("ShopA"));
		Assert.Equal(0, EscapeCount);
		Run("key escape");
		Assert.True(Out("ExitPanel"));
		Run("click Btn_No");
		Assert.Equal(0, EscapeCount);
		Run("click Btn_Yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void SoundSwitchStartsFromTheSavedStateAndSavesItsChange()
	{
		PlayerPrefs.SetInt("SoundSwitch", 1);
		Start("Login");
		Assert.True(Get<UICheckbox>("Sound").isChecked);
		Assert.Equal(0, AudioListener.volume);
		Run("click Sound");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("0", Saved("SoundSwitch"));
	}

	[Fact]
	public void StringToIntReadsPlainNegativeAndEmptyAndTheAchievementsReadBackAsWritten()
	{
		Start("Login");
		SaveManage save = Get<SaveManage>("SaveManage");
		AchievementManage achievements = Get<AchievementManage>("AchievementManage");
		Assert.Equal(new[] { 305, -12, 0 }, new[] { "305", "-12", "" }.Select(save.StringToInt));
		Assert.Equal(new[] { 305, -42, 0 }, new[] { "305", "-42", "" }.Select(achievements.StringToInt));
		float[] written = Enumerable.Range(1, 13).Select(i => (float)i * 7 - 20).ToArray();
		achievements.achArray = (float[])written.Clone();
		achievements.WriteAchData();
		achievements.achArray = new float[13];
		achievements.ReadAchData();
		Assert.Equal(written, achievements.achArray);
	}
}
