/*
 * Turns each object action into a command. The command type is fetched from the injector, given
 * its arguments through Init and run straight away, so callers never deal with the command
 * classes.
 */
using Mivotix.Di;

namespace Brirerix.objects.cmds
{
    public class ObjectCmds : IObjectCmds
    {
        [Inject] public IInjector Injector;
        [Inject] public Brirerix.gui.core.IUIRootManager UIRootManager;

        public void CreateObjectView(BrirerixObjectModel objectModel, Brirerix.locations.ILocation location)
        {
            Injector.GetInstance<ICmdCreateObjectView>().Init(objectModel, location).execute();
        }

        public void InitObject(BrirerixObjectModel objectModel)
        {
            Injector.GetInstance<CmdInitObject>().Init(objectModel).execute();
        }

        public void RemoveOrModify(BrirerixObjectModel objectModel)
        {
            Injector.GetInstance<CmdRemoveOrModify>().Init(objectModel).execute();
        }

        public void Destroy(BrirerixObjectModel objectModel)
        {
        }

        public void Click(brirerixObject.view.BrirerixObjectMediator objectMediator)
        {
            // Both Click overloads use the same command type, set up from either a mediator or a
            // model.
            Injector.GetInstance<CmdObjectClick>().Init(objectMediator).execute();
        }

        public void Click(BrirerixObjectModel objectModel)
        {
            Injector.GetInstance<CmdObjectClick>().Init(objectModel).execute();
        }

        public void ShowDeclineInfo(BrirerixObjectModel objectModel)
        {
            // This command is started through Execute, not execute like the others.
            Injector.GetInstance<CmdShowObjectDeclineInfo>().Init(objectModel).Execute();
        }

        public void MoveObject(brirerixObject.view.BrirerixObjectMediator mediator)
        {
            Injector.GetInstance<CmdMoveObject>().Init(mediator).execute();
        }

        public void StartFromStore(int objectId)
        {
            // The shop window is closed before deployment from storage begins.
            UIRootManager.Close("ShopWindow");
            Injector.GetInstance<CmdDeployObjectFromStorage>().Init(objectId).execute();
        }
    }
}
