// Stands in for the Unity engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using UnityEngine.U2D;

namespace UnityEngine
{
	// Makes assets from files: text gives a TextAsset, a PNG a Texture2D or Sprite, a zip of PNGs a SpriteAtlas, the
	// manifest text an AssetBundleManifest. Prefabs are engine data: a GameObject asset is made by the builder that
	// the host registered under its name (or under the name its file holds). Further lines "<child path> <name>" of a
	// prefab file run the builder of that name on the child (a prototype object that carries a component in Unity; kept
	// inactive, as prototypes are, unless the line ends in "active"; "." names the root itself); a path may end in "<list field>[n]", a new live child that
	// is element n of that List<GameObject> field; "<child path> <field>[n]" gives an array field of the child n blank
	// entries; "<child path> Animator:<state>:<type>" an Animator with that entry state and controller behaviour,
	// "<child path> AnimatorState:<state>:<seconds>[:<parameter>]" a state of its controller with its length and the trigger
	// or bool that goes to it, "<child path> AnimationEvent:<state>:<seconds>:<function>[:<string>]" an event of that state;
	// "<child path> Anchors:<min x>:<min y>:<max x>:<max y>" the anchors of its rect in its parent's (0:0:1:1 fills the parent).
	internal static class AssetFiles
	{
		internal static readonly Dictionary<string, Action<GameObject>> prefabs = new Dictionary<string, Action<GameObject>>(StringComparer.OrdinalIgnoreCase);

		internal static string Short(string path) => Path.GetFileNameWithoutExtension(path.Replace('\\', '/'));

		internal static bool Matches(string entry, string name) =>
			string.Equals(entry, name, StringComparison.OrdinalIgnoreCase) || string.Equals(Short(entry), Short(name), StringComparison.OrdinalIgnoreCase) && (Path.GetExtension(name) == "" || Path.GetFileName(entry).Equals(Path.GetFileName(name), StringComparison.OrdinalIgnoreCase));

