// Stands in for the Unity engine.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>What the host of the player supplies: the frame calls, the folders, the scenes and the input.</summary>
	public static class Host
	{
		static double _last;

		/// <summary>Folder that temporaryCachePath and the PlayerPrefs file live under.</summary>
		public static string DataFolder { get; set; } = Path.Combine(Path.GetTempPath(), "unity-player");
		/// <summary>Folder that Resources.Load reads assets from.</summary>
		public static string ResourcesFolder { get; set; } = "Resources";
		/// <summary>Set once Application.Quit has been called.</summary>
		public static bool QuitRequested { get; internal set; }

		/// <summary>Runs one frame of the player loop; the frame lasts deltaTime seconds, or the real time since the last frame.</summary>
		public static void Frame(float? deltaTime = null)
		{
			double now = Player.Clock.Elapsed.TotalSeconds;
			float dt = deltaTime ?? (float)(now - _last);
			_last = now;
			Player.Frame(dt);
		}

		/// <summary>The root objects of the loaded scenes (and of DontDestroyOnLoad), as the hierarchy window shows them.</summary>
		public static GameObject[] Roots() => GameObject.All.FindAll(g => !g.destroyed && g.transform.parent == null && g._scene.handle != 0).ToArray();

		/// <summary>Registers the builder that makes the objects of a scene when the scene loads.</summary>
		public static void RegisterScene(string name, Action<SceneManagement.Scene> builder) => SceneManagement.SceneManager.builders[name] = builder;

		/// <summary>Registers the builder that fills a prefab asset (a root GameObject named after it) when a bundle or Resources loads it.</summary>
		public static void RegisterPrefab(string name, Action<GameObject> build) => AssetFiles.prefabs[name] = build;
		/// <summary>Asks the game for a late-binding sprite atlas by tag, as the engine does when a sprite of it is first needed.</summary>
		public static bool RequestAtlas(string tag, Action<U2D.SpriteAtlas> bind) => U2D.SpriteAtlasManager.Request(tag, bind);

		public static void Pause(bool paused) => Player.Broadcast("OnApplicationPause", paused, true);
		public static void Focus(bool focused) => Player.Broadcast("OnApplicationFocus", focused, true);

		/// <summary>Input state for the next frames.</summary>
		public static void SetKey(KeyCode key, bool down) => Input.Set(key, down);
		public static void SetMouse(Vector3 position, int button = -1, bool down = false) => Input.SetMouse(position, button, down);
		public static void SetTouches(params Touch[] touches) => Input.touches = touches;
		public static void SetAxis(string name, float value) => Input.axes[name] = value;
	}
}
