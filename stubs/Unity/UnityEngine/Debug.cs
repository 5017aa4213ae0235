// Stands in for the Unity engine.
using System;

namespace UnityEngine
{
	public enum LogType { Error, Assert, Warning, Log, Exception }

	public class Debug
	{
		/// <summary>
		/// The context is ignored here, while in Unity it names the object the message concerns,
		/// which the editor highlights.
		/// </summary>
		static void Write(LogType type, object message, Object context, string stackTrace = null)
		{
			string text = message == null ? "Null" : message is string s ? s : message.ToString();
			Print(type, text, stackTrace);
			Application.Raise(text, stackTrace ?? Environment.StackTrace, type);
		}

		// The player's log: an exception with its stack.
		internal static void Print(LogType type, string text, string stackTrace)
		{
			if (type == LogType.Log) Console.Out.WriteLine(text);
			else Console.Error.WriteLine(type + ": " + text + (type == LogType.Exception && !string.IsNullOrEmpty(stackTrace) ? "\n" + stackTrace : ""));
		}
		internal static string Text(Exception e) => e.GetType().Name + ": " + e.Message;

		public static void Log(object message) => Write(LogType.Log, message, null);
		public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args), null);
		public static void LogWarning(object message) => Write(LogType.Warning, message, null);
		public static void LogError(object message) => Write(LogType.Error, message, null);
		public static void LogException(Exception exception) => LogException(exception, null);
		public static void LogException(Exception exception, Object context) =>
			Write(LogType.Exception, Text(exception), context, exception.StackTrace ?? "");
	}
}
