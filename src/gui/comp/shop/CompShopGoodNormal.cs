/*
 * Good view with a count text, a Cost list and a button; the base chain checks Image and TxtName
 * before these three fields.
 */
namespace Brirerix.gui.comp.shop
{
  using list;
  using UnityEngine;

  public class CompShopGoodNormal : CompShopGoodAdv
  {
    [SerializeField]
    public LocalizeText TxtCount;

    [SerializeField]
    public CompSimpleList Cost;

    [SerializeField]
    public GameButton Btn;

    public override void Validate()
    {
      base.Validate();

      AssertNotNull(TxtCount, "TxtCount");
      AssertNotNull(Cost, "Cost");
      AssertNotNull(Btn, "Btn");
    }
  }
}
