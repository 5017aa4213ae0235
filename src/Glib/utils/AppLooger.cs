/*
 * Collects startup timing logs in static buffers shared by the whole process. LogInit appends
 * lines of status, message or object, and realtime stamp to a text buffer keyed by category.
 * LogInitUI records start and completion times per UI key in a separate struct buffer. Print
 * formats one buffer and passes it to printData.
 */
using System.Collections.Generic;
using UnityEngine;
using Brirerix;
using Brirerix.gui.core;
using Glib.utils;

namespace Brirerix.Glib.utils
{
	public struct InitUILog 
	{
		public UIRootData data;
		public float startInitTime;
		public float completeInitTime;

		public override string ToString()
		{
			// Duration in milliseconds: a start of 1.2 s and a completion of 1.45 s give 250.
			// Without a logged completion, completeInitTime stays 0 and the value is negative.
			return string.Format("{0},{1}",data.UniKey, (completeInitTime-startInitTime)*1000);
		}
	}
    public class AppLooger
    {
		public const string INIT_APP = "init_app";
		public const string INIT_UI = "init_ui";
		public const string STATUS_START = "Start";
		public const string STATUS_COMPLETE = "Complete";

		private static Dictionary<string, string> _buffer = new Dictionary<string, string>();
		private static Dictionary<string, InitUILog> _uiBuffer = new Dictionary<string, InitUILog>();

        public AppLooger()
        {
        }

		public static void LogInit(string status, string message, object obj)
		{
			float time = Time.realtimeSinceStartup;
			// When message is null the object is formatted instead. The "#.0000" format drops the
			// leading zero, so 0.5 s prints as ".5000".
			if (message != null)
				log(INIT_APP, string.Format("{0},{1},{2:#.0000}\n", status, message, time));
			else
				log(INIT_APP, string.Format("{0},{1},{2:#.0000}\n", status, obj, time));
		}

		public static void LogInitUI(string status, UIRootData data)
		{
			if (status == STATUS_START)
			{
				InitUILog log = new InitUILog()
				{
					data = data,
					startInitTime = Time.realtimeSinceStartup
				};
				// A new start for the same key overwrites the earlier entry and discards any
				// completion time.
				_uiBuffer[log.data.UniKey] = log;
			}else if (status == STATUS_COMPLETE)
			{
				// A completion with no earlier start is ignored.
				if (_uiBuffer.ContainsKey(data.UniKey))
				{
					InitUILog initUILog = _uiBuffer[data.UniKey];
					initUILog.completeInitTime = Time.realtimeSinceStartup;
					// InitUILog is a struct, so the changed copy must be written back into the
					// dictionary.
					_uiBuffer[data.UniKey] = initUILog;
				}
			}

		}



        private static void log(string key, string message)
        {
			// A null lookup result seeds the key with an empty string before the message is
			// appended.
			if (_buffer.Get<string, string>(key) == null)
			{
				_buffer[key] = string.Empty;
			}
			_buffer[key] += message;
        }

		public static void Print( string key)
        {
			if (key == INIT_UI)
			{
				string data = string.Empty;
				foreach (InitUILog item in _uiBuffer.Values)
				{
					data += item.ToString() + "\n";
				}
				printData(data);
			}
			else
			{
				// Indexing throws KeyNotFoundException if nothing was logged under this key.
				printData(_buffer[key]);
			}

        }
        private static void printData(string data)
        {
        }
    }

}
