/*
 * Dialog for a card at max academy level: init sets the header and builds the card and key item
 * points. dataChanged shows the card and a Star clone whose amount comes from GetBonusCount for
 * the card's Id with argument 1.
 */
namespace Brirerix.gui.controls.academy
{
  using comp.academy;
  using Brirerix.items;
  using model.academy;
  using model.proxy;

  public class UiAcademyCardMaxLevelWindow : UiRootMediator<AcademyItemInfo, CompAcademyCardMaxLevelWindow>
  {
    [Mivotix.Di.Inject]
    public AcademyProxy AcademyProxy;

    private UiCard _card;
    private UiItemPoint _ui;

    protected override void init()
    {
      base.init();
      View.TxtHead.SetTextLink("WindowMaxLevelCardAcademy.TextHead");

      _card = UIBuilder.BuildCard(View.Card, this);
      _ui = UIBuilder.BuildItemPoint(View.Key, this);
    }

    public override void dataChanged()
    {
      base.dataChanged();
      _card.Data = Data.ToItemPoint();

      int amount = AcademyProxy.GetBonusCount(Data.Id, 1);
      _ui.Data = AcademyProxy.Star.cloneItem(amount);
    }
  }
}
