/*
 * Reads the output and timing of recipes through RecipesProxy. A recipe uid identifies a recipe
 * model, whose RecipeId points to the recipe's static info. Remaining and start times combine the
 * model's state with its timer from TimersProxy and TimersProvider.
 */
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.recipes;
using Brirerix.model.proxy.timers;
using System.Collections.Generic;
using Mivotix.Di;

namespace Brirerix.model.provider
{
	public class RecipesProvider
	{
		[Inject]
		public RecipesProxy RecipesProxy;
		[Inject]
		public ResourceProxy ResourceProxy;
		[Inject]
		public TimersProxy TimersProxy;

		[Inject]
		public TimersProvider TimersProvider;
		[Inject]
		public confs.ItemAccessProvider ItemAccessProvider;

		public List<ItemPoint> GetOutputByUid(int recipeUid)
		{
			var recipeModel = RecipesProxy.GetRecipeModel(recipeUid);
			if (recipeModel == null)
			{
				return null;
			}

			var recipeInfo = RecipesProxy.GetRecipeInfo(recipeModel.RecipeId);
			return recipeInfo?.Output;
		}

		public ItemPoint GetOutputItemByUid(int recipeUid)
		{
			var recipeModel = RecipesProxy.GetRecipeModel(recipeUid);
			if (recipeModel == null)
			{
				return null;
			}

			var recipeInfo = RecipesProxy.GetRecipeInfo(recipeModel.RecipeId);
			return recipeInfo?.OutputItem;
		}

		public ItemPoint RecipeToItemPoint(int recipeId)
		{
			var info = RecipesProxy.GetRecipeInfo(recipeId);
			if (info == null)
			{
				return null;
			}
			// The output item is cloned so that setting the count leaves the recipe's own item
			// untouched; the count is the amount now held in the real store.
			ItemPoint item = info.OutputItem.cloneItem();
			item.count = ResourceProxy.RealStore.GetCount(item);
			return item;
		}

		public int GetTimeRemain(int recipeUid)
		{
			var recipeModel = RecipesProxy.GetRecipeModel(recipeUid);
			if (recipeModel == null)
			{
				return 0;
			}

			var recipeInfo = RecipesProxy.GetRecipeInfo(recipeModel.RecipeId);
			if (recipeInfo == null)
			{
				return 0;
			}

			// READY reports the full recipe time. In progress, the result is the full time when
			// the timer is missing or not started, 0 when it is complete, and otherwise the
			// TimersProvider remainder; any other state gives 0.
			switch(recipeModel.State)
			{
				case RecipeState.READY:
					return recipeInfo.Time;

				case RecipeState.INPROGGRESS:
					var timerModel = TimersProxy.GetTimerModel(recipeModel.TimerUid, false);
					if (timerModel == null)
					{
						return recipeInfo.Time;
					}
					if(timerModel.IsComplete)
					{
						return 0;
					}
					if(!timerModel.IsStarted)
					{
						return recipeInfo.Time;
					}

					return TimersProvider.GetTimeRemain(recipeModel.TimerUid);
			}

			return 0;
		}

		public int GetRecipeStartTime(int recipeUid)
		{
			var recipeModel = RecipesProxy.GetRecipeModel(recipeUid);
			// Only in-progress recipes have a start time; a null model also gives 0 because null
			// does not equal INPROGGRESS.
			if (recipeModel?.State != RecipeState.INPROGGRESS)
			{
				return 0;
			}

			var timerModel = TimersProxy.GetTimerModel(recipeModel.TimerUid, false);
			return timerModel?.Timestamp ?? 0;
		}

		public bool IsRecipeOutAccept(int recipeId)
		{
			var info = RecipesProxy.GetRecipeInfo(recipeId);
			// The loop returns on the first output item, so access is decided by that item alone;
			// an empty output gives true.
			foreach (var point in info.Output)
			{
				return ItemAccessProvider.IsAccess(point, "base");
			}
			return true;
		}
	}
}
