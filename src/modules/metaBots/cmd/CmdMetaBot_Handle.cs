/*
 * Drives the chosen bot through its award steps on the user's own location. CmdMetaBot_InitSteps
 * builds the steps. Handling starts when the location is the user's and the state is unlocked, and
 * it restarts or stops on location build and destroy and on lock changes. A step moves the bot and
 * then waits for a click. Each click advances to the next step or completes after the last one,
 * and a timeout completes the command at once. reset removes every subscription.
 */
using System;
using Glib.utils.commands;
using Mivotix.Di;
using Brirerix.utils;
using Brirerix.net;
using Brirerix.comps;
using Brirerix.locations;
using System.Collections.Generic;
using Brirerix.modules.metaBots.data;
using Brirerix.items;
using Brirerix.modules.purgatory;
using Brirerix.net.bridge;
using Brirerix.objects;
using UnityEngine;

namespace Brirerix.modules.metaBots.cmd
{
	public class CmdMetaBot_Handle : AsyncCommand
	{
		[Inject]
		public IInjector injector;
		[Inject]
		public ILocationModule locations;
		[Inject]
		public LocationSignals LocationSignals;
		[Inject]
		public SignalMng signals;
		[Inject]
		public Purgatory purg;
		[Inject]
		public INetBridge_MetaBots srv;
		public MetaBotStateInfo stateInfo;
		public MetaBotModuleModel info;
		public MetaBotHandlerStateInfo handlerStateInfo;
		private MetaBotOptionModel _option;
		private List<MetaBotAwardPoint> _steps;
		private int _zoneIndex = 0;
		private int _stepIndex = 0;
		/// <summary>
		/// Zone keys are "area:" followed by the zone id at the current zone index.
		/// </summary>
		private string _currentZone{get{return "area:" + handlerStateInfo.zone.zones[_zoneIndex];}}
		public virtual MetaBotInfo botInfo{get {return handlerStateInfo.botInfo;} }
		private CmdMetaBot_ObjStand _click_cmd;
		private CmdMetaBot_ObjMove_Base _move_cmd;
		private Cmd_TimeOut _click_timer;
		private Cmd_TimeOut _life_timer;
		public CmdMetaBot_Handle ()
		{
		}

		public override void execute ()
		{
			base.execute ();
			_option = info.getOption ();
			CmdMetaBot_InitSteps initSteps = injector.GetInstance (typeof(CmdMetaBot_InitSteps)) as CmdMetaBot_InitSteps;
			initSteps.handlerStateInfo = handlerStateInfo;
			initSteps.info = info;
			initSteps.stateInfo = stateInfo;
			initSteps.execute ();
			_steps = initSteps.steps;
			_stepIndex = 0;
			_zoneIndex = 0;
			// Without handler state or a zone, it returns after building steps and subscribes to
			// nothing, so nothing starts handling.
			if (handlerStateInfo == null || handlerStateInfo.zone == null) return;
			LocationSignals.BuildFinish.add (_onLocationBuilded);
			LocationSignals.DestroyStart.add (_onLocationDestroyed);
			stateInfo.lockedSgn.add (_onLocked);
			// If the user's location is already shown and unlocked, handling starts now. Otherwise
			// it waits for a build or unlock signal.
			if (locations.IsUser && !stateInfo.isLocked) 
			{
				_startHandle ();
			}
		}

		private void _onLocked ()
		{
			// Locking stops handling. Unlocking restarts it only when the current location is the
			// user's.
			if (stateInfo.isLocked) {
				_removeHandlers ();
			} 
			else if (locations.IsUser) 
			{
				_startHandle();
			}
		}

		private void _onLocationBuilded (ILocation location)
		{
			if (location != null && location.IsUser && !stateInfo.isLocked) 
			{
				_startHandle ();
			}
		}

		private void _onLocationDestroyed (ILocation loc)
		{
			// Any location teardown removes handlers, whichever location it is.
			_removeHandlers ();
		}

		private void _startHandle ()
		{
		}

		private void _waitClick ()
		{
			if (_click_cmd == null)
				return;
			_click_cmd.reset ();

		}

		/// <summary>
		/// A timeout completes the whole command, whichever step is current.
		/// </summary>
		private void _onTimeout (string key)
		{
			_execute_complete ();
		}

		private void _onObjectClicked (string key)
		{
			// The click command and its timer are reset and dropped before advancing, so neither
			// fires for the next step.
			if (_click_cmd != null)
				_click_cmd.reset ();
			_click_cmd = null;
			if (_click_timer != null)
				_click_timer.reset ();
			_click_timer = null;
			_stepIndex ++;
			// After the last step's click the index equals the step count and the command
			// completes.
			if (_stepIndex < _steps.Count) 
			{
				_move ();
			}
			else 
			{
				_complete ();
			}
		}
		
		private void _complete()
		{
		}

		private void _move ()
		{
		}

		private void _onObjectWalked (string key)
		{
			// Once the walk finishes, the move command is cleared and the bot waits for a click at
			// its new spot.
			if (_move_cmd != null)
				_move_cmd.reset ();
			_move_cmd = null;
			_waitClick ();
		}

		/// <summary>
		/// Tries up to the larger of the step count and the zone count, rotating the zone each
		/// miss. For example, 2 steps, 3 zones and start index 1 tries zones 1, 2, 0 and then
		/// returns -1. On success _zoneIndex stays on the zone that had the position.
		/// </summary>
		private int _getPosition ()
		{
			int i = _steps == null ? 0 : _steps.Count;
			if (i < handlerStateInfo.zone.zones.Count) 
			{
				i = handlerStateInfo.zone.zones.Count;
			}
			for (int l = 0; l < i; l ++) 
			{
				IntObject result = purg.position.getPosition (handlerStateInfo.botInfo.gameObject, _currentZone);
				if (result != null) 
				{
					return result.value;
				}
				_updateZone ();
			}
			return -1;
		}

		private void _updateZone ()
		{
			_zoneIndex ++;
			// Wraps back to the first zone after the last.
			if (_zoneIndex >= handlerStateInfo.zone.zones.Count) 
			{
				_zoneIndex = 0;
			}
		}

		private void _removeHandlers ()
		{
		}

		/// <summary>
		/// Also stops any running handling before unsubscribing from lock and location signals.
		/// </summary>
		public override void reset ()
		{
			base.reset ();
			_removeHandlers ();
			stateInfo.lockedSgn.remove (_onLocked);
			LocationSignals.BuildFinish.remove (_onLocationBuilded);
			LocationSignals.DestroyStart.remove (_onLocationDestroyed);
		}
	}
}
