/*
 * Command that gives another clan member status 20. Validation refuses the player's own gid.
 * Unlike ComClan_AppointAdmin, missing status data is an error here. The target is also refused
 * when it already has a transition or already holds status 20. Otherwise the server sets status 20
 * and the base _complete finishes.
 */
using Brirerix.modules.clan.data;

namespace Brirerix.modules.clan.com
{
    public class ComClan_AppointSubAdmin : ComClan_AdminsExecute
    {
        public int targetGid;

        public ComClan_AppointSubAdmin() : base()
        {
        }

        protected override bool _isValidate()
        {
            var result = base._isValidate();
            if (!result) return false;
            if (targetGid == UserProxy.Gid) return false;
            return true;
        }

        protected override void _handle()
        {
            if(_status == null)
            {
                _execute_complete(OUT_ERROR);
                return;
            }
            var ct = _status.getUserTransition(targetGid);
            if (ct != null)
            {
                _execute_complete(OUT_ERROR);
            } else if (_status.getUserStatus(targetGid) == 20)
            {
                _execute_complete(OUT_ERROR);
            }
            else
            {
                srv.StatusSet(clans.stateInfo.clanId, targetGid, 20).addOnce(_complete);
            }
        }
    }
}
