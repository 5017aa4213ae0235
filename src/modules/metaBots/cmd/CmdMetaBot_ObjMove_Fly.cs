/*
 * Flying variant of the move command: _findPath returns a new Path instead of null, _startHandle
 * does nothing, and _onTweenComplete finishes the command.
 */
using DG.Tweening;
using Glib.pathFinder;
using Brirerix.confs.utils;
using Mivotix.Di;

namespace Brirerix.modules.metaBots.cmd
{
	public class CmdMetaBot_ObjMove_Fly : CmdMetaBot_ObjMove_Base {

		private ZModel _zz;
		private float  _endZ;
		private IntPoint _p;

		public CmdMetaBot_ObjMove_Fly() {
			
		}

		protected override IPath _findPath() {
			return new Path();
		}

		protected override void _startHandle(IPath path) {

		}

		public override void reset() {
			base.reset();
		}

		private void _onTweenComplete() {
			_execute_complete();
		}
	}
}
