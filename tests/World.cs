using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds objects as a scene holds them, on a fresh world: the app started anew (statics at their
/// first values, empty PlayerPrefs) with the kept sound, ad and coin objects beside the scene.
/// </summary>
static class World
{
	public static staticSoundScript sound;
	public static staticTapjoyAdsHelper ads;
	public static TapjoyAdsScript tapjoy;
	public static Text coins;
	static Dictionary<FieldInfo, object> firstStatics;

	public static void Fresh(Action build = null)
	{
		Host.Reset();
		if (firstStatics == null)
		{
			firstStatics = new Dictionary<FieldInfo, object>();
			foreach (Type t in typeof(UI_Manager).Assembly.GetTypes().Where(t => !t.Name.StartsWith("<")))
			{
				RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral))
					firstStatics[f] = f.GetValue(null);
			}
		}
		foreach (KeyValuePair<FieldInfo, object> first in firstStatics)
			first.Key.SetValue(null, first.Value);
		Host.Build(() =>
		{
			sound = Add<staticSoundScript>();
			sound.pmusic = sound.gameObject.AddComponent<AudioSource>();
			sound.psfx = sound.gameObject.AddComponent<AudioSource>();
			Fill(sound, typeof(AudioClip), f => new AudioClip(f.Name));
			ads = Add<staticTapjoyAdsHelper>();
			Fill(ads, typeof(Image), f => Child<Image>(ads, false));
			ads.earnedText = Child<Text>(ads);
			coins = Add<Text>();
			coins.gameObject.AddComponent<gemTextScript>();
			tapjoy = Add<TapjoyAdsScript>();
			Fill(tapjoy, typeof(string), f => f.Name);
			if (build != null)
				build();
		});
	}

	static void Fill(object o, Type type, Func<FieldInfo, object> make)
	{
		foreach (FieldInfo f in o.GetType().GetFields().Where(f => f.FieldType == type && !f.IsStatic))
			f.SetValue(o, make(f));
	}

	public static T Add<T>(string tag = "Untagged") where T : Component
	{
		GameObject g = new GameObject(typeof(T).Name);
		g.tag = tag;
		return g.AddComponent<T>();
	}

	public static T Child<T>(Component parent, bool active = true) where T : Component
	{
		T c = Add<T>();
		c.transform.SetParent(parent.transform);
		c.gameObject.SetActive(active);
		return c;
	}

	/// <summary>The name of the clip that the sfx source played last.</summary>
	public static string Sfx
	{
		get { return sound.psfx.lastOneShot == null ? null : sound.psfx.lastOneShot.name; }
	}

	/// <summary>A message of the engine's: a touch, a contact with an object of that tag, and so on.</summary>
	public static void Send(Component c, string message, string otherTag = null)
	{
		object arg = null;
		if (otherTag != null)
			arg = message.Contains("Collision") ? new Collision2D(Add<BoxCollider2D>(otherTag).gameObject) : Add<BoxCollider2D>(otherTag);
		c.gameObject.SendMessage(message, arg);
	}

	/// <summary>A prefab: the host's asset, which gets no lifecycle calls.</summary>
	public static T Prefab<T>(string tag = "Untagged") where T : Component
	{
		T c = Add<T>(tag);
		Host.Asset(c.gameObject);
		return c;
	}

	public static bool Shown(Component c)
	{
		return c.gameObject.activeSelf;
	}
}
