/*
 * Runs the animal farm window. It shows one slot per animal, padded up to the farm's limit, the
 * feed item with its stored count, and drag modes for feeding or harvesting. dataChanged reads the
 * feed item from the farm animal's recipe and rebuilds the slot models. Those models are kept in
 * _listModel, so the touch, drag and click handlers index into the list currently shown. While
 * enabled, the window listens for processed resources, added animals, feed cancellation and slot
 * touches; disable removes these listeners. Drag modes get DndNode arrays built from each filled
 * slot's collider, converted to screen space.
 */
using System;
using Brirerix.controller.farms;
using Brirerix.controller.utils;
using Brirerix.gameModes;
using Brirerix.gui.behaviours;
using Brirerix.gui.comp.animal;
using Brirerix.gui.comp.list;
using Brirerix.gui.comp.mainMenu;
using Brirerix.gui.controls.lists;
using Brirerix.gui.controls.mainMenu;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.farms;
using Brirerix.model.provider;
using Brirerix.modules.resource;
using Brirerix.objects;
using Mivotix.Di;
using UnityEngine;
using UnityEngine.EventSystems;
using UIWidgets;

namespace Brirerix.gui.controls.animal
{
    public class UiWindowAnimal : UiRootMediator<FarmObjectModel,CompWindowAnimal> , UIBtnDragAndDropBehaviour.IHandler
    {
        [Inject] public AnimalCmds AnimalCmds;
        [Inject] public BrirerixObjectProvider BrirerixObjectProvider;
        [Inject] public AnimalSignals AnimalSignals;
        [Inject] public UIUtils UIUtils;
        [Inject] public GameModeSignals GameModeSignals;
        [Inject] public AnimalUtils AnimalUtils;
        [Inject] public AnimalDataProvider AnimalDataProvider;
        [Inject] public ResourceProxy ResourceProxy;
        [Inject] public ResourceSignals ResourceSignals;
        [Inject] public UIBehaviorBuilder UIBehaviorBuilder;

        UiItemPoint _feedBtn;

        UiUiList<AnimalSlotViewDataProvider,CompSimpleList> _slots;
        ObservableList<AnimalSlotViewDataProvider> _listModel;
        private ItemPoint _feedItem;

        protected override void init()
        {
            base.init();
            _slots = UIBuilder.BuildList<AnimalSlotViewDataProvider, CompSimpleList>(View.Group, this, new UIBuilderAnimalSlot());
            // Until dataChanged supplies real models, the list holds four null entries.
            _slots.Data = new ObservableList<AnimalSlotViewDataProvider>(new AnimalSlotViewDataProvider[4]);
            _feedBtn = UIBuilder.BuildItemPoint(View.FeedBtn, this);
            
            // The window itself is the drag-and-drop handler for the feed button, answering
            // through IsDndBtnDraggable, StartDragMode and OnDndBtnClick.
            UIBehaviorBuilder.BuildBtnDND(this, View.FeedBtn.Btn);

            UIBuilder.BuildTypedMediator<UIDiamondsShopBar, int, CompResourceShopBar>(View.DiamondsShopBar, this);
            UIBuilder.BuildTypedMediator<UICoinsShopBar, int, CompResourceShopBar>(View.CoinsShopBar, this);
            
            if (View.BtnClose != null)
            {
                View.BtnClose.SetObjectKey(UILinks.BTN_CLOSE_ANIMAL);
            }
        }

        /// <summary>
        /// Starts harvest mode from a pressed slot only for a known, unlocked, ready animal.
        /// Out-of-range indexes, uids that do not resolve to an AnimalObjectModel, locked animals
        /// and animals that are not ready are ignored.
        /// </summary>
        void OnAnimalTouchDown(int index, Transform transform, PointerEventData pointerEventData)
        {
            if (index < 0 || index >= _listModel.Count)
            {
                return;
            }

            AnimalSlotViewDataProvider data = _listModel[index];
            AnimalObjectModel objModel = BrirerixObjectProvider.GetObjectByUid(data.AnimalUid) as AnimalObjectModel;
            if (objModel == null || objModel.IsLocked)
            {
                return;
            }

            if (!AnimalUtils.IsAnimalReady(objModel))
            {
                return;
            }
            
            AnimalCmds.StartHarvestMode(objModel, CreateDndNodes(), pointerEventData.pointerId);
        }
        
        public override void dataChanged()
        {
            base.dataChanged();
            View.Header.Data = Data.FarmInfo.ObjectInfo.NameLink;
            // The first input of the farm animal's recipe serves as the feed item; updateFeedItem
            // then writes the stored count into it.
            _feedItem =  AnimalDataProvider.GetAnimalRecipe(Data.FarmInfo.AnimalId).Input[0].cloneItem();

            updateFeedItem();
            
            UpdateSlots();
        }
        
       
        private void updateFeedItem()
        {
            _feedItem.count = ResourceProxy.RealStore.GetCount(_feedItem);
            _feedBtn.Data = _feedItem;
        }
        

        /// <summary>
        /// Adds one entry per animal uid, then pads until the farm's Limit. For example, 2 animals
        /// with Limit 4 give indexes 0 to 3; 5 animals with Limit 4 give five entries. Entries
        /// carry only the index, farm and animal id. Returns null when there is no data.
        /// </summary>
        ObservableList<AnimalSlotViewDataProvider> GetSlotViewModels()
        {
            if (Data == null)
            {
                return null;
            }
            
            ObservableList<AnimalSlotViewDataProvider> res = new ObservableList<AnimalSlotViewDataProvider>();
            foreach (int uid in Data.AnimalUids)
            {
                res.Add(initViewData(res.Count));
            }
            while (res.Count < Data.FarmInfo.Limit)
            {
                res.Add(initViewData(res.Count));
            }
            return res;
        }

