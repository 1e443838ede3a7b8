// A plain stand-in for Unity's engine, not the real one: the UI components, UnityEvent and the
// scene manager, with the members that the game's scripts use.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction<T>(T arg);

	public class UnityEvent<T>
	{
		List<UnityAction<T>> listeners = new List<UnityAction<T>>();

		public void AddListener(UnityAction<T> call) { listeners.Add(call); }

		public void Invoke(T arg)
		{
			foreach (UnityAction<T> call in listeners.ToArray())
				call(arg);
		}
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class RawImage : Graphic
	{
		public Texture texture;
	}

	public class Button : Behaviour
	{
		public Image image
		{
			get { return GetComponent<Image>(); }
		}
	}

	/// <summary>The value is kept between minValue and maxValue.</summary>
	public class Slider : Behaviour
	{
		public float minValue;
		public float maxValue = 1;
		[SerializeField] float m_Value;

		public float value
		{
			get { return m_Value; }
			set { m_Value = System.Math.Clamp(value, minValue, maxValue); }
		}
	}

	public class InputField : Behaviour
	{
		public string text = "";
		public UnityEvent<string> onEndEdit = new UnityEvent<string>();
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene()
		{
			return new Scene { name = Host.activeScene };
		}

		/// <summary>
		/// Destroys the objects of the scene left, except those kept by DontDestroyOnLoad, and
		/// builds the new one through the builder that the host registered for its name.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			Host.LoadScene(sceneName);
		}
	}
}
