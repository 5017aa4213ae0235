/*
 * Renders one shop good by switching a state machine among four sub-views built from prefabs:
 * normal, limit, storage and not available. It also keeps a notice bubble bound to the good id. On
 * each data change, _validateData checks the states in priority order: goods held in the store,
 * then buyable, then limit reached, otherwise not available. The chosen sub-view gets the same
 * view model before the switch, and the render button's interactivity and object key are set to
 * match.
 */
using UnityEngine.UI;
using Mivotix.Di;
using Brirerix.gui.behaviours;
using Brirerix.gui.comp.shop;
using Brirerix.model.provider;
using Brirerix.gui.utils;
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.model.proxy;

namespace Brirerix.gui.controls.shop {
    public class UiShopGoodRenderer : UiMediatorComposite<UIShopGoodViewModel, CompShopGood> {

        [Inject] public ResourceProxy ResourceProxy;
        [Inject] public ShopProxyProvider ShopProxyProvider;
        [Inject] public UIBehaviorBuilder UIBehaviorBuilder;
        [Inject] public UIBuilder UIBuilder;

        private UiShopGoodStateNormal _normal;
        private UiShopGoodStateLimit _limit;
        private UiShopGoodStateStorage _storage;
        private UiShopGoodStateNotAvailable _notAvailable;

        private UIShopNoticeBehaviour _noticeBehaviour;
        private StateMachine _stateMachine;
        
        /// <summary>
        /// Keys registered with the state machine in init; ChangeState must use the same strings.
        /// </summary>
        private static class States {
            public const string NOT_AVAILABLE = "NOT_AVAILABLE";
            public const string STORAGE = "STORAGE";
            public const string LIMIT = "LIMIT";
            public const string NORMAL = "NORMAL";
        }

        protected override void init() {
            base.init();
            _normal = UIBuilder.BuildProto<UiShopGoodStateNormal>(View.PrefabNormal);
            _limit = UIBuilder.BuildProto<UiShopGoodStateLimit>(View.PrefabLimit);
            _storage = UIBuilder.BuildProto<UiShopGoodStateStorage>(View.PrefabStorage);
            _notAvailable = UIBuilder.BuildProto<UiShopGoodStateNotAvailable>(View.PrefabNotAvaible);

            _stateMachine = UIBehaviorBuilder.BuildStateMachine(this, true);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.NORMAL, _normal, this);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.LIMIT, _limit, this);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.STORAGE, _storage, this);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.NOT_AVAILABLE, _notAvailable, this);

            // The target id starts at -1 and is set from the good id in _validateData.
            _noticeBehaviour = UIBehaviorBuilder.BuildShopNoticeBehaviour(this, View.TargetNotif, false, 
                UIShopNoticeBehaviour.NoticeType.ShopItem, -1);

            _stateMachine.Changed.add(OnStateChange);
        }

        /// <summary>
        /// Unity UI draws later siblings over earlier ones. The guard skips the move when the view
        /// or bubble is gone or detached.
        /// </summary>
        private void OnStateChange() {
            if (View == null || View.TargetNotif == null || View.TargetNotif.transform.parent == null) {
                return;
            }

            // Kludge to show the bubble on top, above the text in state layer.
            View.TargetNotif.transform.SetSiblingIndex(View.TargetNotif.transform.parent.childCount - 1);
        }

        public override void dataChanged() {
            base.dataChanged();
            // Switches from data changes always happen without a transition.
            _validateData(false);
        }

        private void _validateData(bool useTransition) {
            // The notice is refreshed even for null data, with id -1.
            _noticeBehaviour.noticeTargetId = Data != null ? Data.GoodId : -1;
            _noticeBehaviour.UpdateVisible();

            if (Data == null) {
                return;
            }
            
            //Если produce и значение больше 0 - показываем state получения из хранилища.
            if (Data.GoodTarget.type == 1 && ResourceProxy.RealStore.GetCount(Data.GoodTarget) > 0) {
                _storage.Data = Data;
                View.RendererButton.interactable = true;
                _stateMachine.ChangeState(States.STORAGE, useTransition);
            } 
            else if (Data.GoodInfo != null){

                if (ShopProxyProvider.AvailableToBuy(Data.GoodInfo.id)){
                    _normal.Data = Data;
                    View.RendererButton.interactable = true;
                    _stateMachine.ChangeState(States.NORMAL, useTransition);
                }
                else {
                    View.RendererButton.interactable = false;
                    int limitCount = ShopProxyProvider.GetLimitCount(Data.GoodInfo.id);
                    int targetCount = ShopProxyProvider.GetTargetCount(Data.GoodInfo.id);

                    // Example: limit 5 with target count 5 shows LIMIT. A limit of 0 always falls
                    // through to NOT_AVAILABLE.
                    if (limitCount>0 && limitCount<=targetCount){
                        _limit.Data = Data;
                        _stateMachine.ChangeState(States.LIMIT, useTransition);
                    } else {
                        _notAvailable.Data = Data;
                        _stateMachine.ChangeState(States.NOT_AVAILABLE, useTransition);
                    }
                }
            }
            else {
                View.RendererButton.interactable = false;
                _notAvailable.Data = Data;
                _stateMachine.ChangeState(States.NOT_AVAILABLE, useTransition);
            }

            // Reached only for non-null data; the key joins the SHOP_GOOD prefix with the target's
            // uniqId.
            View.RendererButton.SetObjectKey(UILinks.SHOP_GOOD+Data.GoodTarget.uniqId);
        }
    }
}
