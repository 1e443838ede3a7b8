// A plain stand-in for Unity's engine, not the real one: Android's Java bridge, as far as the
// share intent needs it. An intent keeps what is set on it; the started one goes to the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		static Dictionary<string, string> constants = new Dictionary<string, string>
		{
			{ "ACTION_SEND", "android.intent.action.SEND" },
			{ "EXTRA_TEXT", "android.intent.extra.TEXT" },
			{ "EXTRA_SUBJECT", "android.intent.extra.SUBJECT" }
		};

		public string className;
		/// <summary>What setAction, setType and putExtra stored, by name.</summary>
		public Dictionary<string, object> values = new Dictionary<string, object>();

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		public T GetStatic<T>(string fieldName)
		{
			if (fieldName == "currentActivity")
				return (T)(object)new AndroidJavaObject("android.app.Activity");
			return (T)(object)constants[fieldName];
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return (T)(object)this;
		}

		public void Call(string methodName, params object[] args)
		{
			if (methodName == "startActivity")
				Host.startedIntent = args[0];
			else if (methodName == "putExtra")
				values[(string)args[0]] = args[1];
			else if (methodName.StartsWith("set"))
				values[methodName.Substring(3)] = args[0];
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
