/*
 * Applies an accepted join request to local state. When the module is ready and the player is not
 * yet in a clan, it stores clanId with the server time and dispatches JOINED_THE_CLAN.
 */
using Glib.utils.commands;
using Brirerix.net;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
  public class ComClan_RequestAccepted : AsyncCommand
  {
    [Inject]
    public ClansMng clans;

    [Inject]
    public IServerTime serverTime;

    public int clanId;

    public int requestId;

    public override void execute()
    {
      base.execute();
      if (clans.ModuleState != ModuleStates.Ready)
      {
        _complete(OUT_ERROR);
        return;
      }

      if (clans.stateInfo.inClan)
      {
        _complete(OUT_ERROR);
        return;
      }

      clans.stateInfo.timestampUpdate = serverTime.CurrentTime;
      clans.stateInfo.clanId = clanId;
      clans.JOINED_THE_CLAN.dispatch();
      _complete();
    }

    private void _complete(string key)
    {
      // Runs on every path, error ones included, so the request is marked accepted locally before
      // the result is sent.
      clans.stateInfo.requests.acceptRequest(requestId);
      _execute_complete(key);
    }

    private void _complete()
    {
      _complete(OUT_COMPLETE);
    }
  }
}
