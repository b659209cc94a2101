/*
 * Xunit checks of playing level 1: the mission appearing and the countdown, the sky and cabin set
 * up at the start, steering with the joystick, the camera views, and shooting at the fly points
 * and the stop point. Tests begin with Game.Start or Game.Fly and read the scene through Game's
 * finders and the look command.
 */
using System.Linq;
using FluffyUnderware.Curvy;
using UnityEngine;
using Xunit;
using static Game;

public class LevelTests
{
	/// <summary>
	/// Active objects carrying a RaderPoint; the count drops from 3 to 2 once a fly point is
	/// finished.
	/// </summary>
	static int RadarPoints() { return Player.objects.Count(o => o.GetComponent<RaderPoint>() && o.activeInHierarchy); }

	[Fact]
	public void LevelStartSpawnsTheMissionAfterThreeSecondsAndCountsDown()
	{
		Start();
		Run("click startButton", "wait 1", "click level1", "wait 3.5");
		// The mission is still absent 3.5 s after the level1 click and present 0.5 s later.
		Assert.Null(GameObject.Find("a_Mission"));
		Assert.NotNull(RenderSettings.skybox);
		Assert.Same(Get<SkyChange>("SkyChange").sky, RenderSettings.skybox);
		Assert.Equal(-1, GameObject.Find("cabin1").renderer.sortingOrder);
		Run("wait 0.5");
		Assert.NotNull(GameObject.Find("a_Mission"));
		Assert.Equal(3, RadarPoints());
		// The fly points stay still until their FollowSpline is turned on, within the next 2 s.
		Assert.False(Target("FlyPoint1").GetComponent<FollowSpline>().enabled);
		Assert.Equal("119s", Shown("timeText"));
		Run("wait 2");
		Assert.True(Target("FlyPoint1").GetComponent<FollowSpline>().enabled);
		Assert.Equal("117s", Shown("timeText"));
	}

	[Fact]
	public void JoystickSteersThePlaneAndTheHudFollows()
	{
		Fly();
		Assert.Equal("60", Shown("speedText"));
		Assert.Equal("30KM", Shown("heightText"));
		// hold keeps finger 0 down on the joystick until lift, so the plane climbs for the whole
		// second.
		Run("hold ctrlBar 100 150", "wait 1");
		Assert.True(Plane.transform.position.y > 35);
		Assert.Equal(30, Get<Transform>("rokerBg").localRotation.eulerAngles.z, 1);
		Assert.NotEqual("30KM", Shown("heightText"));
		Run("lift", "hold ctrlBar 160 90", "wait 1", "lift");
		float heading = Plane.transform.eulerAngles.y;
		Assert.InRange(heading, 5, 90);
		// The radar turns with the plane's heading.
		Assert.Equal(heading, Get<Transform>("radar").eulerAngles.z, 1);
		Assert.NotEqual(0, Plane.transform.eulerAngles.z);
		Run("click resetButton", "wait 0.6");
		Assert.Equal(0, Plane.transform.eulerAngles.z, 1);
		float spin = Get<Transform>("propeller").localRotation.eulerAngles.z;
		Run("wait 0.02");
		Assert.NotEqual(spin, Get<Transform>("propeller").localRotation.eulerAngles.z);

		ThirdCameraCtrl view = Get<ThirdCameraCtrl>("MainCamera");
		// The light strip's place in the chase view; the first-person view moves it, and key A
		// switches back.
		Assert.Equal(-609.386f, Get<Transform>("lightStrip").localPosition.x, 2);
		Run("click viewButton", "wait 1.2");
		Assert.True(view.isfrist);
		Assert.Equal(Plane.transform, view.transform.parent);
		Assert.Equal(0, Get<Transform>("cabin2").localPosition.y, 2);
		Assert.NotEqual(-609.386f, Get<Transform>("lightStrip").localPosition.x, 2);
		Run("key A", "wait 1.2");
		Assert.False(view.isfrist);
		Assert.Null(view.transform.parent);
		Assert.Equal(-482.3f, Get<Transform>("cabin2").localPosition.y, 2);
	}

	[Fact]
	public void ShotsFinishTheLockedFlyPointAndRunningOutEndsTheGame()
	{
		Fly();
		Assert.Contains("ring1 sprite blank color 1,0,0,1", Run("look"));
		Run("click shotButton");
		GameObject bullet = GameObject.Find("dan(Clone)");
		Run("wait 1");
		// The bullet ends on FlyPoint1, so a shot goes to the locked target.
		Assert.Equal(0, Vector3.Distance(Target("FlyPoint1").transform.position, bullet.transform.position), 2);
		Assert.True(Target("FlyPoint1").isOver);
		Assert.False(Target("FlyPoint2").isOver);
		Assert.Equal(2, CurrentMission.planecount);
		Assert.Equal(2, RadarPoints());
		Assert.Equal("14", Shown("danText"));

		// After 12 s more FlyPoint2 is no longer locked, so the shots below can't finish it.
		Run("wait 12");
		Assert.False(Target("FlyPoint2").islock);
		// Fifteen clicks with 14 bullets left: the count stops at 0.
		for (int i = 0; i < 15; i++) Run("click shotButton");
		Assert.Equal("0", Shown("danText"));
		Assert.False(Target("FlyPoint2").isOver);
		Assert.Equal(2, CurrentMission.planecount);
		Run("wait 4.5");
		Assert.False(Shows("overRetryButton"));
		Run("wait 1");
		Assert.True(Shows("overRetryButton"));
	}

	[Fact]
	public void AShotWithNoLockLandsAheadOnTheGroundAndIsGone()
	{
		Fly();
		Run("wait 12", "click shotButton");
		GameObject bullet = GameObject.Find("dan(Clone)");
		Assert.NotNull(bullet);
		Run("wait 0.6");
		// The GameObject's bool test reports it destroyed, while the reference still gives its
		// last position.
		Assert.False(bullet);
		Assert.Equal(0, bullet.transform.position.y, 2);
		Assert.True(bullet.transform.position.z > Plane.transform.position.z + 500);
		Assert.Equal(3, CurrentMission.planecount);
	}

	[Fact]
	public void AShotAtTheLockedStopPointFinishesNothing()
	{
		Fly();
		// Heading 180 at z -150 and 30 up, a pose in which the stop point becomes locked within 3
		// s.
		Pose(0, 30, -150, 0, 180);
		Run("wait 3");
		Assert.True(Target("StopPoint").islock);
		Run("click shotButton", "wait 1");
		Assert.False(Target("StopPoint").isOver);
		Assert.Equal(3, CurrentMission.planecount);
	}
}
