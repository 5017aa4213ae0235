/*
 * Shared root of the shop good views: holds the good's image, which is checked before any subclass
 * fields.
 */
namespace Brirerix.gui.comp.shop
{
  public class CompShopGoodBase : UIComp
  {
    [UnityEngine.SerializeField]
    public CompImage Image;

    public override void Validate()
    {
      base.Validate();
      AssertNotNull(Image, "Image");
    }
  }
}
