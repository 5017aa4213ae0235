/*
 * Confirms a level-up with the server and applies its effects. execute sends the request only when
 * Init has set a non-negative level and the waiting level differs from the current level. The
 * server's answer trims the XP counted toward the level, raises the level by one, grants the
 * level's awards and dispatches LEVEL_UP.
 */
using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.comps;
using Brirerix.controller.drop;
using Brirerix.items;
using Brirerix.modules.storage.model;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using Brirerix.model.proxy;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.level {
	public class CmdAcceptLevelUp : ICommand {

		[Inject]
		public INetBridge_Utils net;

		[Inject]
		public LevelsProxy levelsProxy;
		
		[Inject]
		public ResourceProxy resource;
		
		[Inject]
		public IResourceCmds ResourceCmds;
		
		[Inject]
		public IDropCmds DropCmds;

		[Inject]
		public SignalMng signals;

		[Inject]
		public DropCallDataFactory DropCallDataFactory;
		
		/// <summary>
		/// -1 marks a command that Init has not set, and execute ignores it.
		/// </summary>
		private int _level = -1;

		public CmdAcceptLevelUp() {

		}

		public ICommand Init( int level ) {
			_level = level;

			return this;
		}

		public void execute() {
			if ( _level >= 0 ) {
				if ( levelsProxy.WaitingLevel != levelsProxy.Level ) {
					
					net.LevelUp( _level )
					   .addOnce( _levelUpAnswer);
				}
			}
		}


		private void _levelUpAnswer( int level ) {
			// Example: with gap 100, border 50 and Xp 200, 200 − 100 = 100 > 50, so the amount
			// becomes 200 − 50 = 150.
			int belowGap = levelsProxy.GetLevelUpXP(_level - 1);
			int borderXp = levelsProxy.GetBorderXP(_level);
			if (resource.RealStore.Xp - belowGap > borderXp) { // compensate overflow
				belowGap = resource.RealStore.Xp - borderXp;
			}
			if (belowGap != 0) {
				var xpItem = new ItemPoint(ItemType.RESOURCE, ResID.XP, belowGap);
				ResourceCmds.Process(xpItem, true, true);
				DropCmds.Fake(xpItem, false); // drop exp counter removal
			}
			// increase user level
			levelsProxy.Level++;

			// award user
			List<ItemPoint> awards = ItemUtils.formatItems( levelsProxy.GetLevelInfo( level ).awards );
			if ( awards != null && awards.Count > 0 ) {
				ResourceCmds.Process(awards, false, true);
				DropCmds.Plus(DropCallDataFactory.Plus(DropPlusCallTypes.MoneyAward, awards));
			}
			
			// send levelup event
			signals.LEVEL_UP.dispatch( levelsProxy.Level );
		}
	}
}
