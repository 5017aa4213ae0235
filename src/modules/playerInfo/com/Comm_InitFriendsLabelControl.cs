/*
 * Creates a FriendsLabelControl for gid, registers it with PlayerInfoMng, initialises and
 * activates it, and completes when it signals activation.
 */
using Glib.utils.commands;
using Brirerix.modules.playerInfo.handlers;
using Mivotix.Di;

namespace Brirerix.modules.playerInfo.com
{
    public class Comm_InitFriendsLabelControl : AsyncCommand
    {
        [Inject]
        public PlayerInfoMng playerInfoMng;

        private FriendsLabelControl _label;

        public int gid = -1;

        public override void execute()
        {
            base.execute();
            _label = new FriendsLabelControl();
            playerInfoMng.addFriendLabels(gid, _label);
            _label.init(gid);
            // Subscribed after init and before activate, so an activation signalled from inside
            // activate is still caught.
            _label.activateSgn.add(this._activateComplete);
            _label.activate();
        }

        private void _activateComplete()
        {
            if (_label != null)
            {
                // The listener was attached with add, not addOnce, so it is removed by hand here
                // and in reset.
                _label.activateSgn.remove(this._activateComplete);
            }

            _label = null;
            _execute_complete();
        }

        public override void reset()
        {
            if (_label != null)
            {
                _label.activateSgn.remove(this._activateComplete);
            }

            _label = null;
            base.reset();
        }
    }
}
