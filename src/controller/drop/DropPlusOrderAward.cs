/*
 * Plays an order reward drop that starts at an object's "drop_award" anchor. execute registers the
 * items with DropProxy and subscribes to the per-frame Update signal, and start runs a coroutine
 * that launches the items 0.6 s apart. Type 0 ids 0 and 2 first play a particle effect at the
 * anchor for 2.5 s and then fly as a drop; other items fly straight away. While subscribed,
 * onUpdate keeps the effects and the start point on the anchor. Each completed item updates
 * DropProxy and the drop signals.
 */
using System.Collections;
using System.Collections.Generic;
using Brirerix.controller.sound;
using Brirerix.gui.comp;
using Brirerix.gui.controls;
using Brirerix.gui.controls.cmds;
using Brirerix.gui.controls.drop;
using Brirerix.gui.core;
using Brirerix.items;
using Brirerix.objects.brirerixObject.view;
using Brirerix.app;
using Brirerix.model.provider;
using UnityEngine;
using Inject = Mivotix.Di.Inject;
using IInjector = Mivotix.Di.IInjector;
using Vector3 = UnityEngine.Vector3;
using org.osflash.signals;

namespace Brirerix.controller.drop {

    public class DropPlusOrderAward : CmdDrop {
        [Inject]
        public AppSignals AppSignals;

        [Inject]
        public UIUtils UIUtils;

        [Inject]
        public UICmds UICmds;

        [Inject]
        public ISoundCmds SoundCmds;

        [Inject]
        public DropProxy proxy;

        [Inject]
        public DropSignals dropSignals;

        [Inject]
        public IInjector injector;

        [Inject]
        public SoundProvider SoundProvider;

        [Inject]
        public UILayerManager UiLayerManager;

        [Inject]
        public IDropCmds DropCmds;
        
        [Inject]
        public AppContext AppContext;

        protected DropPlusCallData _data;

        /// <summary>
        /// First-stage effects that onUpdate keeps on the anchor; specialDrop adds each one and
        /// removes it when it is destroyed.
        /// </summary>
        private List<UIMediator> _parts1 = new List<UIMediator>();

        private Transform _layer;

        public DropPlusOrderAward() {
        }

        public override void execute() {
            // The layer is fetched once per execute and used for every asset this command loads.
            _layer = UiLayerManager.GetLayerTransform("drop");

            // Subscribed before any effect exists; onUpdate then moves whatever is in _parts1
            // until onDropComplete removes the handler.
            AppSignals.Update.add(onUpdate);

            foreach (DropPlusItemData itemData in _data.Items) {
                proxy.AddPropPlus(itemData.Item);
            }

            base.execute();
        }

        protected override void start() {
            base.start();

            AppContext.CoroutineContainer.StartCoroutine(CreateDrop());
        }

        IEnumerator CreateDrop() {
            // Items start 0.6 s apart whatever their Delay says, and the loop does not wait for an
            // item's flight to finish before launching the next.
            foreach (DropPlusItemData item in _data.Items) {
                CreateItemDrop(item);
                yield return new WaitForSeconds(0.6f);
            }
        }

        public DropPlusOrderAward Init(DropPlusCallData data) {
            _data = data;
            return this;
        }

        void onUpdate() {
            // Runs on every Update. The anchor is re-read so the effects follow the object on
            // screen, and the refreshed StartWorldUIPosition is also where later second-stage
            // drops take off.
            if (_data != null && _data.ObjMediator != null) {
                for (int i = 0; i < _parts1.Count; i++) {
                    _data.StartWorldUIPosition = UIUtils.BrirerixObjectToWorldUI(_data.ObjMediator, "drop_award");
                    UIMediator mediator = _parts1[i];
                    if (mediator != null && mediator.gameObject != null) {
                        mediator.gameObject.transform.position = _data.StartWorldUIPosition;
                    }
                }
            }
        }

