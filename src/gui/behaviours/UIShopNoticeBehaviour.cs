/*
 * Shows a "+N" counter notice for the shop button, for one shop tab, or for one shop item, chosen
 * by noticeType. noticeTargetId names the tab or item. The behaviour follows the proxy's update
 * signal only when autoUpdate is set; otherwise UpdateVisible must be called from outside.
 */
using Brirerix.gui.comp;
using Brirerix.model.proxy;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.gui.behaviours
{
    public class UIShopNoticeBehaviour : UIAbstractNoticeBehaviour
    {

        #region dependencies

        [Inject]
        public ShopNoticeProxy ShopNoticeProxy;

        #endregion

        public enum NoticeType{
            ShopButton,
            ShopTab,
            ShopItem
        }

        /// <summary>
        /// Chooses which proxy count GetCounterValue reads.
        /// </summary>
        public NoticeType noticeType;
        /// <summary>
        /// Tab or item id; it is ignored for ShopButton.
        /// </summary>
        public int noticeTargetId;
        /// <summary>
        /// Read in enable only, so changing it while enabled has no effect until the next enable.
        /// </summary>
        public bool autoUpdate;

        public UIShopNoticeBehaviour(GameObject viewContainer)
            : base(viewContainer)
        {
        }

        protected override void enable()
        {
            base.enable();

            if (autoUpdate)
            {
                ShopNoticeProxy.UpdateSignal.add(UpdateVisible);

                // If the proxy is not initialized yet, the first refresh waits for its update
                // signal.
                if(ShopNoticeProxy.IsInitialized){
                    UpdateVisible();
                }
            }
        }

        /// <summary>
        /// Returns the count for the configured target; an unmatched type gives 0, which hides the
        /// notice.
        /// </summary>
        private int GetCounterValue(){

            switch (noticeType)
            {
                case NoticeType.ShopButton:
                    return ShopNoticeProxy.GetNewGoodsCount();
                case NoticeType.ShopTab:
                    return ShopNoticeProxy.GetNewGoodsCountForTab(noticeTargetId);
                case NoticeType.ShopItem:
                    return ShopNoticeProxy.GetGoodLimitDelta(noticeTargetId);
            }
            return 0;
        }

        protected override void disable()
        {
            // Removed unconditionally; this also covers the case where autoUpdate was off and
            // nothing was added.
            ShopNoticeProxy.UpdateSignal.remove(UpdateVisible);

            base.disable();
        }

        public void UpdateVisible()
        {

            int resVal = GetCounterValue();

            // For example, a count of 3 shows "+3" without the icon, unless the target is a decor
            // shop item, which gets the icon and no text.
            if (resVal > 0){

                if (noticeType == NoticeType.ShopItem && ShopNoticeProxy.IsDecorGood(noticeTargetId))
                {
                    // если предложение - украшательмторг, то показываем нотиф без текста
                    _control.ShowNotification(new NotificationData
                    {
                        IsIconVisible = true,
                        Text = null
                    });
                }
                else
                {
                    _control.ShowNotification(new NotificationData
                    {
                        IsIconVisible = false,
                        Text = "+" + resVal
                    });
                }
            }
            else
            {
                _control.HideNotification();
            }
        }

    }

}
