using Brirerix.gui.comp;
using Brirerix.gui.comp.item;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.model.provider;
using Brirerix.net;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.gui.controls.btns
{
    public class UiSkipBtnBase : UiMediatorComposite<SkipBtnData, CompItemPoint>
    {
        [Inject] public ISkipProvider SkipProvider;
        [Inject] public IServerTime ServerTime;
        [Inject] public UIBuilder UIBuilder;

        public UiItemPoint ItemPoint { get; private set; }

        public GameButton Btn
        {
            get
            {
                return ItemPoint?.View.Btn;
            }
        }

        /// <summary>
        /// Read only in init; later changes do not reach ItemPoint.
        /// </summary>
        public ItemPointCountFormat CountFormat = ItemPointCountFormat.ON_STORAGE_AND_CURRENT; 

        public UiSkipBtnBase()
        {
        }

        protected override void init()
        {
            base.init();
            ItemPoint = UIBuilder.BuildItemPoint(View, this);
            ItemPoint.AutoHint = false;
            ItemPoint.CountFormat = CountFormat;

            if (Btn != null)
            {
                Btn.SoundKey = "btn_diamonds";
            }
        }

        private int _startTimestamp;

        public override void dataChanged()
        {
            base.dataChanged();
            // Marks when TimeRemain was valid, so later updateSkip calls price only the time still
            // left.
            _startTimestamp = ServerTime.CurrentTime; 
            updateSkip();
        }

        protected void updateSkip()
        {
            // A negative SkipId shows no new price, and ItemPoint keeps its last data.
            if(Data !=null && Data.SkipId >= 0)
            {
                // TimeRemain counts from when the data arrived, so server time elapsed since then
                // is taken off: 300 remaining with the clock 120 later asks the price for 180.
                var remain = Data.TimeRemain - (ServerTime.CurrentTime - _startTimestamp);
                var cost = SkipProvider.GetSkipCost(remain, Data.SkipId);
                ItemPoint.Data = cost;
            }
        }
    }
}
