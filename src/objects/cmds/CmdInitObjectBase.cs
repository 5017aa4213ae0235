/*
 * Shared base for init commands that only need the model stored: Init keeps it for the subclass's
 * execute and returns this for chaining.
 */
using Glib.utils.commands;
using Brirerix.objects;

namespace Brirerix.objects.cmds
{
    public abstract class CmdInitObjectBase : ICmdInitObjectBase
    {
        public abstract void execute();
        
        protected CmdInitObjectBase()
        {
        }

        protected BrirerixObjectModel ObjectModel { get; private set; }

        public ICommand Init(BrirerixObjectModel objectModel)
        {
            this.ObjectModel = objectModel;
            return this;
        }
    }
}
