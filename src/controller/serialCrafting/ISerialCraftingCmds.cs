/*
 * Declares commands for a serial craft object: setup from a general object model, clicks, buying
 * slots, adding tasks by recipe id, starting, timing, skipping and finishing crafts, and
 * collecting products. It also declares two drag modes, one for harvesting and one for adding
 * tasks. Several commands take a RectTransform as the point where resulting drops start.
 */
using Brirerix.controller.utils;
using Brirerix.gui.controls.serialCrafting;
using Brirerix.model.proxy.craft;
using Brirerix.model.proxy.recipes;
using Brirerix.objects;
using UnityEngine;

namespace Brirerix.controller.serialCrafting
{
    public interface ISerialCraftingCmds
    {
        void StartHarvestMode(SerialCraftObjectModel craftObjectModel, SerialCraftObjectModel.Product product,
            DndNode<UISerialCraftStoreData>[] slots, int pointerId);
        void BuySlot(SerialCraftObjectModel craft, RectTransform dropStartPosition);
        void AddTask(SerialCraftObjectModel craft, int recipeId, RectTransform dropStartPosition);
        void GetProduct(SerialCraftObjectModel craft, int productId, RectTransform dropStartPosition);
        void StartCraft(SerialCraftObjectModel craft);
        void ActualTime(SerialCraftObjectModel craft);
        void SkipTime(SerialCraftObjectModel craft, RectTransform dropStartPosition);
        void Init(BrirerixObjectModel craft);
        void Click(SerialCraftObjectModel craft);
        void FinishCraft(SerialCraftObjectModel craft, bool useSkip);
        /// <summary>
        /// Unlike harvest mode, add-task mode also takes an observer, touch areas as Rects and a
        /// starting UI position alongside its wait slots and pointer id.
        /// </summary>
        void StartAddTaskMode(SerialCraftObjectModel craftObjectModel, UISerialCraftingObserver observer,
            RecipeInfo recipe, DndNode<UISerialCraftWaitData>[] slots, Rect[] touchArea, int pointerId, Vector2 uiPosition);
    }
}
