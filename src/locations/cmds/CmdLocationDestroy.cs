/*
 * Tears a location down: for the user's own location it first records which map areas are open
 * into the module's cached data, then removes all objects, disposes the area list, clears the grid
 * and returns it to GameGrid's pool, all between DestroyStart and DestroyFinish.
 */
using Glib.utils.commands;
using Mivotix.Di;
using Brirerix.objects.brirerixObject.view;
using Brirerix.objects;
using Brirerix.model.proxy;

namespace Brirerix.locations.cmds
{
	public class CmdLocationDestroy : ICommand
	{
		[Inject] public LocationSignals LocationSignals;
		[Inject] public ILocationModule LocationModule;
		[Inject] public MapAreasProxy MapAreasProxy;

		private ILocation _location;

		public CmdLocationDestroy()
		{
		}

		public ICommand Init(ILocation location)
		{
			_location = location;
			return this;
		}

		public void execute()
		{
			LocationSignals.DestroyStart.dispatch(_location);
			var isUser = _location.IsUser;
			MapAreaList mapAreaList = MapAreasProxy.GetMapAreaList(_location.PlayerGid);
			if (isUser)
			{
				LocationModule.UserCachedData.Reset();
				// Open area ids must be read before mapAreaList is disposed below.
				if (mapAreaList != null)
				foreach (MapArea area in mapAreaList.Areas.Values)
				{
					if (area.IsOpened)
						LocationModule.UserCachedData.AddOpenedArea(area.Id);
				}
			}
			_location.RemoveAllObjects();
			mapAreaList?.Dispose();
			_location.Grid.Clear();
			GameGrid.ReleaseInstance(_location.Grid);
			_location.Grid = null;
			LocationSignals.DestroyFinish.dispatch(_location);
		}
	}
}
