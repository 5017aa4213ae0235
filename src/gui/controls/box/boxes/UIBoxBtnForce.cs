/*
 * Force button for a waiting box while another slot is crafting. It shows a skip-style button with
 * the box's skip id and full craft time. A click sends ForceCraft with the slot index and the
 * button's rect, and is ignored when there is no data.
 */
using Brirerix.controller.box;
using Brirerix.gui.comp.box.boxes;
using Brirerix.gui.controls.btns;
using Brirerix.gui.utils;
using Brirerix.model.box;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Mivotix.Di;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Brirerix.gui.controls.box.boxes
{
    public class UIBoxBtnForce : UiMediatorComposite<BoxSlotModel, CompBoxBtnForce>
    {
        [Inject] public UIBuilder UIBuilder;

        [Inject] 
        public IBoxCmds BoxCmds;

        [Inject]
        public IItemInfoProvider ItemInfoProvider;

        UiSkipBtn _btn;

        protected override void init()
        {
            base.init();

            _btn = UIBuilder.BuildSkipBtn(View.ItemPoint, this, ItemPointCountFormat.CURRENT);
            View.TextDesc.SetTextLink("WindowBox.ForcePanel.Btn");
        }

        protected override void enable()
        {
            base.enable();
            _btn.Btn.Click.add(clicked);
        }

        void clicked(PointerEventData pointerEventData)
        {
            if (Data == null)
            {
                return;
            }
            BoxCmds.ForceCraft(Data.Index, _btn.gameObject.transform as RectTransform);
        }

        protected override void disable()
        {
            _btn.Btn.Click.remove(clicked);
            base.disable();
        }

        public override void dataChanged()
        {
            base.dataChanged();
            if (Data == null) { return; }
            var info = ItemInfoProvider.getBoxInfo(Data.BoxId);

            // TimeRemain is the box's full time from its info, not adjusted for elapsed time as
            // the skip button does.
            _btn.Data = new SkipBtnData
            {
                SkipId = info.SkipId,
                TimeRemain = info.Time
            };
        }
    }
}
