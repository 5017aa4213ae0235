/*
 * Places an arrow widget over the handler's target object and closes it after its opening
 * animation. The position is refreshed on enable and on data change. A one-shot listener on exit
 * from the Open state in Base Layer tells the handler the animation finished and then closes the
 * arrow.
 */
using Brirerix.gui.comp;
using Brirerix.gui.core;
using Brirerix.objects.brirerixObject.view;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.gui.controls.mapEditor
{
	public class UiStartMoveObjectArrow : UiRootMediator<UiStartMoveObjectArrow.IHandler, CompRoot>
	{
		[Inject]
		public UIUtils UIUtils;

		protected override void enable()
		{
			base.enable();
			UpdatePosition();
			if (Animations != null)
			{
				Animations.StateExit.addOnce(OnStateExit, "Open", "Base Layer");
			}
		}

		private void UpdatePosition()
		{
			// With no handler or no target, the arrow keeps its current position.
			BrirerixObjectMediatorBase mediator = Data?.TargetMediator;
			if (mediator == null)
			{
				return;
			}

			Vector3 position = UIUtils.BrirerixObjectToWorldUI(mediator, null);
			gameObject.transform.position = position;
		}

		public override void dataChanged()
		{
			base.dataChanged();
			UpdatePosition();
		}

		private void OnStateExit()
		{
			Data?.OnStartMoveObjectArrowAnimationComplete();
			Close();
		}

		protected override void disable()
		{
			if (Animations != null)
			{
				// Removes the one-shot listener in case the state exit never fired during this
				// enable.
				Animations.StateExit.remove(OnStateExit, "Open", "Base Layer");
			}

			base.disable();
		}

		public interface IHandler
		{
			BrirerixObjectMediatorBase TargetMediator { get; }
            
			void OnStartMoveObjectArrowAnimationComplete();
		}
	}
}
