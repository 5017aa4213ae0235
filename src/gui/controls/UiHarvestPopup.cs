/*
 * Popup with a harvest button for an object model, positioned by a behaviour that follows the
 * object. It closes on stage clicks, window openings, map moves, or when a touch moves past the
 * minimal offset. On each data change it outlines the target object's mediator and installs a
 * touch hook on GameModeMain, so touching the object itself also starts harvest mode. Pressing the
 * button starts harvest mode with the pointer and the button image, while a second press within
 * 0.25 seconds harvests a plant at once. Game mode signals close the popup once a harvest action
 * is performed, or restore the icon and outline when harvest mode is cancelled.
 */
using Brirerix.animations.view;
using Brirerix.gameModes;
using Brirerix.gui.behaviours;
using Brirerix.gui.comp;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.locations;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using Brirerix.controller.plants;
using Brirerix.model.items;
using Brirerix.model.proxy.plant;
using UnityEngine;
using UnityEngine.EventSystems;
using Mivotix.Di;

namespace Brirerix.gui.controls
{
    public class UiHarvestPopup : UiRootMediator<BrirerixObjectModel, CompHarvetPopup>
    {
        [Inject]
        public UIBehaviorBuilder UIBehaviorBuilder;
        [Inject]
        public GameModeSignals GameModeSignals;
        [Inject]
        public PlantCmds PlantCmds;
        [Inject]
        public ILocationModule LocationModule;

        UIToGameObjectPositionBehavior _mover;
        UIBehaviorCloseByStageClick _b;
        UIBrirerixObjUsedBehavior _bUsed;
        
        /// <summary>
        /// Time of the last button press; reset to 0 on enable, disable and data change, so a press
        /// is compared only against earlier presses on the same target.
        /// </summary>
        private float _buttonTouchDownTime = 0;
        private BrirerixObjectMediator _targetMediator = null;

        protected override void init()
        {
            base.init();
            View.Btn.SetObjectKey(UILinks.HARVEST_BTN);
            // These built behaviours are kept so that dataChanged can point them at the new model;
            // the last two need no later updates.
            _mover = UIBehaviorBuilder.BuildUIToGameObjectPositionBehavior(this);
            _b = UIBehaviorBuilder.BuildCloseByStageClick(this);
            _bUsed = UIBehaviorBuilder.BuildBrirerixObjUsedBehavior(this);
            UIBehaviorBuilder.BuildUIBehaviorCloseByWindowOpen(this);
            UIBehaviorBuilder.BuildCloseByMapMove(this);
        }

        protected override void enable()
        {
            base.enable();
            GameModeSignals.PlantHarvestModeStart.add(OnPlantModeStart);
            GameModeSignals.PlantHarvestModeActionPerformed.add(OnPlantModeActionPerformed);
            GameModeSignals.PlantHarvestModeCancel.add(OnPlantModeCancel);
            View.Btn.Down.add(onDown);
            GameModeSignals.InteractionTouchReachedMinimalOffset.add(OnInteractionTouchReachedMinimalOffset);
            SetIconVisible(true);
            _buttonTouchDownTime = 0;
        }

        private void SetupTouchTargetHook()
        {
            if (GameModeManager.Current is GameModeMain mode)
            {
                mode.TouchTargetHook = TouchTargetHook;
            }
        }

        private void RemoveTouchTargetHook()
        {
            if (GameModeManager.Current is GameModeMain mode)
            {
                mode.TouchTargetHook = null;
            }
        }
        
        private bool TouchTargetHook(BrirerixObjectMediator mediator)
        {
            // Only a touch on the mediator of this popup's own object is handled; the hook returns
            // false for any other or invalid mediator.
            if (mediator == null ||  !mediator.HasValidObjectModel || mediator.ObjectModel != Data)
            {
                return false;
            }

            // Starts harvest mode with pointer id 0 and no source rect, then closes the popup and
            // returns true.
            PlantCmds.StartHarvestMode(Data, Data.Info.GetIcon("harvest"), 0, null);
            Close();
            return true;
        }

