/*
 * Skip button for a crafting box. It computes the remaining craft time from server time and feeds
 * it to both the skip button and the timer. A click sends Skip with the slot index and the
 * button's rect. The button's object key follows the slot index.
 */
using Brirerix.controller.box;
using Brirerix.gui.comp.box.boxes;
using Brirerix.gui.controls.btns;
using Brirerix.gui.utils;
using Brirerix.model.box;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.net;
using Mivotix.Di;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Brirerix.gui.controls.box.boxes
{
    public class UIBoxBtnSkip : UiMediatorComposite<BoxSlotModel, CompBoxBtnSkip>
    {
        [Inject] public UIBuilder UIBuilder;

        [Inject]
        public IItemInfoProvider ItemInfoProvider;

        [Inject]
        public IServerTime ServerTime;

        [Inject]
        public IBoxCmds BoxCmds;

        UiSkipBtn _btn;
        UiTimer _timer;

        protected override void init()
        {
            base.init();
            _btn = UIBuilder.BuildSkipBtn(View.ItemPoint, this, ItemPointCountFormat.CURRENT);
            _timer = UIBuilder.BuildTimer(View.Timer, this);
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
            BoxCmds.Skip(Data.Index, _btn.gameObject.transform as RectTransform );
        }

        protected override void disable()
        {
            _btn.Btn.Click.remove(clicked);
            base.disable();
        }

        public override void dataChanged()
        {
            base.dataChanged();
            updateTime();
            // The key is the skip prefix plus the slot index, or null when there is no data.
            _btn.Btn.SetObjectKey(Data != null ? UILinks.BOX_SKIP_BTN + Data.Index : null);
        }

        void updateTime()
        {
            if (Data == null)
            {
                return;
            }
            var info = ItemInfoProvider.getBoxInfo(Data.BoxId);
            // Remaining time is the total time minus the time elapsed since the slot's timestamp.
            // For example, Time 600, CurrentTime 1000 and Timestamp 900 give 600 - 100 = 500. No
            // clamping happens here, so the result goes negative once the elapsed time exceeds the
            // total.
            var time = info.Time - (ServerTime.CurrentTime - Data.Timestamp);

            _btn.Data = new SkipBtnData
            {
                SkipId = info.SkipId,
                TimeRemain = time
            };
            _timer.Data = time;
        }
    }
}
