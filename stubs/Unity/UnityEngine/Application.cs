// Stands in for the Unity engine.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hungarian = 18 }

	public class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

		// Raised on the main thread only, as in Unity; a handler's exception goes to the player's log, not to the caller of Debug.Log.
		public static event LogCallback logMessageReceived;

		internal static void Raise(string text, string stackTrace, LogType type)
		{
			try { if (System.Threading.Thread.CurrentThread == Player.MainThread) logMessageReceived?.Invoke(text, stackTrace, type); }
			catch (Exception e) { Debug.Print(LogType.Exception, Debug.Text(e), e.StackTrace); }
		}

		public static RuntimePlatform platform =>
			OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
		public static bool isEditor => false;
		public static bool isPlaying => true;
		public static string temporaryCachePath => Folder("cache");
		static string Folder(string name) { string p = Path.Combine(Host.DataFolder, name); Directory.CreateDirectory(p); return p; }

		public static string identifier { get; set; } = "com.player.game";
		public static int targetFrameRate { get; set; } = -1;
		/// <summary>
		/// This value is fixed whatever the connection is, while Unity reports the device's actual
		/// reachability.
		/// </summary>
		public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;

		public static SystemLanguage systemLanguage
		{
			get
			{
				string english = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "iv" ? "English" : CultureInfo.CurrentUICulture.Parent.EnglishName;
				return Enum.TryParse(english.Split(' ')[0], out SystemLanguage l) ? l : SystemLanguage.English;
			}
		}

		public static void OpenURL(string url)
		{
			try { Process.Start(new ProcessStartInfo(url) { UseShellExecute = true }); }
			catch (Exception e) { Debug.LogWarning("OpenURL " + url + ": " + e.Message); }
		}

		public static void Quit() => Quit(0);
		/// <summary>
		/// The exit code is ignored here: this broadcasts OnApplicationQuit once and sets
		/// Host.QuitRequested, while Unity passes the code to the exiting process.
		/// </summary>
		public static void Quit(int exitCode)
		{
			if (Host.QuitRequested) return;
			Player.Broadcast("OnApplicationQuit", null, false);
			Host.QuitRequested = true;
		}

		// A desktop player has no advertising identifier.
		public static bool RequestAdvertisingIdentifierAsync(AdvertisingIdentifierCallback delegateMethod) => false;
	}
}