        AnimalSlotViewDataProvider initViewData(int index)
        {
            return new AnimalSlotViewDataProvider()
            {
                Index = index,
                FarmModel = Data,
                AnimalId = Data.FarmInfo.AnimalId
            };
        }

        protected override void enable()
        {
            base.enable();
            ResourceSignals.PROCESS_ITEM.add(onProccessItem);
            AnimalSignals.OnAnimalViewAdded.add(OnAnimalAdded);
            GameModeSignals.AnimalFeedCancel.add(OnAnimalFeedCancel);
            _slots.OnItemDownSignal.add(OnAnimalTouchDown);
            
            // The feed icon is shown again on every enable, since a drag started in StartDragMode
            // hides it.
            _feedBtn.View.Btn.SetObjectKey(UILinks.ANIMAL_FEED_BTN);

            SetFeedButtonIconVisible(true);
        }

        /// <summary>
        /// Only a processed item equal to the feed item, compared by itemEquals, refreshes the
        /// displayed count.
        /// </summary>
        private void onProccessItem(ItemPoint obj)
        {
            if (_feedItem != null && _feedItem.itemEquals(obj, false))
            {
                updateFeedItem();
            }
        }

        private void OnAnimalFeedCancel()
        {
            SetFeedButtonIconVisible(true);
        }

        /// <summary>
        /// Makes one node per animal uid by walking the slot models in order. It stops at the first
        /// slot without an AnimalModel, so the remaining array entries stay null. Each node's
        /// ScreenRect is the slot renderer's collider converted to screen space. _listModel needs
        /// at least as many entries as Data.AnimalUids.
        /// </summary>
        DndNode<AnimalObjectModel>[] CreateDndNodes()
        {
            DndNode<AnimalObjectModel>[] nodes = new DndNode<AnimalObjectModel>[Data.AnimalUids.Count];
            for (int i = 0, count = nodes.Length; i < count; ++i)
            {
                var data = _listModel[i];
                if (data.AnimalModel == null)
                {
                    break;
                }

                CompAnimalRenderer renderer = _slots.View.GetRenderer(i).GetComponent<CompAnimalRenderer>();
                RectTransform rectTransform = renderer.Collider;
                Rect rect = UIUtils.ToScreenRect(rectTransform);
                nodes[i] = new DndNode<AnimalObjectModel>
                {
                    Model = data.AnimalModel,
                    ScreenRect = rect,
                    Transform = rectTransform
                };
            }

            return nodes;
        }

        void SetFeedButtonIconVisible(bool visible)
        {
            UIUtils.SetUiObjectVisible(_feedBtn.View.Image.gameObject, visible);
        }

        /// <summary>
        /// Events for other farms are ignored; the feed button becomes active only once this farm
        /// has an animal.
        /// </summary>
        void OnAnimalAdded(FarmObjectModel farmObjectModel, AnimalObjectModel animalObjectModel)
        {
            if (Data == null || Data.Uid != farmObjectModel.Uid)
            {
                return;
            }

            _feedBtn.ChangeActive(Data.AnimalUids.Count > 0, "native");
        }

        private void UpdateSlots()
        {
            // Replacing _listModel here keeps the handlers' indexes in step with the list just
            // shown.
            _listModel = GetSlotViewModels();
            _slots.Data = _listModel;
            _feedBtn.ChangeActive(Data.AnimalUids.Count > 0, "native");
        }

        protected override void disable()
        {
            ResourceSignals.PROCESS_ITEM.remove(onProccessItem);
            AnimalSignals.OnAnimalViewAdded.remove(OnAnimalAdded);
            GameModeSignals.AnimalFeedCancel.remove(OnAnimalFeedCancel);
            _slots.OnItemDownSignal.remove(OnAnimalTouchDown);
            base.disable();
        }

        /// <summary>
        /// Dragging is refused in the UiInteraction game mode and while the farm has no animals.
        /// </summary>
        public bool IsDndBtnDraggable()
        {
            if (GameModeManager.CurrentId == GameModeId.UiInteraction)
            {
                return false;
            }

            return Data.AnimalUids.Count > 0;
        }

        public void StartDragMode(int fingerId, Vector2 uiPosition)
        {
            // Does nothing before dataChanged has built _listModel; the hidden icon returns on
            // feed cancel or on the next enable.
            if (_listModel == null || !IsDndBtnDraggable())
            {
                return;
            }

            SetFeedButtonIconVisible(false);
            AnimalCmds.StartFeedMode(Data, CreateDndNodes(), fingerId);
        }

        /// <summary>
        /// A plain click feeds at most one animal, the first hungry one in slot order, aiming at
        /// its renderer's collider; if no animal is hungry, nothing happens.
        /// </summary>
        public void OnDndBtnClick()
        {
            if (!IsDndBtnDraggable())
            {
                return;
            }

            //find first animal, wich required feed
            foreach (AnimalSlotViewDataProvider animalSlotViewDataProvider in _listModel)
            {
                if (animalSlotViewDataProvider.AnimalModel == null || animalSlotViewDataProvider.AnimalModel.AnimalState != AnimalState.HUNGRY)
                {
                    continue;
                }

                CompAnimalRenderer renderer = _slots.View.GetRenderer(animalSlotViewDataProvider.Index).GetComponent<CompAnimalRenderer>();
                RectTransform rectTransform = renderer.Collider;
                AnimalCmds.Feed(animalSlotViewDataProvider.AnimalModel, rectTransform);
                break;
            }
        }

    }
}
