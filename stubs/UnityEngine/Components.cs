// Stand-in for Unity's built-in components (Camera, Renderer, Material, Rigidbody, colliders,
// audio, GUITexture, LensFlare, RenderSettings): state only, nothing is drawn or heard. The
// screen is 800 x 480, origin bottom-left.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public bool orthographic;
		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;
		/// <summary>The camera whose object is tagged MainCamera.</summary>
		public static Camera main { get { return Player.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.camera).FirstOrDefault(c => c != null); } }
		/// <summary>Screen pixels per world unit at depth z: 1 when orthographic.</summary>
		float Scale(float z) { return orthographic ? 1 : 240 / (z * (float)Math.Tan(fieldOfView * Math.PI / 360)); }
		/// <summary>x and y in pixels, z the depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = transform.rotation.inverse * (p - transform.position);
			float k = Scale(l.z);
			return new Vector3(400 + l.x * k, 240 + l.y * k, l.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float k = Scale(p.z);
			return transform.position + transform.rotation * new Vector3((p.x - 400) / k, (p.y - 240) / k, p.z);
		}
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		Material own;
		public Material material { get { return own ?? (own = new Material()); } set { own = value; } }
	}

	/// <summary>Each fixed step moves its object by velocity x step; no gravity.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component { }

	/// <summary>A trigger box: position +- size x world scale / 2, on world axes.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class AudioClip
	{
		public float length;
	}

	/// <summary>Stops by itself when its clip's length / pitch has passed, unless it loops.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake;
		public float volume = 1;
		public float pitch = 1;
		internal float played;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; played = 0; }
		public void Stop() { isPlaying = false; }
		internal override void Awake() { if (playOnAwake) Play(); }
		internal void Tick(float seconds)
		{
			played += seconds;
			if (!loop && (clip == null || played >= clip.length / pitch)) isPlaying = false;
		}
	}

	public class GUITexture : Behaviour { }

	public class LensFlare : Behaviour { }

	public static class RenderSettings
	{
		public static Material skybox;
	}
}
