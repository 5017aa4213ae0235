/*
 * Creates and positions the animated mediator for one drop item. It instantiates a UiDropPlus,
 * copies in the scale and item, and computes start and end screen points with a z offset. It then
 * loads the item's asset on the "drop" UI layer, either at once or after the item's delay through
 * a coroutine. DropPlus reuses the internal steps to build its custom drops.
 */
using System.Collections;
using Brirerix.gui.controls;
using Brirerix.gui.controls.cmds;
using Brirerix.gui.controls.drop;
using Brirerix.gui.core;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.controller.drop {

    public class DropPlusMediatorFactory {

        [Inject]
        public IDropCmds DropCmds;

        [Inject]
        public UICmds UICmds;

        [Inject]
        public UILayerManager UiLayerManager;

        [Inject]
        public AppContext AppContext;

        [Inject]
        public IInjector injector;

        private Transform _layer;

        public DropPlusMediatorFactory() {
        }

        public Transform Layer {
            get {
                // Unity's overloaded null check treats a destroyed Transform as null, so a
                // destroyed layer is looked up again instead of being reused.
                if (_layer == null) {
                    _layer = UiLayerManager.GetLayerTransform("drop");
                }
                return _layer;
            }
        }
        
        public UiDropPlus CreateMediator(DropPlusItemData item) {
            UiDropPlus mediator = CreateDefaultDropPlusMediator(item);

            MoveUIDropZ(mediator, item);

            // A zero Delay, which the first item of every factory-built list has, loads the asset
            // synchronously; later items wait on AppContext's coroutine container.
            if (item.Delay > 0) {
                AppContext.CoroutineContainer.StartCoroutine(delayedInit(item.Delay, mediator, item.AssetKey));
            } else {
                UICmds.InitUI(mediator, "ui", item.AssetKey, Layer);
            }

            return mediator;
        }

        internal UiDropPlus CreateDefaultDropPlusMediator(DropPlusItemData item) {
            UiDropPlus mediator = injector.InstantiateUnmapped<UiDropPlus>();
            mediator.ScaleModifier = item.ScaleModifier;
            mediator.Data = item.Item;
            return mediator;
        }

        internal void MoveUIDropZ(UiDropPlus mediator, DropPlusItemData data) {
            var endPosition = DropCmds.GetDropFinishPosition(mediator.Data);
            // Both ends shift by -20 z per level, so level 3 puts the start and end 60 units lower
            // and drops of different levels sit apart in depth.
            endPosition.z -= 20f * data.ZLevel;
            mediator.EndPositionScreen = endPosition;

            var startPosition = data.StartWorldUIPosition;
            startPosition.z -= 20f * data.ZLevel;
            mediator.StartPositionScreen = startPosition;
        }

        internal IEnumerator delayedInit(float delay, IUIMediator mediator, string assetKey) {
            yield return new WaitForSeconds(delay);
            UICmds.InitUI(mediator, "ui", assetKey, Layer);
        }

    }

}
