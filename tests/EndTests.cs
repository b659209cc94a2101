/*
 * Xunit checks of how a level ends: landing on the stop point, winning and its saved stars, moving
 * on to the next level, crashes, time running out, the pause menu and sound effects. Every test
 * opens with Game.Fly, which resets the stub Player, PlayerPrefs and GameData and plays into level
 * 1. Each test then poses the plane, plays commands through Game.Run and reads objects found by
 * name. All the classes share static state, so they rely on the assembly turning off parallel test
 * runs.
 */
using UnityEngine;
using Xunit;
using static Game;

public class EndTests
{
	[Fact]
	public void ASlowRollOntoTheStopPointFinishesItAndStoppingElsewhereIsGameOver2()
	{
		Fly();
		// Ten degrees nose down at z -350 with heading 180, so the plane moves toward -z; Game.Win
		// lands with this same pose.
		Pose(0, 3, -350, 10, 180);
		Run("wait 1");
		Assert.Equal("landing", Plane.state);
		Run("wait 6");
		Assert.True(Target("StopPoint").isOver);
		Assert.Equal(2, CurrentMission.planecount);
		Assert.Equal("landing", Plane.state);

		// A second Fly resets the world and the prefs again, so nothing from the finished landing
		// carries over.
		Fly();
		Pose(0, 3, 200, 10, 0);
		Run("wait 7");
		Assert.Equal("landmiss", Plane.state);
		Assert.False(Target("StopPoint").isOver);
		// The tip sprite tells which game over was shown: t_go2 here, t_go1 for a crash and t_go3
		// for time running out, in the tests below.
		Assert.Equal("t_go2", Sprite("tip"));
		Assert.True(Shows("overRetryButton"));
	}

	[Fact]
	public void RollingOntoTheStopPointTooFastOrTouchingDownSteeplyFinishesNothing()
	{
		Fly();
		// The same line as the good landing but 120 units further out.
		Pose(0, 3, -470, 10, 180);
		Run("wait 8");
		Assert.False(Target("StopPoint").isOver);
		Assert.Equal("landmiss", Plane.state);

		Fly();
		// Twenty degrees nose down instead of ten is the steep touchdown.
		Pose(0, 3, 200, 20, 0);
		Run("wait 0.5");
		Assert.Equal("destroy", Plane.state);
	}

	[Fact]
	public void WinningScoresTheTimeLeftSavesItAndRetryWaitsForTheStars()
	{
		Fly();
		Win();
		Assert.True(Shows("winRetryButton"));
		Assert.Equal(3, PlayerPrefs.GetInt("levelstars1"));
		Assert.Equal(1, PlayerPrefs.GetInt("level2"));
		Assert.Equal(3, PlayerPrefs.GetInt("allstars"));
		// This first click comes while the stars are still appearing, so it is ignored and the win
		// panel stays.
		Run("click winRetryButton");
		Assert.True(Shows("winRetryButton"));
		Run("wait 2");
		Assert.True(Shows("star2") && Shows("winTitle"));
		// After the stars have shown, retry resets the mission to three planes and puts the plane
		// back near z 0.
		Run("click winRetryButton", "wait 0.1");
		Assert.False(Shows("winRetryButton"));
		Assert.Equal(3, CurrentMission.planecount);
		Assert.Equal("flight", Plane.state);
		Assert.InRange(Plane.transform.position.z, 0, 10);

		// With only 70 s left the win earns one star, yet the saved best of 3 for level 1 is kept.
		CurrentMission.time = 70;
		Win();
		Run("wait 2.1");
		Assert.True(Shows("star1"));
		Assert.False(Shows("star2"));
		Assert.Equal(3, PlayerPrefs.GetInt("levelstars1"));
		Run("click winLevelButton", "wait 1");
		// look lists the scene's objects with their texts; the level select shows the saved stars
		// and a cloned button for level 2.
		string look = Run("look");
		Assert.Contains("hasStars text \"3/60\"", look);
		Assert.Contains("levelnumber(Clone) text \"2\"", look);
	}

	[Fact]
	public void NextLoadsTheFollowingLevelUnpausedAndAfterTheLastGoesToTheMenu()
	{
		Fly();
		Win();
		Run("click nextButton", "wait 4.5");
		Assert.Equal("Level", Application.loadedLevelName);
		Assert.Equal(2, GameData.nowLevel);
		Assert.Equal("119s", Shown("timeText"));

		// Level 20 is taken as the last level, so next leaves for the GameStart scene instead of
		// loading another level.
		GameData.nowLevel = 20;
		Win();
		Run("click nextButton", "wait 1");
		Assert.Equal("GameStart", Application.loadedLevelName);
		Assert.Equal(0, Y("GameStart"));
	}
}

