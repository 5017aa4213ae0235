/*
 * Withdraws the clan invite inviteId as an admin action. It loads the clan's invites and sends
 * InvitesRemove only when that invite exists; otherwise it ends with OUT_ERROR. Status 20 is
 * accepted besides the statuses the inherited check allows.
 */
using Brirerix.modules.clan.dataProvider;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
  public class ComClan_RemoveInvite : ComClan_AdminsExecute
  {
    public int inviteId;

    private ClanDataProvider_Invites _invitesProvider;

    public override void reset()
    {
      base.reset();
      // The provider exists only once _handle has run, so reset checks it before destroying it.
      if (_invitesProvider != null)
      {
        _invitesProvider.destroy();
        _invitesProvider = null;
      }
    }

    protected override void _handle()
    {
      _invitesProvider = injector.GetInstance(typeof(ClanDataProvider_Invites)) as ClanDataProvider_Invites;
      _invitesProvider.clanId = clanId;
      _invitesProvider.init();
      _invitesProvider.DATA_UPDATED.addOnce(_onInvitesInited);
      _invitesProvider.play();
    }

    private void _onInvitesInited()
    {
      if (_invitesProvider.getInvite(inviteId) == null)
      {
        _execute_complete(OUT_ERROR);
        return;
      }

      srv.InvitesRemove(clanId, inviteId).addOnce(_complete);
    }

    protected override bool _isValidateStatus(int status)
    {
      if (!base._isValidateStatus(status))
      {
        return status == 20;
      }

      return true;
    }
  }
}
