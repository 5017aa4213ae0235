/*
 * Plays one named animation on an inited UI mediator through UICmds and completes when the
 * animation callback fires. Init stores the mediator, trigger and state names; execute fails on a
 * null or uninited mediator, and completes at once when there is nothing to play. reset cancels an
 * unfinished animation by its task uid.
 */
using Brirerix.gui.controls;
using Brirerix.gui.controls.cmds;
using Brirerix.gui.core.animations;
using Mivotix.Di;
using Brirerix.Glib.utils.commands;

namespace Brirerix.controller.utils
{
    class CmdUIPlayAnim : AsyncCom
    {
        [Inject]
        public UICmds UICmds;

        private IUIMediator _ui;

        private string _triggerName;
        private string _animName;
        private UIAnimTask _task;

        public CmdUIPlayAnim()
        {
            
        }

        public CmdUIPlayAnim Init(IUIMediator ui, string triggerName, string animName)
        {
            _ui = ui;
            _triggerName = triggerName;
            _animName = animName;

            return this;
        }

        protected override void execute()
        {
            if (_ui == null)
            {
                fail("ui==null");
                return;
            }

            if (!_ui.IsInited)
            {
                fail("ui is not inited");
                return;
            }

            CompAnimatorUtil anims = _ui.Animations;
            // All three conditions must hold; for example, a mediator whose object is inactive in
            // the hierarchy skips the animation and the command completes at once.
            if (anims != null && anims.HasState(_animName) && _ui.gameObject.activeInHierarchy)
            {
                _task = new UIAnimTask
                {
                    Target = _ui,
                    CompleteClb = animComplete,
                    AnimName = _animName,
                    TriggerName = _triggerName
                };
                UICmds.PlayAnim(_task);
            }
            else
            {
                complete();
            }
        }

        private void animComplete()
        {
            // Clearing the task first means a later reset does not cancel an animation that
            // already finished.
            _task = null;
            complete();
        }

		protected override void reset()
		{
			if (_task != null)
			{
				string uid = _task.Uid;
				_task = null;
				UICmds.ResetAnim(uid);
			}
		}
    }
}
