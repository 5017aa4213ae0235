/*
 * Box slots panel inside the balancer window. It shows a list of box slots padded to a minimum
 * length, a diamond counter with a plus button, and an info text that depends on whether the box
 * popup is open. Clicking a missing or empty slot closes the popup, clicking a finished slot
 * collects it and then closes the popup, and clicking any other slot opens the popup at that
 * renderer's popup point. The info text is refreshed after each selection, on enable, and when the
 * "BoxPopup" root starts opening or really closes.
 */
using System.Collections.Generic;
using Brirerix.controller.box;
using Brirerix.controller.hint;
using Brirerix.gui.comp.box.boxes;
using Brirerix.gui.comp.list;
using Brirerix.gui.controls.btns;
using Brirerix.gui.controls.lists;
using Brirerix.gui.controls.mainMenu;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.model.box;
using Brirerix.model.proxy;
using Mivotix.Di;
using Brirerix.model.proxy.localizeText;
using UnityEngine.EventSystems;

namespace Brirerix.gui.controls.box.boxes
{
    public class UIBalancerBoxes : UiMediatorComposite<int, CompBalancerBoxes>
    {
        /// <summary>
        /// Minimum number of list rows. Missing rows are padded with nulls, and extra models are
        /// all kept.
        /// </summary>
        private const int BOX_LIMIT = 4;

        [Inject]
        public BoxProxy BoxProxy;

        [Inject]
        public IBoxCmds BoxCmds;

        [Inject]
        public IUIRootManager UIRootManager;

        [Inject]
        public UIRootMngProxy UIRootMngProxy;

        [Inject]
        public GuiSignals GuiSignals;

        [Inject]
        public UIBuilder UIBuilder;

        [Inject]
        public HintUtils HintUtils;

        [Inject]
        public global::Brirerix.controller.pay.PayCmds PayCmds;

        UiListView<BoxSlotModel, CompBoxRenderer, CompListDesign> _uiList;

        UiBoxRenderer _lastBox;

        protected override void init()
        {
            base.init();
            View.TxtHead.SetTextLink("WindowBox.TxtHead");
            View.TxtInfo.SetTextLink("WindowBox.TxtInfo.NoBox");

            View.Bg.Click.add(OnBgClick);

            _uiList = UIBuilder.BuildDesignList<BoxSlotModel, CompBoxRenderer, UiBoxRenderer>(View.BoxList, this, gameObject.transform);

            var textDiamonds = UIBuilder.BuildTypedMediator<UiTextResourceCount, TextData, comp.LocalizeText>(View.TxtDiamonds, this);
            textDiamonds.ItemType = ItemType.RESOURCE;
            textDiamonds.ItemId = 1;
            View.BtnPlusDiamonds.HintData = HintUtils.GetTextHintData(View.BtnPlusDiamonds.transform, "MainMenu.PlusDiamonds.hint.title", "MainMenu.PlusDiamonds.hint.descr");
        }

        void OnBgClick(PointerEventData pointerEventData)
        {
            BoxCmds.CloseBoxPopup();
        }

        /// <summary>
        /// Example: index 2 in state Finish calls Collect(2) and then select(-1), which closes the
        /// popup and refreshes the text. A slot in any other non-empty state opens the popup.
        /// </summary>
        void onItemClicked(int index)
        {
            var state = BoxProxy.GetSlotModel(index);
            if (state == null || state.State == BoxSlotState.Empty)
            {
                select(-1);
            }
            else
            {
                if (state.State == BoxSlotState.Finish)
                {
                    BoxCmds.Collect(index);
                    select(-1);
                }
                else
                {
                    select(index);
                }
            }
        }

        /// <summary>
        /// An index of -1 means no selection and closes the popup. Any other index opens the popup
        /// for that slot. Both paths then refresh the info text.
        /// </summary>
        void select(int index)
        {
            if (index == -1)
            {
                BoxCmds.CloseBoxPopup();
            }
            else
            {
                BoxCmds.SlotClicked(index, _uiList.GetMediator(index).View.PopupPoint);
            }
            updateText();
        }

        void updateText()
        {
            // While the popup is open the info text is hidden. Otherwise its key depends on
            // whether any slot is non-empty.
            if (UIRootMngProxy.IsDataOpen("BoxPopup"))
            {
                View.TxtInfo.gameObject.SetActive(false);
            }
            else
            {
                View.TxtInfo.SetTextLink(BoxProxy.HasNotEmptySlot() ? "WindowBox.TxtInfo.HaveBox" : "WindowBox.TxtInfo.NoBox");
                View.TxtInfo.gameObject.SetActive(true);
            }


        }

        protected override void enable()
        {
            base.enable();
            View.BtnClose.Click.add(onCloseClick);
            _uiList.View.Selection.OnItemClickSignal.add(onItemClicked);
            // The list data is rebuilt on each enable, so the rows reflect BoxProxy's current
            // slots.
            _uiList.Data = getListData();
            GuiSignals.UIRootOpenStart.add(OnUIChanged);
            GuiSignals.UIRootRealClose.add(OnUIChanged);
            View.BtnPlusDiamonds.Click.add(openDiamondsWindow);
            updateText();
        }

        void OnUIChanged(UIRootData uiData)
        {
            // Only open and close events for the box popup affect the info text.
            if (uiData.UniKey == "BoxPopup")
            {
                updateText();
            }
        }

        protected override void disable()
        {
            GuiSignals.UIRootRealClose.remove(OnUIChanged);
            GuiSignals.UIRootOpenStart.remove(OnUIChanged);
            View.BtnClose.Click.remove(onCloseClick);
            _uiList.View.Selection.OnItemClickSignal.remove(onItemClicked);
            View.BtnPlusDiamonds.Click.remove(openDiamondsWindow);
            base.disable();
        }

        void onCloseClick(PointerEventData pointerEventData)
        {
            UIRootManager.Close("BalancerWindow");
        }

        List<BoxSlotModel> getListData()
        {
            // The proxy's models are copied so the padding leaves the proxy's list unchanged. For
            // example, 2 models give 2 rows plus 2 null rows.
            var result = new List<BoxSlotModel>(BoxProxy.BoxSlotModels);
            while (result.Count < BOX_LIMIT)
            {
                result.Add(null);
            }
            return result;
        }

        void openDiamondsWindow(PointerEventData pointerEventData)
        {
            PayCmds.ShowBaseUI(payment.UIPamentWindowStates.DIAMONDS);
        }
    }
}
