// Stands in for the Unity engine.
using System;

namespace UnityEngine
{
	public enum LogType { Error, Assert, Warning, Log, Exception }

	public class Debug
	{
		static void Write(LogType type, object message, Object context, string stackTrace = null)
		{
			string text = message == null ? "Null" : message is string s ? s : message.ToString();
			if (type == LogType.Log) Console.Out.WriteLine(text); else Console.Error.WriteLine(type + ": " + text);
			Application.Raise(text, stackTrace ?? Environment.StackTrace, type);
		}

		public static void Log(object message) => Write(LogType.Log, message, null);
		public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args), null);
		public static void LogWarning(object message) => Write(LogType.Warning, message, null);
		public static void LogError(object message) => Write(LogType.Error, message, null);
		public static void LogException(Exception exception) => LogException(exception, null);
		public static void LogException(Exception exception, Object context) =>
			Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, context, exception.StackTrace ?? "");
	}
}
