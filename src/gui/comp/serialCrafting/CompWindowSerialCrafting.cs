/*
 * Serialized reference holder for the serial crafting window: lists of recipes, waiting and stored
 * entries, the current recipe, Gnom, texts, a store hit box and a diamonds button. It has no
 * behaviour of its own; Validate runs CompRoot's checks and then reports each of its ten fields
 * left unassigned in the Inspector.
 */
namespace Brirerix.gui.comp.serialCrafting
{
  using list;
  using UnityEngine;

  public class CompWindowSerialCrafting : CompRoot
  {
    [SerializeField]
    public CompSerialCraftGnom Gnom;

    [SerializeField]
    public CompListStatic RecipesList;

    [SerializeField]
    public CompListDesign WaitList;

    [SerializeField]
    public CompListStatic StoreList;

    [SerializeField]
    public CompSerialCraftCurrentRecipe CurrentRecipe;

    [SerializeField]
    public LocalizeText Header;

    [SerializeField]
    public LocalizeText NoStoreTxt;

    [SerializeField]
    public RectTransform StoreHitBox;

    [SerializeField]
    public LocalizeText TxtDiamonds;

    [SerializeField]
    public GameButton BtnPlusDiamonds;

    public override void Validate()
    {
      base.Validate();

      AssertNotNull(Gnom, "Gnom");
      AssertNotNull(RecipesList, "RecipesList");
      AssertNotNull(Header, "Header");
      AssertNotNull(CurrentRecipe, "CurrentRecipe");
      AssertNotNull(StoreList, "StoreList");
      AssertNotNull(WaitList, "WaitList");
      AssertNotNull(StoreHitBox, "StoreHitBox");
      AssertNotNull(TxtDiamonds, "TxtDiamonds");
      AssertNotNull(BtnPlusDiamonds, "BtnPlusDiamonds");
      AssertNotNull(NoStoreTxt, "NoStoreTxt");
    }
  }
}
