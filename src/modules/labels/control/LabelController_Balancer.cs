/*
 * Label controller for balancer slots. Once access is granted, it follows balancer signals for the
 * current user. A completed order deletes every balancer label of that balancer, and a loaded slot
 * declines its label if still ACTUAL. setHelpLabel sends a balancer label request and shows a
 * loading marker until the reply. It returns a promise resolved with a locally built
 * LabelStateInfo_Balancer.
 */
using System;
using System.Collections.Generic;
using Mivotix.Di;
using Brirerix.model.balancer;
using Brirerix.net;
using Brirerix.net.bridge;
using Brirerix.userData;
using Brirerix.modules.labels;
using Brirerix.modules.labels.data;
using org.osflash.signals;
namespace Brirerix.modules.labels.control
{
	public class LabelController_Balancer: LabelController_Base
	{
		[Inject]
        public BalancerSignals signals;
		[Inject]
		public UserProxy UserProxy;
		
		
		public LabelController_Balancer() : base()
		{
			
		}
		
		//========================================================
		protected override void _alreadyAccessed ()
		{
			base._alreadyAccessed();
			
			// Subscriptions start only after access, so a controller without access ignores
			// balancer events.
			signals.BALANCER_SLOT_LOADED.add(_onSlotLoaded);
			signals.BALANCER_ORDER_COMPLETE.add(_onOrderCompleted);
		}
		private void _onOrderCompleted(int gid,int balancerId)
		{
			// These signals also carry other players' gids; only the current user's orders are
			// handled.
			if(gid != UserProxy.Gid)
				return;
			
			// Ids are collected first and deleted in a second loop, so labelsMap is not altered
			// while its Values are enumerated.
			List<int> toDelete_lbl = new List<int>();
				
			foreach(var label in labelsMng.stateInfo.labelsMap.Values)
			{
				if(label == null)
					continue;
				
				// Labels of other types cast to null and are kept.
				var balancerLabel = label as LabelStateInfo_Balancer;
				if(balancerLabel !=null && balancerLabel.balancerId == balancerId)
				{
					toDelete_lbl.Add(label.id);
				}
			}
				
			foreach(var uid in toDelete_lbl)
			{
				labelsMng.deleteLabel(uid);
			}
		}
		//=======================================================
		protected override void _labelHelpedExecute(LabelStateInfo_Base label)
		{
			var l = label as LabelStateInfo_Balancer;
			if(l == null)
				return;
		}
		//=========================================================
		
		private void _onSlotLoaded(int gid,int balancerId,int slotIndex)
		{
			if(gid != UserProxy.Gid)
				return;
			
			// The lookup sign uses balancer id and slot only; a non-balancer label under that sign
			// casts to null and is skipped.
			var label = labelsMng.getLabel_bySign(LabelUtils.balancerSign(balancerId,slotIndex)) as LabelStateInfo_Balancer;
			
			// Only a still-ACTUAL label is declined; labels in other states are left as they are.
			if(label !=null && label.state == LabelStates.ACTUAL)
			{
				labelsMng.declineLabel(label.id);
			}
		}
		//========================================================
		public override Promise<LabelStateInfo_Base> setHelpLabel(LabelParams sign)
		{
			mainMod.showLoading("LabelController_Balancer");
			var p = sign as LabelParams_Balancer;
			// Only LabelParams_Balancer is accepted; any other params type throws
			// ArgumentException.
			if(p ==null)
				throw new ArgumentException("sign==null");
			
			var com = new SetLabelObserver();
			com.type =type;
			com.labelParams =p;
			com.srv =srv;
			
			// _Handled dispatches PRIVATE_COMPLETE before COMPLETE, so loading is hidden before
			// the caller's handlers run.
			com.PRIVATE_COMPLETE.addOnce(_setHelpCompleted);
			com.Handle();
			
			return com.COMPLETE;
		}
		private void _setHelpCompleted(LabelStateInfo_Base l)
		{
			mainMod.hideLoading("LabelController_Balancer");
		}
		//=========================================================================
		private class SetLabelObserver
		{
			/// <summary>
			/// Copied from the controller, because this nested class has no injected members of its
			/// own.
			/// </summary>
			public int type;
			public LabelParams_Balancer labelParams;
			public INetBridge_Labels srv;
			
			internal Promise<LabelStateInfo_Base> PRIVATE_COMPLETE = new Promise<LabelStateInfo_Base>();
			public Promise<LabelStateInfo_Base> COMPLETE = new Promise<LabelStateInfo_Base>();
			
			public SetLabelObserver()
			{
				
			}
			public void Handle()
			{
				srv.LabelSet_Balancer(labelParams.balancerId,labelParams.slotIndex).addOnce(_Handled);
			}
			
			private void _Handled(int labelId)
			{
				var label = new LabelStateInfo_Balancer(labelId,type);
				// The stored sign also includes the item, unlike the two-argument sign used for
				// lookup in _onSlotLoaded.
				label.factoryMethod(LabelUtils.balancerSign(labelParams.balancerId,labelParams.slotIndex,labelParams.item));
				
				PRIVATE_COMPLETE.dispatch(label);
				COMPLETE.dispatch(label);
			}
		}
	}
}
