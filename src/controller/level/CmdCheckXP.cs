/*
 * Singleton command that raises the waiting level by at most one per call. It does so when stored
 * XP reaches the amount DeltaXp computes from the current level to the waiting level's need_xp,
 * unless the waiting level is the last. It then dispatches WAITING_LEVEL_UP with the new value.
 */
using Glib.utils.commands;
using Brirerix.comps;
using Brirerix.items;
using Brirerix.locations;
using Brirerix.net.bridge;
using Brirerix.model.proxy;
using Brirerix.modules.storage;
using Brirerix.utils;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.level {
	[Singleton]
	public class CmdCheckXP : ICommand {
		[Inject]
		public LevelsProxy levelsProxy;

		[Inject]
		public ResourceProxy resource;

		[Inject]
		public SignalMng SignalMng;

		public CmdCheckXP() {

		}

		public void execute() {
			var info = levelsProxy.GetLevelInfo( levelsProxy.WaitingLevel );
			if ( info != null ) {
				int deltaLevelUp = levelsProxy.DeltaXp( levelsProxy.Level, 0, levelsProxy.WaitingLevel, info.need_xp );
				int xp           = resource.RealStore.Xp;
				if ( xp >= deltaLevelUp && !levelsProxy.IsLast(levelsProxy.WaitingLevel)) {
					levelsProxy.WaitingLevel++;
					SignalMng.WAITING_LEVEL_UP.dispatch(levelsProxy.WaitingLevel);
				}
			}
		}
	}
}
