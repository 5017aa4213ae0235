using Glib.utils.commands;
using Brirerix.controller.sound;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.provider;
using Brirerix.model.proxy.craft;
using Mivotix.Di;

namespace Brirerix.controller.serialCrafting {
    public class CmdSerialCraftClick : ICommand {
        [Inject]
        public IUIRootManager ui;
	    [Inject]
	    public UIDataUtils UIDataUtils;
	    [Inject]
	    public ISoundCmds SoundCmds;
	    [Inject]
	    public SoundProvider SoundProvider;

	    private SerialCraftObjectModel _craft;
	    
	    public CmdSerialCraftClick Init(SerialCraftObjectModel craft) {
		    _craft = craft ;
		    return this ;
	    }
	    
	    /// <summary>
	    /// The window opens and the sound plays only for a non-null craft.
	    /// </summary>
	    public void execute() {
            UIRootData data = this.UIDataUtils.SerialCraftWindowData() ;
            if ( this._craft != null ) {
                data.Data = this._craft ;
                ui.Open( data ) ;
                this.SoundCmds.Play( this.SoundProvider.GetCraftClick( this._craft.Info.Id ) ) ;
            }
	    }
    }
}
