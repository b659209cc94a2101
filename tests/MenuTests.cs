/*
 * xUnit tests drive the menu scenes through the Game helpers. Start boots the game, Run feeds
 * scripted commands such as click, wait, touch, lift and look, and Y, Sprite, Shows and Get read
 * scene state back. Each test calls Start first, then checks page positions, button sprites,
 * audio, saved preferences and scene loads.
 */
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
	[Fact]
	public void MainMenuSlidesEachPageInAndExitQuits()
	{
		Start();
		Assert.Contains("startButton button", Run("look"));
		Run("click startButton", "wait 1");
		// The page that slid in sits at y 0, while the start page has moved to y 10000, off
		// screen.
		Assert.Equal(0, Y("LevelSelect"));
		Assert.Equal(10000, Y("GameStart"));
		Run("click levelBack", "wait 1", "click settingButton", "wait 1");
		Assert.Equal(0, Y("GameSetting"));
		Run("click settingBack", "wait 1", "click helpButton", "wait 1");
		Assert.Equal(0, Y("Help"));
		Run("click helpBack", "wait 1");
		Assert.Equal(0, Y("GameStart"));
		Run("click exitButton");
		Assert.True(Player.quit);
	}

	[Fact]
	public void SettingsToggleMusicAndSoundAndKeepThemForTheNextStart()
	{
		Start();
		Run("click settingButton", "wait 1");
		Assert.True(Get<AudioSource>("Music").isPlaying);
		Run("click musicButton", "click soundButton");
		Assert.Equal("t_off", Sprite("musicButton"));
		Assert.Equal("t_off", Sprite("soundButton"));
		Assert.False(Get<AudioSource>("Music").isPlaying);

		// The flags are set back on before the reload, so the off values read after it can only
		// come from saved preferences.
		GameData.isMusicOn = GameData.isSoundOn = true;
		Player.Load("GameStart");
		Run("wait 0.1");
		Assert.False(GameData.isMusicOn || GameData.isSoundOn);
		Assert.False(Get<AudioSource>("Music").isPlaying);
		Run("click settingButton", "wait 1");
		Assert.Equal("t_off", Sprite("musicButton"));
		Run("click musicButton");
		Assert.Equal("t_on", Sprite("musicButton"));
		Assert.True(Get<AudioSource>("Music").isPlaying);
		Assert.Equal("True", PlayerPrefs.GetString("GameMusic"));
	}

	[Fact]
	public void HelpPagesTurnByButtonsAndSwipeAndPlayOpensTheLevels()
	{
		Start();
		Run("click helpButton", "wait 1");
		GameHelp help = Get<GameHelp>("Help");
		Assert.Equal("t_howtoplaybig", Sprite("helpTitle"));
		Run("click helpRight", "click helpRight", "click helpRight", "wait 1.2");
		Assert.Equal(3, help.current);
		// Three steps right from page 0 put the strip at -2400, three times 800. Page 1 later
		// gives -800.
		Assert.Equal(-2400, help.page.transform.localPosition.x, 2);
		Assert.Equal("t_gamerules", Sprite("helpTitle"));
		Assert.False(Shows("helpRight"));
		Run("click helpLeft", "wait 1.2");
		Assert.Equal(2, help.current);
		// Dragging from x 200 to x 700 swipes right and turns back one page, from 2 to 1.
		Run("touch 200 240", "touch 700 240", "lift", "wait 1.2");
		Assert.Equal(1, help.current);
		Assert.Equal(-800, help.page.transform.localPosition.x, 2);
		Run("click helpPlay", "wait 1");
		Assert.Equal(0, Y("LevelSelect"));
	}

	[Fact]
	public void LevelSelectShowsStarsLocksAndLoadsOnlyUnlockedLevels()
	{
		Start();
		PlayerPrefs.SetInt("levelstars1", 3);
		PlayerPrefs.SetInt("levelstars2", 2);
		PlayerPrefs.SetInt("level2", 1);
		GameData.SaveData();
		Player.Load("GameStart");
		Run("wait 0.1", "click startButton", "wait 1");
		string look = Run("look");
		// The saved stars, 3 on level 1 plus 2 on level 2, give 5 of 60.
		Assert.Contains("hasStars text \"5/60\"", look);
		Assert.Contains("needStars0 text \"0\"", look);
		Assert.DoesNotContain("levelLock0", look);
		Assert.Equal(1, Get<LevelK>("levelPage1").levelklock.transform.localScale.x);
		tk2dSprite[] stars = Get<LevelButton>("level2").stars;
		// Two stars earned on level 2 leave the third star at half alpha.
		Assert.Equal(new[] { 1f, 1f, 0.5f }, new[] { stars[0].color.a, stars[1].color.a, stars[2].color.a });

		LevelSelectCtrl select = Get<LevelSelectCtrl>("LevelSelect");
		Run("click levelRight", "wait 1.2");
		Assert.Equal(1, select.current);
		Assert.Contains("levelLock1", Run("look"));
		// Back on page 0, a leftward drag from x 700 to x 200 advances to page 1.
		Run("click levelLeft", "wait 1.2", "touch 700 240", "touch 200 240", "lift", "wait 1.2");
		Assert.Equal(1, select.current);
		Run("touch 200 240", "touch 700 240", "lift", "wait 1.2");
		Assert.Equal(0, select.current);

		// Level 3 has no unlock key saved, so clicking it keeps the menu scene loaded.
		Run("click level3", "wait 1");
		Assert.Equal("GameStart", Application.loadedLevelName);
		Run("click level2");
		Assert.Equal("Loading", Application.loadedLevelName);
		Run("wait 1");
		Assert.Equal("Level", Application.loadedLevelName);
		Assert.Equal(2, GameData.nowLevel);
	}

	[Fact]
	public void LoadingGrowsTheBarThenLoadsTheNamedScene()
	{
		Start();
		Run("click startButton", "wait 1", "click level1", "wait 0.5");
		Assert.Equal("Loading", Application.loadedLevelName);
		// Half a second after the level click, the bar width is expected to be between 140 and
		// 160.
		Assert.InRange(Get<tk2dTiledSprite>("loadingBar").dimensions.x, 140, 160);
		Run("wait 0.4");
		Assert.Equal("Level", Application.loadedLevelName);
	}
}
