/*
 * Renders one real shop tab. It looks up the tab by the id in Data to show its icon and name, then
 * points a notice marker at that tab id and refreshes the marker's visibility.
 */
using Brirerix.gui.behaviours;
using Brirerix.gui.comp.shop;
using Brirerix.gui.utils;
using Brirerix.model.proxy;
using Mivotix.Di;

namespace Brirerix.gui.controls.shop
{
    class UiShopTabNormal : UiMediatorComposite<int, CompShopTabNormal>
    {
        [Inject] public ShopProxy ShopProxy;
        [Inject] public UIBehaviorBuilder UIBehaviorBuilder;

        private UIShopNoticeBehaviour _noticeBehaviour;

        protected override void init()
        {
            base.init();
            _noticeBehaviour = UIBehaviorBuilder.BuildShopNoticeBehaviour(this, View.TargetNotif, true, UIShopNoticeBehaviour.NoticeType.ShopTab, -1);
        }

        public override void dataChanged()
        {
            base.dataChanged();
            var tab = ShopProxy.GetTab(Data, true);
            View.Image.Validate(tab.icon);
            View.Txt.Data = ShopProxy.GetTab(Data, true).TabName;
            // Negative ids become -1 for the notice target.
            _noticeBehaviour.noticeTargetId = Data >= 0 ? Data : -1;
            _noticeBehaviour.UpdateVisible();
        }
    }
}
