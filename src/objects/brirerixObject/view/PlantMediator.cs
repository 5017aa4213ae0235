using Brirerix.model.proxy.plant;
using Brirerix.ov;
using Mivotix.Di;

namespace Brirerix.objects.brirerixObject.view
{
	/// <summary>
	/// Shows the stage of a plant: the seed while it has no crop, growth while the crop works and
	/// the harvest stage when it is complete. It follows the plant's state changes.
	/// </summary>
	public class PlantMediator : BrirerixObjectMediator
	{
		[Inject] public PlantSignals PlantSignals;

		protected PlantObjectModel Plant => ObjectModel as PlantObjectModel;

		protected override void InitComplete()
		{
			PlantSignals.OnStateChanged.add(onStateChanged);
		}

		public override void Destroy()
		{
			PlantSignals.OnStateChanged.remove(onStateChanged);
			base.Destroy();
		}

		private void onStateChanged(PlantObjectModel plant)
		{
			if (plant == ObjectModel && !IsDestroyed) UpdateAnimState();
		}

		protected override void UpdateAnimState()
		{
			if (Plant != null) PlayAnimation(GetStateAnimation(Plant.State));
		}

		protected virtual string GetStateAnimation(PlantStates state)
		{
			switch (state)
			{
				case PlantStates.Work: return ObjectAnimationNames.PlantStage1;
				case PlantStates.Complete: return ObjectAnimationNames.PlantStageHarvest;
				default: return ObjectAnimationNames.PlantStage0;
			}
		}
	}
}
