// Stands in for the game's two Unity scenes: the boot scene (the preloader) and scene "Main" (App and its objects).
using System.Reflection;
using Brirerix;
using Brirerix.gui.core;
using Brirerix.locations;
using Brirerix.preloader;
using Brirerix.utils;
using UnityEngine;

namespace Host
{
	public static class Scenes
	{
		// The UI layers that the game names (gui/utils/UIDataUtils and the commands), lowest first, on RootUI ("debug" on DebugCanvas); "world" is the world layer.
		static readonly string[] UiLayers = { "main_menu", "window", "window2", "window3", "hint", "drop", "pickoutUp", "DragAndDrop", "debug" };

		public static Camera WorldCamera { get; private set; }
		public static GameObject WorldLayer { get; private set; }
		public static UILayerManager Layers { get; private set; }

		/// <summary>Builds the boot scene's object (PreloaderMonoBehavior with its view) and wakes it.</summary>
		public static GameObject BuildBoot()
		{
			var go = new GameObject("Preloader");
			go.SetActive(false);
			var view = ((PreloaderMonoBehavior)Placeholders.Fill(go, typeof(PreloaderMonoBehavior))).View;
			// The view's widgets are drawn by its canvas, so hiding the canvas hides them.
			Transform canvas = Get<Canvas>(view, "PreloaderCanvas").transform;
			foreach (string w in new[] { "TxtInfo", "TxtProgress", "Slider", "_messageWindow" }) Get<Component>(view, w).transform.SetParent(canvas, false);
			go.SetActive(true);
			return go;
		}

		/// <summary>Builds scene "Main": App with the objects its serialized fields name, as separate roots, then wakes them.</summary>
		public static void BuildMain()
		{
			var go = new GameObject("App");
			go.SetActive(false);
			var app = (App)Placeholders.Fill(go, typeof(App));

			WorldCamera = app.WorldCamera;
			WorldCamera.orthographic = true;
			WorldCamera.orthographicSize = 8f;
			WorldCamera.transform.rotation = Quaternion.Euler(60f, 0f, 0f);
			WorldCamera.transform.position = WorldCamera.transform.rotation * new Vector3(0f, 0f, -50f);
			WorldCamera.gameObject.AddComponent<ZoomSettings>();
			// The UI canvases lie on the screen (a world point is its pixel): the UI camera sees them 1:1, as the scene's UI camera sees its canvas.
			var uiCamera = Get<Camera>(app, "UiCamera");
			uiCamera.orthographic = true;
			uiCamera.orthographicSize = Screen.height / 2f;
			uiCamera.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, -100f);

			WorldLayer = Get<GameObject>(app, "WorldLayer");
			var plain = Get<GameObject>(app, "TouchPlain").AddComponent<BoxCollider>();
			plain.center = GameGrid.IsoCellToMapCoors(Settings.GLOBAL_MAP_WIDTH / 2f, Settings.GLOBAL_MAP_WIDTH / 2f);
			plain.size = new Vector3(4000f, 0.01f, 4000f);

			var root = Get<GameObject>(app, "RootUI");
			UnityEngine.Object.DestroyImmediate(Get<Canvas>(app, "UICanvas").gameObject);
			Set(app, "UICanvas", root.AddComponent<Canvas>());
			Layers = Get<UILayerManager>(app, "layerManager");
			Layers.layers.Add(new LayerData { key = "world", obj = WorldLayer.transform, index = 0 });
			for (int i = 0; i < UiLayers.Length; i++)
			{
				var layer = new GameObject(UiLayers[i], typeof(RectTransform));
				layer.transform.SetParent(UiLayers[i] == "debug" ? Get<Canvas>(app, "DebugCanvas").transform : root.transform, false);
				// A layer fills its canvas, as the scene's layers do.
				var rect = (RectTransform)layer.transform;
				rect.anchorMin = Vector2.zero;
				rect.anchorMax = Vector2.one;
				rect.sizeDelta = Vector2.zero;
				Layers.layers.Add(new LayerData { key = UiLayers[i], obj = layer.transform, index = i + 1 });
			}

			// The debug hotkeys (F1, Backquote, keypad +/-, Pause) sit on the debug canvas.
			Placeholders.Fill(Get<Canvas>(app, "DebugCanvas").gameObject, typeof(Brirerix.app.debug.AppDebugBehavior));
			foreach (Transform child in go.transform.GetComponentsInChildren<Transform>(true))
				if (child.parent == go.transform) child.SetParent(null, false);
			foreach (GameObject r in UnityEngine.Host.Roots())
				if (r.GetComponent<Canvas>() is Canvas c) c.scaleFactor = 1f;
			go.SetActive(true);
		}

		static T Get<T>(object o, string field) => (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
		static void Set(object o, string field, object value) => o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(o, value);
	}
}
