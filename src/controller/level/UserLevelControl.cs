/*
 * Connects the level-up flow to app, resource, game-mode and window events once INIT_APP_COMPLETE
 * fires. XP deltas run the XP check. The first resource receipt runs both checks and starts
 * watching view deltas. Mode changes, view deltas and closing a window tagged "window" re-run the
 * pending-level check only when no drop-plus is pending, the default mode is active and no window
 * is open. Closing the level-up window accepts its level.
 */
using System;
using Glib.utils.commands;
using Brirerix.app;
using Brirerix.comps;
using Brirerix.gameModes;
using Brirerix.gui;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.modules.resource;
using Brirerix.modules.storage.model;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using Brirerix.utils;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.level {
	public class UserLevelControl {
		[Inject]
		public LevelsCommands levelsCommands;

		[Inject]
		public ResourceSignals resourceSignals;

		[Inject]
		public drop.DropProxy dropProxy;
		
		[Inject]
		public AppSignals appSignals;
		
		[Inject]
		public gameModes.IGameModeManager GameModeManager;

		[Inject]
		public GameModeSignals GameModeSignals;

		/// <summary>
		/// Holds the same LevelsCommands type as levelsCommands; the class uses both fields.
		/// </summary>
		[Inject]
		public LevelsCommands LevelsCommands;

		[Inject]
		public GuiSignals GuiSignals;

		[Inject]
		public UIRootMngProxy UIRootMngProxy;

		[Inject]
		public IGlobalTimer GlobalTimer;

		public UserLevelControl() {
		}

		public void Init() {
			appSignals.INIT_APP_COMPLETE.addOnce(onAppInit);
		}

		void onAppInit() {
			resourceSignals.RESOURCE_RECEIVED.addOnce( onResourceReceived );
			GameModeSignals.GameModeChange.add(onGameModeChanged);
			resourceSignals.PROCESS_ITEM_DELTA.add(onProcessItem);
			GuiSignals.UIRootRealClose.add( onWindowClose );
		}

		void onWindowClose( UIRootData obj ) {
			if ( obj.AssetLinkKey == AssetLinkKeys.WindowLevelUp ) {
				// Data must hold a boxed Int32; CmdCheckLevelUp stores the waiting level there.
				this.LevelsCommands.AcceptLevel((Int32)obj.Data);
			} else if ( obj.HasTag( "window" ) ) {
				// Runs on the next frame through the global timer rather than inside this close
				// handler.
				GlobalTimer.onFrame.addOnce( checkWaitingLevel );
			}
		}

		void onProcessItem(ItemPoint item) {
			if ( ResID.isXP( item ) ) {
				levelsCommands.CheckXp();
			}
		}
		
		void onGameModeChanged(GameModeId mode) {
			checkWaitingLevel();
		}

		void checkWaitingLevel() {
			if ( IsValid() ) {
				levelsCommands.CheckWaitingLevel();
			}
		}

		void onResourceReceived() {
			levelsCommands.CheckXp();
			levelsCommands.CheckWaitingLevel();
			resourceSignals.PROCESS_ITEM_VIEW_DELTA.add(proccessItemDelta);
		}

		void proccessItemDelta(int type, int id, int count) {
			checkWaitingLevel();
		}
		
		bool IsValid() {
			return !dropProxy.HasDropPlus() && GameModeManager.IsDefault && !UIRootMngProxy.HasOpenedWindow;
		}
	}
}
