/*
 * Adds a camera-style shift on top of the base behaviour, which snaps the UI element onto its
 * world object. It measures the offset between the element's UI position and the same position
 * shifted by the object's bounds, and projects both onto the world map. It then tweens the world
 * position and the UI element over ShiftDuration so the object and its UI move together.
 */
using DG.Tweening;
using Brirerix.gui.core;
using Brirerix.inputs;
using Brirerix.locations;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.gui.behaviours
{
	public class UIToGameObjectPositionBehavior : UIToGameObjectPositionBehaviorBase
	{
		#region dependencies
		
		[Inject]
		public ILocationModule LocationModule;
		
		[Inject]
		public IGameWorldInteractive GameWorldInteractive;
		
		#endregion

		/// <summary>
		/// Duration, in seconds, of both the world move tween and the UI move tween.
		/// </summary>
		public float ShiftDuration = 1.0f;
		
		public UIToGameObjectPositionBehavior()
		{
		}

		protected override void _validatePosition(Vector3 uiPosition)
		{
			// A missing mediator is not rejected: the null-conditional passes null view components
			// on to GetBounds.
			BrirerixObjectMediator goMediator = LocationModule.Current.GetMediator(Model.Uid);
			Bounds goBounds = BrirerixObjectUtils.GetBounds(goMediator?.ViewComponents);
			Vector3 goUIBoundsDelta = UiUtils.GetUIWorldDelta(Mediator, goBounds);
			
			Vector3 moveVector = Vector3.zero;
			
			Vector3 worldMap = UiUtils.WorldUIToWorldMap(uiPosition);
			Vector3 newWorldMap = UiUtils.WorldUIToWorldMap(uiPosition + goUIBoundsDelta);

			// The difference between the two map points is the shift the world needs; y is zeroed
			// so only the ground plane moves.
			moveVector = worldMap - newWorldMap;
			moveVector.y = 0;

			GameWorldCmds.MoveWorldPositionWithTween(GameWorldInteractive.GetWorldPosition() - moveVector, ShiftDuration);
			// Any running tween on the UI element is killed first so a new Model does not leave
			// two tweens fighting.
			Mediator.gameObject.transform.DOKill();
			Mediator.gameObject.transform.DOMove(uiPosition + goUIBoundsDelta, ShiftDuration);
		}

		protected override void disable()
		{
			// Stops an unfinished move so it does not keep running after disable.
			Mediator.gameObject.transform.DOKill();
			
			base.disable();
		}
	}
}
