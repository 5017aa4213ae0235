// Stands in for the Unity engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	public sealed class SystemInfo
	{
		public const string unsupportedIdentifier = "n/a";
		public static string operatingSystem => RuntimeInformation.OSDescription;
		public static OperatingSystemFamily operatingSystemFamily =>
			OperatingSystem.IsWindows() ? OperatingSystemFamily.Windows : OperatingSystem.IsMacOS() ? OperatingSystemFamily.MacOSX : OperatingSystem.IsLinux() ? OperatingSystemFamily.Linux : OperatingSystemFamily.Other;
		public static string deviceName => Environment.MachineName;
		public static string deviceModel => RuntimeInformation.OSArchitecture + " " + RuntimeInformation.OSDescription;
		public static DeviceType deviceType => DeviceType.Desktop;
		public static string deviceUniqueIdentifier => Hash128.Compute(Environment.MachineName + Environment.UserName).ToString();
		public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
		public static int processorCount => Environment.ProcessorCount;
		public static string processorType => RuntimeInformation.ProcessArchitecture.ToString();
		public static int graphicsMemorySize => 0;
		public static string graphicsDeviceName => "Null Device";
		public static int maxTextureSize => 16384;
		public static bool supportsInstancing => false;
	}

	public enum OperatingSystemFamily { Other, MacOSX, Windows, Linux }

	public sealed class QualitySettings
	{
		static int _level = 2;
		public static string[] names { get; } = { "Low", "Medium", "High" };
		public static int GetQualityLevel() => _level;
		public static void SetQualityLevel(int index) => SetQualityLevel(index, true);
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) => _level = Mathf.Clamp(index, 0, names.Length - 1);
		public static int vSyncCount { get; set; } = 1;
		public static int antiAliasing { get; set; }
		public static ShadowQuality shadows { get; set; } = ShadowQuality.All;
	}

	public enum ShadowQuality { Disable, HardOnly, All }

	// Kept in a file under the host's data folder, a line per key: type, key and value, escaped.
	public class PlayerPrefs
	{
		static Dictionary<string, object> _prefs;
		static string FilePath => Path.Combine(Host.DataFolder, "PlayerPrefs.txt");

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (_prefs != null) return _prefs;
				_prefs = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] p = line.Split('\t');
						if (p.Length != 3) continue;
						string v = Uri.UnescapeDataString(p[2]);
						_prefs[Uri.UnescapeDataString(p[1])] = p[0] == "i" ? int.Parse(v) : p[0] == "f" ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : (object)v;
					}
				return _prefs;
			}
		}

		public static void Save()
		{
			Directory.CreateDirectory(Host.DataFolder);
			var lines = new List<string>();
			foreach (KeyValuePair<string, object> p in Prefs)
			{
				string type = p.Value is int ? "i" : p.Value is float ? "f" : "s";
				string v = p.Value is float f ? f.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : p.Value.ToString();
				lines.Add(type + "\t" + Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(v));
			}
			File.WriteAllLines(FilePath, lines);
		}

		static void Set(string key, object value) { Prefs[key] = value; Save(); }
		static T Get<T>(string key, T defaultValue) => Prefs.TryGetValue(key, out object v) && v is T t ? t : defaultValue;

		public static void SetInt(string key, int value) => Set(key, value);
		public static int GetInt(string key) => Get(key, 0);
		public static int GetInt(string key, int defaultValue) => Get(key, defaultValue);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static float GetFloat(string key) => Get(key, 0f);
		public static float GetFloat(string key, float defaultValue) => Get(key, defaultValue);
		public static void SetString(string key, string value) => Set(key, value ?? "");
		public static string GetString(string key) => Get(key, "");
		public static string GetString(string key, string defaultValue) => Get(key, defaultValue);
		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
		public static void DeleteAll() { Prefs.Clear(); Save(); }
	}

	public sealed class Random
	{
		static System.Random _rng = new System.Random();

		public static void InitState(int seed) => _rng = new System.Random(seed);
		public static float value => (float)_rng.NextDouble();
		public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)_rng.NextDouble() * (maxInclusive - minInclusive);
		public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : _rng.Next(minInclusive, maxExclusive);
		public static Vector2 insideUnitCircle { get { float a = Range(0f, 2f * Mathf.PI), r = Mathf.Sqrt(value); return new Vector2(Mathf.Cos(a) * r, Mathf.Sin(a) * r); } }
		public static Vector3 onUnitSphere { get { Vector3 v; do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); while (v.sqrMagnitude > 1f || v.sqrMagnitude < 1e-6f); return v.normalized; } }
		public static Quaternion rotation => Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f));
	}

	public class WWW
	{
		public static string EscapeURL(string s) => Networking.UnityWebRequest.EscapeURL(s);
		public static string UnEscapeURL(string s) => Networking.UnityWebRequest.UnEscapeURL(s);
	}

	// Java is not there on a desktop player: as in Unity off Android, a Java call fails.
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { Fail(); }
		internal AndroidJavaObject() { }
		static Exception Fail() => throw new PlatformNotSupportedException("AndroidJavaObject is only supported on Android");
		public void Call(string methodName, params object[] args) => Fail();
		public T Call<T>(string methodName, params object[] args) => throw Fail();
		public T Get<T>(string fieldName) => throw Fail();
		public T GetStatic<T>(string fieldName) => throw Fail();
		public void CallStatic(string methodName, params object[] args) => Fail();
		public T CallStatic<T>(string methodName, params object[] args) => throw Fail();
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
