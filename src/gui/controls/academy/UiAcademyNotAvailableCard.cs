/*
 * Composite card for an academy item that is not available yet. It builds a nested UiCard once on
 * init. On each data change it gives that card the item as an ItemPoint and shows a localized text
 * with the level that ItemAccessProvider reports for the item id.
 */
using Brirerix.confs;
using Brirerix.gui.comp.academy;
using Brirerix.gui.utils;
using Brirerix.model.academy;
using Brirerix.model.proxy.localizeText;
using Mivotix.Di;

namespace Brirerix.gui.controls.academy
{
    public class UiAcademyNotAvailableCard : UiMediatorComposite<AcademyItemInfo, CompAcademyNotAvailableCard>
    {
        [Inject]
        public UIBuilder UIBuilder;
        [Inject]
        public ItemAccessProvider ItemAccessProvider;
        UiCard _card;
        protected override void init()
        {
            base.init();
            _card = UIBuilder.BuildCard(View.Card, this);
        }
        public override void dataChanged()
        {
            base.dataChanged();
            _card.Data = Data.ToItemPoint();
            TextData txt = new TextData { BundleKey = "UI", TextLink = "WindowAcademy.CardNotAvailable" };
            txt.SetInParam("level", ItemAccessProvider.GetLevel(Data.Id, 0).ToString());
            View.Txt.Data = txt;
        }
    }
}
