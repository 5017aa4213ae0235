using System;
using Glib.utils.commands;
using Brirerix.confs.craft;
using Brirerix.controller.serialCrafting;
using Brirerix.controller.storage;
using Brirerix.items;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.model.proxy.craft;
using Brirerix.model.proxy.recipes;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.controller.serialCrafting {
    public class CmdSerialCraftAddTask : ICommand {
	    [Inject]
	    public ISerialCraftingCmds Cmds;

	    [Inject]
	    public INetBridge_SerialCraft Srv;

	    [Inject]
	    public IItemInfoProvider ItemInfoProvider ;
	    [Inject]
	    public RecipesProxy RecipesProxy ;
	    [Inject]
	    public IResourceCmds ResourceCmds;
	    [Inject]
	    public SerialCraftSignals SerialCraftSignals;

	    private SerialCraftObjectModel _craft ;
	    private int _recipeId ;
	    private RecipeInfo _recipeInfo;
	    private RectTransform _dropStartPosition;

	    public CmdSerialCraftAddTask Init( SerialCraftObjectModel craft, int recipeId, RectTransform dropStartPosition) {
		    _craft = craft ;
		    _recipeId = recipeId ;
		    _dropStartPosition = dropStartPosition;
		    return this ;
	    }

	    /// <summary>
	    /// Adds a recipe to the waiting queue after paying its input, then starts crafting if the
	    /// workshop is idle.
	    /// </summary>
	    public void execute() {
		    if ( this._craft == null ) throw new System.ArgumentNullException( "craft==null" );
		    // A full queue is a quiet no-op; a bad group or recipe id throws, since these come
		    // from config.
		    if ( this._craft.WaitCapacity <= this._craft.Waiting.Count ) return ;
		    CraftGroupInfo craftGroup = this.ItemInfoProvider.getCraftInfo( this._craft.CraftInfo.CraftGroupId ) ;
		    if ( craftGroup == null ) throw new System.Exception( string.Format("craftGroup==null craftGroupId={0}", this._craft.CraftInfo.CraftGroupId )) ;
		    if ( !craftGroup.Contains(_recipeId ) ) throw new System.Exception( string.Format("craftGroup.Contains{0}", _recipeId )) ;
		    _recipeInfo =  this.RecipesProxy.GetRecipeInfo( _recipeId ) ;
		    if ( _recipeInfo == null ) throw new System.Exception( string.Format("recipe==null recipe={0}", _recipeId )) ;
			// The lock is taken only after validation, so a throw never leaves the craft locked.
			if ( this._craft.IsLocked ) return ;
			this._craft.Lock( "CraftAddTask" ) ;
		    this.ResourceCmds.CheckAndBuy( this._recipeInfo.Input, NERTypes.CRAFT( this._craft.Info.Id ), this.Accept , this.Decline) ;
	    }

	    private void Decline() {
		    this._craft.Unlock( "CraftAddTask" ) ;
	    }
	    /// <summary>
	    /// Unlocks first, then charges resources locally, tells the server, and updates the queue
	    /// before signalling, so listeners see the new Waiting entry.
	    /// </summary>
	    private void Accept() {
		    this._craft.Unlock( "CraftAddTask" ) ;
		    this.ResourceCmds.Process( _recipeInfo.Input, true, true);
		    this.Srv.AddTask( this._craft.Uid, this._recipeId ) ;
		    this._craft.Waiting.Add( this._recipeId ) ;
		    this.SerialCraftSignals.AddTask.dispatch( this._craft.Uid, this._recipeId ) ;
		    // Only a WAIT state starts work; a craft already in WORK just gets a longer queue.
		    if ( this._craft.CraftState == CraftStates.WAIT ) this.Cmds.StartCraft( this._craft ) ;
	    }
    }
}
