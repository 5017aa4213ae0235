using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.controller.drop;
using Brirerix.controller.serialCrafting;
using Brirerix.controller.serverSynchronizer;
using Brirerix.controller.sound;
using Brirerix.controller.storage;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.craft;
using Brirerix.model.proxy.recipes;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using Brirerix.objects;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.controller.serialCrafting{ 
    public class CmdSerialCraftGetProduct : ICommand {
	    [Inject]
	    public StorageCmds StorageCmds;
	    [Inject]
	    public INetBridge_SerialCraft Srv;
	    [Inject]
	    public RecipesProxy RecipesProxy;
	    [Inject]
	    public ServerSynchronizer ServerSynchronizer ;
	    [Inject]
	    public IDropCmds DropCmds;
	    [Inject]
	    public IResourceCmds ResourceCmds;
	    [Inject]
	    public DropCallDataFactory dropCallDataFactory;
	    [Inject]
	    public ISoundCmds SoundCmds ;
	    [Inject]
	    public BrirerixObjectSignals BrirerixObjectSignals ;
	    [Inject]
	    public SerialCraftSignals SerialCraftSignals;
	    [Inject]
	    public ISerialCraftingCmds Cmds;

	    private SerialCraftObjectModel _craft ;
	    private int _productId ;
	    private RectTransform _dropStartPosition;
	    private List<ItemPoint> _awards ;
	    private SerialCraftObjectModel.Product _product;

	    public CmdSerialCraftGetProduct Init( SerialCraftObjectModel craft, int productId, RectTransform dropStartPosition ) {
		    _craft = craft ;
		    _productId = productId ;
		    _dropStartPosition = dropStartPosition;
		    return this ;
	    }
	    
	    /// <summary>
	    /// Checks storage space for the recipe output before claiming anything; a decline changes
	    /// nothing.
	    /// </summary>
	    public void execute() {
		    if ( this._craft == null ) return ;
		    if ( this._craft.IsLocked ) return ;
		    if ( this._craft.IsDestroyed ) return ;
		    _product = this._craft.GetProduct( this._productId ) ;
		    if ( _product == null ) return ;
		    RecipeInfo recipe = this.RecipesProxy.GetRecipeInfo( _product.RecipeId ) ;
		    this._awards = recipe.Output ;
		    this.StorageCmds.CheckFullStorage( this._awards, this.Accept, this.Decline ) ;
	    }
	    
	    private void Decline() {}
	    
	    private void Accept() {
		    // Checked again because the storage check may finish after the craft is locked or
		    // destroyed.
		    if ( this._craft.IsLocked || this._craft.IsDestroyed ) return ;
		    this._craft.Lock( "Harvest" ) ;
		    // The index is read before the product leaves Store, so the server gets its position
		    // at request time.
		    this.Srv.GetProducts( this._craft.Uid, this._product.RecipeId, this._craft.GetProductIndex(_productId) ).addOnce( this.ServerSynchronizer.SynchCraftHarvest( this._craft.Info.Id, this._awards ) ) ;
		    // Rewards are applied at once, not on the server reply; the server reply goes to the
		    // synchroniser.
		    this.OnProfitReceived( this._awards ) ;
	    }

	    private void OnProfitReceived( List<ItemPoint> items ) {
		    if ( this._craft == null || this._craft.IsDestroyed ) return ;
		    this._craft.Unlock( "Harvest" ) ;
		    items = ItemUtils.formatItems( items, true );
		    this.DropCmds.Plus( this.dropCallDataFactory.Plus( DropPlusCallTypes.CraftingAward, items, this._dropStartPosition ) ) ;
		    this.ResourceCmds.Process( items, false, true ) ;
		    this.SoundCmds.Play( "craft_harvest" ) ;
		    this._craft.Store.Remove( this._product ) ;
		    this.SerialCraftSignals.GetProduct.dispatch( this._craft.Uid, this._productId ) ;
		    this.BrirerixObjectSignals.OnGetProfit.dispatch( this._craft );
		    // Taking a product frees store space, which can let a stalled queue start again.
		    if ( this._craft.CraftState == CraftStates.WAIT && this._craft.Waiting.Count > 0 ) this.Cmds.StartCraft( this._craft ) ;
	    }
    }
}
