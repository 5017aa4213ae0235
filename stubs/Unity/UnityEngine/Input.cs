// Stands in for the Unity engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 rawPosition { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	// Nothing is pressed unless the host feeds it (Host.SetKey, SetMouse, SetTouches, SetAxis).
	public class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly Dictionary<KeyCode, int> changed = new Dictionary<KeyCode, int>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static Touch[] touches = new Touch[0];

		internal static void Set(KeyCode key, bool down)
		{
			if (down ? held.Add(key) : held.Remove(key)) changed[key] = Time.frameCount + 1;
		}
		internal static void SetMouse(Vector3 position, int button, bool down)
		{
			mousePosition = position;
			if (button >= 0) Set(KeyCode.Mouse0 + button, down);
		}
		static bool ChangedNow(KeyCode key) => changed.TryGetValue(key, out int f) && f == Time.frameCount;

		public static Vector3 mousePosition { get; private set; }
		/// <summary>
		/// Always false in this stub, even when the host feeds touches, where Unity reports whether
		/// the device supports touch.
		/// </summary>
		public static bool touchSupported => false;
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => held.Contains(key) && ChangedNow(key);
		public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && ChangedNow(key);
		public static bool GetKeyDown(string name) => GetKeyDown(Key(name));
		// Unity's key names: "a", "1", "[1]" for the keypad, "f1", "left shift", "escape".
		static KeyCode Key(string name)
		{
			string n = name.Replace(" ", "");
			if (n.Length == 1 && char.IsDigit(n[0])) return KeyCode.Alpha0 + (n[0] - '0');
			if (n.Length == 3 && n[0] == '[' && char.IsDigit(n[1])) return KeyCode.Keypad0 + (n[1] - '0');
			// A name must match a KeyCode member once spaces are dropped, so Unity names such as
			// "up" or "left ctrl" throw here.
			if (Enum.TryParse(n, true, out KeyCode k)) return k;
			throw new ArgumentException("Input Key named: " + name + " is unknown");
		}
		public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
		public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
		/// <summary>
		/// An unknown axis gives 0 here, where Unity throws an ArgumentException for an axis that
		/// is not set up.
		/// </summary>
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32, Quote = 39, Comma = 44, Minus = 45, Period = 46, Slash = 47,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, Semicolon = 59, Equals = 61, LeftBracket = 91, Backslash = 92, RightBracket = 93, BackQuote = 96,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete = 127,
		Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9, KeypadPeriod, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt, LeftCommand = 310,
		Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
	}
}
