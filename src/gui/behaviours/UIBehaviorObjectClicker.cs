/*
 * Turns presses on a UI button into touches on a game-world object. A press hands the pointer and
 * the object's mediator, found by Uid in the current location, to the world input, and release or
 * disable resets that touch.
 */
using Brirerix.gui.comp;
using Brirerix.inputs;
using Brirerix.locations;
using Brirerix.objects;
using UnityEngine.EventSystems;
using Mivotix.Di;

namespace Brirerix.gui.behaviours {

public class UIBehaviorObjectClicker : UIBehavior
{
	[Inject]
	public IGameWorldInteractive GameWorldInteractive;

	[Inject]
	public ILocationModule LocationModule;

	public GameButton Btn;
	public BrirerixObjectModel ObjectModel;

	int _pointerId = -1;

	public UIBehaviorObjectClicker() : base()
	{
	}

	protected override void enable()
	{
		base.enable();

		_pointerId = -1;

		Btn.Down.add(OnDown);
		Btn.Up.add(OnUp);
	}

	void OnUp(UnityEngine.EventSystems.PointerEventData e)
	{
		_pointerId = -1;
		GameWorldInteractive.ResetUiTouch(e.pointerId);
	}

	void OnDown(UnityEngine.EventSystems.PointerEventData e)
	{
		_pointerId = e.pointerId;
		GameWorldInteractive.AcceptUiTouch(e.pointerId, LocationModule.Current.GetMediator(ObjectModel.Uid));
	}

	protected override void disable()
	{
		// Resets a touch still held when disabled, since no Up will arrive once the handlers are
		// removed; -1 means none is held.
		if (_pointerId != -1)
		{
			GameWorldInteractive.ResetUiTouch(_pointerId);
		}

		_pointerId = -1;

		Btn.Down.remove(OnDown);
		Btn.Up.remove(OnUp);

		base.disable();
	}
}

}
