// A plain stand-in for the Tapjoy SDK, not the real one. It serves no ads and never pays out by
// itself: Connect connects, a content request succeeds with no ad to show, the currency balance
// is 0. Its answers arrive on a later frame, as the SDK's do.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TapjoyUnity
{
	public static class Tapjoy
	{
		internal static bool connected;
		/// <summary>The events tracked, for the host to read: category, name, parameters, value.</summary>
		public static List<string> trackedEvents = new List<string>();

		public static event Action OnConnectSuccess;
		public static event Action OnConnectFailure;
		public static event Action<string, int> OnEarnedCurrency;
		public static event Action<string, int> OnGetCurrencyBalanceResponse;
		public static event Action<string> OnGetCurrencyBalanceResponseFailure;

		/// <summary>A connection lasts as long as the world it was made in.</summary>
		public static bool IsConnected
		{
			get { return connected && TapjoyAnswers.Exists(); }
		}

		public static void Connect()
		{
			TapjoyAnswers.Later(() =>
			{
				connected = true;
				OnConnectSuccess?.Invoke();
			});
		}

		public static void GetCurrencyBalance()
		{
			TapjoyAnswers.Later(() => OnGetCurrencyBalanceResponse?.Invoke("coins", 0));
		}

		public static void TrackEvent(string category, string name, string parameter1, string parameter2, long value)
		{
			trackedEvents.Add(string.Join("/", category, name, parameter1, parameter2, value));
		}
	}

	public class TJPlacement
	{
		public string name;

		public static event Action<TJPlacement> OnRequestSuccess;
		public static event Action<TJPlacement, string> OnRequestFailure;
		public static event Action<TJPlacement> OnContentReady;
		public static event Action<TJPlacement> OnContentShow;
		public static event Action<TJPlacement> OnContentDismiss;
		public static event Action<TJPlacement, TJActionRequest, string, int> OnRewardRequest;

		public static TJPlacement CreatePlacement(string name)
		{
			return new TJPlacement { name = name };
		}

		public void RequestContent()
		{
			TapjoyAnswers.Later(() => OnRequestSuccess?.Invoke(this));
		}

		public bool IsContentReady() { return false; }
		public bool IsContentAvailable() { return false; }
		/// <summary>How often the content was shown, for the host to read.</summary>
		public int shown;
		public void ShowContent() { shown++; }
	}

	public class TJActionRequest
	{
	}

	/// <summary>Delivers the SDK's answers on the next frame, as the SDK's own listener does.</summary>
	class TapjoyAnswers : MonoBehaviour
	{
		static TapjoyAnswers me;
		List<Action> answers = new List<Action>();

		public static bool Exists()
		{
			return me != null;
		}

		public static void Later(Action answer)
		{
			if (me == null)
			{
				Tapjoy.connected = false;
				GameObject g = new GameObject("Tapjoy");
				DontDestroyOnLoad(g);
				me = g.AddComponent<TapjoyAnswers>();
			}
			me.answers.Add(answer);
		}

		void Update()
		{
			List<Action> due = answers;
			answers = new List<Action>();
			foreach (Action answer in due)
				answer();
		}
	}
}
