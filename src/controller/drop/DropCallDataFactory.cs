/*
 * Builds DropPlusCallData descriptions of reward drops for the drop commands. Each builder picks a
 * start point in world-UI space: a grid cell, an object's anchor, a given point, a RectTransform's
 * bounds or the screen centre. It also picks a zoom-dependent scale and asks
 * DropPlusItemsDataFactory for the per-item timing, sort and layering. The named builders
 * (PlantPlus, TrashBonus, OrderAward, StorageSellPlus) wrap the Plus overloads and then adjust
 * fields. The result is the data DropCmds.Plus consumes, and DropCmds.Plus chooses a command by
 * its Type.
 */
using System.Collections.Generic;
using Brirerix.gui.core;
using Brirerix.inputs;
using Brirerix.items;
using Brirerix.objects.brirerixObject.view;
using Mivotix.Di;
using UnityEngine;
using Brirerix.app;

namespace Brirerix.controller.drop {

    public class DropCallDataFactory {

        [Inject]
        public UIUtils UIUtils;

        [Inject]
        public IGameWorldInteractive GameWorldInteractive;

        [Inject]
        public AppContext AppContext;

        [Inject]
        public DropPlusItemsDataFactory DropPlusItemsDataFactory;

        public DropCallDataFactory() {
        }
        
        /// <summary>
        /// Maps the camera zoom linearly from [ZoomMin, ZoomMax] onto a scale of [0.7, 1]. With
        /// ZoomMin 2 and ZoomMax 6, k = 0.3 / 4 = 0.075 and b = 0.7 - 0.15 = 0.55, so zoom 4 gives
        /// 0.85. A zoom outside the range is not clamped and extrapolates, and equal min and max
        /// divide by zero.
        /// </summary>
        private float getZoomDependentDropScale() {
            float gridZoomMax = AppContext.ZoomSettings.ZoomMax;
            float gridZoomMin = AppContext.ZoomSettings.ZoomMin;
            int scaleMax = 1;
            float scaleMin = 0.7f;
            float k = (scaleMax - scaleMin) / (gridZoomMax - gridZoomMin);
            float b = scaleMin - k * gridZoomMin;
            return k * GameWorldInteractive.GetCameraZoom() + b;
        }

        public DropPlusCallData PlantPlus(List<ItemPoint> items, int cellX, int cellY) {
            var result = Plus(DropPlusCallTypes.PlantAward, items, cellX, cellY);
            result.scaleModifier = getZoomDependentDropScale();
            return result;
        }

        public DropPlusCallData TrashBonus(List<ItemPoint> items, Vector3 worldUIPosition) {
            // Uses the PlantAward type, so these items get the plant sort and a 1.2 s spacing,
            // starting from the given point.
            var result = Plus(DropPlusCallTypes.PlantAward, items, worldUIPosition);
            result.scaleModifier = getZoomDependentDropScale();
            return result;
        }

        public DropPlusCallData OrderAward(List<ItemPoint> items, BrirerixObjectMediator mediator) {
            // The start point is the "drop_award" anchor on the object's view. ObjMediator is kept
            // so DropPlusOrderAward can keep moving its first-stage effects to that anchor while
            // they play.
            var result = Plus(DropPlusCallTypes.OrderAward, items, UIUtils.BrirerixObjectToWorldUI(mediator, "drop_award"));
            result.StartWorldUIPosition = UIUtils.BrirerixObjectToWorldUI(mediator, "drop_award");
            result.scaleModifier = getZoomDependentDropScale();
            result.Items = DropPlusItemsDataFactory.CreateDropPlusData(DropPlusCallTypes.OrderAward, items, result.scaleModifier, result.StartWorldUIPosition);
            result.ObjMediator = mediator;
            return result;
        }

        public DropPlusCallData StorageSellPlus(List<ItemPoint> items, Vector3 worldUIPosition) {
            var result = Plus(DropPlusCallTypes.StorageSell, items, worldUIPosition);
            // DropCmds.Plus copies StartDelay into the command's Delay, so these drops get a
            // one-second command delay.
            result.StartDelay = 1f;
            return result;
        }

        public DropPlusCallData Plus(DropPlusCallTypes type, List<ItemPoint> items, Vector3 worldUIPosition) {
            var result = new DropPlusCallData();
            result.scaleModifier = getZoomDependentDropScale();
            result.StartWorldUIPosition = worldUIPosition;
            result.Items = DropPlusItemsDataFactory.CreateDropPlusData(type, items, result.scaleModifier, result.StartWorldUIPosition);
            result.Type = type;
            return result;
        }

        public DropPlusCallData Plus (DropPlusCallTypes type, List<ItemPoint> items, int cellX, int cellY) {
            var result = new DropPlusCallData();
            result.scaleModifier = getZoomDependentDropScale();
            result.StartWorldUIPosition = UIUtils.BrirerixObjectToWorldUI(cellX, cellY);
            result.Items = DropPlusItemsDataFactory.CreateDropPlusData(type, items, result.scaleModifier, result.StartWorldUIPosition);
            result.Type = type;

            return result;
        }

        public DropPlusCallData Plus(DropPlusCallTypes type, List<ItemPoint> items, RectTransform position = null) {
            var result = new DropPlusCallData();
            // This overload never sets scaleModifier, so it stays at its default of 1 and the drop
            // ignores camera zoom.
            result.StartWorldUIPosition = (position != null) ? UIUtils.GetTransformBounds(position).center : UIUtils.WorldUIScreenCenter();
            result.Items = DropPlusItemsDataFactory.CreateDropPlusData(type, items, result.scaleModifier, result.StartWorldUIPosition);
            result.Type = type;

            return result;
        }
    }
}
