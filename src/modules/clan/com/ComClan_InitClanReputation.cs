/*
 * Builds a ClanData_Reputation for the clan given in clanId. execute loads the clan's user list
 * through a ComClan_GetData command. _loaded then asks PlayerInfoMng for each member's reputation
 * info and subscribes once to every entry that still has no data. _update finishes the command
 * only when every entry has info, passing all reputation values to ClanUtils.calculateReputation.
 * A failed load calls toDefault on clanData and ends with OUT_ERROR. reset detaches pending update
 * handlers and nulls _users, which _update checks, so a late signal does nothing.
 */
using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.modules.clan.data;
using Brirerix.modules.clan.utils;
using Brirerix.modules.playerInfo;
using Brirerix.modules.playerInfo.info;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
  public class ComClan_InitClanReputation : AsyncCommand
  {
    [Inject]
    public IInjector injector;

    [Inject]
    public PlayerInfoMng playerInfo;

    [Inject]
    public ClansMng clans;

    private ComClan_GetData _com;

    private ClanData_Users _usersData;

    /// <summary>
    /// Reputation info keyed by member gid, so a gid listed twice gets only one entry.
    /// </summary>
    private Dictionary<int, PlayerInfo_Reputation> _users = new Dictionary<int, PlayerInfo_Reputation>();

    public int clanId;

    public ClanData_Reputation clanData;

    public override void execute()
    {
      base.execute();
      clanData = new ClanData_Reputation();
      clanData.clanId = clanId;
      // Recreated here because reset sets it to null.
      _users = new Dictionary<int, PlayerInfo_Reputation>();
      _com = injector.GetInstance(typeof(ComClan_GetData)) as ComClan_GetData;
      _com.clanId = clanId;
      _com.dataClass = typeof(ClanData_Users);
      _com.rewrite = true;
      _com.Out.addOnce(_loaded);
      _com.execute();
    }

    private void _loaded(string key)
    {
      if (key == OUT_COMPLETE)
      {
        _usersData = _com.clanData as ClanData_Users;
        foreach (ClanUser item in _usersData.users.Values)
        {
          _users[item.gid] = playerInfo.getInfo(item.gid, "reputation") as PlayerInfo_Reputation;
        }

        foreach (PlayerInfo_Reputation item2 in _users.Values)
        {
          if (!item2.hasInfo)
          {
            item2.updatedSgn.addOnce(_update);
          }
        }

        // Called directly so the command finishes at once when every member already had info; with
        // an empty clan the calculation receives an empty list.
        _update();
      }
      else
      {
        _defaultData();
      }
    }

    private void _update()
    {
      if (_users == null)
      {
        return;
      }

      List<int> list = new List<int>();
      foreach (PlayerInfo_Reputation value in _users.Values)
      {
        if (!value.hasInfo)
        {
          return;
        }

        list.Add(value.reputation);
      }

      clanData.reputation = ClanUtils.calculateReputation(clans.info, list);
      _execute_complete();
    }

    private void _defaultData()
    {
      clanData.toDefault();
      _execute_complete(OUT_ERROR);
    }

    public override void reset()
    {
      if (_users != null)
      {
        foreach (PlayerInfo_Reputation value in _users.Values)
        {
          value.updatedSgn.remove(_update);
        }

        _users = null;
      }

      _com?.reset();
      _com = null;
      base.reset();
    }
  }
}
