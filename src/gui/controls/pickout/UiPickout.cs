/*
 * Marker that sits on Data.Target, or, when Data.StartTarget is set, moves from the start target
 * to the target over TweenDuration seconds and then starts again. On each app update it is shown
 * only while the target and any start target are visible, and it closes itself once Data becomes
 * null.
 */
using DG.Tweening;
using Brirerix.app;
using Brirerix.controller.pickout;
using Brirerix.gui.comp;
using Brirerix.gui.core;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.gui.controls.pickout
{
	public class UiPickout : UiRootMediator<PickoutData, CompRoot>
	{
		[Inject] public AppSignals AppSignals;

		private float _tweenTimeRemain = 0;

		public UiPickout()
		{
		}

		protected override void enable()
		{
			base.enable();
			AppSignals.Update.add(onUpdate);
		}

		protected override void disable()
		{
			AppSignals.Update.remove(onUpdate);
			// Kills any DOTween tweens on the transform, because disable ends the marker's
			// movement.
			gameObject.transform.DOKill();
			base.disable();
		}

		public override void dataChanged()
		{
			base.dataChanged();
			if (Data.StartTarget != null)
			{
				startTween();
			}
		}

		/// <summary>
		/// Resets the timer, jumps to the start point and takes the first step at once.
		/// </summary>
		private void startTween()
		{
			_tweenTimeRemain = Data.TweenDuration;
			gameObject.transform.position = StartPoint();
			updateTween();
		}

		/// <summary>
		/// Each frame covers deltaTime / remaining time of the gap left to the target, so the
		/// marker arrives as the time runs out. With 0.5 s left and a 0.1 s frame it moves a fifth
		/// of the gap; when the time left is no more than the frame time it moves the whole gap.
		/// Once the timer goes negative, the next call restarts from the start point.
		/// </summary>
		private void updateTween()
		{
			if (_tweenTimeRemain >= 0)
			{
				float deltaTime = Time.deltaTime;
				Vector3 deltaMove = (EndPoint() - gameObject.transform.position)*(_tweenTimeRemain > deltaTime ? deltaTime/_tweenTimeRemain : 1f);
				_tweenTimeRemain -= deltaTime;
				gameObject.transform.position += deltaMove;
			}
			else
			{
				startTween();
			}
		}

		private void onUpdate()
		{
			if (Data != null)
			{
				// The target and any start target must both be visible; otherwise the marker is
				// deactivated.
				if (Data.Target.TargetIsVisible && (Data.StartTarget == null || Data.StartTarget.TargetIsVisible))
				{
					ChangeActive(true, "pickout");
					if (IsActive)
					{
						if (Data.StartTarget != null)
						{
							updateTween();
						}
						else
						{
							gameObject.transform.position = EndPoint();
						}
					}
				}
				else
				{
					ChangeActive(false, "pickout");
				}
			}
			else
			{
				Close();
			}
		}

		private Vector3 StartPoint()
		{
			return Data.StartTarget.GetValidCenter();
		}

		private Vector3 EndPoint()
		{
			return Data.Target.GetValidCenter();
		}
	}
}
