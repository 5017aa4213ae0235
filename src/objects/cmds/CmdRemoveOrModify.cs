/*
 * Decides what happens to a target object. If its info carries a ModificatorInfo module, the
 * object is modified through LocationCmds; otherwise it is removed from the location.
 */
using Brirerix.locations;
using Glib.utils.commands;
using Brirerix.locations.cmds;
using Brirerix.gameObjs.modules;
using Mivotix.Di;

namespace Brirerix.objects.cmds  
{
    public class CmdRemoveOrModify : ICommand {
        [Inject]
        public ILocationCmds LocationCmds;

        BrirerixObjectModel _target;

        public CmdRemoveOrModify()
        {
        }

        public ICommand Init(BrirerixObjectModel target)
        {
            _target = target;

            return this;
        }

        public void execute()
        {
            // A null result means the object's info has no modificator module.
            var moduleInfo = _target.Info.GetModuleInfo<ModificatorInfo>();
            if (moduleInfo != null)
            {
                LocationCmds.ModifyObject(_target, false);
            }
            else
            {
                LocationCmds.RemoveObject(_target);
            }
        }
    }
}
