/*
 * Filled shop tab: text, image, button and notification target; Validate checks the first three
 * and leaves TargetNotif unchecked.
 */
namespace Brirerix.gui.comp.shop
{
  using UnityEngine;

  public class CompShopTabNormal : UIComp
  {
    [SerializeField]
    public LocalizeText Txt;

    [SerializeField]
    public CompImage Image;

    [SerializeField]
    public GameButton Btn;

    [SerializeField]
    public GameObject TargetNotif;

    public override void Validate()
    {
      base.Validate();
      AssertNotNull(Txt, "Txt");
      AssertNotNull(Image, "Image");
      AssertNotNull(Btn, "Btn");
    }
  }
}
