/*
 * References for a shop good cell: four alternative prefabs, a renderer button and a notification
 * target. Validate checks the prefabs and the button after UIComp's checks.
 */
namespace Brirerix.gui.comp.shop
{
  using UnityEngine;

  public class CompShopGood : UIComp
  {
    [SerializeField]
    public GameObject PrefabNormal;

    [SerializeField]
    public GameObject PrefabLimit;

    [SerializeField]
    public GameObject PrefabStorage;
    [SerializeField]
    public GameObject PrefabNotAvaible;

    [SerializeField]
    public GameButton RendererButton;

    [SerializeField]
    public GameObject TargetNotif;

    /// <summary>
    /// Validate does not check TargetNotif.
    /// </summary>
    public override void Validate()
    {
      base.Validate();
      AssertNotNull(PrefabNormal, "PrefabNormal");
      AssertNotNull(PrefabLimit, "PrefabLimit");
      AssertNotNull(PrefabStorage, "PrefabStorage");
      AssertNotNull(PrefabNotAvaible, "PrefabNotAvaible");
      AssertNotNull(RendererButton, "RendererButton");
    }
  }
}
