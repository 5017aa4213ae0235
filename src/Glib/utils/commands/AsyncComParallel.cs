/*
 * Executes all commands together and calls complete once every one has finished, counting the
 * async commands still in process.
 */
using Glib.utils.commands;
namespace Brirerix.Glib.utils.commands {

	/// <summary>
	/// 并发执行AsyncCommand
	/// </summary>
	public class AsyncComParallel<T> : AsyncComList<T> where T:ICom {

		private int _count;

		public AsyncComParallel ():base() {
		}

		protected override void execute ()
		{
			_addCommands();

			_count = Count;
			if(Count > 0) {
				foreach(var cmd in _commands) {
					cmd.Execute();
					// The listener is attached only after Execute, for commands still in process;
					// e.g. three commands with one already done leave _count at 2.
					if(cmd is IAsyncCom && (cmd as IAsyncCom).InProcess())
					{
						(cmd as IAsyncCom).OnComplete.addOnce(OnComplete);
					}
					else{
						_count--;
					}
				}
			}

			if(_count == 0) {
				complete();
			}
		}

		void OnComplete (IAsyncCom com)
		{
			_count--;
			if(_count == 0) {
				complete();
			}
		}
		
		/**
		 * 子类可以复写此方法实现根据不同情况，添加不通的commands
		 */
		protected virtual void _addCommands() {
		}

		protected override void reset ()
		{
			_count = 0;
			base.reset ();
		}
	}
}
