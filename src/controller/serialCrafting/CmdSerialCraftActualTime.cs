using Brirerix.model.proxy;
using Brirerix.model.proxy.craft;
using Brirerix.model.proxy.recipes;
using Brirerix.net;
using Brirerix.net.bridge;
using Glib.utils.commands;
using Mivotix.Di;

namespace Brirerix.controller.serialCrafting {
	public class CmdSerialCraftActualTime : ICommand {
		[Inject]
		public RecipesProxy RecipesProxy ;
		[Inject]
		public IServerTime ServerTime ;
		[Inject]
		public INetBridge_SerialCraft Srv ;
		[Inject]
		public ISerialCraftingCmds Cmds ;

		private SerialCraftObjectModel _craft ;
		private RecipeInfo _recipe ;

		public CmdSerialCraftActualTime Init( SerialCraftObjectModel craft ) {
			this._craft = craft ;
			return this ;
		}
		
		/// <summary>
		/// Only a working, unlocked craft whose recipe time has passed locally asks the server; the
		/// lock stops a second request while one is pending.
		/// </summary>
		public void execute() {
			if ( this._craft == null ) return ;
			if ( this._craft.IsDestroyed ) return ;
			if ( this._craft.IsLocked ) return ;
			if ( this._craft.CraftState != CraftStates.WORK ) return ;
			this._recipe = this.RecipesProxy.GetRecipeInfo( this._craft.CurrentRecipe ) ;
			if ( this._recipe.Time <= this.ServerTime.CurrentTime - this._craft.Timestamp ) {
				this._craft.Lock( "timeout" ) ;
				this.Srv.ActualTime( this._craft.Uid ).addOnce( this.onRequestComplete ) ;
			}
		}
		private void onRequestComplete( int time ) {
			this._craft.Unlock( "timeout" ) ;
			// A zero reply means the server agrees the job is done. Otherwise the timestamp is
			// moved so that exactly "time" seconds remain: now 100, recipe 60, time 5 gives
			// timestamp 45, and 60 - (100 - 45) = 5.
			if( time == 0 ) {
				this.Cmds.FinishCraft( this._craft, false ) ;
			} else {
				this._craft.Timestamp = this.ServerTime.CurrentTime - this._recipe.Time + time ;
			}
		}
	}
}
