/*
 * Switches the current location to a given player and location type, defaulting to "USER", and
 * skips the switch if the current one already matches.
 */
using Glib.utils.commands;
using Mivotix.Di;
using System;

namespace Brirerix.locations.cmds
{
	public class CmdLocationSet : ICommand
	{
		[Inject] public IInjector Injector;
		[Inject] public ILocationModule LocationModule;
		[Inject] public LocationSignals LocationSignals;
		[Inject] public ILocationCmds LocationCmds;

		private int _playerGid;
		private MapData _mapData;
		private string _locationType;

		public CmdLocationSet()
		{
		}

		public ICommand Init(int playerGid, MapData mapData, string locationType = null)
		{
			_playerGid = playerGid;
			_mapData = mapData;
			_locationType = locationType ?? "USER";

			return this;
		}

		public void execute()
		{
			if (_mapData == null)
				throw new ArgumentException("mapData==null! player.gid=" + _playerGid + " locationType="+_locationType);
			
			ILocation curLoc = LocationModule.Current;
			if (curLoc != null && curLoc.IsActual(_playerGid, _locationType))
				return;

			ILocation newLoc = Injector.GetInstance<ILocation>();
			newLoc.LocationType = _locationType;
			// The old location is destroyed before Current is reassigned, and Current points to
			// the new one before Build, so code reading it during the build sees the new location.
			if (curLoc != null)
				LocationCmds.Destroy(curLoc);
			newLoc.PlayerGid = _playerGid;
			LocationModule.Current = newLoc;
			LocationCmds.Build(newLoc, _mapData);
		}
	}
}
