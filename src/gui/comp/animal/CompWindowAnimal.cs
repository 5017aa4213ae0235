/*
 * Binds the parts of a root window: a header, a CompItemPoint feed button, a CompSimpleList group
 * and two resource shop bars, one for coins and one for diamonds. Validate runs the base check
 * first, then passes each of the five references to AssertNotNull with its field name.
 */
using Brirerix.gui.comp.item;
using Brirerix.gui.comp.list;
using Brirerix.gui.comp.mainMenu;
using UnityEngine;

namespace Brirerix.gui.comp.animal {
    public class CompWindowAnimal : CompRoot
    {
        [SerializeField] public LocalizeText Header;
        [SerializeField] public CompItemPoint FeedBtn;
        [SerializeField] public CompSimpleList Group;
        [SerializeField] public CompResourceShopBar CoinsShopBar;
        [SerializeField] public CompResourceShopBar DiamondsShopBar;

        public override void Validate()
        {
            base.Validate();
            AssertNotNull(Header, "Header");
            AssertNotNull(FeedBtn, "FeedBtn");
            AssertNotNull(Group, "Group");
            AssertNotNull(CoinsShopBar, "CoinsShopBar");
            AssertNotNull(DiamondsShopBar, "DiamondsShopBar");
        }
    }
}
