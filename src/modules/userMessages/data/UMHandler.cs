using System.Collections.Generic;
using Brirerix.items;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using Mivotix.Di;
using org.osflash.signals;

namespace Brirerix.modules.userMessages.data
{
	/// <summary>
	/// One user message of the player: shown once active, then accepted; the server's award is
	/// granted and completeSgn fires with the message uid.
	/// </summary>
	public class UMHandler
	{
		[Inject]
		public INetBridge_UserMessages srv;

		[Inject]
		public IResourceCmds ResourceCmds;

		public Signal<int> completeSgn = new Signal<int>();
		/// <summary>Fired when the message is to be shown.</summary>
		public Signal<UMHandler> showSgn = new Signal<UMHandler>();

		public UMStateInfo stateInfo;
		public UserMessagesInfo info;
		public UserMessagesViewInfo_Base view;

		private bool _active;
		private bool _handling;

		public virtual void init(UMStateInfo stateInfo, UserMessagesInfo info, UserMessagesViewInfo_Base view)
		{
			this.stateInfo = stateInfo;
			this.info = info;
			this.view = view;
		}

		public virtual void activate()
		{
			if (_active)
				return;
			_active = true;
			showSgn.dispatch(this);
		}

		/// <summary>
		/// Only while active, and once.
		/// </summary>
		public virtual void accept()
		{
			if (!_active || _handling)
				return;
			_handling = true;
			srv.Handle(stateInfo.messageUid).addOnce(_handled);
		}

		private void _handled(List<ItemPoint> awards)
		{
			if (!_active)
				return;
			if (awards != null && awards.Count > 0)
				ResourceCmds.Process(awards, false, true);
			completeSgn.dispatch(stateInfo.messageUid);
		}

		public virtual void destroy()
		{
			_active = false;
			completeSgn.removeAll();
			showSgn.removeAll();
		}
	}
}
