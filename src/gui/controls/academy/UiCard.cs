/*
 * Card view for an ItemPoint. On each data change it looks up the item info to set the name and
 * icon. It also picks a background sprite from the Cards atlas by the key AcademyProxy returns for
 * the item.
 */
using Brirerix.confs;
using Brirerix.gui.comp.academy;
using Brirerix.items;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Mivotix.Di;

namespace Brirerix.gui.controls.academy
{
    public class UiCard : UiMediatorComposite<ItemPoint, CompCard>
    {
        [Inject]
        public IItemInfoProvider ItemInfoProvider;
        [Inject]
        public AcademyProxy AcademyProxy;
        public override void dataChanged()
        {
            base.dataChanged();
            // A null item leaves the previous name, icon and background shown.
            if (Data == null)
                return;
            var info = ItemInfoProvider.getInfo(Data);
            // The name is set only when the icon slot also exists, since both are inside this
            // check.
            if (View.Icon != null && info != null)
            {
                if (View.TxtName != null)
                { View.TxtName.Data = info.NameLink; }
                var asset = info.GetIcon("default");
                View.Icon.Validate(asset);
            }
            if(View.Bg != null)
            {
                View.Bg.Validate(confs.addrInfo.Atlases.FromAtlas(confs.addrInfo.Atlases.Cards, AcademyProxy.GetCardBackground(Data)));
            }
        }
    }
}
