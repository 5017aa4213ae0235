/*
 * Sends a join request from the player to the clan in clanId. execute fails with OUT_ERROR unless
 * the module is ready and the player is outside any clan. It returns HAS_REQUEST when a request to
 * this clan is already stored, and LIMIT when the stored request count has reached the sender
 * limit. It then loads the clan's conditions, checks them against the player and, if they pass,
 * asks the server to send the request. A granted request is added to the shared request list with
 * the server's request id and the current server time.
 */
using Glib.utils.commands;
using Brirerix.model.proxy;
using Brirerix.modules.clan.data;
using Brirerix.modules.modificator.mainMod;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
  public class ComClan_SendRequest : AsyncCommand
  {
    public const string CONDITIONS_DECLINE = "CONDITIONS_DECLINE";

    public const string HAS_REQUEST = "HAS_REQUEST";

    public const string LIMIT = "LIMIT";

    [Inject]
    public INetBridge_Clans srv;

    [Inject]
    public ClansMng clans;

    [Inject]
    public IServerTime serverTime;

    [Inject]
    public IMainModMng mainMod;

    [Inject]
    public IInjector injector;

    [Inject]
    public ResourceProxy resource;

    [Inject]
    public LevelsProxy levelsProxy;

    [Inject]
    public AcademyProxy AcademyProxy;

    public int clanId;

    public bool useMessage;

    public bool isAccess;

    public int requestId;

    private ComClan_GetData _com;

    public override void execute()
    {
      base.execute();
      mainMod.addTask(true, "ComClan_SendRequest");
      if (clans.ModuleState != ModuleStates.Ready)
      {
        _execute_complete(OUT_ERROR);
        return;
      }

      if (clans.stateInfo.inClan)
      {
        _execute_complete(OUT_ERROR);
        return;
      }

      if (clans.stateInfo.requests.getRequest_byClanId(clanId) != null)
      {
        _execute_complete(HAS_REQUEST);
        return;
      }

      // With request_sender_limit 3 and three stored requests this ends with LIMIT, before any
      // data is loaded.
      if (clans.stateInfo.requests.requestCount >= clans.info.request_sender_limit)
      {
        _execute_complete(LIMIT);
        return;
      }

      _com = injector.GetInstance(typeof(ComClan_GetData)) as ComClan_GetData;
      _com.rewrite = true;
      _com.clanId = clanId;
      _com.dataClass = typeof(ClanData_Conditions);
      _com.Out.addOnce(_onDataGetted);
      _com.execute();
    }

    protected override void _command_complete(string key)
    {
      base._command_complete(key);
    }

    private void _onDataGetted(string key)
    {
      if (key == OUT_COMPLETE && _com.clanData != null)
      {
        if (_isValidate_Conditions(_com.clanData as ClanData_Conditions))
        {
          srv.RequestsSend(clanId).addOnce(_complete);
        }
        else
        {
          _execute_complete(CONDITIONS_DECLINE);
        }
      }
      else
      {
        _execute_complete(OUT_ERROR);
      }
    }

    private bool _isValidate_Conditions(ClanData_Conditions clanData)
    {
      if (clanData == null)
      {
        return false;
      }

      // The clan's required level, its reputation measured against the count for resource id 22,
      // and its academy level must each be at or below the player's values; any higher requirement
      // rejects the request.
      if (clanData.level > levelsProxy.Level)
      {
        return false;
      }

      if (clanData.reputation > resource.RealStore.GetCount(22))
      {
        return false;
      }

      if (clanData.academyLevel > AcademyProxy.ViewedLevel)
      {
        return false;
      }

      return true;
    }

    private void _complete(bool isAccess, int requestId)
    {
      // Ignores a server reply that arrives after the command has finished or been reset.
      if (!in_proccess)
      {
        return;
      }

      this.isAccess = isAccess;
      this.requestId = requestId;
      if (isAccess)
      {
        ClanClientRequest request = new ClanClientRequest();
        request.requestId = requestId;
        request.clanId = clanId;
        request.timestamp = serverTime.CurrentTime;
        clans.stateInfo.requests.addRequest(request);
        _execute_complete();
      }
      else
      {
        _execute_complete(OUT_ERROR);
      }
    }

    public override void reset()
    {
      // The task added at the start of execute is removed before base reset, whichever path ended
      // the command.
      mainMod.removeTask("ComClan_SendRequest");
      if (_com != null)
      {
        _com.reset();
      }

      _com = null;
      base.reset();
    }
  }
}
