using UnityEngine;
using System.Collections.Generic;
using Brirerix.controller.app.cmds;
using Brirerix.gui.view;
using Brirerix.screen.interactions.misc;
using Brirerix.utils.architecture.notifications;
using Brirerix.controller.notifications;
using Brirerix.controller.notifications.request.filter;
using Brirerix.net.http;
using Brirerix.controller.notifications.request;
using Brirerix.controller.tutorial.cmds;
using Brirerix.model.dictionary;
using Mivotix.RMT.Requests;
using Brirerix.imageAnimation.dictionary;
using Brirerix.model.proxy.tutorial;
using Brirerix.script.scenario.tutorial;
using Brirerix.script.repo;
using Brirerix.gui.comp.tutorial;
using Brirerix.objects;
using Brirerix.gui.utils.math;
using Brirerix.script;
using Brirerix.screen.site;
using Brirerix.mivotix.rmt.view.rating.shuffleGame;
using Brirerix.gui;
using ObjectSpaceLibForUnity;
using org.osflash.signals;
using Brirerix;
using Brirerix.net;
using Brirerix.gui.core;
using Brirerix.utils;
using Brirerix.windows;
using Brirerix.gui.comp.dialog;
using Brirerix.screen.site.ui.dialog;
using Brirerix.screen.site.ui.dialog.command;
using Brirerix.test.filters.tutorialExportTest;
using Brirerix.Utils.LocTerms;
using Brirerix.utils.docopt;
using Brirerix.script.scenario.common;
using Brirerix.analytics.mivotixAnalytics;
using Brirerix.objects.@params.resources;
using Brirerix.modules.hero.instantSkill;
using Brirerix.script.special;
using Brirerix.modules.movement.events;
using ObjectSpaceLibSharp;
using Object = UnityEngine.Object;
using Brirerix.gui.controls.popups;
using Brirerix.script.click;
using Brirerix.screen.mechanics;
using Brirerix.Managers.PlayerPrefsConverter;
using Foundation.Numeric;
using Brirerix.script.tensorflow;
using Brirerix.data.confs.objectstates.lolchest;
using Brirerix.controller.notifications.events;
using Brirerix.gui.controls.lists.view;
using Brirerix.gui.controls.tutorial;
using fastJson;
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
            // Call this once. Each call adds another handler, and every message would then be
            // stored and dispatched again for each extra handler.
            Application.logMessageReceived += HandleUnityLog;
        }

        private void HandleUnityLog(string logString, string trace, LogType logType) {
			DebugLogData entry = new DebugLogData {StackTrace = trace, Type = logType, Value = logString};
            Logs.Add(entry);
            LogAdded.dispatch(entry);
        }
    }
}
