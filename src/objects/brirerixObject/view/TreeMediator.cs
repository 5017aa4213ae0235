using Brirerix.model.proxy.plant;
using Brirerix.ov;

namespace Brirerix.objects.brirerixObject.view
{
	/// <summary>
	/// A plant of the Tree group: the same states shown with the tree stages.
	/// </summary>
	public class TreeMediator : PlantMediator
	{
		protected override string GetStateAnimation(PlantStates state)
		{
			switch (state)
			{
				case PlantStates.Work: return ObjectAnimationNames.TreeStage1;
				case PlantStates.Complete: return ObjectAnimationNames.StageHarvest;
				default: return ObjectAnimationNames.TreeStage0;
			}
		}
	}
}
