/*
 * Good view with count and limit texts and a button; the base chain checks Image and TxtName
 * before these three fields.
 */
namespace Brirerix.gui.comp.shop
{
  using UnityEngine;

  public class CompShopGoodLimit : CompShopGoodAdv
  {
    [SerializeField]
    public LocalizeText TxtCount;

    [SerializeField]
    public LocalizeText TxtLimit;

    [SerializeField]
    public GameButton Btn;

    public override void Validate()
    {
      base.Validate();

      AssertNotNull(TxtCount, "TxtCount");
      AssertNotNull(TxtLimit, "TxtLimit");
      AssertNotNull(Btn, "Btn");
    }
  }
}
