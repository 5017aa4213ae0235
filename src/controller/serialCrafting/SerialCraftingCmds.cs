/*
 * Gives one entry point for serial crafting actions. Each method asks the injector for one command
 * type, passes its arguments to that command's Init and calls execute at once, so the work is done
 * before the method returns. The harvest mode command and SerialCraftingService both call back
 * into this class through ISerialCraftingCmds.
 */
using Brirerix.controller.crafting;
using Brirerix.controller.utils;
using Brirerix.gui.controls.serialCrafting;
using Brirerix.model.proxy.craft;
using Brirerix.objects;
using Brirerix.model.proxy.recipes;
using Brirerix.utils;

using UnityEngine;
using Mivotix.Di;

namespace Brirerix.controller.serialCrafting {
	public class SerialCraftingCmds : ISerialCraftingCmds {
		[Inject]
		public IInjector Injector;

		/// <summary>
		/// The slots array is passed by reference, so when the command clears collected slots, the
		/// change shows in the caller's array.
		/// </summary>
		public void StartHarvestMode(SerialCraftObjectModel craftObjectModel, SerialCraftObjectModel.Product product, DndNode<UISerialCraftStoreData>[] slots, int pointerId) {
			Injector.GetInstance<CmdSerialCraftStartHarvestMode>()
				.Init(craftObjectModel, product, slots, pointerId)
				.execute();
		}
		
		public void BuySlot(SerialCraftObjectModel craft, RectTransform dropStartPosition) {
		    Injector.GetInstance<CmdSerialCraftBuySlot>().Init(craft, dropStartPosition).execute();
		}
		
		public void AddTask(SerialCraftObjectModel craft, int recipeId, RectTransform dropStartPosition) {
		    Injector.GetInstance<CmdSerialCraftAddTask>().Init(craft, recipeId, dropStartPosition).execute();
		}
		
		public void GetProduct(SerialCraftObjectModel craft, int productId, RectTransform dropStartPosition) {
		    Injector.GetInstance<CmdSerialCraftGetProduct>().Init(craft, productId, dropStartPosition).execute();
		}
		
		public void StartCraft(SerialCraftObjectModel craft) {
		    Injector.GetInstance<CmdSerialCraftStartCraft>().Init(craft).execute();
		}

		/// <summary>
		/// SerialCraftingService calls this on a timer tick for each working craft whose recipe
		/// time has run out.
		/// </summary>
		public void ActualTime(SerialCraftObjectModel craft) {
		    Injector.GetInstance<CmdSerialCraftActualTime>().Init(craft).execute();
		}
		
		public void SkipTime(SerialCraftObjectModel craft, RectTransform dropStartPosition) {
            Injector.GetInstance<CmdSerialCraftSkipTime>().Init(craft, dropStartPosition).execute();
		}
		
		public void FinishCraft(SerialCraftObjectModel craft, bool useSkip) {
            Injector.GetInstance<CmdSerialFinishCraft>().Init(craft, useSkip).execute();
		}
		
		/// <summary>
		/// Unlike the other methods, this one takes the base object model rather than
		/// SerialCraftObjectModel.
		/// </summary>
		public void Init(BrirerixObjectModel craft) {
			Injector.GetInstance<CmdSerialCraftInitObject>().Init(craft).execute();
		}

		public void Click(SerialCraftObjectModel craft) {
		    Injector.GetInstance<CmdSerialCraftClick>().Init(craft).execute();
		}

        /// <summary>
        /// Forwards the wait-slot array, touch areas, pointer id and UI position unchanged to the
        /// add-task mode command.
        /// </summary>
        public void StartAddTaskMode(
	        SerialCraftObjectModel craftObjectModel, 
	        UISerialCraftingObserver observer, 
	        RecipeInfo recipe, 
	        DndNode<UISerialCraftWaitData>[] slots, 
	        Rect[] touchArea, 
	        int pointerId,
	        Vector2 uiPosition
        ) {
	        Injector.GetInstance<CmdSerialCraftStartAddTaskMode>()
		        .Init(craftObjectModel, observer, recipe, slots, touchArea, pointerId, uiPosition)
		        .execute();
        }
	}
}
