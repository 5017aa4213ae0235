/*
 * Command that builds the view for one object: Init stores the model and location and returns the
 * command for chaining, so it must run before execute. execute reads the view info for the model's
 * Info.ViewId, has the factory create a mediator in AppContext.IsoScene, and registers that
 * mediator with the location.
 */
using Glib.utils.commands;
using Brirerix.locations;
using Brirerix.objects.brirerixObject.view;
using Brirerix.ov.info;
using Mivotix.Di;

namespace Brirerix.objects.cmds
{
    public class CmdCreateObjectView : ICmdCreateObjectView, ICommand
    {
        [Inject]
        public ObjectViewInfoManager ObjectViewInfoManager;
        
        [Inject]
        public IBrirerixObjectViewFactory BrirerixObjectViewFactory;
        
        [Inject]
        public AppContext AppContext;

        private BrirerixObjectModel _objectModel;
        private ILocation _location;

        public CmdCreateObjectView()
        {
        }

        public ICommand Init(BrirerixObjectModel objectModel, ILocation location)
        {
            _objectModel = objectModel;
            _location = location;
            return this;
        }

        public void execute()
        {
            IObjectViewInfo ovInfo = this.ObjectViewInfoManager.get(_objectModel.Info.ViewId);
            
            BrirerixObjectMediator gom = BrirerixObjectViewFactory.CreateBrirerixObjectMediator(_objectModel, ovInfo, AppContext.IsoScene);
            // Registering the mediator with the location is the only step after creation, so the
            // location receives the mediator the factory built.
            _location.RegisterMediator(gom);
        }
    }
}
