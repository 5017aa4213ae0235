/*
 * Friend-label handler for party labels. It narrows _checkLabel: a label passes only if the base
 * checks hold, it is a LabelStateInfo_Party, and the friend's gid maps to a PartyControl_Friend.
 * The four operation hooks are overridden with empty bodies.
 */
using Brirerix.model.account;
using Brirerix.userData;
using Brirerix.confs.labels;

using Brirerix.catalystEvent;
using Brirerix.net.bridge;

using Brirerix.modules.labels;
using Brirerix.modules.labels.data;
using Brirerix.modules.party;
using Brirerix.modules.party.controller;

using Glib.utils;
using org.osflash.signals;

using Mivotix.Di;

namespace Brirerix.modules.labels.control
{
	public class LabelFriends_Party: LabelFriends_Base
	{
		[Inject]
        public Brirerix.modules.party.PartyModule party;
		
		public LabelFriends_Party() : base()
		{
			
		}
		
		protected override bool _checkLabel(int gid,LabelStateInfo_Base label)
		{
			// The && chain stops at the first false, so the party lookup runs only for accessed
			// party labels.
			return base._checkLabel(gid,label) && (label as LabelStateInfo_Party !=null) && _getParty(gid)!=null;
		}
		
		protected override void _setLabel(int gid,LabelStateInfo_Base label)
		{
			
		}
		
		protected override void _removeLabel (int gid, LabelStateInfo_Base label)
		{
		}
		protected override void _declineLabel (int gid, LabelStateInfo_Base label)
		{
		}
		
		protected override void _handleLabel(int gidOwner,LabelStateInfo_Base label,int gidHelper)
		{
		}
		
		//===================================================
		private PartyControl_Friend _getParty(int gid)
		{
			// Null when getControl returns nothing or a control that is not a PartyControl_Friend.
			return party.getControl(gid) as PartyControl_Friend;
		}
		
	}
}
