/*
 * Plant object model that copies the timestamp hint, recipe state and replace count from the PLANT
 * state on init.
 */
using Brirerix.confs;
using Brirerix.gameObjs;
using Brirerix.objects;

namespace Brirerix.model.proxy.plant
{
	public class PlantObjectModel : BrirerixObjectModel
	{
		public const int WithoutRecipe = 0;
		public const int WithRecipe = 1;
		
		public int TimestampHint { get; private set; }
		public int RecipeState;
		public int RecipeUid = -1;
		public PlantStates State;
	
		public PlantInfo PlantInfo => Info.MainModuleInfo as PlantInfo;

		/// <summary>
		/// With no plant state, all fields keep their defaults. RecipeUid stays -1 unless the state
		/// equals WithRecipe, matching PlantStateModel, which reads a recipe uid only in that case.
		/// </summary>
		protected override void init(StateModel stateModel, int currentTime)
		{
			base.init(stateModel, currentTime);
			var plantState = stateModel.GetInfo<PlantStateModel>(ModuleId.PLANT.id);
			if (plantState == null) return;

			TimestampHint = plantState.TimestampHint;
			RecipeState = plantState.PlantState;

			if (RecipeState == WithRecipe)
			{
				RecipeUid = plantState.RecipeUid;
			}

			ReplaceCount = plantState.ReplaceCount;

		}
	}
}
