/*
 * Closes the owning UI root, by its UniKey, when the game world is dragged by touch or its zoom
 * changes, but only while the behaviour is enabled.
 */
using Brirerix.gui.controls;
using Brirerix.gui.core;
using Brirerix.inputs;
using Mivotix.Di;

namespace Brirerix.gui.behaviours{

public class UIBehaviorCloseByMapMove : UIBehavior
{
	[Inject]
	public GameWorldSignals GameWorldSignals;
	
	[Inject]
	public IUIRootManager UIRootManager;
	
	private IUiRootMediator _root;
	
	/// <summary>
	/// Both close handlers read _root, so this must run before the behaviour is enabled.
	/// </summary>
	public void Configurate(IUiRootMediator mediator){
		_root = mediator;
		base.Configurate(mediator);
	}
	
	protected sealed override void enable(){
		base.enable();
		GameWorldSignals.MoveWorldWithTouch.add(onPositionChanged);
		GameWorldSignals.GameWorldZoomChange.add(onZoomChanged);
	}
	
	private void onZoomChanged()
	{
		UIRootManager.Close(_root.Root.UniKey);
	}

	private void onPositionChanged()
	{
		UIRootManager.Close(_root.Root.UniKey);
	}
	
	protected sealed override void disable(){
		GameWorldSignals.GameWorldZoomChange.remove(onZoomChanged);
		GameWorldSignals.MoveWorldWithTouch.remove(onPositionChanged);
		base.disable();
	}
}

}
