/*
 * Closes a UI root when the game stage is touched, optionally sparing touches on one object. A
 * stage touch passes the touched object's mediator to the close behaviour. The behaviour asks its
 * filter whether closing is allowed, and closes the root by UniKey only when UI interaction is
 * open in general or for the root's CloseKey. UpdateObjectFilter records the object a root was
 * opened for, reusing the current filter when its type fits, so touching that same object again
 * leaves the root open.
 */
using System;
using Brirerix.gui.controls;
using Brirerix.gui.core;
using Brirerix.inputs;
using Brirerix.items;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using Brirerix.objects.brirerixObject;
using Brirerix.model.proxy.plant;
using Mivotix.Di;

namespace Brirerix.gui.behaviours{

public class ObjectCloseFilter : ICloseFilter
{
	public int ObjectId=-1;
	
	/// <summary>
	/// Returns false, keeping the root open, only for a live model (present, not destroyed, not
	/// locked) whose Id equals ObjectId; a null mediator or model allows closing.
	/// </summary>
	public virtual bool IsValide(BrirerixObjectMediator mediator)
	{
		if (checkObject(mediator?.ObjectModel))
		{
			return mediator?.ObjectModel.Info.Id != ObjectId;
		}
		return true;
	}

	protected bool checkObject(BrirerixObjectModel model)
	{
		return model!=null && !model.IsDestroyed && !model.IsLocked;
	}
}

public class PlantObjectCloseFilter : ObjectCloseFilter
{
	public PlantStates State;
	
	public override bool IsValide(BrirerixObjectMediator mediator)
	{
		var plantModel = mediator?.ObjectModel as PlantObjectModel;
		if (plantModel!=null)
		{
			// Both ObjectId and state are compared, so only the same live plant in the stored
			// state blocks closing.
			return checkObject(plantModel) && (plantModel.Info.Id != ObjectId || plantModel.State != State);
		}
		return base.IsValide(mediator);
	}
}

public class UIBehaviorCloseByStageClick : UIBehavior
{
	[Inject]
	public GameWorldSignals GameWorldSignals;

	[Inject]
	public IUIRootManager UIRootManager;

	[Inject]
	public UIInteractiveSystem UIInteractiveSystem;

	private IUiRootMediator _root;
	private ICloseFilter _filter;
	
	public void Configurate(IUiRootMediator mediator){
		_root = mediator;
		base.Configurate(mediator);
	}

	public ICloseFilter Filter
	{
		get { return _filter; }
		set { _filter = value; }
	}

	protected sealed override void enable(){
		base.enable();
		GameWorldSignals.OnStageTouch.add(onWorldStageTouch);
	}
	
	private void onWorldStageTouch(BrirerixObjectMediator mediator)
	{
		// No filter means every touch may close; the filter is asked before the interactivity
		// check.
		var filterResult = Filter == null || Filter.IsValide(mediator);
		
		if (UIInteractiveSystem.GeneralInteractive || (_root.CloseKey != null && UIInteractiveSystem.IsInteractive(_root.CloseKey)))
		{
			if (filterResult)
			{
				UIRootManager.Close(_root.Root.UniKey);
			}
		}
	}
	
	protected sealed override void disable(){
		GameWorldSignals.OnStageTouch.remove(onWorldStageTouch);
		base.disable();
	}

	public static void UpdateObjectFilter(UIBehaviorCloseByStageClick behavior, BrirerixObjectModel model)
	{
		if (behavior == null)
		{
			throw new ArgumentNullException("behavior==null");
		}
		
		if (model == null)
			return;
		
		var plantModel = model as PlantObjectModel;
		if (plantModel != null)
		{
			var filter = behavior.Filter as PlantObjectCloseFilter;
			if (filter != null)
			{
				filter.ObjectId = model.Info.Id;
				filter.State = plantModel.State;
			}
			else
			{
				behavior.Filter = new PlantObjectCloseFilter()
				{
					ObjectId = model.Info.Id,
					State = plantModel.State
				};
			}
		}
		else
		{
			// A PlantObjectCloseFilter already in place also matches here, so it is kept and only
			// its ObjectId changes.
			var filter = behavior.Filter as ObjectCloseFilter;
			if (filter != null)
			{
				filter.ObjectId = model.Info.Id;
			}
			else
			{
				behavior.Filter = new ObjectCloseFilter
				{
					ObjectId = model.Info.Id
				};
			}
		}
	}
}

}
