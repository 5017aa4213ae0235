/*
 * Derives straight from CompShopGoodBase, so it has no TxtName; it adds an info text, a second
 * image and a button, checked after Image.
 */
namespace Brirerix.gui.comp.shop
{
  using UnityEngine;

  public class CompShopGoodNotAvailable : CompShopGoodBase
  {
    [SerializeField]
    public LocalizeText TxtInfo;

    [SerializeField]
    public CompImage Image2;

    [SerializeField]
    public GameButton Btn;
    public override void Validate()
    {
      base.Validate();
      AssertNotNull(TxtInfo, "TxtInfo");
      AssertNotNull(Image2, "Image2");
      AssertNotNull(Btn, "Btn");
    }
  }
}
