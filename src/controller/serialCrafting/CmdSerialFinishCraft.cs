using Glib.utils.commands;
using Brirerix.model.proxy;
using Brirerix.model.proxy.craft;
using Brirerix.model.proxy.recipes;
using Brirerix.net;
using Mivotix.Di;

namespace Brirerix.controller.serialCrafting {
	public class CmdSerialFinishCraft : ICommand {
		[Inject]
		public SerialCraftSignals SerialCraftSignals ;
		[Inject]
		public IServerTime ServerTime ;
		[Inject]
		public RecipesProxy RecipesProxy ;

		private SerialCraftObjectModel _craft ;
		private bool _useSkip ;

		public CmdSerialFinishCraft Init( SerialCraftObjectModel craft, bool useSkip ){
			this._craft = craft ;
			this._useSkip = useSkip ;
			return this ;
		}
		
		/// <summary>
		/// Moves the first queued recipe into the store and either stops or starts the next job.
		/// </summary>
		public void execute() {
			if ( this._craft == null ) return ;
			if ( this._craft.IsDestroyed) return ;
			if ( this._craft.CraftState != CraftStates.WORK ) return ;
			int amount = this._craft.AddToCompete( this._craft.CurrentRecipe ) ;
			// Waiting[0] is taken as the current recipe; its id is read before removal for the
			// signal and next-job timing.
			int recipeId = this._craft.Waiting[ 0 ] ;
			this._craft.Waiting.RemoveAt( 0 ) ;
			this.SerialCraftSignals.AddProduct.dispatch( this._craft.Uid, recipeId, amount ) ;
			// Work stops when the queue is empty or the store is full; Timestamp -1 marks no
			// running job.
			if ( this._craft.Waiting.Count == 0 || _craft.StoreCapacity <= _craft.Store.Count) {
				this._craft.CraftState = CraftStates.WAIT ;
				this._craft.Timestamp = -1 ;
				this.SerialCraftSignals.ChangeState.dispatch( this._craft.Uid, this._craft.CraftState ) ;
			} else {
				RecipeInfo recipe = this.RecipesProxy.GetRecipeInfo( recipeId ) ;
				// Without skip, the next job starts when the last one should have ended, so
				// offline time carries over; with skip it starts now.
				this._craft.Timestamp = this._useSkip ? this.ServerTime.CurrentTime : this._craft.Timestamp + recipe.Time ;
			}
			this.SerialCraftSignals.ChangeCurrentCraft.dispatch( this._craft.Uid ) ;
		}
	}
}
