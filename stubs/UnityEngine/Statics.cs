// Stand-in for Unity's static services: Time, Input (finger 0 is also the mouse), PlayerPrefs
// (kept in memory for the run), Resources, Application, Debug and WaitForSeconds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float fixedDeltaTime = Player.frame;
		public static float deltaTime { get { return Player.frame * timeScale; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Space, Escape, Return }

	public struct Touch
	{
		public int fingerId;
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		internal static bool down, up, held;
		internal static Vector3 point;
		internal static TouchPhase phase;
		internal static KeyCode key;
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static Vector3 mousePosition { get { return point; } }
		public static bool GetKeyDown(KeyCode k) { return k != KeyCode.None && k == key; }
		public static int touchCount { get { return held || up ? 1 : 0; } }
		/// <summary>
		/// The index is ignored and finger 0 always comes back, where Unity throws for an index
		/// outside touchCount.
		/// </summary>
		public static Touch GetTouch(int i) { return new Touch { fingerId = 0, phase = phase, position = point }; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only, unlike Unity, which saves PlayerPrefs to disk.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int value = 0) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : value; }
		public static string GetString(string key, string value = "") { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : value; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Resources
	{
		/// <summary>The prefab that the start registered under the path, or null.</summary>
		public static Object Load(string path) { return Player.Asset(path); }
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static void Quit() { Player.quit = true; }
		/// <summary>The scene of that name replaces this one at the end of the frame.</summary>
		public static void LoadLevel(string name) { Player.pendingLevel = name; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
