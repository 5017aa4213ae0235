/*
 * Runs its listed commands one after another: async children signal finish to advance the index,
 * while plain commands advance right after execute, and the list ends with _execute_complete.
 */
using Glib.utils.commands;
using Brirerix.Glib.utils;

namespace Glib.commands
{
	/// <summary>
	/// 按序执行Command, 一个command完成之后才会执行下一个。
	/// </summary>
	public class ComSeq<T> : ComList<T> where T:ICommand
	{
		protected  int index;

		public ComSeq():base()
		{
		}

		public override void execute()
		{
			base.execute();
			
			index = 0;
			execute_next_command();
		}
		
		private void onCommandComplete() {
			// Ignores finish signals that arrive after this sequence has stopped or been reset.
			if (!in_proccess) return;
			afterCommandComplete();
			index++;
			execute_next_command();
		}

		protected virtual void afterCommandComplete ()
		{

		}
		
		private void execute_next_command(){
			if(Count>index){
				_executeNext(this[index]);
			}else {
				_execute_complete ();
			}
		}

		protected virtual void _executeNext(T c)
		{
			if(c is AsyncCommand)
            {
				(c as AsyncCommand).finish.add(onCommandComplete);
            }

			c.execute();

            if (!(c is AsyncCommand)) onCommandComplete();
		}
		
	}
}
