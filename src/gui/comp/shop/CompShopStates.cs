/*
 * Holds the two prefabs for the shop's tabs menu and goods menu, and checks that both are
 * assigned.
 */
namespace Brirerix.gui.comp.shop
{
  using UnityEngine;

  public class CompShopStates : UIComp
  {
    [SerializeField]
    public GameObject PrefabTabsMenu;

    [SerializeField]
    public GameObject PrefabGoodsMenu;

    public override void Validate()
    {
      base.Validate();
      AssertNotNull(PrefabTabsMenu, "PrefabTabsMenu");
      AssertNotNull(PrefabGoodsMenu, "PrefabGoodsMenu");
    }
  }
}
