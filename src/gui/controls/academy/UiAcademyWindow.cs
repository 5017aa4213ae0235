/*
 * Main academy window with a hero spine animation, a star progress widget, icon tabs and a grid of
 * academy cards. Each tab selection or item upgrade reloads the grid from AcademyProxyProvider for
 * the selected tab. Clicking a card opens its info only when that item is available. Handlers are
 * added in enable and removed in disable, so they are live only while the window is active.
 */
using Brirerix.confs;
using Brirerix.controller.academy;
using Brirerix.gui.comp.academy;
using Brirerix.gui.comp.list;
using Brirerix.gui.controls.lists;
using Brirerix.gui.utils;
using Brirerix.model.academy;
using Brirerix.model.provider;
using Mivotix.Di;

namespace Brirerix.gui.controls.academy
{
    public class UiAcademyWindow : UiRootMediator<int, CompAcademyWindow>
    {
        const int MIN_CARDS = 6;
        const int DIGIT = 3;
        [Inject] public IItemInfoProvider ItemInfoProvider;
        [Inject] public AcademyProxyProvider AcademyProxyProvider;
        [Inject] public IAcademyCmds AcademyCmds;
        [Inject] public UIBuilder UiBuilder;
        [Inject] public AcademySignals AcademySignals;
        UiAcademyProgress _progress;
        UiListView<AcademyItemInfo, CompAcademyCardRenderer, CompGrid> _list;
        UiTabsIcon _tabs;
        UiSpine _hero;
        protected override void init()
        {
            base.init();
            View.TextHead.SetTextLink("WindowAcademy.TextHead");

            _hero = UiBuilder.BuildSpine(View.Hero, this);
         
            _progress = UIBuilder.BuildTypedMediator<UiAcademyProgress, int, CompAcademyProgress>(View.LevelProgress, this);
            // If this element info is missing, the level image is left unchanged.
            var element = ItemInfoProvider.getElementInfo(1112);
            if (element != null)
            {
                var asset = element.GetIcon("default");
                View.LevelImage.Validate(asset);
            }
            _list = UIBuilder.BuildGrid<AcademyItemInfo, CompAcademyCardRenderer, UiAcademyCardRenderer>(View.ScrollList, this, gameObject.transform);
            _tabs = UIBuilder.BuildTabsIcons(View.Tabs, this);
            View.TextOutCards.SetTextLink("WindowAcademy.OutCards");
            // The empty-tab text starts hidden, and tabSelected decides its visibility from then
            // on.
            View.TextOutCards.gameObject.SetActive(false);
            if(View.BtnClose != null)
            {
                View.BtnClose.SetObjectKey(UILinks.BTN_CLOSE_ACADEMY);
            }
        }
        protected override void enable()
        {
            base.enable();
            // The hero animation is assigned only the first time the window is enabled and is kept
            // afterwards.
            if(_hero.Data == null)
            _hero.Data = new UISpineData { AssetLink = AssetLinkProxy.GetLink(AssetLinkKeys.UIOwl), AnimationName = "idle" };
            _tabs.OnSelected.add(tabSelected);
            // Called directly so the grid matches the current tab on every enable, not only after
            // a tab change.
            tabSelected();
            _list.View.Selection.OnItemClickSignal.add(clicked);
            AcademySignals.ItemUpgraded.add(onItemUpgraded);
        }
        void onItemUpgraded(int obj)
        {
            tabSelected();
        }
        void clicked(int index)
        {
            AcademyItemInfo info = _list.GetData(index);
            // Padding cells hold null, so clicks on them are ignored.
            if (info == null)
                return;
            if (!AcademyProxyProvider.IsAvailable(info.Id)) return;
            AcademyCmds.ShowCardInfo(info.Id); 
        }
        void tabSelected()
        {
            var items = AcademyProxyProvider.GetItems(_tabs.Selected);
            View.TextOutCards.gameObject.SetActive(items.Count == 0);
            _list.ChangeActive(items.Count > 0);
            // Pads with null cells to at least MIN_CARDS and to a multiple of DIGIT so grid rows
            // are filled. Example: 0 items become 6, 4 become 6 and 7 become 9. The padding is
            // added to the list returned by GetItems.
            while(items.Count < MIN_CARDS || items.Count % DIGIT != 0)
            {
                items.Add(null);
            }
            _list.View.DataSource = items;
        }
        protected override void disable()
        {
            _list.View.Selection.OnItemClickSignal.remove(clicked);
            _tabs.OnSelected.remove(tabSelected);
            AcademySignals.ItemUpgraded.remove(onItemUpgraded);
            base.disable();
        }
    }
}
