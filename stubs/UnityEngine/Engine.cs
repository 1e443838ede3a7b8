// A plain stand-in for Unity's engine, not the real one: prefs, input, the application, audio,
// 2D physics without detection, rendering as data only, the camera and the social platform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
		public static void Save() { }
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	public static class Input
	{
		/// <summary>True in the frame after the host pressed the key.</summary>
		public static bool GetKeyDown(KeyCode key)
		{
			return Host.keysDown.Contains(key);
		}
	}

	public enum SystemLanguage
	{
		English,
		French,
		German,
		Italian,
		Spanish,
		Unknown
	}

	public static class Application
	{
		public static string identifier = "com.company.game";

		public static SystemLanguage systemLanguage
		{
			get { return Host.language; }
		}

		public static void OpenURL(string url)
		{
			Host.openedUrl = url;
		}

		public static void Quit()
		{
			Host.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name = "clip")
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		/// <summary>The clip that PlayOneShot played last, for the host to read.</summary>
		public AudioClip lastOneShot;
		bool playing;
		bool paused;

		public bool isPlaying { get { return playing; } }

		public void Play() { playing = true; paused = false; }
		public void Pause() { paused = playing; playing = false; }
		public void UnPause() { playing = playing || paused; paused = false; }
		public void Stop() { playing = paused = false; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1;
		internal bool sleeping;

		/// <summary>A force acting for one physics step.</summary>
		public void AddForce(Vector2 force)
		{
			velocity += force * (Time.fixedDeltaTime / mass);
			sleeping = false;
		}

		public bool IsSleeping() { return sleeping; }
		public void WakeUp() { sleeping = false; }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class CircleCollider2D : Collider2D
	{
	}

	/// <summary>Made by the host for a contact that it reports.</summary>
	public class Collision2D
	{
		public GameObject gameObject;

		public Collision2D(GameObject other)
		{
			gameObject = other;
		}
	}

	public class Texture : Object
	{
	}

	/// <summary>A blank sprite one unit square stands for missing art.</summary>
	public class Sprite : Object
	{
		public Vector2 size = new Vector2(1, 1);

		public Sprite(string name = "blank")
		{
			this.name = name;
		}
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material m;

		public Material material
		{
			get { return m ?? (m = new Material()); }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;

		/// <summary>The sprite's size times the scale, centred on the position.</summary>
		public Bounds bounds
		{
			get
			{
				Vector2 size = sprite == null ? new Vector2(1, 1) : sprite.size;
				return new Bounds(transform.position, Vector3.Scale(size, transform.lossyScale));
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class TrailRenderer : Renderer
	{
	}

	public class ParticleSystem : Component
	{
		public float time;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		/// <summary>The state played last, for the host to read.</summary>
		public string playedState;

		public void Play(string stateName, int layer, float normalizedTime)
		{
			playedState = stateName;
		}
	}

	/// <summary>Orthographic, size 5, centred on the origin, made when first asked for.</summary>
	public class Camera : Behaviour
	{
		internal static Camera current;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f);
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				if (current == null)
				{
					current = new GameObject("Main Camera").AddComponent<Camera>();
					current.transform.position = new Vector3(0, 0, -10);
				}
				return current;
			}
		}

		/// <summary>Pixels to world units; z is the distance from the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float halfHeight = orthographicSize;
			float halfWidth = halfHeight * Screen.width / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * halfWidth, c.y + (p.y / Screen.height * 2 - 1) * halfHeight, c.z + p.z);
		}
	}

	/// <summary>A plain stand-in for the platform's sign-in and boards: a local player.</summary>
	public class LocalUser
	{
		public bool authenticated;

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}
	}

	public static class Social
	{
		public static LocalUser localUser = new LocalUser();
		/// <summary>The last score reported to each board, and whether the boards were shown.</summary>
		public static Dictionary<string, long> scores = new Dictionary<string, long>();
		public static bool leaderboardShown;

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (localUser.authenticated)
				scores[board] = score;
			callback(localUser.authenticated);
		}

		public static void ShowLeaderboardUI()
		{
			leaderboardShown = true;
		}

		internal static void Reset()
		{
			localUser = new LocalUser();
			scores.Clear();
			leaderboardShown = false;
		}
	}
}
