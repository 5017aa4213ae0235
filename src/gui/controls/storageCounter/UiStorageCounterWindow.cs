/*
 * Storage fill gauge for one storage slot. The window is shifted down by the slot number, and a
 * slider moves between SliderMinX and SliderMaxX according to the stored amount over the storage
 * capacity. On enable the slider jumps to the current amount; SetSlider animates it over one
 * second to show the amount after adding an item count. DOTween drives the private _sliderMoveX
 * through a getter and setter, and each step writes it into the slider's anchored position.
 */
using Brirerix.modules.storage.model;
using Mivotix.Di;
using UnityEngine;
using System.Linq;
using DG.Tweening;
using Brirerix.gui.comp.storageCounter;
using Brirerix.gui.utils;
using Brirerix.model.provider;
using Brirerix.model.proxy;


namespace Brirerix.gui.controls.storageCounter
{

    public class StorageCounterWinDO
    {
        public int SlotNumber;
        public int StorageId = 1;
    }

    public class UiStorageCounterWindow : UiRootMediator<StorageCounterWinDO, CompStorageCounterWindow>
    {
        [Inject] public StorageProxy StorageProxy;
        [Inject] public ResourceProxyProvider ResourceProxyProvider;      
        [Inject] public ResourceProxy ResourceProxy;

        private int _storageCapacity;
        private float _sliderMoveX;
        private Vector3 _position;
        private float _slotPaddingY;
        private float _sliderMinX;
        private float _sliderMaxX;


        protected override void init()
        {
            base.init();
            // The starting position is cached once, so each enable offsets from it instead of from
            // the last shifted position.
            _position = View.gameObject.transform.position;
            _slotPaddingY = View.SlotPaddingY;
            _sliderMinX = View.SliderMinX;
            _sliderMaxX = View.SliderMaxX;
        }

        protected override void enable()
        {
            base.enable();

            _storageCapacity = StorageProxy.GetStorageCapacity(Data.StorageId);

            var pos = _position;
            // Example: with SlotPaddingY 50 and slot 2, the window sits 100 units below its cached
            // position.
            pos.Set(pos.x, pos.y - _slotPaddingY * Data.SlotNumber, pos.z);
            View.gameObject.transform.position = new Vector3(pos.x, pos.y, pos.z);

            var currentCount = GetCurrentCount();
            SetSliderPosition(currentCount, 0);

            switch (Data.StorageId)
            {
                // Only storage ids 1 and 2 set an icon; any other id leaves the icon unchanged.
                case 1:
                    View.CounterIcon.Validate(AssetLinkProxy.GetLink("storage_1_icon"));
                    break;
                case 2:
                    View.CounterIcon.Validate(AssetLinkProxy.GetLink("storage_2_icon"));
                    break;
            }
        }

        public void SetSlider(int aItemCount)
        {
            // Calls made before the mediator is initialized do nothing.
            if (!IsInited)
            {
                return;
            }

            var currentCount = GetCurrentCount();
            SetSliderPosition(currentCount + aItemCount, 1);
        }


        private int GetCurrentCount()
        {
            var storageModel = StorageProxy.GetModel(Data.StorageId);
            if (storageModel == null)
            {
                return 0;
            }
                    
            var items = ResourceProxyProvider.GetResourcesByGroups(ResourceProxy.ViewStore, storageModel.groups, true);
            // The nullable sum skips null entries, and a null result counts as 0.
            var currentCount = items.Sum(sum => sum?.count) ?? 0;
            return currentCount;
        }
        
        private void SetSliderPosition(int aCount, float aMoveTime)
        {
            // Example: capacity 200 and count 50 give 25 percent; with bounds -100 and 100 the
            // target x is -100 + 2 * 25 = -50. Counts above capacity place the slider past the max
            // bound.
            var percent = aCount * 100f / _storageCapacity;

            var targetMove = DOTween.To(TargetGetterX, TargetSetterX, _sliderMinX + (_sliderMaxX - _sliderMinX)/100f*percent, aMoveTime).SetEase(Ease.Linear).OnComplete(onComplete);
            targetMove.Play();
        }

        private void TargetSetterX(float pNewValue)
        {
            _sliderMoveX = pNewValue;
            UpdateView();
        }

        private float TargetGetterX()
        {
            return _sliderMoveX;
        }

        private void onComplete()
        {
        }

        protected virtual void UpdateView()
        {
            RectTransform rt = View.CounterSlider.GetComponent<RectTransform>();
            var pos = rt.anchoredPosition;
            pos.Set(_sliderMoveX, pos.y);
            rt.anchoredPosition = new Vector2(pos.x, pos.y);
        }

    }

}
