/*
 * Window root with an items list, description, header and button texts, and BtnBuy, an item point
 * rather than a GameButton. Validate checks all five after CompRoot's checks.
 */
namespace Brirerix.gui.comp.windows
{
  using comp.list;
  using comp.item;
  using UnityEngine;

  public class CompNerWindow : CompRoot
  {
    [SerializeField]
    public list.CompSimpleList ItemsList;

    [SerializeField]
    public LocalizeText Description;

    [SerializeField]
    public LocalizeText Header;

    [SerializeField]
    public LocalizeText BtnText;

    [SerializeField]
    public CompItemPoint BtnBuy;

    public override void Validate()
    {
      base.Validate();
      AssertNotNull(ItemsList, "ItemsList");
      AssertNotNull(Description, "Description");
      AssertNotNull(Header, "Header");
      AssertNotNull(BtnBuy, "BtnBuy");
      AssertNotNull(BtnText, "BtnText");
    }
  }
}
