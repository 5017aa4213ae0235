/*
 * Max-level window root: head and info texts, BtnContinue and BtnFacebook. Validate runs
 * CompRoot's checks, then reports each of these four left unassigned.
 */
namespace Brirerix.gui.comp.windows
{
  using UnityEngine;

  public class CompMaxLevel : CompRoot
  {
    [SerializeField]
    public LocalizeText TxtHead;

    [SerializeField]
    public LocalizeText TxtInfo;

    [SerializeField]
    public TextGameButton BtnContinue;

    [SerializeField]
    public TextGameButton BtnFacebook;

    public override void Validate()
    {
      base.Validate();
      AssertNotNull(TxtHead, "TxtHead");
      AssertNotNull(TxtInfo, "TxtInfo");
      AssertNotNull(BtnContinue, "BtnContinue");
      AssertNotNull(BtnFacebook, "BtnFacebook");
    }
  }
}
