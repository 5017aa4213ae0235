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
		public string name => handle == -1 ? "DontDestroyOnLoad" : Data?.name;
		public string path => name == null ? null : "Assets/Scenes/" + name + ".unity";
		public bool isLoaded => handle == -1 || Data != null && Data.isLoaded;
		public int buildIndex => -1;
		public int rootCount => GetRootGameObjects().Length;
		public bool IsValid() => handle == -1 || Data != null;
		public GameObject[] GetRootGameObjects()
		{
			var roots = new List<GameObject>();
			foreach (GameObject g in GameObject.All) if (!g.destroyed && g.transform.parent == null && g._scene.handle == handle) roots.Add(g);
			return roots.ToArray();
		}
		public override int GetHashCode() => handle;
		public override bool Equals(object other) => other is Scene s && s.handle == handle;
		public static bool operator ==(Scene a, Scene b) => a.handle == b.handle;
		public static bool operator !=(Scene a, Scene b) => a.handle != b.handle;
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

		public static event Action<Scene, LoadSceneMode> sceneLoaded;
		public static event Action<Scene> sceneUnloaded;
		public static event Action<Scene, Scene> activeSceneChanged;

		public static int sceneCount => loaded.Count;
		public static Scene GetActiveScene() => new Scene(_active);
		public static bool SetActiveScene(Scene scene)
		{
			if (!scene.isLoaded || scene.handle == -1) return false;
			Scene old = GetActiveScene();
			_active = scene.handle;
			activeSceneChanged?.Invoke(old, scene);
			return true;
		}
		public static Scene GetSceneAt(int index) => new Scene(loaded[index].handle);
		public static Scene GetSceneByName(string name)
		{
			Loaded l = loaded.Find(s => s.name == name);
			return new Scene(l == null ? 0 : l.handle);
		}

		public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
		public static void LoadScene(string sceneName, LoadSceneMode mode)
			=> Load(sceneName, mode);
		public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			var op = new AsyncOperation();
			Player.Delay(0f, () => { Load(sceneName, mode); op.Finish(); });
			return op;
		}

		static AsyncOperation Load(string sceneName, LoadSceneMode mode)
		{
			if (!builders.TryGetValue(sceneName, out Action<Scene> build))
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
				return null;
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
			if (mode == LoadSceneMode.Single) { SetActiveScene(scene); Time.levelLoadTime = Time.time; }
			sceneLoaded?.Invoke(scene, mode);
			return new AsyncOperation();
		}

		public static AsyncOperation UnloadSceneAsync(string sceneName) => UnloadSceneAsync(GetSceneByName(sceneName));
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
			foreach (GameObject g in scene.GetRootGameObjects()) Object.Destroy(g);
			Player.DestroyPending();
			loaded.RemoveAll(l => l.handle == scene.handle);
			if (_active == scene.handle && loaded.Count > 0) _active = loaded[0].handle;
			sceneUnloaded?.Invoke(scene);
		}
	}
}
