/*
 * Shop tab cell with two alternative prefabs, PrefabNormal and PrefabEmpty, both checked by
 * Validate after UIComp's checks.
 */
namespace Brirerix.gui.comp.shop
{
  using UnityEngine;

  public class CompShopTab : UIComp
  {
    [SerializeField]
    public GameObject PrefabNormal;

    [SerializeField]
    public GameObject PrefabEmpty;

    public override void Validate()
    {
      base.Validate();
      AssertNotNull(PrefabNormal, "PrefabNormal");
      AssertNotNull(PrefabEmpty, "PrefabEmpty");
    }
  }
}
