/*
 * Runs UI animation commands, one per task Uid, taking CmdPlayUIAnim instances from a pool whose
 * factory asks the injector. Init must be called before Play so the pool has its factory. Playing
 * a Uid that is already running first resets the old command and returns it to the pool.
 * Completion also returns the command to the pool and drops its Uid entry.
 */
using System;
using System.Collections.Generic;
using Brirerix.gui.controls;
using Brirerix.gui.core.animations;
using Brirerix.utils.commands;
using Mivotix.Di;

namespace Brirerix.gui.core.cmds
{
	public class ServicePlayUIAnim
	{
		#region fields

		private IInjector _injector;
		private readonly Dictionary<string, CmdPlayUIAnim> _currentRootUIAnimations = new Dictionary<string, CmdPlayUIAnim>();
		private readonly Pull<CmdPlayUIAnim> _pullRootUIAnimations = new Pull<CmdPlayUIAnim>();

		#endregion

		#region ctors

		public void Init(IInjector injector)
		{
			_injector = injector;
			_pullRootUIAnimations.FactoryMethod = PlayAnimFactoryMethod;
		}

		#endregion

		#region public

		public void Play(UIAnimTask task)
		{
			if (task == null)
			{
				throw new ArgumentNullException("task==null");
			}

			// Keeps at most one running command per Uid; a second Play for the same Uid cancels
			// the first.
			ResetAnim(task.Uid);
			var command = _pullRootUIAnimations.GetOrCreate();
			_currentRootUIAnimations[task.Uid] = command;
			// The map entry is set before execute, so the completion handler, which looks the
			// command up by Uid, can find it.
			command.OnCompleted.addOnce(playAnimComplete);
			command.Init(task).execute();
		}

		public void ResetAnim(string taskUid)
		{
			if (string.IsNullOrEmpty(taskUid))
			{
				return;
			}

			if (!_currentRootUIAnimations.ContainsKey(taskUid))
			{
				return;
			}

			// The entry is removed and the command returned to the pool before Reset is called on
			// it.
			var cmd = _currentRootUIAnimations[taskUid];
			_currentRootUIAnimations.Remove(taskUid);
			_pullRootUIAnimations.Put(cmd);
			cmd.Reset();
		}
		#endregion

		#region private

		private CmdPlayUIAnim PlayAnimFactoryMethod()
		{
			return _injector.GetInstance<CmdPlayUIAnim>();
		}

		private void playAnimComplete(string taskUid)
		{
			var command = _currentRootUIAnimations[taskUid];
			_pullRootUIAnimations.Put(command);
			_currentRootUIAnimations.Remove(taskUid);
		}

		#endregion
	}
}
