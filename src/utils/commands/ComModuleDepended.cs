using Glib.utils.commands;
using Brirerix.modules;

namespace Brirerix.utils.commands
{
    /// <summary>
    /// A command that runs only while the module it depends on is ready: subclasses name the module
    /// in _accept_module, prepare in _before_check_conditions and add their own conditions; when
    /// a condition fails the command ends with an error.
    /// </summary>
    public class ComModuleDepended : AsyncCommand
    {
        protected IGameModule module;

        public override void execute()
        {
            base.execute();
            _accept_module();
            _before_check_conditions();
            if (_check_conditions()) _execute();
            else _execute_fail();
        }

        protected virtual void _accept_module() { }

        protected virtual void _before_check_conditions() { }

        protected virtual bool _check_conditions()
        {
            return module != null && module.IsReady;
        }

        protected virtual void _execute() { }
    }
}
