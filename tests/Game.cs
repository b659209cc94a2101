using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game afresh from the start's own scenes and plays the start's commands.</summary>
public static class Game
{
	public static void Start()
	{
		Player.Reset();
		PlayerPrefs.DeleteAll();
		GameData.isStop = false;
		GameData.nowLevel = 1;
		SceneCtrl.fristPageName = "GameStart";
		Program.Boot();
	}

	/// <summary>Plays the commands; one that can't be done fails the test.</summary>
	public static string Run(params string[] commands)
	{
		string said = string.Concat(commands.Select(Program.Do));
		Assert.DoesNotContain("no button", said);
		return said;
	}

	/// <summary>Level 1, a second after its mission appeared.</summary>
	public static void Fly()
	{
		Start();
		Run("click startButton", "wait 1", "click level1", "wait 5");
	}

	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	public static plane Plane { get { return Get<plane>("GamePlane"); } }
	public static MissionCtrl CurrentMission { get { return Get<MissionCtrl>("a_Mission"); } }
	public static GameMissonTarget Target(string name) { return Get<GameMissonTarget>(name); }
	public static string Shown(string name) { return Get<tk2dTextMesh>(name).shownText; }
	public static string Sprite(string name) { return Get<tk2dSprite>(name).spriteName; }
	public static float Y(string name) { return GameObject.Find(name).transform.position.y; }
	public static bool Shows(string name) { return Player.OnScreen(GameObject.Find(name)); }

	/// <summary>Puts the plane at a point, nose down by pitch degrees, heading in degrees from +z.</summary>
	public static void Pose(float x, float y, float z, float pitch, float heading)
	{
		Plane.transform.position = new Vector3(x, y, z);
		Plane.transform.rotation = Quaternion.Euler(pitch, heading, 0);
	}

	/// <summary>Shoots both FlyPoints, then lands gently in front of the StopPoint.</summary>
	public static void Win()
	{
		Run("click shotButton", "wait 1", "click shotButton", "wait 1");
		Pose(0, 3, -350, 10, 180);
		Run("wait 4");
	}
}
