/*
 * Base for commands that move a bot object. execute asks the overridable _findPath for a route and
 * hands it to _startHandle, and subclasses supply both. Here _findPath returns null, so the base
 * command completes immediately.
 */
using Glib.pathFinder;
using Glib.utils.commands;
using Brirerix.confs.map;
using Brirerix.confs.utils;
using Brirerix.locations;
using Brirerix.modules.metaBots.data;
using Brirerix.objects;
using Mivotix.Di;
using Brirerix.net;

namespace Brirerix.modules.metaBots.cmd
{
	public class CmdMetaBot_ObjMove_Base : AsyncCommand {

		[Inject]
		public MapAreaInfoManager areaInfoManager;

		public int speed = 200;

		public int    position;
		public string animationId;

		public CmdMetaBot_ObjMove_Base() {}

		protected float _speed;
		protected int    _targetX;
		protected int    _targetY;

		public override void execute () {
			base.execute();

			_registerInTargetPoint();

			var path = _findPath();
			// A route of zero or one point needs no movement, so the command finishes at once
			// without calling _startHandle.
			if(path == null || path.Length <= 1) {
				_execute_complete();
				return;
			}

			if(!string.IsNullOrEmpty(animationId)) {
			}
			_startHandle(path);
		}

		protected virtual IPath _findPath() {
			return null;
		}

		protected virtual void _startHandle(IPath path) {

		}

		private void _onMoveComplete() {
			_execute_complete(OUT_COMPLETE);
		}

		public override void reset() {
			base.reset();
		}

		private void _registerInTargetPoint() {
			
		}
	}
}
