/*
 * Grid cell for an academy card that swaps between three child views with a state machine: EMPTY
 * without data, CARD when the provider reports the Id available, and NOT_AVAILABLE otherwise. init
 * builds the container, the machine and one prototype mediator per state. dataChanged always
 * re-applies the state, while a LEVEL_UP signal, subscribed only while enabled, re-applies it only
 * when the target changes.
 */
namespace Brirerix.gui.controls.academy
{
  using comp;
  using comp.academy;
  using comps;
  using model.academy;
  using model.provider;
  using UnityEngine;
  using UnityEngine.UI;
  using Mivotix.Di;
  using utils;
  using controller.behaviors.stateMachine;

  public class UiAcademyCardRenderer : UiMediatorComposite<AcademyItemInfo, CompAcademyCardRenderer>
  {
    [Inject]
    public UIBuilder UIBuilder;

    [Inject]
    public AcademyProxyProvider AcademyProxyProvider;
    
    [Inject]
    public SignalMng SignalMng;
    [Inject]
    public UIBehaviorBuilder UIBehaviorBuilder;

    private StateMachine _stateMachine;

    private UiAcademyCard _card;
    private GameButton rendererButton;
    private UiAcademyNotAvailableCard _notAvailable;

    public class States
    {
      public const string EMPTY = "EMPTY";
      public const string CARD = "CARD";
      public const string NOT_AVAILABLE = "NOT_AVAILABLE";
    }

    protected override void init()
    {
      base.init();
      IUiMediatorComposite cont = UIBuilder.BuildContainer(View.Container, this);
      _stateMachine = UIBehaviorBuilder.BuildStateMachine(cont);
      UIMediator emptyCard = UIBuilder.BuildProto(View.EmptyPrefab);

      _card = UIBuilder.BuildProto<UiAcademyCard>(View.CardPrefab);
      _notAvailable = UIBuilder.BuildProto<UiAcademyNotAvailableCard>(View.NotAvailablePrefab);

      UIBehaviorBuilder.AddUIState(_stateMachine, States.EMPTY, emptyCard, cont);
      UIBehaviorBuilder.AddUIState(_stateMachine, States.CARD, _card, cont);
      UIBehaviorBuilder.AddUIState(_stateMachine, States.NOT_AVAILABLE, _notAvailable, cont);
    }

    protected override void disable()
    {
      SignalMng.LEVEL_UP.remove(levelUp);
      base.disable();
    }

    protected override void enable()
    {
      base.enable();
      SignalMng.LEVEL_UP.add(levelUp);
    }

    private void levelUp(int obj)
    {
      // With no data the cell stays EMPTY; the level value passed in is not used.
      if (Data == null) return;
      updateState(false);
    }

    public override void dataChanged()
    {
      base.dataChanged();
      updateState(true);
    }

    private void updateState(bool isDataChanged = false)
    {
      string targetState = this.targetState();
      // Level-up checks stop when the machine already targets this state; dataChanged passes true,
      // so new data still reaches the child, for example CARD to CARD with another Id.
      if (!isDataChanged && _stateMachine.TargetState == targetState)
      {
        return;
      }
      // EMPTY has no case: the empty child gets no data and the button keeps its last interactable
      // value.
      switch (targetState)
      {
        case States.CARD:
          View.RendererButton.interactable = true;
          _card.Data = Data;
          break;
        case States.NOT_AVAILABLE:
          _notAvailable.Data = Data;
          View.RendererButton.interactable = false;
          break;
      }

      // Children get their data before the switch.
      _stateMachine.ChangeState(targetState);
    }

    private string targetState()
    {
      if (Data != null)
      {
        // Side effect: the renderer button's key is rebuilt from ACADEMY_CARD and the Id on every
        // evaluation, even when updateState then returns early.
        View.RendererButton.SetObjectKey(UILinks.ACADEMY_CARD + Data.Id);
        if (AcademyProxyProvider.IsAvailable(Data.Id))
        {
          return States.CARD;
        }
        return States.NOT_AVAILABLE;
      }
      else
      {
        return States.EMPTY;
      }
    }
  }
}
