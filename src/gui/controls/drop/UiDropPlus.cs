/*
 * Animates a "+N" item pickup from a screen start point to an end point. Each data change sets the
 * icon, count, scale and start position, then starts the flight either at once when StartFromFly
 * is true or when the animator exits DropItemAnimIn. The flight dispatches StartDropPlusFlight and
 * calls StartFly. A coroutine on the shared container then waits, dispatches DropComplete and
 * destroys the mediator.
 */
using DG.Tweening;
using Brirerix.gui.comp.drop;
using Brirerix.items;
using Brirerix.model.items;
using Brirerix.model.provider;
using System;
using System.Collections;
using Brirerix.controller.drop;
using Brirerix.gui.utils;
using org.osflash.signals;
using UnityEngine;

namespace Brirerix.gui.controls.drop
{
    public class UiDropPlus : UiMediatorComposite<ItemPoint, CompSimpleDrop>
    {
        [Mivotix.Di.Inject]
        public IItemInfoProvider ItemInfoProvider;
        [Mivotix.Di.Inject]
        public AppContext AppContext;
        [Mivotix.Di.Inject]
        public DropSignals DropSignals;

        private ItemInfo _itemInfo;
        /// <summary>
        /// All listeners are removed in Destroy, so it fires at most once per drop, after the wait.
        /// </summary>
        public Signal<ItemPoint> DropComplete = new Signal<ItemPoint>();
        /// <summary>
        /// These fields must be set before Data is assigned, because dataChanged reads them
        /// immediately.
        /// </summary>
        public Vector3 StartPositionScreen;
        public Vector3 EndPositionScreen;
        public float ScaleModifier = 1;
        public bool StartFromFly = false;

        private string _icon;
        private string _iconBundle;
        
        public override void dataChanged()
        {
            base.dataChanged();
            
            StartAnimation();
        }

        private void StartAnimation()
        {
            View.enabled = false;
            
            ItemInfo itemInfo = ItemInfoProvider.getInfo(Data, true);

            ItemInfoUtils.UpdateImage(View.Image, itemInfo, "default");

            View.Text.text = String.Format("+{0}", Data.count);

            View.SetScaleAndPosition(StartPositionScreen, ScaleModifier);
            
            if (StartFromFly)
                Fly();
            else
                Animations.StateExit.addOnce(Fly, "DropItemAnimIn", "Base Layer");
        }

        void Fly()
        {
            DropSignals.StartDropPlusFlight.dispatch(Data);

            View.StartFly(StartPositionScreen, EndPositionScreen, 1f);

            AppContext.CoroutineContainer.StartCoroutine(DropItemAnimOut());
        }

        IEnumerator DropItemAnimOut()
        {
            // Waits slightly longer than the 1f passed to StartFly: 1.05 seconds against 1.
            yield return new WaitForSeconds(1.05f);

            DropComplete.dispatch(Data);
            Destroy();
        }

        public override void Destroy(bool destroyGameObject = true)
        {
            DropComplete.removeAll();
            _itemInfo = null;
            base.Destroy(destroyGameObject);
        }
    }
}
