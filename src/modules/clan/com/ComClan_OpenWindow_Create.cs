/*
 * Checks that the clan module is ready and the player is not in a clan; if not, the command ends
 * at once with OUT_ERROR. _onOpened ends it with the default result.
 */
using Glib.utils.commands;
using Brirerix.modules.clan.emblems;

namespace Brirerix.modules.clan.com
{
  public class ComClan_OpenWindow_Create : AsyncCommand
  {
    [Mivotix.Di.Inject]
    public EmblemsInfo emblemsInfo;

    [Mivotix.Di.Inject]
    public ClansMng clans;

    public override void execute()
    {
      base.execute();
      if (clans.ModuleState == ModuleStates.Ready && !clans.stateInfo.inClan)
      {
      }
      else
      {
        _execute_complete(OUT_ERROR);
      }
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
