/*
 * Shows a hint for a button after it has been held down for the hint's waiting time. The behaviour
 * follows the button's own Enabled and Disabled signals. While enabled, a press starts one delayed
 * coroutine that opens the hint. Release, pointer exit, button disable or behaviour disable stop
 * any pending coroutine and close the hint.
 */
using System.Collections;
using System.Collections.Generic;
using Brirerix.controller.behaviors;
using Brirerix.controller.hint;
using Brirerix.gui.comp;
using Brirerix.gui.controls;
using Brirerix.gui.controls.hints;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.gui.behaviours {

public class UIBehaviorHintTarget : CustomBehavior
{
	private Coroutine _showHint;
	private GameButton _btn;

	public HintData Data;
	
	[Inject]
	public HintController hint;

	[Inject]
	public AppContext AppContext;

	public void Configurate(GameButton btn)
	{
		_btn = btn;
		// init reads _btn, so the button must be set before Init runs.
		Init();
	}

	protected override void init()
	{
		base.init();
		_btn.Enabled.add(enable);
		_btn.Disabled.add(disable);

		// Syncs the initial state with the button's current enabled flag.
		if (_btn.enabled)
		{
			Enable();
		}
		else
		{
			Disable();
		}
	}


	protected override void destroy()
	{
		_btn.Enabled.remove(enable);
		_btn.Disabled.remove(disable);
		base.destroy();
	}

	protected override void enable()
	{
		base.enable();
		if (_btn!=null)
		{
			_btn.Down.add(onDown);
			_btn.Up.add(onUp);
			_btn.Disabled.add(onDisabled);
			_btn.Exit.add(onExit);
		}
	}

	private void onExit(UnityEngine.EventSystems.PointerEventData obj)
	{
		Hide();
	}
	
	private void onDisabled()
	{
		Hide();
	}
	
	protected override void disable()
	{
		Hide();
		if (_btn != null)
		{
			_btn.Down.remove(onDown);
			_btn.Up.remove(onUp);
			_btn.Disabled.remove(onDisabled);
			_btn.Exit.remove(onExit);
		}
		
		base.disable();
	}

	private void resetShowHint()
	{
		if (_showHint!=null)
		{
			AppContext.CoroutineContainer.StopCoroutine(_showHint);
			_showHint = null;
		}
	}

	private void onUp(UnityEngine.EventSystems.PointerEventData obj)
	{
		if (BehaviorState != BehStates.Enabled)
			return;
		Hide();
	}

	private void onDown(UnityEngine.EventSystems.PointerEventData obj)
	{
		if (BehaviorState != BehStates.Enabled)
			return;
		
		// Stops an earlier pending show so only one delayed open exists at a time; a null Data
		// opens nothing.
		resetShowHint();
		if (Data != null)
		{
			_showHint = AppContext.CoroutineContainer.StartCoroutine(showHint());
		}
	}

	private IEnumerator showHint()
	{
		// A waiting time at or below float.Epsilon opens the hint without waiting.
		if (Data.WaitingTime > float.Epsilon)
		{
			yield return new WaitForSeconds(Data.WaitingTime);	
		}
		
		if ((BehaviorState != BehStates.Enabled) || (_btn == null) || !_btn.gameObject.activeInHierarchy)
		{
			throw new System.Exception($"Hint!!! {BehaviorState} {_btn}");			
		}

		hint.Open(Data);
	}
	
	public void Hide()
	{
		resetShowHint();
		hint.CloseHint(Data);
	}
}

}
