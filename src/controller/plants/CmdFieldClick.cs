/*
 * Opens the crop window for a clicked field, passing the field model as window data. A locked
 * field is ignored, and Init must be called before execute.
 */
using Brirerix.model.proxy.plant;
using Brirerix.gui.core;
using Brirerix.gui.utils;

namespace Brirerix.controller.plants
{
    public class CmdFieldClick : global::Glib.utils.commands.Command
    {
        [Mivotix.Di.Inject]  public IUIRootManager ui;
        [Mivotix.Di.Inject] public UIDataUtils UIDataUtils;
        
        FieldObjectModel _plant;

        public CmdFieldClick()
        {
            
        }

        /// <summary>
        /// Stores the field and returns this for Init(...).execute() chaining.
        /// </summary>
        public CmdFieldClick Init(FieldObjectModel plant)
        {
            _plant = plant;
            return this;
        }
        public override void execute()
        {
            base.execute();

            if (_plant.IsLocked)
            {
                return;
            }
            
            UIRootData data=UIDataUtils.CropWindowData();
            if (_plant!=null)
            {
                data.Data=_plant;
                ui.Open(data);
            }
            
        }
    }
}
