/*
 * Static-state view of a box slot that plays the "Open" animation once when its slot index matches
 * BoxProxy.GettedSlot. It clears that marker to -1 so later data changes do not replay the
 * animation. Any previous animation task is reset on each data change and on disable.
 */
using System;
using Mivotix.Di;
using Brirerix.model.proxy;
using Brirerix.gui.core.animations;
using Brirerix.gui.controls.cmds;
namespace Brirerix.gui.controls.box.boxes
{
	public class UIBoxStateStatic:UiBoxStateBase
	{
		[Inject]
		public BoxProxy BoxProxy;
		[Inject]
		public UICmds UICmds;
		public UIBoxStateStatic ()
		{
		}

		private UIAnimTask _task;
		public override void dataChanged ()
		{
			base.dataChanged ();
			_resetAnim ();
			if(Data!=null && Data.Index==BoxProxy.GettedSlot)
			{
				BoxProxy.GettedSlot = -1;
				_task = new UIAnimTask();
				_task.AnimName = "Open";
				_task.TriggerName="Open";
				_task.Target = this;
				UICmds.PlayAnim(_task);
			}
		}

		protected override void disable ()
		{
			_resetAnim();
			base.disable ();
		}

		private void _resetAnim ()
		{
			if(_task!=null)
			{
				// The uid is kept before the field is cleared because ResetAnim takes the uid, not
				// the task.
				var uid = _task.Uid;
				_task = null;
				UICmds.ResetAnim(uid);
			}
		}
	}
}
