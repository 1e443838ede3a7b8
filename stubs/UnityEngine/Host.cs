// A plain stand-in for Unity's engine, not the real one. Host is the part that Unity's player
// plays: it builds a scene's objects, wakes them as a scene load does, runs frames, presses keys
// and keeps what the scripts hand to the device (URLs, quitting, the shared intent).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		internal class Pending
		{
			public MonoBehaviour target;
			public string method;
			public float due;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Pending> invokes = new List<Pending>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int building;

		/// <summary>Builders of the scenes that SceneManager.LoadScene can load, by name.</summary>
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string activeScene = "";
		public static SystemLanguage language = SystemLanguage.English;
		public static string openedUrl;
		public static bool quit;
		public static object startedIntent;
		/// <summary>The host's physics: reports contacts, as messages, in each frame's physics step.</summary>
		public static Action contacts;

		/// <summary>A fresh world: no objects, empty PlayerPrefs, time 0, a 1080 x 1920 screen.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.Where(o => o.transform.parent == null).ToArray())
				if (!g.destroyed)
					g.DestroyHierarchy();
			objects.Clear();
			invokes.Clear();
			keysDown.Clear();
			keysPressed.Clear();
			scenes.Clear();
			building = 0;
			PlayerPrefs.DeleteAll();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Screen.width = 1080;
			Screen.height = 1920;
			Camera.current = null;
			AudioListener.volume = 1;
			Social.Reset();
			activeScene = "";
			language = SystemLanguage.English;
			openedUrl = null;
			quit = false;
			startedIntent = null;
			contacts = null;
		}

		/// <summary>
		/// Runs build, in which objects are made and their inspector fields set without any call of
		/// Awake; then wakes every object it made, as a scene load does.
		/// </summary>
		public static void Build(Action build)
		{
			int first = objects.Count;
			building++;
			try
			{
				build();
			}
			finally
			{
				building--;
			}
			foreach (GameObject g in objects.Skip(first).ToArray())
				if (g.activeInHierarchy && !g.isAsset)
					WakeOne(g);
		}

		/// <summary>Marks a prefab: it and its children get no lifecycle calls; their copies do.</summary>
		public static GameObject Asset(GameObject prefab)
		{
			prefab.asset = true;
			return prefab;
		}

		public static void PressKey(KeyCode key)
		{
			keysPressed.Add(key);
		}

		/// <summary>
		/// One frame: time advances by seconds times timeScale; every Start that is due; bodies move
		/// by their velocity and the host reports contacts; then every Update, and the Invokes whose
		/// time has come.
		/// </summary>
		public static void Frame(float seconds = 0.02f)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			keysDown = keysPressed;
			keysPressed = new HashSet<KeyCode>();
			foreach (Component c in Live().ToArray())
				if (c.enabledLive && !c.started && c is MonoBehaviour)
				{
					c.started = true;
					Call(c, "Start");
				}
			foreach (Rigidbody2D rb in Live().OfType<Rigidbody2D>().ToArray())
			{
				rb.transform.position += (Vector3)(rb.velocity * Time.deltaTime);
				rb.sleeping = rb.velocity == Vector2.zero;
			}
			if (contacts != null)
				contacts();
			foreach (Component c in Live().ToArray())
				if (c.enabledLive && c.started)
					Call(c, "Update");
			foreach (Pending p in invokes.Where(p => p.due <= Time.time).ToArray())
			{
				invokes.Remove(p);
				if (p.target != null)
					Call(p.target, p.method);
			}
		}

		public static void Frames(int count, float seconds = 0.02f)
		{
			for (int i = 0; i < count; i++)
				Frame(seconds);
		}

		internal static IEnumerable<Component> Live()
		{
			return objects.Where(g => g.activeInHierarchy && !g.isAsset).SelectMany(g => g.components.ToArray()).Where(c => !c.destroyed);
		}

		internal static void LoadScene(string name)
		{
			activeScene = name;
			foreach (GameObject g in objects.Where(o => o.transform.parent == null && !o.kept).ToArray())
				if (!g.destroyed)
					g.DestroyHierarchy();
			Camera.current = null;
			if (scenes.TryGetValue(name, out Action build))
				Build(build);
		}

		internal static void Added(Component c)
		{
			if (building == 0 && c.owner.activeInHierarchy && !c.owner.isAsset)
				WakeComponent(c);
		}

		internal static void Wake(GameObject g)
		{
			if (building > 0 || g.isAsset)
				return;
			WakeOne(g);
			foreach (Transform child in g.transform.children.ToArray())
				if (child.gameObject.activeSelf)
					Wake(child.gameObject);
		}

		static void WakeOne(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
				if (!c.destroyed && g.activeInHierarchy)
					WakeComponent(c);
		}

		static void WakeComponent(Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				Call(c, "Awake");
			}
			if (c is Behaviour b && b.enabled && !c.destroyed && c.owner.activeInHierarchy)
				Call(c, "OnEnable");
		}

		internal static void Sleep(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
				if (c is Behaviour b && b.enabled && c.awoken)
					Call(c, "OnDisable");
			foreach (Transform child in g.transform.children.ToArray())
				if (child.gameObject.activeSelf)
					Sleep(child.gameObject);
		}

		/// <summary>Calls a script's method by name, whatever its access, as the engine does.</summary>
		internal static void Call(Component c, string name, object value = null)
		{
			if (!(c is MonoBehaviour))
				return;
			Type type = c.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(type, name)] = m;
			}
			if (m == null)
				return;
			try
			{
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		/// <summary>
		/// Copies a hierarchy as Unity's serializer does: new components, their public and
		/// [SerializeField] fields copied, references into the hierarchy pointed at the copy's parts.
		/// </summary>
		internal static GameObject Copy(GameObject source)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy;
			building++;
			try
			{
				copy = CloneTree(source, map);
				copy.name = source.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map.ToArray())
					if (pair.Key is Component)
						CopyFields(pair.Key, pair.Value, map);
			}
			finally
			{
				building--;
			}
			if (copy.activeInHierarchy)
				Wake(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.active = source.active;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components.Skip(1))
			{
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.owner = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children)
			{
				Transform t = CloneTree(child.gameObject, map).transform;
				t.parentTransform = copy.transform;
				copy.transform.children.Add(t);
			}
			return copy;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute)) || !(f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == typeof(Host).Assembly))
						continue;
					object value = f.GetValue(from);
					if (value is Object o)
						value = map.TryGetValue(o, out Object mapped) ? mapped : o;
					else if (value is Array a)
					{
						Array copy = (Array)a.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object m))
								copy.SetValue(m, i);
						value = copy;
					}
					else if (value != null && !(value is string) && !f.FieldType.IsValueType)
						continue;
					f.SetValue(to, value);
				}
		}
	}
}
