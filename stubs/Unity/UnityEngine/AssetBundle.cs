// Stands in for the Unity engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	// The stand-in's bundle is a zip archive of asset files; the archive's comment holds the bundle's name
	// (else the file name it was fetched from). Assets are made as AssetFiles describes.
	public class AssetBundle : Object
	{
		static readonly List<AssetBundle> all = new List<AssetBundle>();
		readonly Dictionary<string, byte[]> _entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
		readonly Dictionary<(string, Type), Object> _made = new Dictionary<(string, Type), Object>();

		public static AssetBundle LoadFromMemory(byte[] binary) => LoadFromMemory(binary, 0);
		/// <summary>
		/// The crc is ignored here, while Unity compares a non-zero crc with the content and fails
		/// the load on a mismatch.
		/// </summary>
		public static AssetBundle LoadFromMemory(byte[] binary, uint crc) => Open(binary, null);

		internal static AssetBundle Open(byte[] binary, string fileName)
		{
			try
			{
				var b = new AssetBundle();
				using (var zip = new ZipArchive(new MemoryStream(binary)))
				{
					b.name = string.IsNullOrEmpty(zip.Comment) ? fileName ?? "" : zip.Comment;
					foreach (ZipArchiveEntry e in zip.Entries) if (e.Name != "") b._entries[e.FullName] = AssetFiles.Read(e);
				}
				if (all.Exists(o => o && o.name == b.name && b.name != ""))
				{
					Debug.LogError("The AssetBundle '" + b.name + "' can't be loaded because another AssetBundle with the same files is already loaded.");
					return null;
				}
				all.Add(b);
				return b;
			}
			catch (InvalidDataException e)
			{
				Debug.LogError("Failed to decompress data for the AssetBundle: " + e.Message);
				return null;
			}
		}

		string Entry(string name)
		{
			foreach (string e in _entries.Keys) if (AssetFiles.Matches(e, name)) return e;
			return null;
		}

		public Object LoadAsset(string name, Type type)
		{
			string e = Entry(name);
			if (e == null) return null;
			if (_made.TryGetValue((e, type), out Object o) && o) return o;
			o = AssetFiles.Make(e, _entries[e], type);
			if (o != null) _made[(e, type)] = o;
			return o;
		}
		public AssetBundleRequest LoadAssetAsync(string name, Type type)
		{
			var r = new AssetBundleRequest { asset = LoadAsset(name, type) };
			// The asset is loaded before this call returns, and only the request's completion
			// waits for Player.Delay, while Unity loads the asset in the background.
			Player.Delay(0f, r.Finish);
			return r;
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects) foreach (Object o in _made.Values) DestroyImmediate(o);
			_made.Clear();
			_entries.Clear();
			all.Remove(this);
			DestroyImmediate(this);
		}
	}

	public class AssetBundleRequest : ResourceRequest { }

	// Read from text, a line per bundle: its name, its hash, then the names of the bundles it depends on.
	public class AssetBundleManifest : Object
	{
		readonly Dictionary<string, KeyValuePair<Hash128, string[]>> _bundles = new Dictionary<string, KeyValuePair<Hash128, string[]>>();

		internal static AssetBundleManifest Parse(string text)
		{
			var m = new AssetBundleManifest();
			foreach (string line in text.Split('\n'))
			{
				string[] p = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (p.Length == 0 || p[0].StartsWith("#")) continue;
				string[] deps = new string[Math.Max(0, p.Length - 2)];
				Array.Copy(p, Math.Min(2, p.Length), deps, 0, deps.Length);
				m._bundles[p[0]] = new KeyValuePair<Hash128, string[]>(p.Length > 1 ? Hash128.Parse(p[1]) : default(Hash128), deps);
			}
			return m;
		}

		public Hash128 GetAssetBundleHash(string assetBundleName) => _bundles.TryGetValue(assetBundleName, out var b) ? b.Key : default(Hash128);
		public string[] GetDirectDependencies(string assetBundleName) => _bundles.TryGetValue(assetBundleName, out var b) ? (string[])b.Value.Clone() : new string[0];
		public string[] GetAllDependencies(string assetBundleName)
		{
			var found = new List<string>();
			var todo = new Stack<string>(GetDirectDependencies(assetBundleName));
			while (todo.Count > 0)
			{
				string d = todo.Pop();
				if (found.Contains(d) || d == assetBundleName) continue;
				found.Add(d);
				foreach (string n in GetDirectDependencies(d)) todo.Push(n);
			}
			return found.ToArray();
		}
	}

	[Serializable]
	public struct Hash128 : IEquatable<Hash128>
	{
		readonly ulong _u0, _u1;
		public Hash128(ulong u64_0, ulong u64_1) { _u0 = u64_0; _u1 = u64_1; }
		public bool isValid => _u0 != 0 || _u1 != 0;
		public static Hash128 Parse(string hashString)
		{
			string h = (hashString ?? "").PadRight(32, '0');
			try { return new Hash128(Convert.ToUInt64(h.Substring(0, 16), 16), Convert.ToUInt64(h.Substring(16, 16), 16)); }
			catch (FormatException) { return default(Hash128); }
		}
		public override string ToString() => _u0.ToString("x16") + _u1.ToString("x16");
		public bool Equals(Hash128 o) => _u0 == o._u0 && _u1 == o._u1;
		public override bool Equals(object o) => o is Hash128 h && Equals(h);
		public override int GetHashCode() => _u0.GetHashCode() ^ _u1.GetHashCode();
	}

	public struct Cache
	{
		public string path { get; internal set; }
	}

	// Bundles fetched with a hash are kept under the cache folder, named by bundle and hash.
	public sealed class Caching
	{
		public static Cache currentCacheForWriting => defaultCache;
		public static Cache defaultCache { get { string p = Path.Combine(Application.temporaryCachePath, "UnityCache"); Directory.CreateDirectory(p); return new Cache { path = p }; } }
		internal static string CachedFile(string url, Hash128 hash) => Path.Combine(defaultCache.path, Path.GetFileName(new Uri(url, UriKind.RelativeOrAbsolute).IsAbsoluteUri ? new Uri(url).AbsolutePath : url) + "_" + hash);
	}
}
