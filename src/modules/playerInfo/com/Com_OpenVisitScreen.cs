/*
 * Command that completes synchronously inside execute through _addWindowComplete, without waiting
 * for anything; its gid property only stores a value, defaulting to -1.
 */
using Glib.utils.commands;

namespace Brirerix.modules.playerInfo.com
{
    public class Com_OpenVisitScreen : AsyncCommand
    {
        private int _gid = -1;

        public virtual int gid
        {
            get
            {
                return _gid;
            }

            set
            {
                _gid = value;
            }
        }

        public override void execute()
        {
            base.execute();
            _addWindowComplete();
        }

        private void _addWindowComplete()
        {
            _execute_complete();
        }
    }
}
