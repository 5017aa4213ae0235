/*
 * Shop window root on CompRoot: back button, title, resource list and the CompShopStates part.
 * Validate runs CompRoot's checks first, then reports any of these four left unassigned.
 */
namespace Brirerix.gui.comp.shop
{
  using list;
  using UnityEngine;

  public class CompWindowShop : CompRoot
  {
    [SerializeField]
    public GameButton BtnBack;

    [SerializeField]
    public LocalizeText Title;

    [SerializeField]
    public CompListStatic ResourceList;

    [SerializeField]
    public CompShopStates States;

    public override void Validate()
    {
      base.Validate();
      AssertNotNull(BtnBack, "BtnBack");
      AssertNotNull(Title, "Title");
      AssertNotNull(ResourceList, "ResourceList");
      AssertNotNull(States, "States");
    }
  }
}
