/*
 * Label controller for party order slots. After access it follows the user's party. A completed
 * slot declines its label if still ACTUAL, and leaving an order deletes every PARTY label.
 * setHelpLabel requests a party label for a slot and shows a loading marker until the reply. When
 * help is accepted while the party is in order and that slot is incomplete, the in-order state
 * loads the slot.
 */
using System;
using System.Collections.Generic;
using Mivotix.Di;
using Brirerix.net.bridge;
using Brirerix.modules.party;
using Brirerix.modules.party.controller;
using Brirerix.modules.party.states;
using Brirerix.modules.labels;
using Brirerix.modules.labels.data;
using org.osflash.signals;
using Brirerix.confs.labels;

namespace Brirerix.modules.labels.control
{
	public class LabelController_Party: LabelController_Base
	{
		[Inject]
        public PartyModule partyModule;
		
		/// <summary>
		/// Last seen inOrder value, compared on each state change to detect inOrder going from true
		/// to false.
		/// </summary>
		private bool _inOrder;
		
		//======================================================
		public LabelController_Party() : base()
		{
			
		}
		
		private PartyControl_User _party
		{
			get
			{
				return partyModule.user_party;
			}
		}
		
		private LabelInfo_Party _targetData
		{
			get
			{
				return data as LabelInfo_Party;
			}
		}
		//============================================================
		protected override void _alreadyAccessed ()
		{
			base._alreadyAccessed();
			
			_party.STATE_CHANGED.add(_partyStateChanged);
			_party.SLOT_COMPLETED.add(_partySlotCompleted);
			
			// Seeded at access time, so the first STATE_CHANGED compares against the real starting
			// value.
			_inOrder = _party.state_info.inOrder;
		}
		private void _partySlotCompleted(int slotIndex)
		{
			var label = labelsMng.getLabel_bySign(LabelUtils.partySign(slotIndex)) as LabelStateInfo_Party;
			
			if(label !=null && label.state == LabelStates.ACTUAL)
			{
				labelsMng.declineLabel(label.id);
				return;
			}
		}
		private void _partyStateChanged()
		{
			// Only a true-to-false change deletes labels. When _inOrder was true and the party now
			// reports false, labels go; a false-to-true change or no change only updates _inOrder
			// below.
			if(_inOrder && _inOrder!=_party.state_info.inOrder)
			{
				// Ids are collected first and deleted afterwards, so labelsMap is not altered
				// while its Values are enumerated.
				List<int> toDelete = new List<int>();
				
				foreach(var label in labelsMng.stateInfo.labelsMap.Values)
				{
					if(label == null)
						continue;
					
					// Filtering is by type alone, so every PARTY label is removed, not just one
					// slot's.
					if(label.type == LabelTypes.PARTY)
					{
						toDelete.Add(label.id);
					}
				}
				
				foreach(var uid in toDelete)
				{
					labelsMng.deleteLabel(uid);
				}
			}
			
			_inOrder = _party.state_info.inOrder;
		}
		//======================================================
		
		public override Promise<LabelStateInfo_Base> setHelpLabel(LabelParams sign)
		{
			mainMod.showLoading("LabelController_Party");
			// Only LabelParams_Party is accepted; any other params type throws ArgumentException.
			var p = sign as LabelParams_Party;
			if(p ==null)
				throw new ArgumentException("sign==null");
			
			var com = new SetLabelObserver();
			com.type =type;
			com.labelParams =p;
			com.srv =srv;
			
			// PRIVATE_COMPLETE fires before COMPLETE, so loading is hidden before the caller's
			// handlers run.
			com.PRIVATE_COMPLETE.addOnce(_setHelpCompleted);
			com.Handle();
			
			return com.COMPLETE;
		}
		private void _setHelpCompleted(LabelStateInfo_Base l)
		{
			mainMod.hideLoading("LabelController_Party");
		}
		//====================================================================
		protected override void _labelHelpedExecute(LabelStateInfo_Base label)
		{
			var l = label as LabelStateInfo_Party;
			if(l == null)
				return;
			
			// All three must hold: still in order, the helped slot not yet complete, and the
			// current state machine state is PartyState_InOrder; otherwise help changes nothing
			// here.
			if(_party.state_info.inOrder 
				&& !_party.state_info.targetOrder.getSlot(l.slotId).isComplete 
				&& _party.state_machine.currentState is PartyState_InOrder)
			{
				(_party.state_machine.currentState as PartyState_InOrder).slotLoad_Service(l.slotId);
			}
		}
		//=======================================================================
		private class SetLabelObserver
		{
			public int type;
			public LabelParams_Party labelParams;
			public INetBridge_Labels srv;
			
			internal Promise<LabelStateInfo_Base> PRIVATE_COMPLETE = new Promise<LabelStateInfo_Base>();
			public Promise<LabelStateInfo_Base> COMPLETE = new Promise<LabelStateInfo_Base>();
			
			public SetLabelObserver()
			{
				
			}
			public void Handle()
			{
				srv.LabelSet_Party(labelParams.slotIndex).addOnce(_Handled);
			}
			
			private void _Handled(int labelId)
			{
				// The label is built through LabelStateInfo_fct, using a party sign that includes
				// the item.
				var label = LabelStateInfo_fct.inst.factoryMethod(labelId,LabelTypes.PARTY,LabelUtils.partySign(labelParams.slotIndex,labelParams.item)) as LabelStateInfo_Party;
				
				PRIVATE_COMPLETE.dispatch(label);
				COMPLETE.dispatch(label);
			}
		}
		
	}
}
