/*
 * Root component of the main menu that holds only serialized references. These are a level text,
 * two resource shop bars, menu buttons, XP and keys progress bars, a quest button, notification
 * objects and four drop target transforms. Validate runs the base checks, then asserts the
 * references so missing wiring is reported.
 */
using UIWidgets;
using UnityEngine;

namespace Brirerix.gui.comp.mainMenu
{
    public class CompMainMenu : CompRoot
    {
        [SerializeField] public LocalizeText TxtLevel;
        [SerializeField] public CompResourceShopBar DiamondsShopBar;
        [SerializeField] public CompResourceShopBar CoinsShopBar;
        [SerializeField] public GameButton BtnOptions;
        [SerializeField] public GameButton BtnNews;
        [SerializeField] public GameButton XpIcon;
        [SerializeField] public GameButton HeartIcon;
        [SerializeField] public CompOrderBtn BtnOrderDesk;
        [SerializeField] public GameButton BtnBalancer;
        [SerializeField] public GameButton BtnParty;
        [SerializeField] public GameButton BtnShop;
        [SerializeField] public GameButton BtnFriends;
        [SerializeField] public GameButton BtnClan;
        [SerializeField] public GameButton BtnMapEditor;
        [SerializeField] public CompProgressBar XPBar;
        [SerializeField] public CompProgressBar KeysBar;
        [SerializeField] public CompQuestButton BtnQuest;
        /// <summary>
        /// Optional: Validate does not assert this field, so it may stay empty.
        /// </summary>
        [SerializeField] public GameObject BtnShopNotif;

        /// <summary>
        /// Plain transforms named per resource for coins, XP, diamonds and stars; Validate requires
        /// all four.
        /// </summary>
        [SerializeField] public Transform CoinsDropTarget;
        [SerializeField] public Transform XPDropTarget;
        [SerializeField] public Transform DiamondsDropTarget;
        [SerializeField] public Transform StarsDropTarget;

        /// <summary>
        /// Also optional, since Validate has no assertion for it.
        /// </summary>
        [SerializeField] public GameObject NewsNotificationContainer;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(CoinsDropTarget, nameof(CoinsDropTarget));
            AssertNotNull(XPDropTarget, nameof(XPDropTarget));
            AssertNotNull(DiamondsDropTarget, nameof(DiamondsDropTarget));
            AssertNotNull(StarsDropTarget, nameof(StarsDropTarget));
            AssertNotNull(BtnOptions, nameof(BtnOptions));
            AssertNotNull(BtnNews, nameof(BtnNews));
            AssertNotNull(XpIcon, nameof(XpIcon));
            AssertNotNull(HeartIcon, nameof(HeartIcon));
            AssertNotNull(TxtLevel, nameof(TxtLevel));
            AssertNotNull(DiamondsShopBar, nameof(DiamondsShopBar));
            AssertNotNull(CoinsShopBar, nameof(CoinsShopBar));
            AssertNotNull(KeysBar, nameof(KeysBar));
            AssertNotNull(BtnOrderDesk, nameof(BtnOrderDesk));
            AssertNotNull(BtnBalancer, nameof(BtnBalancer));
            AssertNotNull(BtnParty, nameof(BtnParty));
            AssertNotNull(BtnShop, nameof(BtnShop));
            AssertNotNull(BtnFriends, nameof(BtnFriends));
            AssertNotNull(BtnClan, nameof(BtnClan));
            AssertNotNull(BtnMapEditor, nameof(BtnMapEditor));
            AssertNotNull(XPBar, nameof(XPBar));
            AssertNotNull(BtnQuest, nameof(BtnQuest));
        }
    }
}
