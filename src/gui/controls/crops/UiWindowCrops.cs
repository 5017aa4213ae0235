/*
 * Drives a crop-selection window bound to a field object. On each data change it asks
 * FieldCropsModelProvider for that field's crops, wraps them as list items, outlines the field's
 * world object and focuses the camera on it. A tap on an item seeds that crop at once and closes
 * the window. Dragging an allowed item hides it, stops the list's horizontal scroll and starts
 * plant mode. Plant-mode signals, subscribed in enable and removed in disable, close the window
 * after a plant action or bring scrolling back on cancel.
 */
using System;
using System.Collections.Generic;
using Brirerix.animations.view;
using Brirerix.locations;
using Brirerix.objects.brirerixObject.view;
using Brirerix.controller.plants;
using Brirerix.gameModes;
using Brirerix.gameObjs;
using Brirerix.gui.behaviours;
using Brirerix.gui.comp.crops;
using Brirerix.gui.controls.lists;
using Brirerix.gui.utils;
using Brirerix.model.proxy.plant;
using Brirerix.inputs;
using UnityEngine;
using UnityEngine.UI;
using Mivotix.Di;
using Brirerix.gui.comp.list;

namespace Brirerix.gui.controls.crops
{
    public class UiWindowCrops : UiRootMediator<FieldObjectModel, CompCropsWindow>, UIListDragAndDropBehaviour.IHandler
    {
        [Inject]
        public IFieldCropsModelProvider FieldCropsModelProvider;

        [Inject]
        public GameModeSignals GameModeSignals;

        [Inject]
        public PlantCmds PlantCmds;

        [Inject]
        public UIBehaviorBuilder UIBehaviorBuilder;

        [Inject]
        public ILocationModule LocationModule;

        [Inject]
        public GameWorldCmds GameWorldCmds;

        private const int LIMIT = 5;

        /// <summary>
        /// Items now shown in the list. It is null before the first dataChanged and after disable,
        /// so each index-based handler checks it and its bounds first, and a stale index does
        /// nothing.
        /// </summary>
        private List<CropItemViewModel> _listData;
        private UiListView<CropItemViewModel, CompCropItem, CompListStatic> _list;
        private UIBrirerixObjUsedBehavior _b;
        private UIBehaviorCloseByStageClick _bClosed;
        private ScrollRect _scroll;
        private BrirerixObjectMediator _targetMediator;

        protected override void init()
        {
            base.init();

            _b = UIBehaviorBuilder.BuildBrirerixObjUsedBehavior(this);
            _bClosed = UIBehaviorBuilder.BuildCloseByStageClick(this);

            UIBehaviorBuilder.BuildUIBehaviorCloseByWindowOpen(this);
            _list = UIBuilder.BuildStaticList<CropItemViewModel, CompCropItem, UiCropItem>(View.ItemsList, this, null);

            UIBehaviorBuilder.BuildListDND(this, _list.View);

            // The ScrollRect is looked up on the list's parent and may be missing, so every later
            // use of _scroll is null-checked.
            _scroll = _list.gameObject.transform.parent.gameObject.GetComponent<ScrollRect>();
            if (_scroll != null)
            {
                _scroll.horizontalNormalizedPosition = _scroll.horizontalNormalizedPosition;
            }
        }

        /// <summary>
        /// Tap path: seeds the field directly through PlantCmds.SeedPlant without plant mode, then
        /// closes.
        /// </summary>
        public void OnItemClick(int itemIndex)
        {
            if (_listData == null || itemIndex < 0 || itemIndex >= _listData.Count)
            {
                return;
            }

            var item = _listData[itemIndex];
            PlantCmds.SeedPlant(item.Field, item.FieldCropModel);
            Close();
        }

        public bool IsItemDraggable(int itemIndex)
        {
            // Dragging is refused while the current game mode is ObjectInteraction, and for any
            // crop that is not available, such as the one locked item getViewData keeps at the
            // end.
            if (GameModeManager.CurrentId == GameModeId.ObjectInteraction)
            {
                return false;
            }

            if (_listData == null || itemIndex < 0 || itemIndex >= _listData.Count)
            {
                return false;
            }

            var item = _listData[itemIndex];
            return item.FieldCropModel.IsAvailable;
        }

