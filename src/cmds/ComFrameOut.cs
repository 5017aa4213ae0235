/*
 * An async command that completes once the global timer has raised its frame event `frame` times.
 * The count restarts from zero on every reset.
 */
using Mivotix.Di;
using Brirerix.utils;
using Glib.utils.commands;

namespace Brirerix.cmds {
	public class ComFrameOut : AsyncCommand {
		[Inject]
		public IGlobalTimer timer;

		private int _currentFrame;
		
		public int frame = 1;
		
		public ComFrameOut() {}

		public override void reset() {
			timer.onFrame.remove(_onFramed);
			_currentFrame = 0;
			base.reset();
		}

		public override void execute() {
			base.execute();

			// When `frame` is zero or negative, the command completes with `OUT_ERROR`.
			if(frame <= 0) {
				_execute_complete(OUT_ERROR);
			}
			
			timer.onFrame.add(_onFramed);
		}

		private void _onFramed() {
			_currentFrame++;
			if (_currentFrame >= frame) {
				_execute_complete();
			}
		}
	}
}
