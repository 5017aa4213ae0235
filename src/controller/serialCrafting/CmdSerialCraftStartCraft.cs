using Glib.utils.commands;
using Brirerix.model.proxy.craft;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.controller.serialCrafting {
	public class CmdSerialCraftStartCraft : ICommand {
		[Inject]
		public INetBridge_SerialCraft Srv ;
		[Inject]
		public IServerTime ServerTime ;
		[Inject]
		public SerialCraftSignals SerialCraftSignals ;
		
		private SerialCraftObjectModel _craft ;

		public CmdSerialCraftStartCraft Init(SerialCraftObjectModel craft) {
			this._craft = craft ;
			return this ;
		}

		public void execute() {
			if ( this._craft == null ) return ;
			if ( this._craft.IsDestroyed ) return ;
			// The state, queue and space for one more product are checked here too, so callers
			// need not check them first.
			if ( this._craft.CraftState == CraftStates.WAIT && this._craft.Waiting.Count > 0 && this._craft.Store.Count + 1 <= _craft.StoreCapacity ) {
				this.Srv.Start( this._craft.Uid ) ;
				// The local start time is set without waiting for the server;
				// CmdSerialCraftActualTime later reconciles it.
				this._craft.Timestamp = this.ServerTime.CurrentTime ;
				this._craft.CraftState = CraftStates.WORK ;
				this.SerialCraftSignals.ChangeState.dispatch( this._craft.Uid, this._craft.CraftState ) ;
				this.SerialCraftSignals.ChangeCurrentCraft.dispatch( this._craft.Uid ) ;
			}
		}
	}
}
