/*
 * Starts crafting on a box slot, applying the result locally before the server replies. `execute`
 * checks activation, slot state, craft capacity and the slot lock. It then locks input and the
 * slot and sends `StartCraft`. The server reply goes to `ServerSynchronizer`, while
 * `requestComplete(true)` runs at once to unlock and move the slot into `Crafting`.
 */
using Mivotix.Di;
using Glib.utils.commands;
using Brirerix.model.proxy;
using Brirerix.net.bridge;
using Brirerix.net;
using Brirerix.model.box;
using Brirerix.controller.serverSynchronizer;
using Brirerix.controller.app;

namespace Brirerix.controller.box
{
	public class CmdBoxStartCraft : Command {
		[Inject]
		public BoxProxy       BoxProxy;
		[Inject]
		public INetBridge_Box Srv;
		[Inject]
		public IServerTime    ServerTime;
		[Inject]
		public BoxSignals     BoxSignals;
		[Inject]
		public IBoxCmds       BoxCmds;
		[Inject]
		public ILockCmds      LockCmds;
		[Inject]
		public ServerSynchronizer ServerSynchronizer;

		private int            _slotIndex;
		private BoxSlotModel   _slot;
		private int            _lockId;

		public CmdBoxStartCraft() {

		}

		public CmdBoxStartCraft Init(int slotIndex) {
			_slotIndex = slotIndex;
			return this;
		}
        
		public override void execute() {
			base.execute();
			
			if (!BoxProxy.IsActivated) {
				return;
			}

			_slot = BoxProxy.GetSlotModel(_slotIndex, true);
			if(_slot.State != BoxSlotState.Downloaded) {
				return;
			}

			// Stops here when `BoxProxy` reports that no further craft can be started.
			if(!BoxProxy.CanStartCraft()) {
				return;
			}

			if(_slot.IsLocked) {
				return;
			}

			// The id returned by `Lock` is kept so `requestComplete` can release that same lock.
			_lockId = LockCmds.Lock();
			_slot.IsLocked = true;

			Srv.StartCraft(_slot.Index, _slot.BoxId)
				.addOnce(ServerSynchronizer.SynchBoxStartCraft(_slotIndex, _slot.BoxId));

			requestComplete(true);
		}

		private void requestComplete(bool isAccess) {
			LockCmds.Unlock(_lockId);
			_slot.IsLocked = false;

			if(isAccess) {
				// The current server time is recorded as the craft start and then used by the time
				// handler added below.
				_slot.Timestamp = ServerTime.CurrentTime;
				_slot.State     = BoxSlotState.Crafting;
				BoxSignals.SlotStateChanged.dispatch(_slotIndex);
				BoxSignals.SlotStartCraft.dispatch(_slotIndex);
				// Registered after the state change and the signals, so the handler sees the slot
				// already in `Crafting`.
				BoxCmds.AddTimeHandler(_slotIndex);
			}
		}
	}
}
