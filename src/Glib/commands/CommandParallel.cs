/*
 * Starts every listed command at once and completes when the pending list _left empties; any child
 * ending with a key other than OUT_COMPLETE ends the whole group with OUT_ERROR. Subclasses can
 * add commands in _addCommands and observe each finish in _cmdComplete.
 */
using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.Glib.utils;

namespace Glib.commands {
	/// <summary>
	/// 同时执行一组Command, 全部结束后，此command才完成
	/// </summary>
	public class CommandParallel<T>:ComList<T> where T:ICommand {

		/// <summary>
		/// Commands still running; a child is removed when it reports OUT_COMPLETE.
		/// </summary>
		private readonly List<T> _left = new List<T>();

		/// <summary>
		/// Executes the command.
		/// </summary>
		public override void execute () {
			base.execute ();

			_addCommands();

			// With no commands the group completes at once with OUT_COMPLETE.
			if(Count>0){
				for(var i=0;i<Count;i++){
					var cmd = this[i];
					_left.Add(cmd);
				}

				
				//必须逆序 执行

				for(var i = _left.Count-1;i>=0;i--){
					// Synchronous children remove themselves from _left inside this loop, so
					// walking from the end keeps the unvisited lower indices valid.
					var cmd = _left[i];
					if(cmd is AsyncCommand){
						(cmd as AsyncCommand).OutCommand.addOnce(onAsyncCmdComplete);
						cmd.execute();
					}else{
						cmd.execute();
						onCmdComplete(OUT_COMPLETE,cmd);
					}
				}
			}else {
				_execute_complete(OUT_COMPLETE);
			}
		}

		protected virtual void _executeCommand(T command)
		{
            if (command is AsyncCommand)
            {
				(command as AsyncCommand).OutCommand.addOnce(onAsyncCmdComplete);
                command.execute();
            }
            else
            {
                command.execute();
                onCmdComplete(OUT_COMPLETE, command);
            }
        }




		private void onAsyncCmdComplete(string key, AsyncCommand command){
			var c = command as ICommand;
			if(c != null) onCmdComplete(key,(T)c);
		}

		/**
		 * 子类可以复写此方法实现根据不同情况，添加不通的commands
		 */
		protected virtual void _addCommands() {
		}

		private void onCmdComplete (string key, T command)
		{
			// _cmdComplete receives the child's position in _left before it is removed.
			var index = _left.IndexOf(command);
			_cmdComplete(command, index);

			if(key == OUT_COMPLETE) {
				_left.RemoveAt(index);
				//全部执行完
				if(_left.Count == 0)
					_execute_complete (OUT_COMPLETE);
			}else {
				_execute_complete (OUT_ERROR);
			}
		}

		protected virtual void _cmdComplete(T command, int index) {
		}
		
		public override void reset () {
			foreach(var o in _left){
				var ac = o as AsyncCommand;
				if(ac == null) continue;
				ac.reset();
			}
			_left.Clear();
			base.reset ();
		}


	}
}
