/*
 * Good view with count and info texts and a button; the base chain checks Image and TxtName before
 * these three fields.
 */
namespace Brirerix.gui.comp.shop
{
  using UnityEngine;

  public class CompShopGoodStorage : CompShopGoodAdv
  {
    [SerializeField]
    public LocalizeText TxtCount;

    [SerializeField]
    public LocalizeText TxtInfo;

    [SerializeField]
    public GameButton Btn;

    public override void Validate()
    {
      base.Validate();

      AssertNotNull(TxtCount, "TxtCount");
      AssertNotNull(TxtInfo, "TxtInfo");
      AssertNotNull(Btn, "Btn");
    }
  }
}
