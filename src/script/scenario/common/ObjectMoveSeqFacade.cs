/*
 * Builds ready-made movement sequences for a scene object. Each method fills a queue with grid
 * cells in the order they are visited, then passes the queue and the object to a new
 * PObjMoveSequence. The optional arguments set camera follow and the animation name. Nothing here
 * runs the sequence; it is only returned.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.objects;
using Brirerix.objects.brirerixObject;
using Brirerix.objects.brirerixObject.view;

namespace Brirerix.script.scenario.common
{
	public static class ObjectMoveSeqFacade
	{
		public static PObjMoveSequence ToBridgeIn(BrirerixObjectMediator movingObject, bool useCameraFollow = true, string moveAnim = "walking")
		{
			Queue<IntPoint> queue = new Queue<IntPoint>();
			queue.Enqueue(new IntPoint(132, 116));
			
			return new PObjMoveSequence(movingObject, queue)
			{
				UseCameraFollow = useCameraFollow,
				MoveAnim = moveAnim
			};
		}
		public static PObjMoveSequence BridgeCrossOut(BrirerixObjectMediator movingObject, bool useCameraFollow = true, string moveAnim = "running")
		{
			Queue<IntPoint> queue = new Queue<IntPoint>();
			queue.Enqueue(new IntPoint(132, 126));
			// The last waypoint is Const.PersonSpawnCell, so the object ends on that cell after
			// passing the fixed cell before it.
			queue.Enqueue(Const.PersonSpawnCell);
			
			return new PObjMoveSequence(movingObject, queue)
			{
				UseCameraFollow = useCameraFollow,
				MoveAnim = moveAnim
			};
		}
		
		public static PObjMoveSequence ToTentIn(BrirerixObjectMediator movingObject, BrirerixObjectMediator tent, bool useCameraFollow = true, string moveAnim = "walking")
		{
			Queue<IntPoint> queue = new Queue<IntPoint>();
			queue.Enqueue(new IntPoint(132, 115));
			queue.Enqueue(new IntPoint(134, 116));
			// The final waypoint comes from the tent's model position, offset by 4 on each axis. A
			// tent at (100, 50) gives (104, 54). The tent's ObjectModel is read here, so the tent
			// must have one.
			queue.Enqueue(new IntPoint(tent.ObjectModel.X + 4, tent.ObjectModel.Y + 4));
			
			return new PObjMoveSequence(movingObject, queue)
			{
				UseCameraFollow = useCameraFollow,
				MoveAnim = moveAnim
			};
		}
		public static PObjMoveSequence FromTentOut(BrirerixObjectMediator movingObject, bool useCameraFollow = true, string moveAnim = "walking")
		{
			Queue<IntPoint> queue = new Queue<IntPoint>();
			// Uses the same two fixed cells as ToTentIn in reverse order, then ends at
			// Const.PersonSpawnCell instead of at the tent.
			queue.Enqueue(new IntPoint(134, 116));
			queue.Enqueue(new IntPoint(132, 115));
			queue.Enqueue(Const.PersonSpawnCell);
			
			return new PObjMoveSequence(movingObject, queue)
			{
				UseCameraFollow = useCameraFollow,
				MoveAnim = moveAnim
			};
		}
	}
}
