/*
 * Lifts a stored state for member targetGid in the player's clan as an admin action. The inherited
 * checks run plus a rule against targeting oneself, and status 20 is also accepted. _handle loads
 * the users' states for the clan in the shared state. RemoveState is sent only when a state exists
 * for the target.
 */
using Brirerix.modules.clan.dataProvider;
using Brirerix.net.bridge;
using Brirerix.userData;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
  public class ComClan_RemoveBan : ComClan_AdminsExecute
  {
    public int targetGid;

    private ClanDataProvider_UsersState _providerStates;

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
      _providerStates = injector.GetInstance(typeof(ClanDataProvider_UsersState)) as ClanDataProvider_UsersState;
      // Uses the clan id from the shared state, not the inherited clanId field.
      _providerStates.clanId = clans.stateInfo.clanId;
      _providerStates.init();
      _providerStates.DATA_UPDATED.addOnce(_onStatesInited);
      _providerStates.play();
    }

    private void _onStatesInited()
    {
      var state = _providerStates.getState(targetGid);
      if (state == null)
      {
        _execute_complete(OUT_ERROR);
        return;
      }

      srv.RemoveState(clans.stateInfo.clanId, state).addOnce(_complete);
    }

    protected override bool _isValidateStatus(int status)
    {
      if (!base._isValidateStatus(status))
      {
        return status == 20;
      }

      return true;
    }
    public override void reset()
    {
      base.reset();
      _providerStates?.destroy();
      _providerStates = null;
    }
  }
}
