/*
 * Walking variant of the move command. _findPath points the static cell checker, which all
 * instances share, at the current location grid and the no_walk map zone, then returns null, so
 * the base command completes.
 */
using Glib.pathFinder;
using Brirerix.locations;
using Mivotix.Di;
using Brirerix.locations.cellCheckers;

namespace Brirerix.modules.metaBots.cmd
{
	public class CmdMetaBot_ObjMove_Walk : CmdMetaBot_ObjMove_Base {
		
		[Inject] public ILocationModule          locations;

		[Inject]
		public AStarPathFinder pathFinder;

		public CmdMetaBot_ObjMove_Walk() {
			
		}

		private static CellChecker_Walk _cellChecker = new CellChecker_Walk();
		protected override IPath _findPath() {

			_cellChecker.noWalkZone = areaInfoManager.GetMapZone("no_walk");
			_cellChecker.grid       = locations.Current.Grid;

			return null;
		}
	}
}
