/*
 * Module that owns the friends and help user lists. After srv.Init returns the state, it creates
 * both controllers through the factory. Activate tags the player's own gid as CLIENT and PLAYERS.
 * Once the access trigger completes and srv.Activate succeeds, _ready activates every controller.
 * getControl hands out a controller by list key.
 */
using System;
using System.Collections.Generic;

using Mivotix.Di;

using Brirerix.net.bridge;
using Brirerix.confs;
using Brirerix.modules.userMessages;
using Brirerix.modules.users_area.data;
using Brirerix.modules.users_area.control;

using Glib.utils;

using Brirerix.model.account;

using Brirerix.modules.playerInfo;

namespace Brirerix.modules.users_area
{
	public class UsersAreaMng : GameAccessableModule
	{
		[Inject] public IInjector injector;
		[Inject] public PlayerInfoMng playerInfoMng;
		
		[Inject] public INetBridge_UsersArea srv;
		[Inject] public UserMap map;
		[Inject] public UsersAreaInfo usersAreaInfo;


		private Dictionary<string, UserListControl_Base> _controllers = new Dictionary<string, UserListControl_Base> ();
		private UserListControl_Fct _fct = new UserListControl_Fct ();


		public UsersAreaMng ()
		{
		}


		public virtual UsersArea_StateInfo stateInfo
		{
			// Null when Info holds another type.
			get { return Info as UsersArea_StateInfo; }
		}

		public virtual UsersAreaInfo info
		{
			get { return usersAreaInfo; }
		}


		public override void Init ()
		{
			base.Init ();

			srv.Init ().addOnce (_initComplete);
		}

		private void _initComplete (UsersArea_StateInfo stateInfo)
		{
			Info = stateInfo;
			Trigger = info.triggerInfo;

			// The factory must be injected before use, as it injects each control it builds.
			injector.InjectInto(_fct);

			_addController(UserListTypes.HELP);
			_addController(UserListTypes.FRIENDS);

			InitComplete ();
		}

		private void _addController(string key)
		{
			UserListControl_Base control = _fct.getControl(key);
			_controllers[control.key] = control;
		}

		public override void Activate ()
		{
			// Tagging the player as CLIENT lets the list controls exclude the player's own entry
			// through their decline tags.
			map.addTags_byGid (playerInfoMng.client_gid, new string[]{ UserTags.CLIENT, UserTags.PLAYERS });

			base.Activate ();
		}

		protected override void triggerComplete ()
		{
			srv.Activate ().addOnce (accessComplete);
		}

		protected override void accessComplete (bool success)
		{
			base.accessComplete (success);

			// On failure ready is not called here, so the controllers stay inactive.
			if (success) {
				ready ();
			}
		}

		protected override void _ready ()
		{
			base._ready ();

			foreach (UserListControl_Base control in _controllers.Values) {
				control.activate();
			}
		}

		public virtual UserListControl_Base getControl (string key)
		{
			if (!_controllers.ContainsKey(key)) {
				throw new ArgumentException ("Unknown key! key=" + key);
			}

			return _controllers[key];
		}
	}
}
