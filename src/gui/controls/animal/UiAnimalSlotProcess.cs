/*
 * Runs an animal slot whose animal is processing a recipe, with a countdown timer and a buy button
 * priced by the skip cost of the remaining time. init builds the button and timer mediators, which
 * enable and dataChanged then use. While enabled, every global timer tick reprices the button, and
 * a click asks AnimalCmds to skip the wait. disable unsubscribes the tick and the click before the
 * base teardown.
 */
using Brirerix.utils;
using Brirerix.controller.farms;
using Brirerix.gui.behaviours;
using Brirerix.gui.comp.animal;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.model.provider;
using UnityEngine.EventSystems;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.gui.controls.animal
{
    class UiAnimalSlotProcess : UiAnimalSlotBase<CompAnimalSlotProcess>
    {
        [Inject] public IGlobalTimer GlobalTimer;
        [Inject] public ISkipProvider SkipProvider;
        [Inject] public AnimalCmds AnimalCmds;
        [Inject] public RecipesProvider RecipesProvider;
        [Inject] public UIBuilder UIBuilder;
        UiTimer _timer;
        UiItemPoint _btnBuy;

        protected override string getAnimalState()
        {
            return "PROCCESS";
        }
        
        protected override void init()
        {
            base.init();
            _btnBuy = UIBuilder.BuildItemPoint(View.Btn, this);
            _btnBuy.AutoHint = false;
            View.Btn.Btn.SoundKey = "btn_diamonds";
            _timer = UIBuilder.BuildTimer(View.Timer, this);
        }
        

        protected override void enable()
        {
            base.enable();
            _updateTime();
            if (View.Btn.Btn != null)
            {
                View.Btn.Btn.Click.add(_clicked);
            }
            GlobalTimer.onTick.add(_updateTime);
        }

        private void _updateTime()
        {
            if (Data != null && Data.AnimalModel!=null)
            {
                // A finished recipe can report negative remaining time, so it is clamped to zero
                // before the skip cost is asked for.
                int timeRemain = RecipesProvider.GetTimeRemain(Data.AnimalModel.RecipeUid);
                if (timeRemain <= 0)
                {
                    timeRemain = 0;
                }
                
                var ip = SkipProvider.GetSkipCost(timeRemain, Data.AnimalModel.AnimalInfo.SkipId);
                _btnBuy.Data = ip;
            }
            else
            {
                // Without a slot model the button is cleared, so it never keeps a price from
                // earlier data.
                _btnBuy.Data = null;
            }
        }

        private void _clicked(PointerEventData pointerEventData)
        {
            if (Data != null && Data.AnimalModel != null)
            {
                // The slot's own transform is passed as a RectTransform; the cast gives null if it
                // is not one.
                AnimalCmds.Skip(Data.AnimalModel, gameObject.transform as RectTransform);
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

        public override void dataChanged()
        {
            base.dataChanged();
            // Unlike _updateTime, this expects Data and its AnimalModel to be set, and it sets the
            // timer before repricing the button.
            _timer.SetLifetime( Data.AnimalModel.FeedTimeHint, Data.AnimalModel.AnimalInfo.Time);
            _updateTime();
        }
    }
}
