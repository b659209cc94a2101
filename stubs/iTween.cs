// Stand-in for the iTween animation library: linear tweens of position, scale and rotation and
// a shake, run by the player loop in scaled time. A tween ends exactly on its target and sends
// its oncomplete; when one starts it ends the running tween of the same kind on that object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween
{
	public enum EaseType { linear, spring, easeOutBack }
	public enum LoopType { none, loop, pingPong }

	internal class Tween
	{
		public GameObject go;
		public string kind;
		public Hashtable args;
		public float elapsed;
		public bool started;
		public Vector3 from, to;
		public float Get(string key, float value) { return args.ContainsKey(key) ? (float)args[key] : value; }
	}

	internal static readonly List<Tween> tweens = new List<Tween>();
	static readonly System.Random random = new System.Random(1);

	/// <summary>Keys lowercased, numbers of any type as float.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[((string)args[i]).ToLowerInvariant()] = args[i + 1] is int or float or double ? Convert.ToSingle(args[i + 1]) : args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Add(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Add(target, "scale", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Add(target, "rotate", args); }
	public static void ShakePosition(GameObject target, Hashtable args) { Add(target, "shake", args); }
	public static void Stop(GameObject target) { tweens.RemoveAll(t => t.go == target); }
	public static void StopByName(GameObject target, string name) { tweens.RemoveAll(t => t.go == target && name.Equals(t.args["name"])); }
	public static void Init(GameObject target) { }

	static void Add(GameObject target, string kind, Hashtable args) { tweens.Add(new Tween { go = target, kind = kind, args = args }); }

	static Vector3 Value(Tween t)
	{
		Transform tr = t.go.transform;
		bool local = true.Equals(t.args["islocal"]);
		if (t.kind == "scale") return tr.localScale;
		if (t.kind == "rotate") return local ? tr.localRotation.eulerAngles : tr.eulerAngles;
		return local ? tr.localPosition : tr.position;
	}

	static readonly string[] axes = { "x", "y", "z" };

	/// <summary>Sets the value; single x y z keys set only their axes.</summary>
	static void Set(Tween t, Vector3 v)
	{
		if (t.kind != "shake" && !(t.args[t.kind == "move" ? "position" : "scale"] is Vector3))
		{
			Vector3 now = Value(t);
			for (int i = 0; i < 3; i++) if (t.args.ContainsKey(axes[i])) now[i] = v[i];
			v = now;
		}
		Transform tr = t.go.transform;
		bool local = true.Equals(t.args["islocal"]);
		if (t.kind == "scale") tr.localScale = v;
		else if (t.kind == "rotate" && local) tr.localRotation = Quaternion.Euler(v);
		else if (t.kind == "rotate") tr.eulerAngles = v;
		else if (local) tr.localPosition = v;
		else tr.position = v;
	}

	/// <summary>The target: position or scale, or single x y z over the start value.</summary>
	static Vector3 Target(Tween t)
	{
		string key = t.kind == "move" ? "position" : "scale";
		if (t.kind != "rotate" && t.kind != "shake" && t.args[key] is Vector3) return (Vector3)t.args[key];
		Vector3 v = t.kind == "shake" ? new Vector3(0, 0, 0) : t.from;
		for (int i = 0; i < 3; i++)
		{
			v[i] = t.Get(axes[i], v[i]);
			// A turn goes the short way round.
			if (t.kind == "rotate") v[i] = t.from[i] + ((v[i] - t.from[i]) % 360 + 540) % 360 - 180;
		}
		return v;
	}

	internal static void Tick(float dt)
	{
		foreach (Tween t in tweens.ToList())
		{
			if (!tweens.Contains(t)) continue;
			if (!t.go) { tweens.Remove(t); continue; }
			if (!t.go.activeInHierarchy) continue;
			t.elapsed += dt;
			float delay = t.Get("delay", 0), time = t.Get("time", 1);
			if (t.elapsed < delay) continue;
			if (!t.started)
			{
				t.started = true;
				tweens.RemoveAll(o => o != t && o.started && o.go == t.go && o.kind == t.kind);
				t.from = Value(t);
				t.to = Target(t);
			}
			float p = time <= 0 ? 1 : (t.elapsed - delay) / time;
			if (LoopType.pingPong.Equals(t.args["looptype"]))
			{
				p %= 2;
				Set(t, Vector3.Lerp(t.from, t.to, p > 1 ? 2 - p : p));
			}
			else if (p < 1 && t.kind == "shake")
				Set(t, t.from + new Vector3(t.to.x * Shake(), t.to.y * Shake(), t.to.z * Shake()) * (1 - p));
			else if (p < 1)
				Set(t, Vector3.Lerp(t.from, t.to, p));
			else
			{
				Set(t, t.kind == "shake" ? t.from : t.to);
				tweens.Remove(t);
				if (t.args["oncomplete"] is string)
					foreach (MonoBehaviour m in t.go.components.OfType<MonoBehaviour>().ToList()) m.Send((string)t.args["oncomplete"]);
			}
		}
	}

	static float Shake() { return (float)(random.NextDouble() * 2 - 1); }
}
