/*
 * Slot state for a running craft. It plays the process animation with recipe-specific names and
 * runs a countdown from the slot's start time and the recipe duration. It also shows the current
 * skip price on a button. The price is recomputed on every global timer tick from the remaining
 * time, and a click sends Skip for this craft and slot index.
 */
using System.Collections.Generic;
using Brirerix.controller.parallel;
using Brirerix.gui.comp.parallel;
using Brirerix.gui.utils;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.model.proxy.parallel;
using Brirerix.model.proxy.recipes;
using Brirerix.net;
using Brirerix.utils;
using UnityEngine.EventSystems;
using Mivotix.Di;

namespace Brirerix.gui.controls.parallel
{
    class UiParalCraftSlotProcess : UiParalCraftSlotBase<CompParalCraftSlotProcess>
    {
        [Inject] public IGlobalTimer GlobalTimer; 
        [Inject] public IServerTime ServerTime;
        [Inject] public ISkipProvider SkipProvider;

        [Inject] public ParalCraftCmds ParalCraftCmds;
        [Inject] public RecipesProxy RecipesProxy;

        private UiTimer _timer;
        private UiItemPoint _btnBuy;

        /// <summary>
        /// This key selects the process entry in ParalCraftProxy.SlotViews.
        /// </summary>
        protected override string getSlotState()
        {
            return UiParalCraftSlot.States.PROCCESS;
        }

        protected override void init()
        {
            base.init();

            _btnBuy = UIBuilder.BuildItemPoint(View.Btn, this);
            _btnBuy.View.Btn.SoundKey = "btn_diamonds";
            _timer = UIBuilder.BuildTimer(View.Timer, this);
        }

        protected override void enable()
        {
            base.enable();

            // Refreshing once here shows a price immediately instead of after the first tick.
            _updateTime();
            _btnBuy.View.Btn.Click.add(_clicked);
            
            GlobalTimer.onTick.add(_updateTime);
        }

        /// <summary>
        /// Remaining time comes from the recipe, the slot's start timestamp and the server clock;
        /// SkipProvider turns that time and the recipe's skip id into a cost.
        /// </summary>
        private void _updateTime()
        {
            if (Data?.SlotModel != null)
            {
                var recipeInfo = RecipesProxy.GetRecipeInfo(Data.SlotModel.RecipeId);
                var time = recipeInfo.GetTimeRemain(Data.SlotModel.StartTimestamp, ServerTime.CurrentTime);
                var cost = SkipProvider.GetSkipCost(time, recipeInfo.SkipId);
                _btnBuy.Data = cost;
            }
            else
            {
                _btnBuy.Data = default;
            }
        }

        private void _clicked(PointerEventData pointerEventData)
        {
            if (Data?.SlotModel != null)
            {
                ParalCraftCmds.Skip(Data.CraftModel, Data.Index, gameObject.transform as UnityEngine.RectTransform);
            }
        }

        protected override void disable()
        {
            GlobalTimer.onTick.remove(_updateTime);
            
            if (_btnBuy.View.Btn != null)
            {
                _btnBuy.View.Btn.Click.remove(_clicked);
            }
            
            base.disable();
        }

        /// <summary>
        /// Expects a slot model: the timer and the skip price both read its recipe and start time.
        /// </summary>
        public override void dataChanged()
        {
            base.dataChanged();

            var recipeInfo = RecipesProxy.GetRecipeInfo(Data.SlotModel.RecipeId);
            _timer.SetLifetime(Data.SlotModel.StartTimestamp, recipeInfo.Time);

            _updateTime();
        }

        /// <summary>
        /// Prefixes each configured name with the recipe's AnimationNamePrefix, so prefix "a_" with
        /// names idle and work gives a_idle and a_work. Without a model, or with RecipeId -1, the
        /// names pass through unchanged.
        /// </summary>
        protected override List<string> prefixAnimationNames(List<string> names)
        {
            if (Data == null || Data.SlotModel == null || Data.SlotModel.RecipeId == -1) return names;

            var list = new List<string>();
            var recipe = Recipe.GetRecipeInfo(Data.SlotModel.RecipeId);
            foreach (var name in names)
            {
                list.Add(recipe.AnimationNamePrefix + name);
            }
            return list;
        }
    }
}
