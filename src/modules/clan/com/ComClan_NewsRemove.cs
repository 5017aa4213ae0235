/*
 * Deletes the clan news item newsId as an admin action. It loads the clan's news through a
 * provider and sends NewsRemove only when that item exists; otherwise it ends with OUT_ERROR.
 */
using Brirerix.modules.clan.dataProvider;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
  public class ComClan_NewsRemove : ComClan_AdminsExecute
  {
    public int newsId;

    private ClanDataProvider_News _provider;

    protected override bool _isValidateStatus(int status)
    {
      if (!base._isValidateStatus(status))
      {
        // Status 20 is accepted here in addition to the statuses the inherited check allows.
        return status == 20;
      }

      return true;
    }

    protected override void _handle()
    {
      _provider = injector.GetInstance(typeof(ClanDataProvider_News)) as ClanDataProvider_News;
      _provider.clanId = clanId;
      _provider.init();
      _provider.DATA_UPDATED.addOnce(_providerUpdated);
      _provider.play();
    }

    private void _providerUpdated()
    {
      if (_provider.getNews(newsId) == null)
      {
        _execute_complete(OUT_ERROR);
      }
      else
      {
        srv.NewsRemove(clanId, newsId).addOnce(_complete);
      }
    }

    public override void reset()
    {
      base.reset();
      _provider?.destroy();
      _provider = null;
    }
  }
}
