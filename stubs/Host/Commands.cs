// Stands in for the player's user: typed commands become pointer, touch and key input, and `screen` says what is shown.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Brirerix.animations.view;
using Brirerix.locations;
using Brirerix.objects.brirerixObject.view;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
	public static class Commands
	{
		/// <summary>Runs one command line and returns what it has to say.</summary>
		public static string Run(string line)
		{
			// A comment runs from a '#' after a space or a tab to the end of the line ("<path>#n" has no space before it).
			line = Regex.Replace(line, @"[ \t]#.*", "");
			string[] w = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) return "";
			string arg = w.Length > 1 ? w[1].Trim() : "";
			try
			{
				switch (w[0])
				{
					case "click": return Click(Find(arg), 0f);
					case "tap": return Touch(arg, 0f);
					case "press":
						int cut = arg.LastIndexOf(' ');
						string on = arg.Substring(0, cut);
						return Ui(on) is GameObject ui ? Click(ui, Num(arg.Substring(cut + 1))) : Touch(on, Num(arg.Substring(cut + 1)));
					case "drag":
						int sp = SplitDrag(arg);
						return Drag(arg.Substring(0, sp), arg.Substring(sp + 1).Trim());
					case "key":
						var key = (KeyCode)Enum.Parse(typeof(KeyCode), arg, true);
						UnityEngine.Host.SetKey(key, true);
						Program.Frames(0f);
						UnityEngine.Host.SetKey(key, false);
						Program.Frames(0f);
						return "key " + key;
					case "wheel":
						UnityEngine.Host.SetAxis("Mouse ScrollWheel", Num(arg));
						Program.Frames(0f);
						UnityEngine.Host.SetAxis("Mouse ScrollWheel", 0f);
						Program.Frames(0f);
						return "wheel " + arg;
					case "type": return Type(arg);
					case "wait": Program.Frames(Num(arg)); return "waited " + arg + " s";
					case "screen": return Screen();
					case "server": return GameServer.Servers.Command(arg);
					case "quit": Application.Quit(); return "quit";
					default: return "unknown command: " + w[0] + " (click, tap, press, drag, key, wheel, type, wait, screen, server, quit)";
				}
			}
			catch (Exception e) { return "error: " + e.Message; }
		}

		static float Num(string s) => float.Parse(s, CultureInfo.InvariantCulture);

		// "drag <ui path or name> <object name | cell x,y>": the target is the last word, or "cell x,y".
		static int SplitDrag(string arg)
		{
			int i = arg.LastIndexOf(" cell ", StringComparison.Ordinal);
			return i >= 0 ? i : arg.LastIndexOf(' ');
		}

		// An active object by hierarchy path (its end, "Window/BtnClose") or by name; the last one found wins, as the topmost.
		// Rows of a list look alike: "<path>#n" takes the n-th found (from 1), "<path or name>=<text>" the one that shows
		// that text on itself or inside.
		static GameObject Find(string pathOrName)
		{
			int hash = pathOrName.LastIndexOf('#'), n = hash > 0 ? int.Parse(pathOrName.Substring(hash + 1)) : 0;
			if (hash > 0) pathOrName = pathOrName.Substring(0, hash);
			GameObject found = null;
			int eq = pathOrName.IndexOf('=');
			string text = eq < 0 ? null : pathOrName.Substring(eq + 1);
			if (eq >= 0) pathOrName = pathOrName.Substring(0, eq);
			foreach (GameObject g in All())
				if ((g.name == pathOrName || ("/" + Path(g)).EndsWith("/" + pathOrName)) && (text == null || Tree(g).Any(c => c.activeInHierarchy && Text(c) == text))
					&& (found = g) != null && n > 0 && --n == 0) break;
			return found ?? throw new ArgumentException("no active object " + pathOrName);
		}

		static string Text(GameObject g) => g.GetComponent<TMP_Text>()?.text ?? g.GetComponent<Text>()?.text;

		static IEnumerable<GameObject> All() => UnityEngine.Host.Roots().SelectMany(Tree).Where(g => g.activeInHierarchy);
		static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(Enumerable.Range(0, g.transform.childCount).SelectMany(i => Tree(g.transform.GetChild(i).gameObject)));
		static string Path(GameObject g) => g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name;

		// The first object from g up whose enabled components handle T, as ExecuteEvents.GetEventHandler finds it.
		static GameObject Handler<T>(GameObject g)
		{
			for (Transform t = g.transform; t != null; t = t.parent)
				if (Handlers<T>(t.gameObject).Any()) return t.gameObject;
			return null;
		}
		static IEnumerable<T> Handlers<T>(GameObject g) => g.GetComponents<Component>().Where(c => c is T && (!(c is Behaviour b) || b.isActiveAndEnabled)).Cast<T>();

		static PointerEventData Pointer(GameObject g, Vector3 p) => new PointerEventData(EventSystem.current)
		{
			pointerId = -1, button = PointerEventData.InputButton.Left, position = p, pressPosition = p,
			eligibleForClick = true, clickCount = 1, clickTime = Time.unscaledTime, rawPointerPress = g,
			pointerCurrentRaycast = new RaycastResult { gameObject = g }, pointerPressRaycast = new RaycastResult { gameObject = g }
		};

		// Down on the first handler up from the object, up on it, click when the click handler is the one pressed (as Unity's input module).
		static GameObject Down(GameObject g, PointerEventData data)
		{
			GameObject press = Handler<IPointerDownHandler>(g);
			if (press != null) foreach (var h in Handlers<IPointerDownHandler>(press)) Safe(() => h.OnPointerDown(data));
			return press ?? Handler<IPointerClickHandler>(g);
		}
		static void Up(GameObject g, GameObject press, PointerEventData data, bool click)
		{
			if (press == null) return;
			foreach (var h in Handlers<IPointerUpHandler>(press).ToArray()) Safe(() => h.OnPointerUp(data));
			if (click && press == Handler<IPointerClickHandler>(g)) foreach (var h in Handlers<IPointerClickHandler>(press).ToArray()) Safe(() => h.OnPointerClick(data));
		}

		// As Unity's ExecuteEvents, an exception of a handler is logged, and the input goes on.
		static void Safe(Action a)
		{
			try { a(); }
			catch (Exception e) { Debug.LogException(e); }
		}

		// A UI object that takes the pointer (not a map object or cell), for press.
		static GameObject Ui(string target) => !target.Contains(',') && Find(target) is GameObject g && Handler<IPointerDownHandler>(g) != null ? g : null;

		// Mouse button 0 down on the object's screen point with the pointer down, held for the seconds, then up with the pointer
		// up and the click, in the frames Unity's input module takes: what reads Input sees the click the handlers get. A press says
		// what the screen showed at the end of the hold that it did not before (a hint).
		static string Click(GameObject g, float seconds)
		{
			string[] before = seconds > 0f ? Screen().Split('\n') : null;
			Vector3 p = ScreenPoint(g);
			PointerEventData data = Pointer(g, p);
			// Unity's input module keeps the pointer over what it pressed until its up is done, though the click closes that window:
			// the area lies on the element's outermost canvas.
			GameObject under = PointerArea(g, g.GetComponentsInParent<Canvas>().LastOrDefault()?.transform);
			UnityEngine.Host.SetMouse(p, 0, true);
			GameObject press = Down(g, data);
			Program.Frames(Math.Max(seconds, 2f / 60f));
			string shown = before == null ? "" : string.Join("\n", Screen().Split('\n').Except(before));
			UnityEngine.Host.SetMouse(p, 0, false);
			Up(g, press, data, true);
			UnityEngine.Object.Destroy(under);
			Program.Frames(0f);
			return (object)press == null ? "nothing takes a click at " + Path(g) : (seconds > 0f ? "pressed " : "clicked ") + Path(press)
				+ (shown.Length > 0 ? "\nshown while held:\n" + shown : "");
		}

		// The screen point of a map target: "cell x,y" (or "x,y"), or an object's.
		static Vector3 MapPoint(string target)
		{
			string t = target.StartsWith("cell ") ? target.Substring(5) : target;
			string[] xy = t.Split(',');
			if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x) && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
				return Scenes.WorldCamera.WorldToScreenPoint(Scenes.WorldLayer.transform.position + GameGrid.IsoCellToMapCoors(x, y));
			return ScreenPoint(Find(target));
		}

		// The screen point of a UI element, or of a map object's bounds centre (a flag of the map: its point).
		static Vector3 ScreenPoint(GameObject g)
		{
			// A UI element (a window's slot) lies on the screen.
			if (g.transform is RectTransform && (Scenes.WorldLayer == null || g.transform.root != Scenes.WorldLayer.transform)) return g.transform.position;
			var anim = g.GetComponentInChildren<IAnimationComponent>();
			var col = g.GetComponentInChildren<Collider>();
			return Scenes.WorldCamera.WorldToScreenPoint(anim != null ? anim.GetBounds().center : col != null ? col.bounds.center : g.transform.position);
		}

		// Mouse button 0 down on the point, held for the seconds, then up: InputManager turns it into a touch.
		static string Touch(string target, float seconds)
		{
			Vector3 p = MapPoint(target);
			UnityEngine.Host.SetMouse(p, 0, true);
			Program.Frames(Math.Max(seconds, 2f / 60f));
			UnityEngine.Host.SetMouse(p, 0, false);
			Program.Frames(2f / 60f);
			return (seconds > 0f ? "pressed " : "tapped ") + target + " at screen " + p;
		}

		// A UI element takes the pointer where it is pressed (a blank placeholder has no size of its own): a small graphic at its
		// point, under the parent given (none off a canvas).
		static GameObject PointerArea(GameObject g, Transform parent)
		{
			if (parent == null) return null;
			var under = new GameObject("PointerArea", typeof(RectTransform), typeof(Image));
			under.transform.SetParent(parent, false);
			under.transform.position = g.transform.position;
			((RectTransform)under.transform).sizeDelta = new Vector2(8f, 8f);
			return under;
		}

		// Pointer down on the UI element (or the mouse down on a map target) with the mouse on it, the mouse moves to the map target over frames, then up there.
		static string Drag(string fromArg, string target)
		{
			GameObject from = fromArg.StartsWith("cell ") ? null : Find(fromArg);
			bool map = from == null || from.transform.root == Scenes.WorldLayer.transform;
			PointerEventData data = map ? new PointerEventData(EventSystem.current) : Pointer(from, from.transform.position);
			Vector3 start = map ? MapPoint(fromArg) : from.transform.position, end = MapPoint(target);
			GameObject under = map ? null : PointerArea(from, from.transform);
			// A UI target takes the drop where it lies: it gets a size for the drag, as the pointer area above.
			var slot = target.Contains(',') ? null : Find(target).transform as RectTransform;
			if (slot != null && slot.root == Scenes.WorldLayer.transform) slot = null;
			Vector2 size = slot != null ? slot.sizeDelta : default;
			if (slot != null && slot.rect.size == Vector2.zero) slot.sizeDelta = new Vector2(8f, 8f);
			UnityEngine.Host.SetMouse(start, 0, true);
			if (map) Program.Frames(2f / 60f);
			GameObject press = map ? null : Down(from, data);
			Program.Frames(0f);
			// From a UI element up out of its row first (a list takes a sideways move as its scroll), then to the target.
			Vector3 lift = map ? start : start + new Vector3(0f, UnityEngine.Screen.height / 4f, 0f);
			for (int i = 1; i <= 20; i++)
			{
				Vector3 p = i <= 5 ? start + (lift - start) * (i / 5f) : lift + (end - lift) * ((i - 5) / 15f);
				UnityEngine.Host.SetMouse(p, 0, true);
				data.position = p;
				Program.Frames(0f);
			}
			UnityEngine.Host.SetMouse(end, 0, false);
			Up(from, press, data, false);
			if (!map) UnityEngine.Object.Destroy(under);
			if (slot != null) slot.sizeDelta = size;
			Program.Frames(2f / 60f);
			return "dragged " + (map ? fromArg : Path(from)) + " to " + target + " at screen " + end;
		}

		static string Type(string text)
		{
			GameObject sel = EventSystem.current?.currentSelectedGameObject;
			TMP_InputField field = sel != null ? sel.GetComponent<TMP_InputField>() : null;
			field = field ?? All().Select(g => g.GetComponent<TMP_InputField>()).LastOrDefault(f => f != null);
			if (field == null) return "no input field";
			field.text = text;
			Program.Frames(0f);
			return "typed into " + Path(field.gameObject);
		}

		// The active texts and buttons under each root (headed by the open windows of the UI layers), then the map objects.
		static string Screen()
		{
			var sb = new StringBuilder();
			var layers = new HashSet<Transform>(Scenes.Layers == null ? new Transform[0] : Scenes.Layers.layers.Where(l => l.key != "world").Select(l => l.obj));
			foreach (GameObject g in All())
			{
				if (g.transform.parent != null && layers.Contains(g.transform.parent)) sb.AppendLine("window " + Path(g));
				string text = Text(g);
				if (!string.IsNullOrEmpty(text)) sb.AppendLine("  text   " + Path(g) + ": " + text.Replace("\n", " | "));
				if (g.GetComponent<Button>() is Button b) sb.AppendLine("  button " + Path(g) + (b.IsInteractable() ? "" : " (not interactable)"));
				foreach (AudioSource a in g.GetComponents<AudioSource>()) if (a.isPlaying) sb.AppendLine("audio " + a.clip.name + (a.loop ? " (loop)" : ""));
			}
			if (Scenes.WorldLayer)
			{
				// The cell under the screen's centre (the ray meets the map's plane, y 0) and the camera, which zoom moves.
				Ray r = Scenes.WorldCamera.ScreenPointToRay(new Vector3(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f));
				Vector2 c = GameGrid.MapCoorsToIsoCell(r.GetPoint(-r.origin.y / r.direction.y) - Scenes.WorldLayer.transform.position);
				sb.AppendLine("world centre cell " + c.x + "," + c.y + " camera at " + Scenes.WorldCamera.transform.position
					+ " mode " + Brirerix.AppContext.Injector?.GetInstance<Brirerix.gameModes.IGameModeManager>().CurrentId);
			}
			if (Scenes.WorldLayer)
				foreach (var anim in Scenes.WorldLayer.GetComponentsInChildren<IAnimationComponent>(false))
					if (anim.GetMediator() is BrirerixObjectMediator m && m.ObjectModel != null)
						sb.AppendLine("map " + ((Component)anim).name + " cell " + m.ObjectModel.X + "," + m.ObjectModel.Y + " " + m.GetType().Name + " " + m.ObjectModel);
			return sb.ToString().TrimEnd();
		}
	}
}