        protected void onDropComplete(ItemPoint item) {
            // The first completed item clears the effect list and unsubscribes onUpdate for the
            // whole command, so any effects still playing stop following the anchor.
            _parts1.Clear();

            AppSignals.Update.remove(onUpdate);

            SoundCmds.Play(SoundProvider.GetDrop(item.type, item.id));

            proxy.CompleteDropPlus(item.type, item.id, item.count);

            dropSignals.DropItemFinished.dispatch(item.type, item.id, item.count);

            if (!proxy.HasDropPlus()) {
                dropSignals.AllDropFinished.dispatch();
            }
        }

        private void CreateItemDrop(DropPlusItemData item) {
            // Type 0 ids 0 and 2 take the two-stage path on a coroutine; all others, including
            // type 0 id 1, fly directly.
            if (item.Item.type == 0) {
                if (item.Item.id == 0 || item.Item.id == 2) {
                    AppContext.CoroutineContainer.StartCoroutine(specialDrop(item.Item));
                } else {
                    defaultDropItem(item.Item);
                }
            } else {
                defaultDropItem(item.Item);
            }
        }
        
        private UiDropPlus CreateDefaultDropPlusMediator(ItemPoint data) {
            UiDropPlus mediator = injector.InstantiateUnmapped<UiDropPlus>();
            mediator.DropComplete.addOnce(onDropComplete);
            mediator.ScaleModifier = _data.scaleModifier;
            mediator.Data = data;
            return mediator;
        }

        private void defaultDropItem(ItemPoint item) {
            string sharedKey = "ui";
            string assetKey = string.Empty;

            // Here type 0 id 1 falls through to "DropItem", because only ids 0 and 2 of type 0 get
            // their own keys.
            if (item.type == 0 && item.id == 0) {
                assetKey = "DropXP";
            } else if (item.type == 0 && item.id == 2) {
                assetKey = "DropGold";
            } else {
                assetKey = "DropItem";
            }

            UiDropPlus mediator = CreateDefaultDropPlusMediator(item);
            mediator.StartPositionScreen = _data.StartWorldUIPosition;
            mediator.EndPositionScreen = DropCmds.GetDropFinishPosition(item);
            mediator.ScaleModifier = _data.scaleModifier;
            UICmds.InitUI(mediator, sharedKey, assetKey, _layer);
            mediator.AcceptData(item);
        }
       
        private IEnumerator specialDrop(ItemPoint item) {

            UIMediator part1 = injector.InstantiateUnmapped<UIMediator>();
            _parts1.Add(part1);
            if (item.id == 2) {
                UICmds.InitUI(part1, "ui", "DropOrderRewardCoins", _layer);
            } else {
                UICmds.InitUI(part1, "ui", "DropOrderRewardXp", _layer);
            }

            // Waits until part1 reports IsInited before touching its gameObject.
            yield return new WaitUntil(() => {
                return part1.IsInited;
            });
            ParticlesCountModifier particlesCountModifier = part1.gameObject.GetComponent<ParticlesCountModifier>();
            if (particlesCountModifier != null) {
                // The particle count follows the item count up to 20: a reward of 7 shows 7
                // particles, and a reward of 150 shows 20.
                particlesCountModifier.Count = Mathf.Min(item.count, 20);
                particlesCountModifier.UpdateCount();
            }
            part1.gameObject.transform.localScale = new Vector3(_data.scaleModifier, _data.scaleModifier, _data.scaleModifier);
            part1.gameObject.transform.position = _data.StartWorldUIPosition;

            yield return new WaitForSeconds(2.5f);

            // After 2.5 s the effect is destroyed and taken out of _parts1, so onUpdate no longer
            // moves it.
            part1.Destroy(true);
            _parts1.Remove(part1);
            part1 = null;

            UiDropPlus part2 = CreateDefaultDropPlusMediator(item);
            part2.ScaleModifier = _data.scaleModifier;
            // The flight starts from StartWorldUIPosition as last refreshed by onUpdate, not
            // necessarily from where the effect was first placed.
            part2.StartPositionScreen = _data.StartWorldUIPosition;
            part2.EndPositionScreen = DropCmds.GetDropFinishPosition(item);
            part2.StartFromFly = true;
            UICmds.InitUI(part2, "ui", item.id == 2 ? "DropGold" : "DropXP", _layer);

            yield return new WaitUntil(() => {
                return part2.IsInited;
            });

            part2.AcceptData(item);
        }
    }

}
