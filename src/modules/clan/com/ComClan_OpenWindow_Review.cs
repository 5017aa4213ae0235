/*
 * Opening command for the clan review window. It carries a list of clan ids and a target clan that
 * defaults to -1, and _onOpened ends it with the default result.
 */
using System.Collections.Generic;
using Glib.utils.commands;

namespace Brirerix.modules.clan.com
{
  public class ComClan_OpenWindow_Review : AsyncCommand
  {
    [Mivotix.Di.Inject]
    public ClansMng clans;

    public List<int> clanIds;

    public int targetClan = -1;

    public override void execute()
    {
      base.execute();
    }

    private void _onOpened()
    {
      _execute_complete();
    }

    public override void reset()
    {
      base.reset();
    }
  }
}
