using UnityEngine;
using System.Collections.Generic;
using Brirerix.net.http;
using Brirerix.objects;
using Brirerix.script;
using Brirerix.gui;
using org.osflash.signals;
using Brirerix;
using Brirerix.net;
using Brirerix.gui.core;
using Brirerix.utils;
using Brirerix.script.scenario.common;
using Object = UnityEngine.Object;
using Brirerix.inputs;

namespace Brirerix.gui.controls.debug {
    /// <summary>
    /// Collects every Unity log message into a static list shared by all console views.
    /// </summary>
    public class DebugLogController {
        /// <summary>
        /// Static and emptied only by the clr command, so it keeps messages from before any console
        /// view opens.
        /// </summary>
        public static List<DebugLogData> Logs = new List<DebugLogData>();

        public static Signal<DebugLogData> LogAdded = new Signal<DebugLogData>();
        public static Signal Clear = new Signal();

        public void Init() {
            // Each build of the app calls this (a reload too); the handler is static, so it is
            // added once.
            Application.logMessageReceived -= HandleUnityLog;
            Application.logMessageReceived += HandleUnityLog;
            // The console views die with this build, so their listeners go when it is torn down.
            Brirerix.app.AppData.Application.AppDestroyStart.addOnce(() => { LogAdded.removeAll(); Clear.removeAll(); });
        }

        private static void HandleUnityLog(string logString, string trace, LogType logType) {
			DebugLogData entry = new DebugLogData {StackTrace = trace, Type = logType, Value = logString};
            Logs.Add(entry);
            LogAdded.dispatch(entry);
        }
    }
}
