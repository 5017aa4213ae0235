/*
 * Accepts the join request requestId as an admin action. It loads the clan's requests and sends
 * RequestsAccept only when that request exists; otherwise it ends with OUT_ERROR. Status 20 is
 * accepted besides the statuses the inherited check allows.
 */
using Brirerix.modules.clan.dataProvider;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
  public class ComClan_RequestAccept : ComClan_AdminsExecute
  {
    public int requestId;

    private ClanDataProvider_Requests _requestsProvider;

    protected override bool _isValidateStatus(int status)
    {
      if (!base._isValidateStatus(status))
      {
        return status == 20;
      }

      return true;
    }

    protected override void _handle()
    {
      _requestsProvider = injector.GetInstance(typeof(ClanDataProvider_Requests)) as ClanDataProvider_Requests;
      _requestsProvider.init();
      _requestsProvider.DATA_UPDATED.addOnce(_inRequestsInited);
      _requestsProvider.clanId = clanId;
      _requestsProvider.play();
    }

    private void _inRequestsInited()
    {
      // A request missing from the loaded data, such as one already removed, ends in OUT_ERROR
      // without a server call.
      if (_requestsProvider.getRequest(requestId) == null)
      {
        _execute_complete(OUT_ERROR);
      }
      else
      {
        srv.RequestsAccept(clanId, requestId).addOnce(_complete);
      }
    }

    public override void reset()
    {
      base.reset();
      _requestsProvider?.destroy();
      _requestsProvider = null;
    }
  }
}
