/*
 * Checks that the current player may open the clan change window. execute requires a ready module
 * and clan membership, then loads the user status, description and conditions of the player's clan
 * in one ComClan_GetDataPack call. When that load completes and the player's status is 10,
 * _showWindow is called. A failed load, missing status data or any other status ends with
 * OUT_ERROR.
 */
using Glib.utils.commands;
using Brirerix.modules.clan.data;
using Brirerix.modules.clan.emblems;
using Brirerix.userData;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
  public class ComClan_OpenWindow_Change : AsyncCommand
  {
    [Inject]
    public ClansMng clans;

    [Inject]
    public IInjector injector;

    [Inject]
    public UserProxy UserProxy;

    [Inject]
    public EmblemsInfo emblemsInfo;

    private ComClan_GetDataPack _com;

    public override void execute()
    {
      base.execute();
      if (clans.ModuleState != ModuleStates.Ready || !clans.stateInfo.inClan)
      {
        _execute_complete(OUT_ERROR);
        return;
      }

      _getClanData();
    }

    private void _getClanData()
    {
      _com = injector.GetInstance(typeof(ComClan_GetDataPack)) as ComClan_GetDataPack;
      _com.clanId = clans.stateInfo.clanId;
      // The three data classes are requested together, so one Out signal covers them all.
      _com.dataClasses.Add(typeof(ClanData_UserStatus));
      _com.dataClasses.Add(typeof(ClanData_Description));
      _com.dataClasses.Add(typeof(ClanData_Conditions));
      _com.Out.addOnce(_onLoaded);
      _com.execute();
    }

    private void _onLoaded(string key)
    {
      if (key == OUT_COMPLETE)
      {
        ClanData_UserStatus status = _com.result.status;
        if (status != null && status.getUserStatus(UserProxy.Gid) == 10)
        {
          _showWindow();
        }
        else
        {
          _execute_complete(OUT_ERROR);
        }
      }
      else
      {
        _execute_complete(OUT_ERROR);
      }
    }

    private void _showWindow()
    {
    }

    private void _onOpened()
    {
      _execute_complete();
    }

    public override void reset()
    {
      base.reset();
      _com?.reset();
      _com = null;
    }
  }
}
