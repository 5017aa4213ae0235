/*
 * Adds a name text to CompShopGoodBase; Validate checks Image through the base first, then
 * TxtName.
 */
namespace Brirerix.gui.comp.shop
{
  public class CompShopGoodAdv : CompShopGoodBase
  {
    [UnityEngine.SerializeField]
    public LocalizeText TxtName;

    public override void Validate()
    {
      base.Validate();
      AssertNotNull(TxtName, "TxtName");
    }
  }
}
