using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.controller.drop;
using Brirerix.controller.serialCrafting;
using Brirerix.controller.storage;
using Brirerix.items;
using Brirerix.model.proxy.craft;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.controller.serialCrafting {
    public class CmdSerialCraftBuySlot : ICommand {
	    [Inject]
	    public INetBridge_SerialCraft Srv;
	    [Inject]
	    public IResourceCmds ResourceCmds;
	    [Inject]
	    public IDropCmds DropCmds;
	    [Inject]
	    public SerialCraftSignals SerialCraftSignals;
	    [Inject]
	    public ISerialCraftingCmds Cmds;
	    
	    private SerialCraftObjectModel _craft;
	    private ItemPoint _slot;
	    private RectTransform _dropStartPosition;

	    public CmdSerialCraftBuySlot Init( SerialCraftObjectModel craft, RectTransform dropStartPosition) {
		    _craft = craft ;
		    _dropStartPosition = dropStartPosition ;
		    return this ;
	    }
	    
	    /// <summary>
	    /// GetSlotToOpen gives the price of the next locked slot, or null when none is left to buy.
	    /// </summary>
	    public void execute() {
		    if ( this._craft == null ) return ;
		    if ( this._craft.IsDestroyed ) return ;
		    _slot = this._craft.GetSlotToOpen() ;
		    if ( _slot == null ) return ;
			Debug.Log("CmdSerialCraftBuySlot::execute "+_slot);
		    this.ResourceCmds.CheckAndBuy( this._slot, NERTypes.CRAFT_BUY_SLOT( this._craft.Info.Id ), this.onAccept, this.onDecline ) ;
	    }
	    
	    private void onDecline() {
			Debug.Log("CmdSerialCraftBuySlot::onDecline "+_slot);
	    }

	    /// <summary>
	    /// The server call and local charge happen together with no reply awaited; Opened is raised
	    /// before the signal so listeners read the new count.
	    /// </summary>
	    private void onAccept() {
			Debug.Log("CmdSerialCraftBuySlot::onAccept "+_slot);
			Srv.BuySlot( _craft.Uid );
			this.ResourceCmds.Process( this._slot, true, true ) ;
			this.DropCmds.Minus( new List<ItemPoint>{ this._slot }, this._dropStartPosition) ;
			this._craft.Opened ++ ;
		    this.SerialCraftSignals.OpenSlot.dispatch( _craft.Uid );
		    // A new slot may let a stalled queue resume, so a WAIT craft with queued recipes is
		    // restarted.
		    if ( this._craft.CraftState == CraftStates.WAIT && this._craft.Waiting.Count > 0 ) this.Cmds.StartCraft( this._craft ) ;
	    }
	}
}
