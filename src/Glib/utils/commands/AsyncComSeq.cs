/*
 * Executes commands in order, advancing index when an async command reports OnComplete or right
 * after a plain command's Execute, and calls complete after the last.
 */
using Glib.utils.commands;
namespace Brirerix.Glib.utils.commands {
	/// <summary>
	/// 按序执行AsyncCommand
	/// </summary>
	public class AsyncComSeq<T>:AsyncComList<T> where T:ICom	 {

		protected int index;

		public AsyncComSeq() : base() {
		}

		protected override void execute ()
		{
			index = 0;
			execute_next_command();
		}

		protected override void reset ()
		{
			index = 0;
			base.reset ();
		}

		private void onCommandComplete(IAsyncCom com) {
			onCommandComplete();
		}

		private void onCommandComplete() {
			// Ignores completions arriving after the sequence is no longer in process.
			if(!InProcess()) return;
			index++;
			execute_next_command();
		}

		private void execute_next_command() {
			if(Count>index) {
				_executeNext(this[index]);
			}else {
				complete();
			}
		}

		private void _executeNext(T c) {
			// The listener is added before Execute so an async command that finishes synchronously
			// still advances the sequence.
			if(c is IAsyncCom) {
				(c as IAsyncCom).OnComplete.addOnce(onCommandComplete);
			}
			c.Execute();
			if(!(c is IAsyncCom))
				onCommandComplete();
		}

		
	}
}
