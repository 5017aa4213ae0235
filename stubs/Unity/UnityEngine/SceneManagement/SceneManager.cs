// Stands in for the Unity engine.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		internal readonly int handle;
		internal Scene(int handle) { this.handle = handle; }

		internal SceneManager.Loaded Data { get { int h = handle; return SceneManager.loaded.Find(s => s.handle == h); } }
		public bool isLoaded => handle == -1 || Data != null && Data.isLoaded;
		public bool IsValid() => handle == -1 || Data != null;
		internal GameObject[] Roots()
		{
			var roots = new List<GameObject>();
			foreach (GameObject g in GameObject.All) if (!g.destroyed && g.transform.parent == null && g._scene.handle == handle) roots.Add(g);
			return roots.ToArray();
		}
	}

	// A scene's objects are made by the builder the host registers under its name.
	public class SceneManager
	{
		internal class Loaded { internal int handle; internal string name; internal bool isLoaded; }
		internal static readonly Dictionary<string, Action<Scene>> builders = new Dictionary<string, Action<Scene>>();
		internal static readonly List<Loaded> loaded = new List<Loaded> { new Loaded { handle = 1, name = "Boot", isLoaded = true } };
		static int _nextHandle = 2, _active = 1;
		static Scene? _building;

		internal static Scene DontDestroyScene => new Scene(-1);
		internal static Scene SceneForNew => _building ?? new Scene(_active);
		// Objects made inside belong to no scene (assets such as prefabs).
		internal static T InAssetScope<T>(Func<T> make)
		{
			Scene? outer = _building;
			_building = new Scene(0);
			try { return make(); }
			finally { _building = outer; }
		}

		public static Scene GetSceneByName(string name)
		{
			Loaded l = loaded.Find(s => s.name == name);
			return new Scene(l == null ? 0 : l.handle);
		}

		/// <summary>
		/// A name with no builder still gets an operation here, and the error is only logged when
		/// the delayed load runs; Unity logs at the call and returns null.
		/// </summary>
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			var op = new AsyncOperation();
			Player.Delay(0f, () => { Load(sceneName, mode); op.Finish(); });
			return op;
		}

		static void Load(string sceneName, LoadSceneMode mode)
		{
			if (!builders.TryGetValue(sceneName, out Action<Scene> build))
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: no builder is registered for it.");
				return;
			}
			if (mode == LoadSceneMode.Single)
				foreach (Loaded l in loaded.ToArray()) Unload(new Scene(l.handle));
			var scene = new Scene(_nextHandle);
			loaded.Add(new Loaded { handle = _nextHandle++, name = sceneName });
			Scene? outer = _building;
			_building = scene;
			try { build(scene); }
			catch (Exception e) { Debug.LogException(e); }
			finally { _building = outer; }
			scene.Data.isLoaded = true;
			if (mode == LoadSceneMode.Single) _active = scene.handle;
		}

		public static AsyncOperation UnloadSceneAsync(string sceneName) => UnloadSceneAsync(GetSceneByName(sceneName));
		/// <summary>
		/// The scene's objects are destroyed at the call in this stub, and the last loaded scene
		/// can be unloaded too; Unity unloads over later frames and refuses to unload the last
		/// loaded scene.
		/// </summary>
		public static AsyncOperation UnloadSceneAsync(Scene scene)
		{
			if (!scene.IsValid() || scene.handle == -1) return null;
			var op = new AsyncOperation();
			Unload(scene);
			Player.Delay(0f, op.Finish);
			return op;
		}

		static void Unload(Scene scene)
		{
			foreach (GameObject g in scene.Roots()) Object.Destroy(g);
			Player.DestroyPending();
			loaded.RemoveAll(l => l.handle == scene.handle);
			if (_active == scene.handle && loaded.Count > 0) _active = loaded[0].handle;
		}
	}
}
