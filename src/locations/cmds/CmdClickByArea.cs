/*
 * For a map area with known region info, flies a conditions message to the screen position of the
 * area's centre. Areas without region info do nothing.
 */
using Brirerix.Glib.utils.commands;
using Brirerix.gui.core;
using Brirerix.model.provider;



namespace Brirerix.locations.cmds
{
	public class CmdClickByArea : ICom
	{
		[Mivotix.Di.Inject]
		public MapAreaProvider MapAreaProvider;
		[Mivotix.Di.Inject]
		public Brirerix.controller.FlyMessageCmds FlyMessageCmds;
		[Mivotix.Di.Inject]
		public UIUtils UIUtils;
		
		private MapArea _mapArea;

		public CmdClickByArea ()
		{

		}

		/// <summary>
		/// Call Init before Execute, because Execute reads the stored area.
		/// </summary>
		public ICom Init (MapArea mapArea)
		{
			this._mapArea = mapArea;
			return this;
		}

		public void Execute ()
		{
			var regionInfo = MapAreaProvider.GetRegionInfo(_mapArea);
			if (regionInfo == null) {
				return;
			}


			// Integer centre of the footprint: X 10 with SizeX 5 gives 10 + 2 = 12.
			int posX = _mapArea.IsoObject.X + _mapArea.IsoObject.SizeX / 2;
			int posY = _mapArea.IsoObject.Y + _mapArea.IsoObject.SizeY / 2;
		
			FlyMessageCmds.FlyConditions(
				null, 
				UIUtils.BrirerixObjectToWorldUI(posX, posY, (Brirerix.ov.info.IObjectViewInfo)null, (string)null));
	
		}

	}
}
