/*
 * Sell dialog for a storage item: name and button texts, item points for the good and for the sell
 * action, and left and right buttons. Validate checks all six plus BtnClose.
 */
namespace Brirerix.gui.comp.storage
{
  using item;
  using UnityEngine;

  public class CompSellItemWindow : CompRoot
  {
    [SerializeField]
    public LocalizeText TxtName;

    [SerializeField]
    public LocalizeText BtnTxt;

    [SerializeField]
    public CompItemPoint Good;

    [SerializeField]
    public CompItemPoint BtnSell;

    [SerializeField]
    public GameButton LeftBtn;

    [SerializeField]
    public GameButton RightBtn;

    public override void Validate()
    {
      base.Validate();
      // BtnClose is inherited, not declared in this class.
      AssertNotNull(BtnClose, "BtnClose");
      AssertNotNull(TxtName, "TxtName");
      AssertNotNull(BtnTxt, "BtnTxt");
      AssertNotNull(Good, "Good");
      AssertNotNull(BtnSell, "BtnSell");
      AssertNotNull(LeftBtn, "LeftBtn");
      AssertNotNull(RightBtn, "RightBtn");
    }
  }
}
