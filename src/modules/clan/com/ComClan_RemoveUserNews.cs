/*
 * Deletes a news item addressed to the player. With isCurrent true, the default, the item must
 * exist in the shared news list; with it false, the server call goes out without that check.
 */
using Glib.utils.commands;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
  public class ComClan_RemoveUserNews : AsyncCommand
  {
    [Inject]
    public INetBridge_Clans srv;

    [Inject]
    public ClansMng clans;

    public int newsId;

    public bool isAccess;

    public bool isCurrent = true;

    public override void execute()
    {
      base.execute();
      if (clans.ModuleState != ModuleStates.Ready)
      {
        _execute_complete(OUT_ERROR);
        return;
      }

      if (isCurrent && clans.stateInfo.news.getNews(newsId) == null)
      {
        _execute_complete(OUT_ERROR);
        return;
      }

      srv.ClientNewsRemove(newsId).addOnce(_complete);
    }

    private void _complete(bool isAccess)
    {
      if (!in_proccess)
      {
        return;
      }

      // Removed locally whatever the server answered, so a failed call still drops the entry.
      clans.stateInfo.news.removeNews(newsId);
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
