/*
 * Switches a child mediator to new data with a hide-then-show animation. Start initialises the
 * mediator and attaches it to the parent if needed, then waits for its Inited signal. start then
 * disables it and plays the hide animation. When the hide completes, the data is passed in, the
 * mediator is re-enabled and the show animation plays. Reset cancels the running animation task
 * and the pending Inited subscription.
 */
using System;
using Brirerix.gui.controls;
using Brirerix.gui.controls.cmds;
using Brirerix.gui.core.animations;
using Mivotix.Di;
using Object = UnityEngine.Object;

namespace Brirerix.gui.core.transitions
{
	public class UISelfStateTransition
	{
		private IUiMediatorComposite _parent;
		private IUIMediator _state;
		private IInjector _injector;
		private CompAnimatorUtil _currentAnimation;
		private object _data;
		private Action _callback;
		private UIAnimTask _task;
		[Inject] public UICmds UICmds;

		public string TriggerShowName = "Open";
		public string AnimShowName = "Open";

		public string TriggerHideName = "Close";
		public string AnimHideName = "Close";

		/// <summary>
		/// Cancels the running animation by its task Uid through UICmds and drops the pending
		/// Inited handler, so a later init does not restart the sequence.
		/// </summary>
		public virtual void Reset()
		{
			if (_task != null)
			{
				var taskUid = _task.Uid;
				_task = null;
				if (UICmds != null)
				{
					UICmds.ResetAnim(taskUid);
				}
			}

			if (_state != null)
			{
				_state.Inited.remove(start);
			}

			_state = null;
		}

		public virtual void Init(IInjector injector, IUiMediatorComposite parent)
		{
			_injector = injector;
			_injector.InjectInto(this);
			_parent = parent;
		}

		public void Start(IUIMediator state, object mediatorData)
		{
			_data = mediatorData;
			// The data is stored even when the call returns early on a null or destroyed state.
			if (state == null || state.State == UiMediatorState.Destroyed)
			{
				return;
			}

			_state = state;
			if (_state.IsInited)
			{
				start();
			}
			else
			{
				_state.Inited.addOnce(start);
				// If initialisation is already in progress, only the Inited subscription is added,
				// so Initialize is not called twice.
				if (!_state.IsIniting)
				{
					_injector.InjectInto(_state);
					_state.Initialize(_parent.gameObject.transform);
					_parent.AddChild(state);
				}
			}
		}

		private void start()
		{
			// Изменение поведаения анимации относительно базового.
			// не выключаем себя, так как иначе не будет отрабатывать анимация,
			// ведь motion в случае пассивного ui не слушает события апдейта.
			_state.Disable();
			playStateAnim(onHideComplete, AnimHideName, TriggerHideName);
		}

		private void playStateAnim(Action callback, string animName, string triggerName)
		{
			_callback = callback;
			// When no animation can run, the callback fires at once, so the hide step still leads
			// to AcceptData and the show step.
			if (_state.Animations != null && _state != null && _state.gameObject.activeInHierarchy)
			{
				_task = new UIAnimTask
				{
					Target = _state,
					CompleteClb = animComplete,
					AnimName = animName,
					TriggerName = triggerName
				};

				UICmds.PlayAnim(_task);
			}
			else
			{
				animComplete();
			}
		}

		private void animComplete()
		{
			_task = null;
			if (_callback != null)
			{
				_callback();
			}
		}

		private void onHideComplete()
		{
			_state.AcceptData(_data);
			_state.Enable();
			// The show phase passes no callback, so it ends the sequence.
			playStateAnim(null, AnimShowName, TriggerShowName);
		}
	}
}
