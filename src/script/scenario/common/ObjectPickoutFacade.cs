/*
 * Builds PObjectPickout processes that highlight an object and finish on one specific event. The
 * events are the object being replaced by a given id, the object being removed, a named UI root
 * starting to open, or a box slot reaching the balancer-has-product state. Each helper only builds
 * the process.
 */
using Brirerix.model.box;
using Brirerix.model.proxy;
using Brirerix.objects.brirerixObject.view;

namespace Brirerix.script.scenario.common
{
	public static class ObjectPickoutFacade
	{
		public static PObjectPickout WaitReplace(BrirerixObjectMediator targetObject, int replaceObjectId, bool makeInteractive = true)
		{
			return new PObjectPickout(targetObject, new PObjAdded{ObjId = replaceObjectId}, makeInteractive);
		}
		public static PObjectPickout WaitRemove(BrirerixObjectMediator targetObject, bool makeInteractive = true)
		{
			// The removal is matched against the target's own Info.Id, which is read when the
			// process is built, not when the removal happens.
			return new PObjectPickout(targetObject, new PObjRemoved{ObjId = targetObject.ObjectModel.Info.Id}, makeInteractive);
		}
		public static PObjectPickout WaitUiStartOpen(BrirerixObjectMediator targetObject, string uiUnikey, bool makeInteractive = true)
		{
			return new PObjectPickout(targetObject, new PUIRootOpenStart(uiUnikey), makeInteractive);
		}
		public static PObjectPickout WaitBalancerGetAward(BoxSignals boxSignals, BoxProxy boxProxy, BrirerixObjectMediator targetObject)
		{
			// Listens to SlotMediatorAdded and completes only when the slot for the signalled int
			// is in BALANCER_HAS_PRODUCT. Interactivity is always enabled here.
			return new PObjectPickout(targetObject, new PSgnListener<int> 
			{
				Sgn = boxSignals.SlotMediatorAdded,
				checkFunc = s => boxProxy.GetSlotModel(s, true).State == BoxStates.BALANCER_HAS_PRODUCT
			}, true);
		}
	}
}
