/*
 * Base for slot states that play a spine animation. Each data change looks up the slot view
 * registered under the subclass's state key and feeds its asset and animation names to a spine
 * built in init.
 */
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.gui.comp.parallel;
using Brirerix.gui.utils;
using Brirerix.model.proxy;
using Brirerix.model.proxy.parallel;
using System.Collections.Generic;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.gui.controls.parallel
{
    internal abstract class UiParalCraftSlotBase<TView>
        : UiMediatorComposite<ParalCraftSlotViewDataProvider, TView> where TView : CompParalCraftSlotBase
    {
        [Inject] public UIBuilder UIBuilder;
        [Inject] public ParalCraftProxy ParalCraftProxy;
        [Inject] public RecipesProxy Recipe;
        
        private UiSpine _animal;
    
        protected abstract string getSlotState();
        /// <summary>
        /// Lets a subclass rewrite the configured animation names before they reach the spine.
        /// </summary>
        protected abstract List<string> prefixAnimationNames(List<string> names);
        
        public override void dataChanged()
        {
            base.dataChanged();

            var slotView = Data != null ? ParalCraftProxy.SlotViews[getSlotState()] : null;
            if (slotView != null)
            {
                // UseRandomFrame is the inverse of Data.UseTransition: a plain refresh may start
                // at a random frame, a transitioned change does not.
                var model = new UISpineData
                {
                    AssetLink = AssetLink.GameObjectFactoryMethod(slotView.AssetBundleName, slotView.UnityPrefabId),
                    AnimationNames = prefixAnimationNames(slotView.AnimationNames),
                    UseRandomFlip = false,
                    UseRandomFrame = !Data.UseTransition
                };
                
                _animal.Data = model;
            }
            else
            {
                // With no data or no registered view, the spine gets null data.
                _animal.Data = null;
            }
        }
        
        protected override void init()
        {
            base.init();

            _animal = UIBuilder.BuildSpine(View.Gnome, this);
        }
    }
}
