// A plain stand-in for Unity's engine, not the real one: objects, components and their
// lifecycle, as far as the game's scripts use them. The host part is in Host.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		[NonSerialized] internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && destroyed;
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		/// <summary>
		/// Destruction happens at once in this stub: the object turns null for == straight away,
		/// and a GameObject also leaves Host.objects. Unity defers Object.Destroy to the end of the
		/// frame. Unity also refuses to destroy a Transform, which this stub removes like any other
		/// component.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj == null)
				return;
			if (obj is GameObject g)
				g.DestroyHierarchy();
			else if (obj is Component c)
				c.gameObject.RemoveComponent(c);
			else
				obj.destroyed = true;
		}

		/// <summary>The components of that type on the active objects.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Host.Live().OfType<T>().ToArray();
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject g = obj as GameObject ?? (obj as Component)?.gameObject;
			g.transform.root.gameObject.kept = true;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			GameObject copy = Host.Copy(source);
			if (original is GameObject)
				return copy as T;
			int index = source.components.IndexOf(original as Component);
			return copy.components[index] as T;
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			Vector3 oldPosition = source.transform.localPosition;
			Quaternion oldRotation = source.transform.localRotation;
			source.transform.localPosition = position;
			source.transform.localRotation = rotation;
			try
			{
				return Instantiate(original);
			}
			finally
			{
				source.transform.localPosition = oldPosition;
				source.transform.localRotation = oldRotation;
			}
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		[NonSerialized] internal bool active = true;
		[NonSerialized] internal bool kept;
		[NonSerialized] internal bool asset;
		[NonSerialized] internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Host.objects.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool isAsset
		{
			get { return asset || (transform.parent != null && transform.parent.gameObject.isAsset); }
		}

		public void SetActive(bool value)
		{
			if (value == active)
				return;
			bool wasLive = activeInHierarchy;
			active = value;
			if (activeInHierarchy && !wasLive)
				Host.Wake(this);
			else if (wasLive && !activeInHierarchy)
				Host.Sleep(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null)
					AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			// Unity's serializer leaves no inspector string or array null.
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (f.GetValue(c) == null && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && (f.FieldType == typeof(string) || f.FieldType.IsArray))
					f.SetValue(c, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : "");
			components.Add(c);
			Host.Added(c);
			return c;
		}

		/// <summary>
		/// Only OnDisable is sent here; Unity would also send OnDestroy to a removed behaviour.
		/// </summary>
		internal void RemoveComponent(Component c)
		{
			if (c.enabledLive)
				Host.Call(c, "OnDisable");
			c.destroyed = true;
			components.Remove(c);
		}

		/// <summary>
		/// Only OnDisable reaches the behaviours of the destroyed hierarchy; Unity would also send
		/// OnDestroy to the behaviours of objects that had been active.
		/// </summary>
		internal void DestroyHierarchy()
		{
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.DestroyHierarchy();
			bool live = activeInHierarchy;
			foreach (Component c in components.ToArray())
			{
				if (live && c.enabledLive)
					Host.Call(c, "OnDisable");
				c.destroyed = true;
			}
			if (transform.parent != null)
				transform.parent.children.Remove(transform);
			destroyed = true;
			Host.objects.Remove(this);
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>(false).FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			Collect(found, includeInactive);
			return found.ToArray();
		}

		void Collect<T>(List<T> found, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
				return;
			found.AddRange(components.OfType<T>());
			foreach (Transform child in transform.children)
				child.gameObject.Collect(found, includeInactive);
		}

		/// <summary>
		/// Calls the named method, whatever its access, on each behaviour of this object.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					Host.Call(c, methodName, value);
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool started;

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		public string tag
		{
			get { return owner.tag; }
		}

		internal virtual bool enabledLive
		{
			get { return false; }
		}

		public T GetComponent<T>()
		{
			return owner.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return owner.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return owner.GetComponentsInChildren<T>(includeInactive);
		}
	}

	public class Behaviour : Component
	{
		[SerializeField] bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (value == m_Enabled)
					return;
				m_Enabled = value;
				if (awoken && owner.activeInHierarchy)
					Host.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}

		internal override bool enabledLive
		{
			get { return m_Enabled && awoken && !destroyed && owner.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Pending { target = this, method = methodName, due = Time.time + time });
		}

		public void CancelInvoke()
		{
			Host.invokes.RemoveAll(p => p.target == this);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value); }
		}

		public Transform root
		{
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		/// <summary>
		/// Keeps the world position, rotation and scale, as Unity does.
		/// </summary>
		public void SetParent(Transform newParent)
		{
			Vector3 p = position;
			Quaternion r = rotation;
			Vector3 s = lossyScale;
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add(this);
			Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
			localScale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
			rotation = r;
			position = p;
		}

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get
			{
				if (parentTransform == null)
					return localPosition;
				return parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition);
			}
			set
			{
				if (parentTransform == null)
				{
					localPosition = value;
					return;
				}
				Vector3 d = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
				Vector3 s = parentTransform.lossyScale;
				localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public void Rotate(Vector3 eulers)
		{
			localRotation = localRotation * Quaternion.Euler(eulers);
		}
	}
}
