/*
 * Plays a plus drop for every item in a DropPlusCallData. execute registers each item with
 * DropProxy before running the CmdDrop flow. start builds one animated mediator per item through
 * DropPlusMediatorFactory, and each mediator's DropComplete calls onDropComplete once. The
 * protected helpers give derived drop commands the same factory, layer and completion hook.
 */
using System.Collections;
using Brirerix.gui.controls.cmds;
using Brirerix.gui.controls.drop;
using Brirerix.items;
using Mivotix.Di;
using Brirerix.controller.sound;
using Brirerix.model.provider;
using UnityEngine;

namespace Brirerix.controller.drop {
    public class DropPlus : CmdDrop {
        [Inject]
        public DropProxy proxy;

        [Inject]
        public DropSignals dropSignals;

        [Inject]
        public ISoundCmds SoundCmds;

        [Inject]
        public SoundProvider SoundProvider;

        [Inject]
        public DropPlusMediatorFactory MediatorFactory;

        protected DropPlusCallData _data;

        public DropPlus() {

        }

        public DropPlus Init(DropPlusCallData data) {
            _data = data;
            return this;
        }

        public override void execute() {
            // Registering every item first keeps HasDropPlus true while any registered count is
            // outstanding, so AllDropFinished waits for the last item.
            foreach (DropPlusItemData itemData in _data.Items) {
                proxy.AddPropPlus(itemData.Item);
            }

            base.execute();
        }

        protected override void start() {
            base.start();

            foreach (DropPlusItemData itemData in _data.Items) {
                UiDropPlus mediator = MediatorFactory.CreateMediator(itemData);
                mediator.DropComplete.addOnce(onDropComplete);
            }
        }

        /// <summary>
        /// Per-item hook of the drop kinds that build each item's view themselves (DropPlusCrafting,
        /// DropPlusMoney, DropPlusPlant, DropPlusStorageSell); start shows the items through
        /// MediatorFactory and does not call it.
        /// </summary>
        protected virtual void CreateItemDrop(ItemPoint item) {
        }

        protected UICmds UICmds { get { return MediatorFactory.UICmds; } }

        protected Transform _layer { get { return MediatorFactory.Layer; } }

        protected UiDropPlus CreateDefaultDropPlusMediator(ItemPoint item) {
            // The item data built here holds only the item, this call's scale and its start point;
            // Delay, ZLevel and AssetKey keep their defaults.
            UiDropPlus mediator = MediatorFactory.CreateDefaultDropPlusMediator(new DropPlusItemData {
                Item = item, ScaleModifier = _data.scaleModifier, StartWorldUIPosition = _data.StartWorldUIPosition });
            mediator.DropComplete.addOnce(onDropComplete);
            return mediator;
        }

        protected void MoveUIDropZ(UiDropPlus mediator, int zLevel) {
            // Only ZLevel and the start point are filled in, which is all MoveUIDropZ reads apart
            // from the mediator's own Data.
            MediatorFactory.MoveUIDropZ(mediator, new DropPlusItemData { ZLevel = zLevel, StartWorldUIPosition = _data.StartWorldUIPosition });
        }

        protected IEnumerator createDelayedDrop(float delay, UiDropPlus mediator, string assetKey) {
            return MediatorFactory.delayedInit(delay, mediator, assetKey);
        }

        protected virtual void onDropComplete(ItemPoint item) {
            // The proxy is decremented before AllDropFinished is checked, so the item that empties
            // it triggers the signal. A count left above zero keeps its entry pending.
            SoundCmds.Play(SoundProvider.GetDrop(item.type, item.id));

            proxy.CompleteDropPlus(item.type, item.id, item.count);

            dropSignals.DropItemFinished.dispatch(item.type, item.id, item.count);

            if (!proxy.HasDropPlus()) {
                dropSignals.AllDropFinished.dispatch();
            }
        }

    } 
		
}
