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
		public static string operatingSystem => RuntimeInformation.OSDescription;
		public static string deviceName => Environment.MachineName;
		public static string deviceModel => RuntimeInformation.OSArchitecture + " " + RuntimeInformation.OSDescription;
		public static DeviceType deviceType => DeviceType.Desktop;
	}

	public sealed class QualitySettings
	{
		static int _level = 2;
		public static string[] names { get; } = { "Low", "Medium", "High" };
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) => _level = Mathf.Clamp(index, 0, names.Length - 1);
	}

	// Kept in a file under the host's data folder, a line per key: type (i or s), key and value, escaped.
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
						_prefs[Uri.UnescapeDataString(p[1])] = p[0] == "i" ? int.Parse(v) : (object)v;
					}
				return _prefs;
			}
		}

		public static void Save()
		{
			Directory.CreateDirectory(Host.DataFolder);
			var lines = new List<string>();
			foreach (KeyValuePair<string, object> p in Prefs)
				lines.Add((p.Value is int ? "i" : "s") + "\t" + Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value.ToString()));
			File.WriteAllLines(FilePath, lines);
		}

		/// <summary>
		/// Each set writes the whole file at once in this stub; Unity keeps changes in memory until
		/// Save is called or the player quits.
		/// </summary>
		static void Set(string key, object value) { Prefs[key] = value; Save(); }
		static T Get<T>(string key, T defaultValue) => Prefs.TryGetValue(key, out object v) && v is T t ? t : defaultValue;

		public static void SetInt(string key, int value) => Set(key, value);
		public static int GetInt(string key) => Get(key, 0);
		public static void SetString(string key, string value) => Set(key, value ?? "");
		public static string GetString(string key) => Get(key, "");
		public static string GetString(string key, string defaultValue) => Get(key, defaultValue);
		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
	}

	public sealed class Random
	{
		static readonly System.Random _rng = new System.Random();
		/// <summary>
		/// This stub gives values from 0 up to but never 1; Unity's range includes 1.
		/// </summary>
		public static float value => (float)_rng.NextDouble();
	}

	public class WWW
	{
		public static string EscapeURL(string s) => Networking.UnityWebRequest.EscapeURL(s);
	}

	// Java is not there on a desktop player: as in Unity off Android, a Java call fails.
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args) { Fail(); }
		static Exception Fail() => throw new PlatformNotSupportedException("AndroidJavaObject is only supported on Android");
		public void Call(string methodName, params object[] args) => Fail();
		public T GetStatic<T>(string fieldName) => throw Fail();
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
