/*
 * Opening command for the main clan window: execute only runs the base setup, and _onOpened ends
 * it with the default result.
 */
using Glib.utils.commands;

namespace Brirerix.modules.clan.com
{
  public class ComClan_OpenWindow_Main : AsyncCommand
  {
    [Mivotix.Di.Inject]
    public ClansMng clans;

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
