/*
 * Command that gives another clan member status 10. Validation refuses the player's own gid.
 * _handle ends with "fail" when the target already has a transition recorded; otherwise it asks
 * the server to set status 10 and the base _complete finishes.
 */
using Brirerix.modules.clan.data;

namespace Brirerix.modules.clan.com
{
    public class ComClan_AppointAdmin : ComClan_AdminsExecute
    {
        public int targetGid;

        public ComClan_AppointAdmin() : base()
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
            // When no status data was loaded, ct is null and the request goes to the server.
            var ct = _status == null ? null : _status.getUserTransition(targetGid);
            if (ct != null)
            {
                _execute_complete("fail");
            } else
            {
                srv.StatusSet(clans.stateInfo.clanId, targetGid, 10).addOnce(_complete);
            }
        }
    }
}