		internal static Object Make(string path, byte[] data, Type type)
		{
			string name = Short(path);
			Object made;
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				string[] lines = data != null && data.Length > 0 ? Encoding.UTF8.GetString(data).Trim().Split('\n') : new[] { name };
				GameObject prefab = BuildPrefab(lines[0].Trim(), name, lines) ?? BuildPrefab(path, name, lines);
				if (prefab == null) return null;
				return type == typeof(GameObject) ? prefab : prefab.GetComponent(type);
			}
			if (data == null) return null;
			if (type == typeof(Texture2D) || type == typeof(Texture) || type == typeof(Sprite))
			{
				var tex = new Texture2D(2, 2) { name = name };
				if (!tex.LoadImage(data)) return null;
				made = type == typeof(Sprite) ? Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2(0.5f, 0.5f)) : tex;
			}
			else if (type == typeof(SpriteAtlas))
			{
				var atlas = new SpriteAtlas();
				using (var zip = new ZipArchive(new MemoryStream(data)))
					foreach (ZipArchiveEntry e in zip.Entries)
						if (Make(e.FullName, Read(e), typeof(Sprite)) is Sprite s) atlas.sprites.Add(s);
				made = atlas;
			}
			else if (type == typeof(AssetBundleManifest)) made = AssetBundleManifest.Parse(Encoding.UTF8.GetString(data));
			else if (type == typeof(AudioClip)) made = AudioClip.FromFile(data);
			else if (type.IsAssignableFrom(typeof(TextAsset))) made = new TextAsset(data);
			else return null;
			made.name = name;
			return made;
		}

		internal static byte[] Read(ZipArchiveEntry e)
		{
			using (Stream s = e.Open()) using (var m = new MemoryStream()) { s.CopyTo(m); return m.ToArray(); }
		}

		// A prefab is an asset: it belongs to no scene, so nothing of it wakes until it is instantiated.
		// "<child path> <field>[n]": the child's serialized array field holds n blank entries (a tab list's tabs).
		static void SetArray(GameObject g, string field, int n)
		{
			foreach (Component c in g.GetComponents<Component>())
				if (c.GetType().GetField(field) is System.Reflection.FieldInfo f && f.FieldType.IsArray)
				{
					Array a = Array.CreateInstance(f.FieldType.GetElementType(), n);
					for (int i = 0; i < n; i++) a.SetValue(Activator.CreateInstance(f.FieldType.GetElementType()), i);
					f.SetValue(c, a);
				}
		}

		static void SetAnimator(GameObject g, string[] m)
		{
			Animator a = g.GetComponent<Animator>() ?? g.AddComponent<Animator>();
			Animator.State s = a.Find(m[1]) ?? new Animator.State { name = m[1] };
			if (!a.controller.Contains(s)) a.controller.Add(s);
			if (m[0] == "Animator")
			{
				a.entry = m[1];
				Type t = AppDomain.CurrentDomain.GetAssemblies().Select(x => x.GetType(m[2])).FirstOrDefault(x => x != null);
				if (t != null) a.behaviours.Add((StateMachineBehaviour)Activator.CreateInstance(t));
			}
			else if (m[0] == "AnimatorState") { s.length = float.Parse(m[2], System.Globalization.CultureInfo.InvariantCulture); s.parameter = m.Length > 3 ? m[3] : null; }
			else s.events.Add(new Animator.Event { time = float.Parse(m[2], System.Globalization.CultureInfo.InvariantCulture), function = m[3], parameter = m.Length > 4 ? m[4] : null });
		}

		static GameObject BuildPrefab(string key, string name, string[] lines)
		{
			if (!prefabs.TryGetValue(key, out Action<GameObject> build) && !prefabs.TryGetValue(Short(key), out build)) return null;
			return SceneManagement.SceneManager.InAssetScope(() =>
			{
				var g = new GameObject(name);
				build(g);
				for (int i = 1; i < lines.Length; i++)
					if (lines[i].Trim().Split(' ') is var p && (p.Length == 2 || p.Length == 3 && p[2] == "active"))
					{
						Transform proto = p[0] == "." ? g.transform : g.transform.Find(p[0]), t = proto ?? Element(g.transform, p[0]);
						if (t == null) continue;
						if (prefabs.TryGetValue(p[1], out Action<GameObject> b)) { b(t.gameObject); if (proto != null && proto != g.transform && p.Length == 2) proto.gameObject.SetActive(false); }
						else if (p[1].Split(':') is var m && m.Length >= 3 && (m[0] == "Animator" || m[0] == "AnimatorState" || m[0] == "AnimationEvent" && m.Length >= 4)) SetAnimator(t.gameObject, m);
						else if (m.Length == 5 && m[0] == "Anchors" && t is RectTransform rt)
						{
							float F(int i) => float.Parse(m[i], System.Globalization.CultureInfo.InvariantCulture);
							rt.anchorMin = new Vector2(F(1), F(2));
							rt.anchorMax = new Vector2(F(3), F(4));
						}
						else if (p[1].Split('[', ']') is var a && a.Length == 3) SetArray(t.gameObject, a[0], int.Parse(a[1]));
					}
				return g;
			});
		}

		// "<path>/<field>[n]": a new child of <path> that becomes element n of a List<GameObject> field of a component there.
		static Transform Element(Transform root, string path)
		{
			int slash = path.LastIndexOf('/'), br = path.IndexOf('[', slash + 1);
			Transform parent = br < 0 ? null : slash < 0 ? root : root.Find(path.Substring(0, slash));
			if (parent == null) return null;
			foreach (Component c in parent.GetComponents<Component>())
				if (c.GetType().GetField(path.Substring(slash + 1, br - slash - 1)) is System.Reflection.FieldInfo f && f.GetValue(c) is List<GameObject> list)
				{
					var go = new GameObject(path.Substring(slash + 1));
					go.transform.SetParent(parent, false);
					int n = int.Parse(path.Substring(br + 1, path.Length - br - 2));
					while (list.Count <= n) list.Add(null);
					list[n] = go;
					return go.transform;
				}
			return null;
		}
	}

	public sealed class Resources
	{
		static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (loaded.TryGetValue((path, systemTypeInstance), out Object o) && o) return o;
			string file = Find(path);
			o = AssetFiles.Make(path, file == null ? null : File.ReadAllBytes(file), systemTypeInstance);
			if (o != null) loaded[(path, systemTypeInstance)] = o;
			return o;
		}
		public static AsyncOperation UnloadUnusedAssets()
		{
			foreach (var k in new List<(string, Type)>(loaded.Keys)) if (!loaded[k]) loaded.Remove(k);
			var op = new AsyncOperation();
			Player.Delay(0f, op.Finish);
			return op;
		}

		static string Find(string path)
		{
			string full = Path.Combine(Host.ResourcesFolder, path.Replace('/', Path.DirectorySeparatorChar));
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			foreach (string f in Directory.GetFiles(dir))
				if (Path.GetFileNameWithoutExtension(f) == Path.GetFileName(full) && !f.EndsWith(".meta")) return f;
			return null;
		}
	}

	public class ResourceRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}
}
