/*
 * One registered console command: the name as typed, a description, and the handler.
 * ConsoleCommands.FireCommand calls the handler with everything after the first word as one string
 * and logs any non-null result.
 */
using System;
using Brirerix.controller.movement;
using Brirerix.controller.quests;
using Brirerix.model.proxy;
using Brirerix.objects.brirerixObject.view;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Brirerix.utils;
using Brirerix.model;
using Brirerix.script;
using Brirerix.gui.controls.debug;
using Brirerix.gui.controls.hints;
using Brirerix.gui.utils;
using Brirerix.locations;
using Brirerix.model.proxy.localizeText;
using Brirerix.net.bridge;
using Brirerix.objects;
using Brirerix.gameObjs;
using Brirerix.items;
using Brirerix.modules.resource;
using Brirerix.modules.resource.cmds;
using Brirerix.script.scenario;
using Brirerix.net;
using Brirerix.script.scenario.common;
using Mivotix.Di;
using Brirerix.net.http;
using Brirerix.model.proxy.craft;
using Brirerix.controller.serialCrafting;

namespace Brirerix.utils {
    public class ConsoleCommand {
        public String Cmd;
        public String Description;
        /// <summary>
        /// Receives String.Empty when nothing follows the command word. Returns text to log, or
        /// null to log nothing.
        /// </summary>
        public Func<String, String> Action;
    }
}
