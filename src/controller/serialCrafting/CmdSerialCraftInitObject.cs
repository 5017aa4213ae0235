using Glib.utils.commands;
using Brirerix.model.proxy.craft;
using Brirerix.objects;
using Mivotix.Di;

namespace Brirerix.controller.serialCrafting {
    public class CmdSerialCraftInitObject : ICommand {
	    [Inject]
	    public SerialCraftingService SerialCraftingService;
	    [Inject]
	    public ISerialCraftingCmds SerialCraftingCmds;
	    
	    private SerialCraftObjectModel _craft;

	    public CmdSerialCraftInitObject Init( BrirerixObjectModel craft) {
		    _craft = craft as SerialCraftObjectModel;
		    return this ;
	    }

	    public void execute() {
		    if ( this._craft == null ) return ;
		    // Starts only if one more product still fits in the store, the same rule StartCraft
		    // checks.
		    if ( this._craft.CraftState == CraftStates.WAIT && this._craft.Waiting.Count > 0 && this._craft.StoreCapacity >= _craft.Store.Count + 1 ) this.SerialCraftingCmds.StartCraft( this._craft );
		    // Registers the craft after any start so the service sees its current state.
		    this.SerialCraftingService.AddCraft( this._craft ) ;
	    }
    }
}
