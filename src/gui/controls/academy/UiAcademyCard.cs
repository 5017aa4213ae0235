/*
 * Mediator for one academy card: init builds child mediators for the bonus item point and the card
 * and hides the clan emblem. dataChanged pushes the card and refreshes progress. While the card is
 * enabled, the ItemUpgraded and PROCESS_ITEM signals refresh progress again, but only for this
 * card's Id.
 */
namespace Brirerix.gui.controls.academy
{
  using comp;
  using comp.academy;
  using model.academy;
  using modules.resource;
  using UnityEngine;
  using Mivotix.Di;
  using Brirerix.items;
  using model.proxy;
  using utils;
  using ItemPoint = Brirerix.items.ItemPoint;

  public class UiAcademyCard : UiMediatorComposite<AcademyItemInfo, CompAcademyCard>
  {
    [Inject]
    public UIBuilder UIBuilder;

    [Inject]
    public AcademyProxy AcademyProxy;

    [Inject]
    public ResourceProxy ResourceProxy;

    [Inject]
    public controller.academy.AcademySignals AcademySignals;

    [Inject]
    public ResourceSignals ResourceSignals;

    private UiItemPoint _bonus;
    private UiCard _card;

    protected override void init()
    {
      base.init();
      _bonus = UIBuilder.BuildItemPoint(View.Bonus, this);
      View.ClanEmblem.SetActive(false);
      _card = UIBuilder.BuildCard(View.Card, this);
    }

    public override void dataChanged()
    {
      base.dataChanged();
      _card.Data = Data.ToItemPoint();
      updateProgress();
    }

    private void updateProgress()
    {
      // Without data there is nothing to show, so the view is left as it is.
      if(Data == null) return;
      ItemPoint bonus = AcademyProxy.GetBonusItem(Data.Id, 1);
      // When GetBonusItem returns null, the Star item is shown instead.
      _bonus.Data = bonus ?? AcademyProxy.Star;
      // At max level the bar and arrow are both hidden; only the else branch reveals them again.
      if (AcademyProxy.IsMaxRecipeLevel(Data.Id))
      {
        View.ProgressBar.gameObject.SetActive(false);
        View.Arrow.SetActive(false);
      }
      else
      {
        View.ProgressBar.gameObject.SetActive(true);
        ItemPoint data = AcademyProxy.GetCardUpgradePrice(Data.Id);
        // Progress is the owned count against the price count: a price of 10 with 12 owned fills
        // the bar and shows the arrow, while 7 owned hides it.
        int cnt = ResourceProxy.RealStore.GetCount(data);
        View.ProgressBar.UpdateData(new ProgressBarData
        {
          Min = 0,
          Max = data.count,
          Current = cnt
        });
        View.Arrow.SetActive(cnt >= data.count);
      }
    }

    protected override void disable()
    {
      AcademySignals.ItemUpgraded.remove(itemUpgraded);
      ResourceSignals.PROCESS_ITEM.remove(processItem);
      base.disable();
    }

    protected override void enable()
    {
      base.enable();
      // Subscriptions live only between enable and disable, so a disabled card ignores these
      // signals.
      AcademySignals.ItemUpgraded.add(itemUpgraded);
      ResourceSignals.PROCESS_ITEM.add(processItem);
    }

    private void processItem(ItemPoint item)
    {
      if(Data == null) return;
      if (item != null && item.type == 5 && item.id == Data.Id)
      {
        updateProgress();
      }
    }

    private void itemUpgraded(int itemId)
    {
      if(Data == null) return;
      if (Data.Id != itemId) return;
      updateProgress();
    }
  }
}
