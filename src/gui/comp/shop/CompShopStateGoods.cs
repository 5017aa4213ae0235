/*
 * Shop state view holding the list view of goods; Validate reports it if unassigned.
 */
namespace Brirerix.gui.comp.shop
{
  using list;
  using UnityEngine;

  public class CompShopStateGoods : UIComp
  {
    [SerializeField]
    public CompListView Content;

    public override void Validate()
    {
      base.Validate();
      AssertNotNull(Content, "Content");
    }
  }
}
