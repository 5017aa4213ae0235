/*
 * Shop state view holding the tab grid; Validate reports it if unassigned.
 */
namespace Brirerix.gui.comp.shop
{
  using UnityEngine;

  public class CompShopStateTabs : UIComp
  {
    [SerializeField]
    public list.CompGrid Content;

    public override void Validate()
    {
      base.Validate();
      AssertNotNull(Content, "Content");
    }
  }
}
