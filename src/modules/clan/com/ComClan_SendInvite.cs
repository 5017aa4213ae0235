/*
 * Sends a clan invite to player targetGid as an admin action. The inherited checks run, plus a
 * rule against inviting oneself, and status 20 is also accepted. _handle loads the clan's invites;
 * an existing invite ends with HAS_INVITE. Otherwise the target's clan info is requested from
 * PlayerInfoMng, and _onEvent runs once it updates. _onEvent picks IN_CLAN, CLAN_DECLINED,
 * HAS_INVITE or LIMIT, in that order, or sends InvitesSend. reset detaches the pending _onEvent
 * handler so a late update does nothing.
 */
using Brirerix.modules.clan.dataProvider;
using Brirerix.modules.playerInfo;
using Brirerix.modules.playerInfo.info;
using Brirerix.net.bridge;
using Brirerix.userData;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
  public class ComClan_SendInvite : ComClan_AdminsExecute
  {
    /// <summary>
    /// Result keys passed to _execute_complete for the rejection cases below.
    /// </summary>
    public const string HAS_INVITE = "HAS_INVITE";

    public const string LIMIT = "LIMIT";

    public const string IN_CLAN = "IN_CLAN";

    public const string CLAN_DECLINED = "CLAN_DECLINED";

    [Inject]
    public PlayerInfoMng playerInfoMng;

    public int targetGid;

    public bool useMessage;

    private PlayerInfo_ClansBase _item;

    private ClanDataProvider_Invites _inviteProvider;

    protected override bool _isValidate()
    {
      bool num = base._isValidate();
      if (!num)
      {
        return false;
      }

      if (targetGid == UserProxy.Gid)
      {
        return false;
      }

      return true;
    }

    protected override void _command_complete(string key)
    {
      base._command_complete(key);
      if (!useMessage)
      {
      }
    }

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
      _inviteProvider = injector.GetInstance(typeof(ClanDataProvider_Invites)) as ClanDataProvider_Invites;
      _inviteProvider.clanId = clanId;
      _inviteProvider.init();
      _inviteProvider.DATA_UPDATED.addOnce(_onInvitesInited);
      _inviteProvider.play();
    }

    private void _onInvitesInited()
    {
      if (_inviteProvider.getInviteByGid(targetGid) != null)
      {
        _execute_complete(HAS_INVITE);
      }
      else
      {
        _item = playerInfoMng.getInfo(targetGid, "clan", true) as PlayerInfo_ClansBase;
        _item.updatedSgn.addOnce(_onEvent);
      }
    }

    private void _onEvent()
    {
      if (_item.inClan)
      {
        _execute_complete(IN_CLAN);
      }
      else if (!_item.clanAccessed)
      {
        _execute_complete(CLAN_DECLINED);
      }
      else if (_inviteProvider.getInviteByGid(targetGid) != null)
      {
        _execute_complete(HAS_INVITE);
      }
      else if (_inviteProvider.invitesCount >= clans.info.invite_sender_limit)
      {
        _execute_complete(LIMIT);
      }
      else
      {
        srv.InvitesSend(clanId, targetGid).addOnce(_complete);
      }
    }

    public override void reset()
    {
      base.reset();
      if (_item != null)
      {
        _item.updatedSgn.remove(_onEvent);
        _item = null;
      }

      if (_inviteProvider != null)
      {
        _inviteProvider.destroy();
        _inviteProvider = null;
      }
    }
  }
}