public class GameOverTests
{
	[Fact]
	public void ACrashIsGameOver1AfterTheWreckCountsDownAndRetryFliesAgain()
	{
		Fly();
		// A level flight toward +z from 300 units to the side, which the assertions show ends in a
		// crash.
		Pose(-300, 30, 200, 0, 0);
		Run("wait 1.5");
		Assert.Equal("destroying", Plane.state);
		// The wreck goes from destroying to destroy, and the retry button comes only some seconds
		// after that.
		Run("wait 1");
		Assert.Equal("destroy", Plane.state);
		Assert.False(Shows("overRetryButton"));
		Run("wait 3");
		Assert.Equal("t_go1", Sprite("tip"));
		Assert.True(Shows("overRetryButton"));
		Assert.True(GameData.isStop);
		Run("click overRetryButton", "wait 5");
		Assert.Equal("Level", Application.loadedLevelName);
		Assert.Equal("flight", Plane.state);
		Assert.Equal("118s", Shown("timeText"));
	}

	[Fact]
	public void FlyingThroughAFlyPointIsNoCrash()
	{
		Fly();
		// A pose through a fly point; z beyond 420 after a second shows that the flight went on.
		Pose(0, 10, 370, 0, 0);
		Run("wait 1");
		Assert.Equal("flight", Plane.state);
		Assert.True(Plane.transform.position.z > 420);
	}

	[Fact]
	public void RunningOutOfTimeIsGameOver3AndLevelSelectLeaves()
	{
		Fly();
		CurrentMission.time = 0.5f;
		// The waits of 0.4 s and 0.6 s bracket the 0.5 s left, so the game over falls between the
		// two checks.
		Run("wait 0.4");
		Assert.False(Shows("overLevelButton"));
		Run("wait 0.2");
		Assert.Equal("t_go3", Sprite("tip"));
		Run("click overLevelButton", "wait 1");
		Assert.Equal("GameStart", Application.loadedLevelName);
		Assert.Equal(0, Y("LevelSelect"));
	}
}

public class PauseTests
{
	[Fact]
	public void PauseFreezesTheFlightUntilContinueAndRetryResetsTheMission()
	{
		Fly();
		Run("click menuButton");
		Assert.Equal("t_play", Sprite("menuButton"));
		// With timeScale 0 the stub Player skips FixedUpdate, rigidbody motion and triggers, and
		// deltaTime is 0 for timers and tweens, so neither the plane nor the timer may move.
		Assert.Equal(0, Time.timeScale);
		Vector3 at = Plane.transform.position;
		string time = Shown("timeText");
		Run("wait 1");
		Assert.Equal(at.z, Plane.transform.position.z);
		Assert.Equal(time, Shown("timeText"));
		Run("click continueButton", "wait 1");
		Assert.Equal("t_stop", Sprite("menuButton"));
		Assert.True(Plane.transform.position.z > at.z + 50);
		Assert.NotEqual(time, Shown("timeText"));

		// The shot finishes FlyPoint1, so retry has to undo that along with the plane count, the
		// time and the position.
		Run("click shotButton", "wait 1", "click menuButton", "click retryButton");
		Assert.Equal(3, CurrentMission.planecount);
		Assert.False(Target("FlyPoint1").isOver);
		// Retry is clicked with no wait after it, so at most one frame of the new mission has run.
		Assert.InRange(CurrentMission.time, 119.9f, 120);
		Assert.InRange(Plane.transform.position.z, 0, 1.3f);
		Assert.False(GameData.isStop);
		Run("wait 0.5");
		Assert.True(Plane.transform.position.z > 20);
	}

	[Fact]
	public void PauseMenuOpensSettingsLevelSelectAndTheMainMenu()
	{
		Fly();
		Run("click menuButton", "click stopSettingButton", "wait 1");
		// A panel at y 0 is how these tests tell which menu page is showing.
		Assert.Equal(0, Y("GameSetting"));
		Run("click settingBack", "wait 1", "click startButton", "wait 1", "click level1", "wait 1");
		Run("click menuButton", "click stopLevelButton", "wait 1");
		Assert.Equal(0, Y("LevelSelect"));
		Run("click level1", "wait 1", "click menuButton", "click mainButton", "wait 1");
		Assert.Equal(0, Y("GameStart"));
		// Leaving the pause for the main menu must put timeScale back to 1.
		Assert.Equal(1, Time.timeScale);
	}
}

public class SoundTests
{
	/// <summary>
	/// Counts the clones of a sound prefab whose AudioSource is still playing; Player.Instantiate
	/// names each clone NAME(Clone).
	/// </summary>
	static int Playing(string sound) { return Player.objects.FindAll(o => o.name == sound + "(Clone)" && o.GetComponent<AudioSource>().isPlaying).Count; }

	[Fact]
	public void EffectsPlayOnlyWhileSoundIsOnAndRemoveThemselves()
	{
		Fly();
		CurrentMission.time = 0;
		Run("wait 0.1");
		Assert.Equal(1, Playing("ps_Lose"));
		Run("wait 1");
		// A second later the clone is gone: the effect removed itself.
		Assert.Null(GameObject.Find("ps_Lose(Clone)"));

		Start();
		// soundButton in the settings turns sound off before flying, so the same time-out plays no
		// ps_Lose.
		Run("click settingButton", "wait 1", "click soundButton", "click settingBack", "wait 1", "click startButton", "wait 1", "click level1", "wait 5");
		CurrentMission.time = 0;
		Run("wait 0.1");
		Assert.Null(GameObject.Find("ps_Lose(Clone)"));
	}
}
