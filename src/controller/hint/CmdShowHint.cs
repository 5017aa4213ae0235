/*
 * Declares a hint-showing command class that has only a parameterless constructor and holds no
 * state or behaviour.
 */
using Glib.utils.commands;
using Brirerix.comps;
using Brirerix.gui.core;
using Brirerix.gui.debug;
using Brirerix.gui.utils;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using Brirerix.model.provider;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.hint {
	public class CmdShowHint {
		public CmdShowHint() {
		}
	}
}
