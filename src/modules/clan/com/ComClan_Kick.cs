/*
 * Removes the member targetGid from the clan as an admin action. The inherited checks run, plus a
 * rule against targeting oneself. _handle rejects the call when no status data is loaded or the
 * target's status is 10. It then loads the clan's users and sends KickPlayer only if the target is
 * a member, finishing through the inherited _complete.
 */
using Brirerix.modules.clan.dataProvider;
using Brirerix.net.bridge;
using Brirerix.userData;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
  public class ComClan_Kick : ComClan_AdminsExecute
  {
    public int targetGid;

    private ClanDataProvider_Users _usersProvider;

    protected override bool _isValidate()
    {
      bool num = base._isValidate();
      if (!num)
      {
        return false;
      }

      if (targetGid == UserProxy.Gid)
      {
        return false;
      }

      return true;
    }

    protected override void _handle()
    {
      if (_status == null || _status.getUserStatus(targetGid) == 10)
      {
        _execute_complete(OUT_ERROR);
        return;
      }

      _usersProvider = injector.GetInstance(typeof(ClanDataProvider_Users)) as ClanDataProvider_Users;
      _usersProvider.clanId = clanId;
      _usersProvider.init();
      _usersProvider.DATA_UPDATED.addOnce(_onUsersDataInited);
      _usersProvider.play();
    }

    private void _onUsersDataInited()
    {
      if (_usersProvider.getUser(targetGid) == null)
      {
        _execute_complete(OUT_ERROR);
        return;
      }

      srv.KickPlayer(clanId, targetGid).addOnce(_complete);
    }

    public override void reset()
    {
      base.reset();
      _usersProvider?.destroy();
      _usersProvider = null;
    }
  }
}
