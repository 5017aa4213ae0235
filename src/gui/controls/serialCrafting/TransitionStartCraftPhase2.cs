/*
 * Shifts the waiting queue after its first slot has been taken. start plays "CellAwaitMove" on
 * each Normal waiting slot from index 1 up to the first non-Normal one. When every animation has
 * reported back, it hides the slot and completes; with nothing to move it does this at once. reset
 * cancels each queued animation by uid and zeroes the counter.
 */
namespace Brirerix.gui.controls.serialCrafting
{
	using System;

	using System.Collections.Generic;

	using cmds = Brirerix.gui.controls.cmds;
	using UIAnimTask = Brirerix.gui.core.animations.UIAnimTask;

	internal class TransitionStartCraftPhase2 : TaskTransitionSerialCraft
	{
		private const string SlotsAnim = "CellAwaitMove";
		private const string SlotsTrigger = "CellAwaitMove";

		public cmds.UICmds UICmds;

		private int _count = 0;

		private List<UIAnimTask> _tasks = new List<UIAnimTask> ();

		public TransitionStartCraftPhase2 () 
		{
			_findingGroups = new int[]{0,5};
			_settingGroups = new int[]{0,4};
		}

		protected override void start()
		{
			for(int i = 1; i < _window.Wait.Data.Count; i++)
			{
                UISerialCraftWaitData data = _window.Wait.GetData(i);
				if(data.State == UISerialCraftWaitData.States.Normal)
				{
					var renderer = _window.Wait.GetMediator(i) as UISerialCraftWaitRenderer;
					var task = new UIAnimTask ()
						{
							AnimName = SlotsAnim,
							TriggerName = SlotsTrigger,
							Target = renderer.NormalState,
							CompleteClb = OnAnimComplete
						};
					_tasks.Add (task);
				}
				else
				{
					break;
				}
			}
			if (_tasks.Count == 0)
			{
				TransitionComplete ();
			}
			else
			{
				// Loops over a copy, so a completion callback that clears _tasks during PlayAnim
				// cannot break the enumeration.
				foreach (var task in _tasks.ToArray())
				{
					UICmds.PlayAnim (task);
				}
			}
		}

		private void TransitionComplete()
		{
			_window.HideSlot();
			Complete();
		}

		private void OnAnimComplete ()
		{
			_count++;
			// Example: with three tasks, the third callback brings the count to 3, and only then
			// are the tasks cleared and the transition finished.
			if (_count == _tasks.Count)
			{
				_tasks.Clear ();
				TransitionComplete();
			}
		}

		protected override void reset()
		{
			 _count = 0;

            if(_tasks.Count > 0){
                foreach (var task in _tasks)
                {
                    string uid = task.Uid;
                    UICmds.ResetAnim (uid);
                }
                _tasks.Clear ();
            }
		}
	}

}
