/*
 * Loads a slot in a friend's party, chosen by gid, by helping on the friend's label for that slot.
 * The slot is loadable only while that label exists and is new; otherwise the command cancels.
 * While the buy prompt is open, it watches the label's state signal and the friend's player info
 * updates, and cancels if the label stops being new or disappears. On the server answer, the
 * friend's label control must accept the returned state. The slot then completes with the item's
 * awards, and the label is marked as helped by the user at the current server time with state 1.
 */
using Brirerix.modules.party.data;
using Brirerix.modules.labels.data;
using Brirerix.net.bridge;
using Brirerix.items;
using Brirerix.modules.party.controller;
using Mivotix.Di;
using Brirerix.modules.labels;
using Brirerix.userData;
using Brirerix.net;
using Brirerix.modules.playerInfo.info;

namespace Brirerix.modules.party.com
{
	public class ComParty_HandleSlotFriends : ComParty_HandleSlotBase
	{
		[Inject]
		public INetBridge_Labels				srv;
		[Inject]
		public ItemAwardUtils					item_awards_mng;
		[Inject]
		public UserProxy						UserProxy;
		[Inject]
		public IServerTime						serverTime;

		public int								gid;
		private LabelStateInfo_Party			_label;
		private PlayerInfo_LabelsBase			_playerInfo;

		protected override void _initParams()
		{
			_partyControl = party.getControl(gid);
			// The slot item is used as it is, at its full count.
			_item = slot.item;
		}
		protected override bool _checkSlot_toLoad()
		{
			bool base_answer = base._checkSlot_toLoad();
			if (!base_answer)
			{
				return false;
			}
			// The cast assumes that the control returned for gid is a PartyControl_Friend.
			LabelStateInfo_Party label = ((PartyControl_Friend)_partyControl).getSlotLabel(slot.index);
			if (label == null || !label.isNew)
			{
				// A missing or no longer new label cancels the command from here.
				_execute_complete(OUT_CANCEL);
				return false;
			}
			return true;
		}
		protected override void _startExecute()
		{
			base._startExecute();
			_label = ((PartyControl_Friend)_partyControl).getSlotLabel(slot.index);
			_label?.stateSgn.add(_labelStateChange);
			_playerInfo = ((PartyControl_Friend)_partyControl).playerInfo;
			_playerInfo?.updatedSgn.add(_updateLabels);
		}
		private void _updateLabels()
		{
			// The label counts as gone once the refreshed player info no longer holds its id.
			if (!_playerInfo.hasLabel(_label.id))
			{
				_execute_complete(OUT_CANCEL);
			}
		}
		private void _labelStateChange()
		{
			if (!_label.isNew)
			{
				_execute_complete(OUT_CANCEL);
			}
		}
		protected override void _loadSlot()
		{
			srv.Help(gid, _label.id).addOnce(_helpCompleted);
		}
		private void _helpCompleted(int state)
		{
			// The command may have ended while the request was pending.
			if (_label == null)
			{
				return;
			}
			// A missing label control, or one that rejects the server's state, fails the slot.
			if (((PartyControl_Friend)_partyControl).labelControl == null || !((PartyControl_Friend)_partyControl).labelControl.handleTargetLabel(_label.id, state))
			{
				_slotComplete(false, null);
				return;
			}
			// The label is held in a local, so the updates below do not depend on _label after
			// _slotComplete has run.
			LabelStateInfo_Party label = _label;
			_slotComplete(true, item_awards_mng.getAwards_byItem(slot.item));
			if (label != null)
			{
				label.timestamp = serverTime.CurrentTime;
				label.helper = UserProxy.Gid;
				label.state = 1;
			}
		}

		public override void reset()
		{
			base.reset();
			if (_label != null)
			{
				_label.stateSgn.remove(_labelStateChange);
				_label = null;
			}
			if (_playerInfo != null)
			{
				_playerInfo.updatedSgn.remove(_updateLabels);
				_playerInfo = null;
			}
		}
	}
}
