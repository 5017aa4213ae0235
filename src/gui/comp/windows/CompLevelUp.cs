/*
 * Level-up window root: a continue button, an items list, a scroll rect, a localized head text and
 * a plain TextMeshProUGUI level text rather than a LocalizeText. Validate reports any of these
 * five left unassigned.
 */
namespace Brirerix.gui.comp.windows
{
  using list;
  using TMPro;
  using UnityEngine;
  using UnityEngine.UI;

  public class CompLevelUp : CompRoot
  {
    [SerializeField]
    public TextGameButton BtnContinue;

    [SerializeField]
    public CompListStatic ItemsList;

    [SerializeField]
    public TextMeshProUGUI LevelText;

    [SerializeField]
    public LocalizeText TxtHead;

    [SerializeField]
    public ScrollRect ScrollRect;

    public override void Validate()
    {
      base.Validate();
      AssertNotNull(BtnContinue, "BtnContinue");
      AssertNotNull(ItemsList, "ItemsList");
      AssertNotNull(LevelText, "LevelText");
      AssertNotNull(TxtHead, "TxtHead");
      AssertNotNull(ScrollRect, "ScrollRect");
    }
  }
}
