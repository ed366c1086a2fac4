// Plain stand-in for the game's Android activity: ad, billing and analytics services are not rebuilt.
// The activity answers, by method name, what src/Platform.cs asks of it: it is connected and online
// (a setting), its clock runs with the engine's unscaled time from the real time at the start, or from
// the latest time it gave out before (kept in its storage) if that is later, so it never goes back across
// starts; ads, feature views and reward videos are never ready, billing is accepted and never paid,
// analytics events and notifications are recorded, and the daily bonus, gold, money, the ad-free flag,
// the limited offer and the clock are kept in its own small file beside the PlayerPrefs file, so they
// survive a restart as on a device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		public void Call(string method, params object[] args) { Answer(method, args); }
		public T Call<T>(string method, params object[] args) { return (T)Answer(method, args); }
		public T GetStatic<T>(string field)
		{
			if (className == "com.unity3d.player.UnityPlayer" && field == "currentActivity") return (T)(object)AndroidActivity.Current;
			throw new Exception("java.lang.NoSuchFieldError: " + className + "." + field);
		}
		protected virtual object Answer(string method, object[] args) { throw new Exception("java.lang.NoSuchMethodError: " + className + "." + method); }
	}

	public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }

	/// <summary>A notification the game asked the device to post after DelayMs.</summary>
	public record AndroidNotification(int Id, bool RewardTaken, long DelayMs, string Title, string Text);

	/// <summary>The game's activity. Records are per run (cleared by Engine.Reset); storage is a file.</summary>
	public sealed class AndroidActivity : AndroidJavaObject
	{
		public static readonly AndroidActivity Current = new AndroidActivity();
		/// <summary>Whether the device is online (on by default, again after each Engine.Reset).</summary>
		public static bool Online = true;
		/// <summary>The real time at the start, or the latest time given out before if later; the device clock runs from it with the engine's unscaled time.</summary>
		static DateTimeOffset started;
		/// <summary>Every method the game called, as "name arg arg".</summary>
		public static readonly List<string> Calls = new List<string>();
		/// <summary>Analytics events (flurryEvent_*), as "name arg arg".</summary>
		public static readonly List<string> Events = new List<string>();
		/// <summary>Product indices the game sent to billing (none is ever paid).</summary>
		public static readonly List<int> BillingRequests = new List<int>();
		/// <summary>Notifications set and not cancelled, by id.</summary>
		public static readonly Dictionary<int, AndroidNotification> Notifications = new Dictionary<int, AndroidNotification>();
		public static bool BillingCreated;

		const int OfferSeconds = 24 * 3600;
		static Dictionary<string, string> memory = new Dictionary<string, string>();

		static AndroidActivity()
		{
			Engine.OnReset += Start;
			Start();
		}
		/// <summary>As the activity is at a start (the first one may come before this class is used): records cleared, the clock set.</summary>
		static void Start()
		{
			Online = true; BillingCreated = false;
			Calls.Clear(); Events.Clear(); BillingRequests.Clear(); Notifications.Clear();
			memory = new Dictionary<string, string>();
			DateTimeOffset given = DateTimeOffset.FromUnixTimeSeconds(Get("clock", 0));
			started = given > DateTimeOffset.UtcNow ? given : DateTimeOffset.UtcNow;
		}
		AndroidActivity() : base("com.unity3d.player.UnityPlayerActivity") { }

		/// <summary>UnityPlayer.UnitySendMessage: how the activity reaches a script (only a test calls it).</summary>
		public static void UnitySendMessage(string objectName, string method, string message)
		{
			GameObject go = GameObject.Find(objectName);
			if (go == null) throw new Exception("UnitySendMessage: no object " + objectName);
			go.SendMessage(method, message);
		}

		/// <summary>The path of the activity's storage: beside the PlayerPrefs file (none: in memory).</summary>
		public static string StorageFile { get { return PlayerPrefs.file == null ? null : PlayerPrefs.file + ".activity"; } }

		/// <summary>The device clock in seconds; each time it gives out is kept as the latest.</summary>
		public static long Now
		{
			get
			{
				long now = started.AddSeconds(Time.realNow).ToUnixTimeSeconds();
				if (now > Get("clock", 0)) Set("clock", now);
				return now;
			}
		}
		static DateTime Day(long unixSeconds) { return DateTimeOffset.FromUnixTimeSeconds(unixSeconds).LocalDateTime.Date; }

		static Dictionary<string, string> Load()
		{
			string f = StorageFile;
			if (f == null) return memory;
			if (!File.Exists(f)) return new Dictionary<string, string>();
			return File.ReadAllLines(f).Select(l => l.Split('=')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]);
		}
		static long Get(string key, long fallback) { string v; return Load().TryGetValue(key, out v) ? long.Parse(v, CultureInfo.InvariantCulture) : fallback; }
		static void Set(string key, long value)
		{
			Dictionary<string, string> d = Load();
			d[key] = value.ToString(CultureInfo.InvariantCulture);
			if (StorageFile != null) File.WriteAllLines(StorageFile, d.Select(kv => kv.Key + "=" + kv.Value));
		}

		static bool ClaimedToday { get { long last = Get("bonusDay", -1); return last >= 0 && Day(last) == Day(Now); } }

		protected override object Answer(string method, object[] args)
		{
			string call = string.Join(" ", new[] { method }.Concat(args.Select(a => Convert.ToString(a, CultureInfo.InvariantCulture))));
			Calls.Add(call);
			if (method.StartsWith("flurryEvent_")) { Events.Add(call); return null; }
			switch (method)
			{
				case "isUnityAndroidConnectSuccess": return true;
				// Milliseconds the activity's own loading cover has been up: its whole 5 s, the launch wait is over.
				case "internalGetLeftTime": return 5000f;
				case "internalIfOnline": case "internalCanShowBonus": return Online;
				case "internalGetServerTime": return Now;
				case "DateOneLaterThanDateTwo": return Day((long)args[0]) > Day((long)args[1]);
				case "internalIsFulScreenSmallReady": case "internalIsFullScreenSmallShowing": case "internalCanVedioBtShow": return false;
				case "internalHideFakeLoading": case "internalShowFullScreenSmall": case "internalShowFullScreenExitSmall":
				case "internalHideFullScreenSmall": case "internalShowFeatureView": case "internalHideFeatureView":
				case "internalMoreGames": case "internalDirectToMarket": case "internalPlayReward": return null;
				case "creatBilling": BillingCreated = true; return null;
				case "callBilling": BillingRequests.Add((int)args[0]); return null;
				case "internalSetNotification":
					Notifications[(int)args[0]] = new AndroidNotification((int)args[0], (int)args[1] == 1, (long)args[2], (string)args[3], (string)args[4]);
					return null;
				case "internalCancelNotification": Notifications.Remove((int)args[0]); return null;
				case "internalSetAdFreeTrue": Set("adFree", 1); return null;
				case "internalGetAdFree": return Get("adFree", 0) == 1;
				case "internalGetGoldAmounts": return (int)Get("gold", -1);
				case "internalSaveGoldAmounts": Set("gold", (int)args[0]); return null;
				case "internalGetMoneyAmounts": return (int)Get("money", -1);
				case "internalSaveMoneyAmounts": Set("money", (int)args[0]); return null;
				// Daily bonus: day index (0-6) claimable today, -1 once today's is claimed.
				case "internalGetDailyBonusDay": return ClaimedToday ? -1 : (int)(Get("bonusCount", 0) % 7);
				// Index of the last day claimed (claims - 1; -1 for none), as DailyMenu marks days 0..count % 7 complete.
				case "internalGetBonusAlreadyGetCount": return (int)Get("bonusCount", 0) - 1;
				case "internalSetDailyBonusDay":
					if (!ClaimedToday) { Set("bonusCount", Get("bonusCount", 0) + 1); Set("bonusDay", Now); }
					return null;
				// Limited offer: 1 completes it, 0 starts its 24 hours now; remaining seconds, -1 if none runs.
				case "internalSaveTimeLimitedOffer":
					if ((int)args[0] == 1) Set("offerStart", -1); else Set("offerStart", Now);
					return null;
				case "internalGetRemainLimitedTime":
					long start = Get("offerStart", -1);
					return start < 0 ? -1 : (int)Math.Max(-1, start + OfferSeconds - Now);
				case "internalQuitGame": Application.Quit(); return null;
			}
			return base.Answer(method, args);
		}
	}
}
