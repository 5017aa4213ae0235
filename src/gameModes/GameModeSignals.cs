/*
 * A shared set of signals through which game modes announce mode changes and the start,
 * cancellation and results of planting, trash, harvest, feeding, crafting, moving and deploying.
 * Every field is readonly, so subscribers keep referring to the same signal instance.
 */
using Brirerix.model.proxy.plant;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using org.osflash.signals;


namespace Brirerix.gameModes
{
	public class GameModeSignals
	{
		public readonly Signal<GameModeId> GameModeChange = new Signal<GameModeId>();

		public readonly Signal PlantModeStart = new Signal();
		public readonly Signal PlantModeCancel = new Signal();
		/// <summary>
		/// Carries the field object and the crop model involved in a planting action.
		/// </summary>
		public readonly Signal<FieldObjectModel, FieldCropModel> PlantModeActionPerformed = new Signal<FieldObjectModel, FieldCropModel>();

		public readonly Signal TrashModeStart = new Signal();
		public readonly Signal TrashModeCancel = new Signal();
		public readonly Signal TrashModeActionPerformed = new Signal();

		public readonly Signal PlantHarvestModeStart = new Signal();
		public readonly Signal PlantHarvestModeCancel = new Signal();
		public readonly Signal PlantHarvestModeActionPerformed = new Signal();

		public readonly Signal AnimalFeedStart = new Signal();
		public readonly Signal AnimalFeedCancel = new Signal();

		public readonly Signal CraftAddTaskModeFinish = new Signal();

		/// <summary>
		/// Dispatched by the object interaction mode once a drag moves past the pixel threshold.
		/// </summary>
		public readonly Signal InteractionTouchReachedMinimalOffset = new Signal();
		public readonly Signal<BrirerixObjectModel> MoveObject = new Signal<BrirerixObjectModel>();
		public readonly Signal<BrirerixObjectModel> MoveObjectConfirm = new Signal<BrirerixObjectModel>();
		
		/// <summary>
		/// Each deploy signal passes the object model together with its mediator base.
		/// </summary>
		public readonly Signal<BrirerixObjectModel, BrirerixObjectMediatorBase> DeployModeStart = new Signal<BrirerixObjectModel, BrirerixObjectMediatorBase>();
		public readonly Signal<BrirerixObjectModel, BrirerixObjectMediatorBase> DeployModeUpdate = new Signal<BrirerixObjectModel, BrirerixObjectMediatorBase>();
		public readonly Signal<BrirerixObjectModel, BrirerixObjectMediatorBase> DeployModeFinish = new Signal<BrirerixObjectModel, BrirerixObjectMediatorBase>();
	}
}
