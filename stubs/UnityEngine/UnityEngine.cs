// A plain stand-in for the Unity engine, which is not rebuilt here: only the members that the scripts in src/ call,
// and the few that the start in example/ needs to build and drive a scene. No rendering, sound output or physics.
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public bool keepOnLoad;

		/// <summary>
		/// Marks only the object passed in, so a component passed here leaves its GameObject
		/// unmarked, unlike Unity, which keeps that component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			target.keepOnLoad = true;
		}

		/// <summary>
		/// Removes the GameObject and its children at once, unlike Unity, which waits until the end
		/// of the frame. Any other object, such as a component, is left alone, where Unity would
		/// destroy it.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject && GameObject.live.Remove(gameObject))
				foreach (Transform child in gameObject.transform.children)
					Destroy(child.gameObject);
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return GameObject.live.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> live = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public string tag = "Untagged";
		public bool activeSelf = true;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			foreach (Type type in components)
				AddComponent(type);
			live.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		public void SetActive(bool value)
		{
			if (value && !activeSelf)
				foreach (ParticleSystem particles in components.OfType<ParticleSystem>())
					particles.startTime = Time.time;
			activeSelf = value;
		}

		public static GameObject Find(string name) => live.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

		public static GameObject FindWithTag(string tag) => live.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
		public ParticleSystem particleSystem => (ParticleSystem)GetComponent(typeof(ParticleSystem));
		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Halo : Behaviour
	{
	}

	public class Collider : Component
	{
	}

	public class Rigidbody : Component
	{
		public bool useGravity;
	}

	public class Transform : Component
	{
		/// <summary>
		/// A world position kept apart from the parent's, so children do not move with their
		/// parent, unlike Unity.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			// Unlike Unity, setting null throws, and the old parent keeps the child in its list.
			set { parentTransform = value; value.children.Add(this); }
		}

		public Vector3 forward => rotation * new Vector3(0, 0, 1);

		public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

		public void Translate(float x, float y, float z)
		{
			position = position + rotation * new Vector3(x, y, z);
		}

		public void Rotate(float x, float y, float z)
		{
			rotation = rotation * Quaternion.Euler(x, y, z);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString() => $"({x:F3}, {y:F3})";
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion
	{
		const float Deg = 180 / MathF.PI;
		N.Quaternion q;
		public static readonly Quaternion identity = new Quaternion { q = N.Quaternion.Identity };

		// Unity's order: z degrees around z, then x around x, then y around y.
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(y / Deg, x / Deg, z / Deg) };

		public static Quaternion LookRotation(Vector3 forward) =>
			Euler(-MathF.Asin(forward.y / Vector3.Distance(forward, new Vector3())) * Deg, MathF.Atan2(forward.x, forward.z) * Deg, 0);

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion { q = N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)) };

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { q = a.q * b.q };

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			N.Vector3 v = N.Vector3.Transform(new N.Vector3(point.x, point.y, point.z), rotation.q);
			return new Vector3(v.X, v.Y, v.Z);
		}

		public override string ToString() => $"({q.X:F3}, {q.Y:F3}, {q.Z:F3}, {q.W:F3})";
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		public AudioClip oneShotClip;
		public float oneShotVolume;

		public void Play()
		{
			// isPlaying stays true until Stop, since nothing plays; in Unity it turns false when
			// the clip ends.
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			oneShotClip = clip;
			oneShotVolume = volumeScale;
		}
	}

	public class ParticleSystem : Component
	{
		public float startLifetime = 1;
		internal float startTime;

		/// <summary>
		/// Alive for startLifetime seconds after SetActive(true) last switched it on, with no
		/// particles simulated; Unity asks whether live particles remain or will come.
		/// </summary>
		public bool IsAlive() => Time.time < startTime + startLifetime;
	}

	public class ParticleEmitter : Component
	{
		public float minEmission, maxEmission;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material : Object
	{
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string propertyName, Vector2 offset) => offsets[propertyName] = offset;

		public void SetTextureScale(string propertyName, Vector2 scale) => scales[propertyName] = scale;

		public Vector2 GetTextureOffset(string propertyName) => offsets.GetValueOrDefault(propertyName);

		public Vector2 GetTextureScale(string propertyName) => scales.GetValueOrDefault(propertyName, new Vector2(1, 1));
	}

	public class Terrain : Behaviour
	{
		public static Terrain activeTerrain;
		public TerrainData terrainData;
	}

	public class TerrainData : Object
	{
		public Vector3 size;
		// Heights from 0 to 1, indexed [z, x] over the terrain's area, as Unity keeps them.
		public float[,] heights;

		public float GetInterpolatedHeight(float x, float y)
		{
			int rows = heights.GetLength(0) - 1, columns = heights.GetLength(1) - 1;
			float u = Math.Clamp(x, 0, 1) * columns, v = Math.Clamp(y, 0, 1) * rows;
			int i = Math.Min((int)u, columns - 1), j = Math.Min((int)v, rows - 1);
			u -= i;
			v -= j;
			float near = heights[j, i] * (1 - u) + heights[j, i + 1] * u, far = heights[j + 1, i] * (1 - u) + heights[j + 1, i + 1] * u;
			return (near * (1 - v) + far * v) * size.y;
		}
	}

	public static class Time
	{
		public static float time, deltaTime;
	}

	public enum KeyCode
	{
		Return = 13,
		LeftShift = 304
	}

	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();

		public static void SetKey(KeyCode key, bool down)
		{
			if (down)
				held.Add(key);
			else
				held.Remove(key);
		}

		// Called by the host at the end of each frame.
		public static void NextFrame() => heldBefore = new HashSet<KeyCode>(held);

		public static bool GetKey(KeyCode key) => held.Contains(key);

		public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);

		public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && heldBefore.Contains(key);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
