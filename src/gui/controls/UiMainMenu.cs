/*
 * Builds and runs the main menu HUD. Init creates child mediators: the XP and keys progress bars,
 * the two currency shop bars, the quest and order buttons, and notice composites for the news and
 * shop buttons. It then attaches hint data to the buttons and hides several of them. Enable
 * subscribes click handlers and the resource-delta signal, then refreshes the data and the level
 * text; disable removes exactly the same set. updateView shows the shop button and shows the quest
 * button only once QuestProxy reports access performed. If access is still pending at init,
 * updateView is queued once on the AccessPerformed signal.
 */
using Brirerix.controller;
using Brirerix.controller.academy;
using Brirerix.controller.balancer;
using Brirerix.controller.hint;
using Brirerix.controller.quests;
using Brirerix.gui.behaviours;
using Brirerix.gui.comp;
using Brirerix.gui.comp.mainMenu;
using Brirerix.gui.controls.mainMenu;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using Brirerix.model.proxy.quests;
using Brirerix.model.provider;
using Brirerix.modules.resource;
using Brirerix.modules.shop.com;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.gui.controls
{
    /// <summary>
    /// Each child control built here receives this mediator as its parent argument, except the two
    /// notice composites, which are initialized with a null parent.
    /// </summary>
    public class UiMainMenu : UiRootMediator<int, CompMainMenu>
    {
        //INJECT
        [Inject] public LevelsProxy levelsProxy;
        /// <summary>
        /// Source of PROCESS_ITEM_VIEW_DELTA, which is the only trigger that refreshes the level
        /// text after enable.
        /// </summary>
        [Inject] public ResourceSignals resourceSignals;
        [Inject] public UIDataUtils UIDataUtils;
        [Inject] public IBalancerCmds BalancerCmds;
        [Inject] public HintUtils HintUtils;
        [Inject] public FlyMessageCmds FlyMessageCmds;
        [Inject] public ShopCommands ShopCommands;
        [Inject] public UIBehaviorBuilder UIBehaviorBuilder;
        [Inject] public QuestProxy QuestProxy;
        [Inject] public QuestSignals QuestSignals;

        //MEDIATORS
        private UiOrderBtn _orderBtn;
        /// <summary>
        /// Kept as fields because their visibility is changed after building; the other children
        /// are built and not referenced again here.
        /// </summary>
        private UIQuestBtn _questBtn;

        public UiMainMenu()
        {
        }

        protected override void init()
        {
            base.init();

            // The concrete mediator type decides which resource each bar tracks and how its
            // maximum is computed.
            UIBuilder.BuildProgressBar<UiXpProgressBar>(View.XPBar, this);
            UIBuilder.BuildProgressBar<UiDeadStarProgressBar>(View.KeysBar, this);

            UIBuilder.BuildTypedMediator<UIDiamondsShopBar, int, CompResourceShopBar>(View.DiamondsShopBar, this);
            UIBuilder.BuildTypedMediator<UICoinsShopBar, int, CompResourceShopBar>(View.CoinsShopBar, this);

             _questBtn = UIBuilder.BuildTypedMediator<UIQuestBtn, int, CompQuestButton>(View.BtnQuest, this);
            _orderBtn = UIBuilder.BuildTypedMediator<UiOrderBtn, int, CompOrderBtn>(View.BtnOrderDesk, this);
            // The order button starts hidden, and nothing in this class shows it again.
            _orderBtn.ChangeActive(false, "native");
            // The notice behaviour is attached to the composite before InitializeTyped binds it to
            // BtnNews; the null parent means it is not handed this mediator, unlike the
            // UIBuilder-built controls.
            UiMediatorComposite<int, GameButton> mailboxNoticeControl = injector.InstantiateUnmapped<UiMediatorComposite<int, GameButton>>();
            UIBehaviorBuilder.BuildMailboxNoticeBehaviour(mediator: mailboxNoticeControl, viewContainer: View.NewsNotificationContainer);
            mailboxNoticeControl.InitializeTyped(view: View.BtnNews, parent: null);

            UiMediatorComposite<int, GameButton> shopNoticeControl = injector.InstantiateUnmapped<UiMediatorComposite<int, GameButton>>();
            // autoUpdate is true and the notice type is ShopButton, so this composite drives the
            // shop button's notification container.
            UIBehaviorBuilder.BuildShopNoticeBehaviour(mediator: shopNoticeControl, viewContainer: View.BtnShopNotif,autoUpdate: true, noticeType: UIShopNoticeBehaviour.NoticeType.ShopButton);
            shopNoticeControl.InitializeTyped(view: View.BtnShop, parent: null);
            // Marks the options button with the ALWAYS_INTERACTIVE link.
            View.BtnOptions.Link = UILinks.ALWAYS_INTERACTIVE;
            // Each hint pairs a localization key for a title with one for a description and is
            // anchored at the control's own transform.
            View.BtnOptions.HintData = HintUtils.GetTextHintData(View.BtnOptions.transform,
                "MainMenu.BtnOptions.hint.title", "MainMenu.BtnOptions.hint.descr");
            View.BtnNews.HintData = HintUtils.GetTextHintData(View.BtnNews.transform,
                "MainMenu.BtnNews.hint.title", "MainMenu.BtnNews.hint.descr");
            View.XpIcon.HintData = HintUtils.GetTextHintData(View.XpIcon.transform,
                "MainMenu.XpIcon.hint.title", "MainMenu.XpIcon.hint.descr");
            View.HeartIcon.HintData = HintUtils.GetTextHintData(View.HeartIcon.transform,
                "MainMenu.HeartIcon.hint.title", "MainMenu.HeartIcon.hint.descr");
            View.BtnBalancer.HintData = HintUtils.GetTextHintData(View.BtnBalancer.transform,
                "MainMenu.Ship.hint.title", "MainMenu.Ship.hint.descr");
            // The balancer, party, shop, friends, clan and editor buttons are hidden here; only
            // the shop button is made visible again, by the updateView call at the end of init.
            View.BtnBalancer.gameObject.SetActive(false);


            View.BtnParty.HintData = HintUtils.GetTextHintData(View.BtnParty.transform,
                "MainMenu.Esmeralda.hint.title", "MainMenu.Esmeralda.hint.descr");
            View.BtnParty.gameObject.SetActive(false);


            View.BtnShop.HintData = HintUtils.GetTextHintData(View.BtnShop.transform,
                "MainMenu.Shop.hint.title", "MainMenu.Shop.hint.descr");
            // Gives the shop button the MENU_SHOP_BTN object key.
            View.BtnShop.SetObjectKey(UILinks.MENU_SHOP_BTN);
            View.BtnShop.gameObject.SetActive(false);

            View.BtnFriends.HintData = HintUtils.GetTextHintData(View.BtnFriends.transform,
                "MainMenu.Friends.hint.title", "MainMenu.Friends.hint.descr");
            View.BtnFriends.gameObject.SetActive(false);

            View.BtnClan.HintData = HintUtils.GetTextHintData(View.BtnClan.transform,
                "MainMenu.Clans.hint.title", "MainMenu.Clans.hint.descr");
            View.BtnClan.gameObject.SetActive(false);

            View.BtnMapEditor.HintData = HintUtils.GetTextHintData(View.BtnMapEditor.transform,
                "MainMenu.Editor.hint.title", "MainMenu.Editor.hint.descr");
            View.BtnMapEditor.gameObject.SetActive(false);

            // Runs updateView once now; if access is not yet performed, the quest button stays
            // hidden until the signal below fires.
            updateView();
            if (!QuestProxy.IsAccessPerformed)
            {
                // Registered with addOnce so updateView runs on that AccessPerformed dispatch to
                // reveal the quest button.
                QuestSignals.AccessPerformed.addOnce(updateView);
            }
        }

        private void OnNewsClick(PointerEventData pointerEventData)
        {
            // Opens the mailbox window from the UI data that UIDataUtils builds.
            ui.Open(UIDataUtils.MailboxData());
        }

        void onOpenOptions(PointerEventData obj)
        {
            UIRootData uiData = UIDataUtils.UIOptionsData();
            ui.Open(uiData);
        }

        /// <summary>
        /// Re-runs updateView after the base handling; enable also calls this, so every enable
        /// refreshes button visibility.
        /// </summary>
        public override void dataChanged()
        {
            base.dataChanged();
            updateView();
        }

        /// <summary>
        /// The result depends only on QuestProxy state, so repeated calls give the same visibility
        /// for the same state.
        /// </summary>
        private void updateView()
        {
            View.BtnShop.gameObject.SetActive(true);
            _questBtn.ChangeActive(QuestProxy.IsAccessPerformed, "native");
        }

        /// <summary>
        /// Handlers are attached before the refresh calls and base.enable runs last; every add here
        /// has a matching remove in disable.
        /// </summary>
        protected override void enable()
        {
            // The button-to-handler pairs here must match those removed in disable, or a handler
            // would stay attached after disable.
            View.BtnParty.Click.add(onShipClick);
            View.BtnOptions.Click.add(onOpenOptions);
            View.BtnBalancer.Click.add(onEsmeraldaClick);
            View.BtnShop.Click.add(onShopClick);
            View.BtnFriends.Click.add(onFriendsClick);
            View.BtnClan.Click.add(onClanClick);
            View.BtnMapEditor.Click.add(onMapEditorClick);
            View.BtnNews.Click.add(OnNewsClick);

            resourceSignals.PROCESS_ITEM_VIEW_DELTA.add(onProccessItemViewDelta);

            dataChanged();
            // Sets the level text once on enable; afterwards only the delta handler refreshes it.
            updateLevel();
            base.enable();
        }

        private void onProccessItemViewDelta(int type, int id, int count)
        {
            // Only the pair type 0, id 0 refreshes the level, the same pair UiXpProgressBar
            // tracks; a delta for, say, type 0 id 1 is ignored.
            if (type == 0 && id == 0)
            {
                updateLevel();
            }
        }

        private void updateLevel()
        {
            // Shows WaitingLevel, the same level UiXpProgressBar uses to compute its maximum.
            View.TxtLevel.text = levelsProxy.WaitingLevel.ToString();
        }

        /// <summary>
        /// Mirrors enable exactly, with base.disable called last.
        /// </summary>
        protected override void disable()
        {
            View.BtnParty.Click.remove(onShipClick);
            View.BtnOptions.Click.remove(onOpenOptions);
            View.BtnBalancer.Click.remove(onEsmeraldaClick);
            View.BtnShop.Click.remove(onShopClick);
            View.BtnFriends.Click.remove(onFriendsClick);
            View.BtnClan.Click.remove(onClanClick);
            View.BtnMapEditor.Click.remove(onMapEditorClick);
            View.BtnNews.Click.remove(OnNewsClick);

            resourceSignals.PROCESS_ITEM_VIEW_DELTA.remove(onProccessItemViewDelta);
            base.disable();
        }

        private void onMapEditorClick(PointerEventData pointerEventData)
        {
            Debug.Log("onMapEditorClick");
        }

        private void onClanClick(PointerEventData pointerEventData)
        {
            Debug.Log("onClanClick");
        }

        private void onFriendsClick(PointerEventData pointerEventData)
        {
            Debug.Log("onFriendsClick");
        }


        void onShopClick(PointerEventData pointerEventData)
        {
            // Opening the shop is delegated entirely to ShopCommands.
            ShopCommands.Open();
        }

        private void onEsmeraldaClick(PointerEventData pointerEventData)
        {
            // Bound to BtnBalancer in enable; the click is delegated to BalancerCmds.
            BalancerCmds.BalancerClick();
        }

        void onShipClick(PointerEventData pointerEventData)
        {
            // Shows a floating message at BtnParty's position using a literal Value rather than a
            // TextLink key, which is what the mailbox title uses.
            FlyMessageCmds.FlyMessage(new TextData {Value = "Comming soon"}, View.BtnParty.transform.position);
        }
    }
}
