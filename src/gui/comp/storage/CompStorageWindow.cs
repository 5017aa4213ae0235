/*
 * Storage window root: count and name texts, an upgrade section with its button and cost list, the
 * items grid and a container for the sell window. Validate runs CompRoot's checks and then reports
 * each missing field it lists.
 */
namespace Brirerix.gui.comp.storage
{
  using list;
  using TMPro;
  using UnityEngine;
  using UnityEngine.UI;

  public class CompStorageWindow : CompRoot
  {
    [SerializeField]
    public LocalizeText TxtCount;

    [SerializeField]
    public LocalizeText TxtName;

    [SerializeField]
    public GameObject UpgradeContainer;

    [SerializeField]
    public TextGameButton BtnUpgrade;

    [SerializeField]
    public CompGrid ItemsCompScrollList;

    [SerializeField]
    public CompSimpleList UpgradeList;

    /// <summary>
    /// Test is not in Validate's list, so an empty Test is not reported.
    /// </summary>
    [SerializeField]
    public GameObject Test;

    [SerializeField]
    public GameObject SellWindowContainer;

    public override void Validate()
    {
      base.Validate();
      AssertNotNull(TxtCount, "TxtCount");
      AssertNotNull(TxtName, "TxtName");
      AssertNotNull(UpgradeContainer, "UpgradeContainer");
      AssertNotNull(BtnUpgrade, "BtnUpgrade");
      AssertNotNull(ItemsCompScrollList, "ItemsCompScrollList");
      AssertNotNull(UpgradeList, "UpgradeList");
      AssertNotNull(SellWindowContainer, "SellWindowContainer");
    }
  }
}
