/*
 * Singleton command that opens the level-up window once for each pending level. When the waiting
 * level is above the current level and has no InitiatedLevel mark, it marks it, dispatches
 * LEVEL_UP_INITIATED and opens the window keyed by asset key plus level. For the last level it
 * also shows the max-level window. It subscribes to LEVEL_UP on its first execute, and each
 * level-up clears that level's mark.
 */
using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.comps;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.locations;
using Brirerix.net.bridge;
using Brirerix.model.proxy;
using Brirerix.utils;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.level {
	[Singleton]
	public class CmdCheckLevelUp : ICommand {

		[Inject]
		public LevelsProxy levelsProxy;
		
		[Inject]
		public IUIRootManager ui;

		[Inject]
		public UIDataUtils UIDataUtils;

		[Inject]
		public SignalMng SignalMng;

		[Inject]
		public LevelsCommands LevelsCommands;

		private bool _isListen;

		public CmdCheckLevelUp() {

		}

		public void execute() {
			// loading level up window if info isn't found
			if (levelsProxy.WaitingLevel > levelsProxy.Level && !levelsProxy.InitiatedLevel.ContainsKey(levelsProxy.WaitingLevel) ) {
				levelsProxy.InitiatedLevel[levelsProxy.WaitingLevel] = true;
				SignalMng.LEVEL_UP_INITIATED.dispatch(levelsProxy.WaitingLevel);
				UIRootData data = UIDataUtils.LevelWindowData();
				data.Data = levelsProxy.WaitingLevel;
				data.UniKey = data.AssetLinkKey + levelsProxy.WaitingLevel;
				ui.Open(data);
				
				if (levelsProxy.IsLast(levelsProxy.WaitingLevel)) {
					this.LevelsCommands.ShowMaxLevelWindow();
				}
			}

			if (!_isListen) {
				SignalMng.LEVEL_UP.add(onLevelUp);
				_isListen = true;
			}
		}

		void onLevelUp(int level) {
			levelsProxy.InitiatedLevel.Remove(level);
		}
	}
}
