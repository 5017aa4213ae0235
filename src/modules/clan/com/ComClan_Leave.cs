/*
 * Takes the current player out of their clan. execute requires a ready module and clan membership,
 * saves the clan id and loads the user status data. A player whose status is 10 may leave only
 * when the clan has at most one member, which a second data load checks; any other player leaves
 * at once. A granted leave sets the stored clan id to -1 and dispatches LEAVED_THE_CLAN.
 */
using Glib.utils.commands;
using Brirerix.modules.clan.data;
using Brirerix.modules.modificator.mainMod;
using Brirerix.net;
using Brirerix.net.bridge;
using Brirerix.userData;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
  public class ComClan_Leave : AsyncCommand
  {
    [Inject]
    public ClansMng clans;

    [Inject]
    public INetBridge_Clans srv;

    [Inject]
    public IInjector injector;

    [Inject]
    public UserProxy UserProxy;

    [Inject]
    public IServerTime serverTime;

    [Inject]
    public IMainModMng mainMod;

    private ComClan_GetData _com;

    /// <summary>
    /// Holds -1 until execute copies the current clan id; every later step uses this copy even if
    /// the shared state changes meanwhile.
    /// </summary>
    private int _clanId = -1;

    public override void execute()
    {
      base.execute();
      mainMod.addTask(true, "ComClan_Leave");
      if (clans.ModuleState != ModuleStates.Ready)
      {
        _execute_complete(OUT_ERROR);
        return;
      }

      if (!clans.stateInfo.inClan)
      {
        _execute_complete(OUT_ERROR);
        return;
      }

      _clanId = clans.stateInfo.clanId;
      _com = injector.GetInstance(typeof(ComClan_GetData)) as ComClan_GetData;
      _com.clanId = _clanId;
      _com.dataClass = typeof(ClanData_UserStatus);
      _com.Out.addOnce(_onStatusLoaded);
      _com.execute();
    }

    private void _onStatusLoaded(string key)
    {
      // The load result key is not checked, so missing status data leads straight to the leave
      // request.
      ClanData_UserStatus clanData_UserStatus = _com.clanData as ClanData_UserStatus;
      if (clanData_UserStatus != null && clanData_UserStatus.getUserStatus(UserProxy.Gid) == 10)
      {
        _com = injector.GetInstance(typeof(ComClan_GetData)) as ComClan_GetData;
        _com.clanId = _clanId;
        _com.dataClass = typeof(ClanData_Users);
        _com.Out.addOnce(_onUsersLoaded);
        _com.execute();
      }
      else
      {
        _leave();
      }
    }

    private void _onUsersLoaded(string key)
    {
      ClanData_Users clanData_Users = _com.clanData as ClanData_Users;
      // With 2 or more members this ends in OUT_ERROR; 1 member, or no user data, lets the leave
      // go ahead.
      if (clanData_Users != null && clanData_Users.userCount > 1)
      {
        _execute_complete(OUT_ERROR);
      }
      else
      {
        _leave();
      }
    }

    private void _leave()
    {
      srv.LeaveClan(_clanId).addOnce(_leaveComplete);
    }

    private void _leaveComplete(bool isAccess)
    {
      if (!in_proccess)
      {
        return;
      }

      if (isAccess)
      {
        clans.stateInfo.timestampUpdate = serverTime.CurrentTime;
        clans.stateInfo.clanId = -1;
        clans.LEAVED_THE_CLAN.dispatch();
        _execute_complete();
      }
      else
      {
        _execute_complete(OUT_ERROR);
      }
    }

    public override void reset()
    {
      base.reset();
      mainMod.removeTask("ComClan_Leave");
      _com?.reset();
      _com = null;
    }
  }
}
