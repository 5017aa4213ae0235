using Glib.utils.commands;
using Brirerix.controller.drop;
using Brirerix.controller.app;
using Brirerix.items;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.model.proxy.craft;
using Brirerix.model.proxy.recipes;
using Brirerix.modules.resource;
using Brirerix.net;
using Brirerix.net.bridge;
using Brirerix.modules.storage.model;
using Brirerix.controller.storage;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.controller.serialCrafting {
	public class CmdSerialCraftSkipTime : ICommand {
		[Inject]
		public ISkipProvider SkipProvider ;
		[Inject]
		public IResourceCmds ResourceCmds ;
		[Inject]
		public INetBridge_SerialCraft Srv ;
		[Inject]
		public RecipesProxy RecipesProxy ;
		[Inject]
		public ISerialCraftingCmds CraftingCmds ;
		[Inject]
		public SerialCraftSignals CraftSignals ;
		[Inject]
		public FlyMessageCmds FlyMessageCmds ;
		[Inject]
		public IDropCmds DropCmds ;
		[Inject]
		public ILockCmds LockCmds ;
		[Inject]
		public IServerTime ServerTime ;

		private SerialCraftObjectModel _craft ;
		private RectTransform _dropStartPosition;
		private RecipeInfo _recipe;
		private ItemPoint _boostCost;
		private int _lockId;
		
		public CmdSerialCraftSkipTime Init( SerialCraftObjectModel craft, RectTransform dropStartPosition ) {
			this._craft = craft ;
			this._dropStartPosition = dropStartPosition;
			return this ;
		}
		
		/// <summary>
		/// A free skip goes straight to Accept; otherwise the price is paid first, with no decline
		/// callback.
		/// </summary>
		public void execute() {
			if ( !this.IsValide ) return ;
			this._recipe = this.RecipesProxy.GetRecipeInfo( this._craft.CurrentRecipe ) ;
			this._boostCost = getBoostCost() ;
			if ( this.SkipProvider.IsFreeSkip( this._recipe.SkipId )) {
				this.Accept() ;
            } else {
	            this.ResourceCmds.CheckAndBuy( this._boostCost, NERTypes.CRAFT_BOOST( _craft.Info.Id ), this.Accept , null);
            }
		}
		private void Accept() {
			// Accept may run after a purchase prompt, so the craft, recipe and price are checked
			// again; a higher price than the one quoted aborts.
			if ( !this.IsValide ) return ;
			if ( this._craft.CurrentRecipe != this._recipe.Id ) return ;
			if ( this.getBoostCost().count > this._boostCost.count ) return ;
			this._craft.Lock( "skip" ) ;
			// A global lock blocks other input until the reply, besides the craft lock.
			this._lockId = this.LockCmds.Lock() ;
			if ( this.SkipProvider.IsFreeSkip( this._recipe.SkipId )) {
				this.Srv.SkipTime( this._craft.Uid, this._boostCost);
				// Free skips finish at once with a zero price instead of waiting for the server.
				this.onRequestComplete(0, ResID.ZeroDiamonds);
            } else {
	            this.Srv.SkipTime( this._craft.Uid, this._boostCost ).addOnce( this.onRequestComplete ) ;
            }
        }
		private void onRequestComplete( int time, ItemPoint price ) {
			this.LockCmds.Unlock( this._lockId, true ) ;
			this._craft.Unlock( "skip" ) ;
			// A positive time means the server still has time left; the timestamp is rewound so
			// that much remains, as in CmdSerialCraftActualTime.
			if ( time > 0 ) {
				this.FlyMessageCmds.FlyMessage( this.FlyMessageCmds.SkipFail, 1f ) ;
				this._craft.Timestamp = this.ServerTime.CurrentTime - this._recipe.Time + time ;
			} else {
				this.ResourceCmds.Process( price, true, true ) ;
				this.DropCmds.Minus( ItemUtils.toVector( price ), this._dropStartPosition );
				this.CraftSignals.Skip.dispatch( this._craft.Uid ) ;
				this.CraftingCmds.FinishCraft( this._craft, true ) ;
			}
		}

		/// <summary>
		/// Remaining time is clamped at zero: recipe 60 and 70 elapsed gives 0, not -10.
		/// </summary>
		private ItemPoint getBoostCost() {
			int leftTime = this._recipe.Time - ( this.ServerTime.CurrentTime - this._craft.Timestamp ) ;
			if ( leftTime < 0 ) leftTime = 0 ;
			return SkipProvider.GetSkipCost( leftTime, _recipe.SkipId );
		}
		private bool IsValide {
			get { return this._craft != null && !this._craft.IsDestroyed && !this._craft.IsLocked && this._craft.CraftState == CraftStates.WORK; }
		}
	}
}
