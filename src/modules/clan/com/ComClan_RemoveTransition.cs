/*
 * Removes a pending transition as an admin action. It fails unless transition is set and the
 * loaded status data holds it; the server call uses the shared state's clan id.
 */
using Brirerix.modules.clan.data;
using Brirerix.net.bridge;

namespace Brirerix.modules.clan.com
{
  public class ComClan_RemoveTransition : ComClan_AdminsExecute
  {
    public ClanUserStatus_Transition transition;

    protected override void _handle()
    {
      if (transition == null || _status == null || !_status.hasTransition(transition))
      {
        _execute_complete(OUT_ERROR);
      }
      else
      {
        srv.TransitionRemove(clans.stateInfo.clanId, transition).addOnce(_complete);
      }
    }
  }
}
