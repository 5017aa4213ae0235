/*
 * Reports the count of one item, identified by ItemType and ItemId, through UpdateAction: once on
 * enable with isRealTime false, and again with true on each matching change. useViewProxy picks at
 * enable which delta signal is listened to, and Count reads the view or real store by the same
 * flag.
 */
using System;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.modules.resource;
using Mivotix.Di;

namespace Brirerix.gui.behaviours{

public class UIBehaviorResourceUpdater : UIBehavior
{
	[Inject]
	public ResourceSignals ResourceSignals;

	[Inject]
	public ResourceProxy ResourceProxy;
	
	public int ItemType;
	public int ItemId;
	public Action<int,bool> UpdateAction;
	public bool useViewProxy = true;
	
	public int Count 
	{
		get
		{
			if (useViewProxy)
			{
				return ResourceProxy.ViewStore.GetCount(ItemId, ItemType);
			}
			return ResourceProxy.RealStore.GetCount(ItemId, ItemType);
		}
	}

	protected override void enable()
	{
		base.enable();
		if (useViewProxy)
		{
			ResourceSignals.PROCESS_ITEM_VIEW_DELTA.add(proccessItemViewDelta);
		}
		else
		{
			ResourceSignals.PROCESS_ITEM_DELTA.add(proccessItemDelta);	
		}
		
		Validate(false);
	}

	private void proccessItemDelta(ItemPoint item)
	{
		if ((item.type == ItemType) && (item.id == ItemId))
		{
			Validate(true);
		}
	}

	protected override void disable()
	{
		// Both handlers are removed, whichever one enable added.
		ResourceSignals.PROCESS_ITEM_VIEW_DELTA.remove(proccessItemViewDelta);
		ResourceSignals.PROCESS_ITEM_DELTA.remove(proccessItemDelta);
		base.disable();
	}

	private void proccessItemViewDelta(int type, int id, int count)
	{
		if ((type == ItemType) && (id == ItemId))
		{
			Validate(true);
		}
	}

	public void Validate(bool isRealTime)
	{
		// Without UpdateAction nothing is read or reported.
		if (UpdateAction==null)
			return;
		UpdateAction(Count,isRealTime);
	}
}

}
