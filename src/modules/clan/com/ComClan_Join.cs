/*
 * Joins the current player to the clan in clanId after checking the clan's entry conditions and
 * member count. execute rejects the call unless the clan module is ready and the player is not in
 * a clan. It then starts two subscribed data providers, one for conditions and one for users, and
 * both report to _onCompleted. That handler waits until both have data and ends with
 * CONDITIONS_DECLINE or USER_LIMIT when a check fails; otherwise it asks the server to join. A
 * granted join stores the clan id and server time in the shared state and dispatches
 * JOINED_THE_CLAN.
 */
using Glib.utils.commands;
using Brirerix.model.proxy;
using Brirerix.modules.clan.dataProvider;
using Brirerix.modules.modificator.mainMod;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
  public class ComClan_Join : AsyncCommand
  {
    public const string USER_LIMIT = "USER_LIMIT";

    public const string CONDITIONS_DECLINE = "CONDITIONS_DECLINE";

    [Inject]
    public INetBridge_Clans srv;

    [Inject]
    public IInjector injector;

    [Inject]
    public IServerTime serverTime;

    [Inject]
    public ClansMng clans;

    [Inject]
    public ResourceProxy resource;

    [Inject]
    public LevelsProxy levelsProxy;

    [Inject]
    public AcademyProxy AcademyProxy;

    [Inject]
    public IMainModMng mainMod;

    public int clanId;

    public bool useMessage;

    public bool isAccept;

    private ClanDataProvider_Conditions _conditionsProvider;

    private ClanDataProvider_Users _userProvider;

    public override void execute()
    {
      base.execute();
      // Registered before the checks, so the removeTask in reset has a matching entry whichever
      // way execute ends.
      mainMod.addTask(true, "ComClan_Join");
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

      _conditionsProvider =
        injector.GetInstance(typeof(ClanDataProvider_Conditions)) as ClanDataProvider_Conditions;
      _conditionsProvider.clanId = clanId;
      _conditionsProvider.rewrite = true;
      _conditionsProvider.useSubscription = true;
      _conditionsProvider.init();
      _conditionsProvider.DATA_UPDATED.add(_onCompleted);
      _conditionsProvider.play();
      _userProvider = injector.GetInstance(typeof(ClanDataProvider_Users)) as ClanDataProvider_Users;
      _userProvider.clanId = clanId;
      _userProvider.rewrite = true;
      _userProvider.useSubscription = true;
      _userProvider.init();
      _userProvider.DATA_UPDATED.add(_onCompleted);
      _userProvider.play();
    }

    protected override void _command_complete(string key)
    {
      base._command_complete(key);
    }

    private void _onCompleted()
    {
      // Each provider fires DATA_UPDATED on its own, so this returns until both have delivered
      // data.
      if (_conditionsProvider.clanData == null)
      {
        return;
      }

      if (_userProvider.clanData == null)
      {
        return;
      }

      if (!_isValidate_Conditions())
      {
        _execute_complete(CONDITIONS_DECLINE);
        return;
      }

      if (!_isValidate_Users())
      {
        _execute_complete(USER_LIMIT);
        return;
      }
      srv.JoinToClan(clanId).addOnce(_joinToClan);
    }

    private void _joinToClan(bool isAccess)
    {
      // Drops a server reply that arrives after the command has finished or been reset.
      if (!in_proccess)
      {
        return;
      }

      if (isAccess)
      {
        clans.stateInfo.timestampUpdate = serverTime.CurrentTime;
        clans.stateInfo.clanId = clanId;
        clans.JOINED_THE_CLAN.dispatch();
        _execute_complete(OUT_COMPLETE);
      }
      else
      {
        _execute_complete(OUT_ERROR);
      }
    }

    private bool _isValidate_Users()
    {
      int userCount = _userProvider.userCount;
      // A full clan is rejected: with players_limit 30 and 30 members the check returns false.
      if (userCount >= clans.info.players_limit)
      {
        return false;
      }

      return true;
    }

    private bool _isValidate_Conditions()
    {
      // Any condition type other than 0 blocks the join. The required level, the count for
      // resource id 22 and the academy level must each be at or below the player's own values.
      if (_conditionsProvider.type != 0)
      {
        return false;
      }

      if (_conditionsProvider.level > levelsProxy.Level)
      {
        return false;
      }

      if (_conditionsProvider.reputation > resource.RealStore.GetCount(22))
      {
        return false;
      }

      if (_conditionsProvider.academyLevel > AcademyProxy.ViewedLevel)
      {
        return false;
      }

      return true;
    }

    public override void reset()
    {
      // Base reset runs first; the providers are destroyed afterwards so their subscriptions stop.
      base.reset();
      mainMod.removeTask("ComClan_Join");
      if (_conditionsProvider != null)
      {
        _conditionsProvider.destroy();
      }

      _conditionsProvider = null;
      _userProvider?.destroy();
      _userProvider = null;
    }
  }
}
