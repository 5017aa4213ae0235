/*
 * Academy award dialog mediator. init localizes the head and button texts, gives the button an
 * object key and registers that key with the interactive system; Destroy unregisters it and
 * CloseBtn's key before the base teardown. enable and disable attach and detach the click handler,
 * which only closes the window, and dataChanged builds the description from the next academy
 * level.
 */
namespace Brirerix.gui.controls.academy
{
  using System.Collections.Generic;
  using comp.academy;
  using core;
  using Brirerix.items;
  using model.proxy;
  using model.proxy.localizeText;
  using Mivotix.Di;
  using UnityEngine;
  using UnityEngine.EventSystems;

  public class UiAcademyAwardWindow : UiRootMediator<List<ItemPoint>, CompAcademyAwardWindow>
  {
    [Inject]
    public UIInteractiveSystem InteractiveSystem;

    [Inject]
    public AcademyProxy AcademyProxy;

    protected override void init()
    {
      base.init();
      View.TxtHead.SetTextLink("WindowAcademyAward.TxtHead");
      View.Btn.LocalizeText.SetTextLink("WindowAcademyAward.TxtBtn");
      View.Btn.SetObjectKey("UiAcademyAwardWindow.Btn");
      InteractiveSystem.AddInteractive(View.Btn.GetObjectKey());
    }

    public override void Destroy(bool destroyGameObject = true)
    {
      // View.Btn may already be destroyed here; Unity's == reports that as null, and its key is
      // then not removed.
      if (View.Btn != null)
      {
        InteractiveSystem.RemoveInteractive(View.Btn.GetObjectKey());
      }
      InteractiveSystem.RemoveInteractive(CloseBtn.GetObjectKey());
      base.Destroy(destroyGameObject);
    }

    protected override void enable()
    {
      base.enable();
      View.Btn.Click.add(collect);
    }

    private void collect(PointerEventData obj)
    {
      Close();
    }

    protected override void disable()
    {
      View.Btn.Click.remove(collect);
      base.disable();
    }

    public override void dataChanged()
    {
      base.dataChanged();
      TextData data = new TextData
      {
        TextLink = "WindowAcademyAward.TxtDescription"
      };
      // Shows the level after the current one: AcademyProxy.Level 3 gives "4".
      data.SetInParam("level", (AcademyProxy.Level + 1).ToString());
      View.TxtDescription.Data = data;
    }
  }
}
