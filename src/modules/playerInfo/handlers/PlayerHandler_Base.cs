/*
 * Runs a visit to one player's location as a sequence of commands. visit leaves the current
 * location's handler, announces the start, builds a fresh ComSeq filled by _initTask, shows a
 * loading screen and executes the sequence. When the sequence finishes, _endVisit restores the
 * default game mode, hides the loading screen and announces the end. Subclasses add commands by
 * overriding _initTask.
 */
using Brirerix.comps;
using Brirerix.gameModes;
using Brirerix.locations;
using Brirerix.modules.modificator.mainMod;
using Brirerix.modules.playerInfo.com;
using Glib.commands;
using Glib.utils.commands;
using System;
using Mivotix.Di;

namespace Brirerix.modules.playerInfo.handlers
{
	public class PlayerHandler_Base
	{
		[Inject]
		public ILocationModule locations;
		[Inject]
		public IMainModMng mainMod;
		[Inject]
		public IGameModeManager gameMode;
		[Inject]
		public SignalMng signals;
		[Inject]
		public IInjector injector;

		protected PlayerInfoMng _infoMng;
		protected ComSeq<Command> _comm;
		protected int _gid = -1;

		public PlayerHandler_Base()
		{
		}

		/// <summary>
		/// Shared key for showLoading and hideLoading, so both calls match; gid 7 gives "player.7".
		/// </summary>
		protected virtual string _key
		{
			get
			{
				return "player." + _gid;
			}
		}

		public virtual int gid
		{
			get
			{
				return _gid;
			}
		}

		public virtual PlayerInfoMng infoMng
		{
			get
			{
				return _infoMng;
			}
		}

		public virtual void init(int gid, PlayerInfoMng infoMng)
		{
			_gid = gid;
			_infoMng = infoMng;
		}

		public virtual void visit()
		{
			// Visiting the location already shown does nothing.
			if (locations.LocationGid == _gid)
			{
				return;
			}
			PlayerHandler_Base handler = _infoMng.getHandler(locations.LocationGid, false);
			if (handler != null)
			{
				handler.leave();
			}
			signals.PLAYER_VISIT_START.dispatch(_gid);
			if (_comm != null)
			{
				// A previous, unfinished sequence is reset before it is replaced.
				_comm.reset();
			}
			_comm = new ComSeq<Command>();
			_comm.finish.add(new Action(this._endVisit));
			_initTask();
			mainMod.showLoading(_key);
			_comm.execute();
		}

		protected virtual void _initTask()
		{
			Command command = injector.GetInstance(typeof(Com_OpenVisitScreen)) as Com_OpenVisitScreen;
			((command as Com_OpenVisitScreen)).gid = _gid;
			_comm.Add(command);
			// The location type is "USER" when the gid equals _infoMng.client_gid, otherwise
			// "FRIEND".
			command = injector.GetInstance(typeof(Com_InitLocation)) as Com_InitLocation;
			((command as Com_InitLocation)).gid = _gid;
			((command as Com_InitLocation)).locationType = ((_gid == _infoMng.client_gid) ? "USER" : "FRIEND");
			_comm.Add(command);
		}

		private void _endVisit()
		{
			gameMode.ToDefault();
			if (_comm != null)
			{
				_comm.reset();
			}
			_comm = null;
			mainMod.hideLoading(_key);
			signals.PLAYER_VISIT_END.dispatch(_gid);
		}

		public virtual void leave()
		{
			signals.PLAYER_LEAVE.dispatch(_gid);
		}
	}
}