        private void FocusOnTarget()
        {
            if (Data == null)
            {
                return;
            }

            // Clears the outline of any previous target first, so only one object stays
            // highlighted.
            RemoveTargetMediator();
            _targetMediator = LocationModule.Current.GetMediator(Data.Uid);
            if (_targetMediator != null)
            {
                _targetMediator.OutlineEffect = OutlineEffect.Default;
            }
        }

        private void RemoveTargetMediator()
        {
            if (_targetMediator != null)
            {
                _targetMediator.OutlineEffect = null;
            }

            _targetMediator = null;
        }

        protected override void disable()
        {
            _buttonTouchDownTime = 0;
            GameModeSignals.PlantHarvestModeActionPerformed.remove(OnPlantModeActionPerformed);
            GameModeSignals.PlantHarvestModeCancel.remove(OnPlantModeCancel);
            GameModeSignals.PlantHarvestModeStart.remove(OnPlantModeStart);
            View.Btn.Down.remove(onDown);
            GameModeSignals.InteractionTouchReachedMinimalOffset.remove(OnInteractionTouchReachedMinimalOffset);
            RemoveTargetMediator();
            RemoveTouchTargetHook();
            base.disable();
        }

        private void OnInteractionTouchReachedMinimalOffset()
        {
            _targetMediator = null;
            Close();
        }

        private void OnPlantModeStart()
        {
            if (View.Btn != null)
            {
                View.Btn.CloseHint();
            }
        }

        private void OnPlantModeActionPerformed()
        {
            Close();
        }

        private void OnPlantModeCancel()
        {
            // After a cancel, the icon hidden by onDown comes back and the target is outlined
            // again.
            SetIconVisible(true);
            FocusOnTarget();
        }

        private void onDown(PointerEventData eventData)
        {
            float prevTouchTime = _buttonTouchDownTime;
            float curTouchTime = Time.realtimeSinceStartup;
            var plant = Data as PlantObjectModel;
            _buttonTouchDownTime = curTouchTime;
            
            // Example: presses at 10.00 s and 10.20 s differ by 0.20 s, below 0.25, so a plant is
            // harvested directly; a second press at 10.30 s starts harvest mode instead. Non-plant
            // models always take the harvest mode path.
            if (curTouchTime - prevTouchTime < 0.25f && plant != null)
            {
                Close();
                PlantCmds.Harvest(plant);
            }
            else
            {
                // The icon stays hidden while harvest mode runs and is shown again by
                // OnPlantModeCancel or on the next enable.
                SetIconVisible(false);

                if (View != null)
                {
                    PlantCmds.StartHarvestMode(Data, Data.Info.GetIcon("harvest"), eventData.pointerId,
                        View.Image.rectTransform);
                }
            }

        }

        private void SetIconVisible(bool value)
        {
            if (View.Image != null)
            {
                UIUtils.SetUiObjectVisible(View.Image.gameObject, value);
            }
        }

        private void ForceRebuildLayoutImmediate()
        {
            if (gameObject.transform is RectTransform rectTransform)
            {
                UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(rectTransform);
            }
        }

        public override void dataChanged()
        {
            base.dataChanged();
            if (View.Image != null)
            {
                ItemInfoUtils.UpdateImage(View.Image, Data.Info, "harvest");
            }
            // Rebuilds the popup layout at once after the image update, rather than waiting for
            // the next layout pass.
            ForceRebuildLayoutImmediate();
            _mover.Model = Data;
            _bUsed.Model = Data;
            UIBehaviorCloseByStageClick.UpdateObjectFilter(_b, Data);

            FocusOnTarget();
            // Removing and then setting the hook leaves it installed only if the current mode is
            // GameModeMain.
            RemoveTouchTargetHook();
            SetupTouchTargetHook();
            _buttonTouchDownTime = 0;
        }


    }
}
