/*
 * Cancels one of the player's own join requests. The request is looked up by requestId in the
 * shared request list, and its stored clan and request ids go to the server. An unknown id, or a
 * module that is not ready, ends with OUT_ERROR.
 */
using Glib.utils.commands;
using Brirerix.modules.clan.data;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
  public class ComClan_RemoveRequest : AsyncCommand
  {
    [Inject]
    public INetBridge_Clans srv;

    [Inject]
    public ClansMng clans;

    public int requestId;

    public bool useMessage;

    public bool isAccess;

    public override void execute()
    {
      base.execute();
      if (clans.ModuleState != ModuleStates.Ready)
      {
        _execute_complete(OUT_ERROR);
        return;
      }

      ClanClientRequest request = clans.stateInfo.requests.getRequest(requestId);
      if (request == null)
      {
        _execute_complete(OUT_ERROR);
      }
      else
      {
        srv.ClientRequestRemove(request.clanId, request.requestId).addOnce(_complete);
      }
    }

    protected override void _command_complete(string key)
    {
      base._command_complete(key);
    }

    private void _complete(bool isAccess)
    {
      if (!in_proccess)
      {
        return;
      }

      // The local entry is dropped whatever the server answered; the answer is kept in isAccess
      // and picks the result key.
      clans.stateInfo.requests.removeRequest(requestId);
      this.isAccess = isAccess;
      if (isAccess)
      {
        _execute_complete();
      }
      else
      {
        _execute_complete(OUT_ERROR);
      }
    }
  }
}
