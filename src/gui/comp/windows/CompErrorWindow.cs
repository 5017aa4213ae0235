/*
 * Error dialog root: header and description texts plus BtnNext and BtnLogAndNext. Validate runs
 * CompRoot's checks, then reports any of the four left unassigned.
 */
namespace Brirerix.gui.comp.windows
{
  using UnityEngine;

  public class CompErrorWindow : CompRoot
  {
    [SerializeField]
    public LocalizeText Header;

    [SerializeField]
    public LocalizeText Description;

    [SerializeField]
    public TextGameButton BtnNext;

    [SerializeField]
    public TextGameButton BtnLogAndNext;

    public override void Validate()
    {
      base.Validate();

      AssertNotNull(Header, "Header");
      AssertNotNull(Description, "Description");
      AssertNotNull(BtnNext, "BtnNext");
      AssertNotNull(BtnLogAndNext, "BtnLogAndNext");
    }
  }
}
