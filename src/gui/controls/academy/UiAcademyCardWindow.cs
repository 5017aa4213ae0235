/*
 * Upgrade dialog for one academy card. init sets the texts and builds the card, bonus, price
 * button and before and after key item points; dataChanged fills in the card, progress and level
 * values. Clicking the price button asks AcademyCmds to upgrade the card. The ItemUpgraded signal
 * then either refreshes the window or, at max level, closes it and opens the card info.
 */
namespace Brirerix.gui.controls.academy
{
  using comp;
  using comp.academy;
  using controller.academy;
  using Brirerix.items;
  using model.academy;
  using model.proxy;
  using UnityEngine;

  public class UiAcademyCardWindow : UiRootMediator<AcademyItemInfo, CompAcademyCardWindow>
  {
    [Mivotix.Di.Inject]
    public AcademyProxy AcademyProxy;

    [Mivotix.Di.Inject]
    public ResourceProxy ResourceProxy;

    [Mivotix.Di.Inject]
    public AcademySignals AcademySignals;

    [Mivotix.Di.Inject]
    public IAcademyCmds AcademyCmds;

    private UiCard _card;
    private UiItemPoint _bonus;
    private UiItemPoint _btn;
    private UiItemPoint _uiBefore;
    private UiItemPoint _uiAfter;

    protected override void init()
    {
      base.init();
      View.TxtHead.SetTextLink("WindowCardAcademy.TxtHead");
      View.TxtDescription.SetTextLink("WindowCardAcademy.TxtDescription");
      _card = UIBuilder.BuildCard(View.Card, this);
      _bonus = UIBuilder.BuildItemPoint(View.Bonus, this);
      _btn = UIBuilder.BuildItemPoint(View.Btn, this);
      _uiBefore = UIBuilder.BuildItemPoint(View.KeyBefore, this);
      _uiAfter = UIBuilder.BuildItemPoint(View.KeyAfter, this);
      CloseBtn.SetObjectKey(UILinks.CARD_WINDOW_CLOSE_BTN);
    }

    public override void dataChanged()
    {
      base.dataChanged();
      _card.Data = Data.ToItemPoint();
      updateProgress();
      updateLevel();
    }

    private void updateLevel()
    {
      int level = AcademyProxy.GetItemLevel(Data.Id);
      // Bonus counts at the current and next level: 5 at level 2 and 8 at level 3 give a bonus
      // item of 3 and keys showing 5 before and 8 after.
      int bonus0 = AcademyProxy.GetBonusCount(Data.Id, 1, level);
      int bonus1 = AcademyProxy.GetBonusCount(Data.Id, 1, level + 1);
      _bonus.Data = new ItemPoint(0, 1112, bonus1 - bonus0);
      _btn.Data = AcademyProxy.GetResUpgradePrice(Data.Id);

      _uiBefore.Data = AcademyProxy.Star.cloneItem(bonus0);
      _uiAfter.Data = AcademyProxy.Star.cloneItem(bonus1);
    }

    private void updateProgress()
    {
      ItemPoint data = AcademyProxy.GetCardUpgradePrice(Data.Id);
      int cnt = ResourceProxy.RealStore.GetCount(data);
      View.ProgressBar.UpdateData(new comp.ProgressBarData
      {
        Min = 0,
        Max = data.count,
        Current = cnt
      });
      // The arrow shows once the owned count reaches the price count.
      View.Arrow.SetActive(cnt >= data.count);
    }

    protected override void enable()
    {
      base.enable();
      AcademySignals.ItemUpgraded.add(itemUpgraded);
      _btn.View.Btn.Click.add(clicked);
      // The button key is set again on each enable.
      _btn.View.Btn.SetObjectKey(UILinks.CARD_UPGRADE_BTN);
    }

    private void clicked(UnityEngine.EventSystems.PointerEventData obj)
    {
      if (Data == null)
      {
        return;
      }
      // The button's transform is passed as a RectTransform; the as cast gives null if it is not
      // one.
      AcademyCmds.UpgradeItem(Data.Id, _btn.gameObject.transform as RectTransform);
    }

    private void processItem(ItemPoint item)
    {
      if(Data == null) return;
      if (item.type == 5 && Data.Id == item.id)
      {
        updateProgress();
      }
    }

    private void itemUpgraded(int itemId)
    {
      // Upgrades of other cards are ignored.
      if (Data == null || Data.Id != itemId) return;

      // At max level the window closes and the card info opens for the same Id; otherwise progress
      // and level values refresh.
      if (AcademyProxy.IsMaxRecipeLevel(Data.Id))
      {
        Close();
        AcademyCmds.ShowCardInfo(Data.Id);
      }
      else
      {
        updateProgress();
        updateLevel();
      }


    }

    protected override void disable()
    {
      // Detaches exactly what enable attached, before the base disable.
      _btn.View.Btn.Click.remove(clicked);
      AcademySignals.ItemUpgraded.remove(itemUpgraded);
      base.disable();
    }
  }
}