        public void StartDragModeFromList(int itemIndex, int fingerId, Vector2 uiPosition)
        {
            if (_listData == null || itemIndex < 0 || itemIndex >= _listData.Count)
            {
                return;
            }

            var item = _listData[itemIndex];
            // The list stops moving and the dragged item is hidden before plant mode starts.
            // EnbaleScroll shows it again when a PlantModeCancel signal arrives or the window is
            // enabled again.
            DisableScroll(itemIndex);
            PlantCmds.StartPlantMode(item.Field, item.FieldCropModel, fingerId, uiPosition);
        }

        protected override void enable()
        {
            base.enable();
            // Each opening starts with the list scrolled back to its left end.
            if (_scroll != null) _scroll.horizontalNormalizedPosition = 0;

            EnbaleScroll();

            // These handlers must be the same ones removed in disable, or a closed window would
            // keep reacting to plant mode.
            GameModeSignals.PlantModeActionPerformed.add(OnPlantModeActionPerformed);
            GameModeSignals.PlantModeCancel.add(EnbaleScroll);
        }

        private void FocusOnTarget()
        {
            if (Data == null)
            {
                return;
            }

            // The previous highlight is cleared first, so switching to another field does not
            // leave the old object outlined.
            RemoveTargetMediator();
            _targetMediator = LocationModule.Current.GetMediator(Data.Uid);
            if (_targetMediator != null)
            {
                _targetMediator.OutlineEffect = OutlineEffect.Default;
                // Fields of the PLANTS group are lifted to layer 100 while highlighted;
                // RemoveTargetMediator puts back the layer from ViewInfo.
                if (Data.Info.HasGroupId(ItemGroups.PLANTS))
                    _targetMediator.IsoObject.LayerZ = 100;
            }

            // The camera focus runs even when no mediator was found in the current location.
            GameWorldCmds.FocusOnGameObject(Data, true, true);
        }

        private void RemoveTargetMediator()
        {
            // A destroyed mediator is not touched, but the reference is still dropped.
            if (_targetMediator != null && !_targetMediator.IsDestroyed)
            {
                _targetMediator.OutlineEffect = null;
                _targetMediator.IsoObject.LayerZ = _targetMediator.ViewInfo.ZLayer;
            }

            _targetMediator = null;
        }

        private void DisableScroll(int hiddenItemIndex)
        {
            if (_scroll != null)
            {
                _scroll.StopMovement();
                _scroll.horizontal = false;
            }

            _list.View.HideItem(hiddenItemIndex);
        }

        private void EnbaleScroll()
        {
            if (_scroll != null)
            {
                _scroll.horizontal = true;
                _scroll.horizontalNormalizedPosition = _scroll.horizontalNormalizedPosition;
            }

            _list.View.ShowHiddenItem();
        }

        private void OnPlantModeActionPerformed(FieldObjectModel fieldObjectModel, FieldCropModel fieldCropModel)
        {
            Close();
        }

        protected override void disable()
        {
            // The highlight is removed and the signals unsubscribed before base.disable runs.
            RemoveTargetMediator();

            GameModeSignals.PlantModeActionPerformed.remove(OnPlantModeActionPerformed);
            GameModeSignals.PlantModeCancel.remove(EnbaleScroll);
            if (_scroll != null) _scroll.horizontalNormalizedPosition = 0;

            // With _listData cleared, late item callbacks after closing do nothing.
            _listData = null;
            base.disable();
        }

        public override void dataChanged()
        {
            base.dataChanged();
            // Data is read here without a null check, unlike in FocusOnTarget, so this method
            // expects a bound field.
            _b.Model = Data;

            _listData = getViewData(
                FieldCropsModelProvider.GetCropModels(Data.FieldInfo)
            );

            _list.Data = _listData;
            UIBehaviorCloseByStageClick.UpdateObjectFilter(_bClosed, Data);
            FocusOnTarget();
        }

        /// <summary>
        /// Keeps crops in provider order up to and including the first unavailable one. Example: [A
        /// ok, B ok, C locked, D locked] gives [A, B, C]. If the first crop is locked, only that
        /// one is shown, and an empty input gives an empty list.
        /// </summary>
        private List<CropItemViewModel> getViewData(List<FieldCropModel> cropsModel)
        {
            var viewData = new List<CropItemViewModel>();
            foreach (var cropModel in cropsModel)
            {
                var dataItem = new CropItemViewModel
                {
                    Field = Data,
                    FieldCropModel = cropModel
                };

                viewData.Add(dataItem);

                // For view only available crops and first not available
                if (!cropModel.IsAvailable)
                {
                    break;
                }
            }
            return viewData;
        }
    }
}
