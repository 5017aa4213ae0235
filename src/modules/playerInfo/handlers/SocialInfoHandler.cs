/*
 * Resolves a player's display name and avatar from whichever source is available. updateInfoSource
 * turns any accepted source into a UserItem, then loads the game's social record by gid. If there
 * is no gid, or the record is default, it falls back to platform social info by sid. When a load
 * completes, hasInfo turns true and updateSgn fires; until then the name getters return the
 * fallback constants. init must supply the managers and user proxy before any source is set.
 */
using Brirerix.model.account;
using Brirerix.modules.playerInfo.info;
using Brirerix.modules.users_area.data;
using Brirerix.social;
using Brirerix.social.userInfo;
using Brirerix.userData;
using org.osflash.signals;
using System;

namespace Brirerix.modules.playerInfo.handlers
{
	public class SocialInfoHandler : ISocialProp
	{
		private Signal _updateSgn;
		private PlayerInfoMng _infoMng;
		private SocialManager _socialMng;
		private bool _destroyed;
		private bool _hasInfo;
		private UserItem _userItem;
		private PlayerInfo_Social _playerInfo;
		private ISocialInfo_Adv _socialInfo;
		private UserProxy _userProxy;

		private static string STANDART_NAME = "Player";

		private static string STANDART_SURNAME = string.Empty;

		public SocialInfoHandler()
		{
		}

		/// <summary>
		/// Prefers the game record when it is loaded and not default, then the platform info when
		/// it is loaded. Returns null when neither applies or hasInfo is false.
		/// </summary>
		private ISocialProp _targetInfo
		{
			get
			{
				if (!hasInfo)
				{
					return null;
				}
				if (_playerInfo != null && (_playerInfo.hasInfo && !_playerInfo.isDefault))
				{
					return _playerInfo;
				}
				if (_socialInfo != null && _socialInfo.hasInfo)
				{
					return _socialInfo;
				}
				return null;
			}
		}

		/// <summary>
		/// Gid 42 gives "g42". With only a sid, the uid gets an "s" prefix. With neither, the
		/// result is "-1".
		/// </summary>
		public virtual string targetUserId
		{
			get
			{
				if (hasGid)
				{
					return "g" + gid;
				}
				if (hasSid)
				{
					return "s" + Pid.Uid;
				}
				return "-1";
			}
		}

		public virtual string name
		{
			get
			{
				return (_targetInfo != null) ? _targetInfo.name : SocialInfoHandler.STANDART_NAME;
			}
		}

		public virtual string surname
		{
			get
			{
				return (_targetInfo != null) ? _targetInfo.surname : SocialInfoHandler.STANDART_SURNAME;
			}
		}

		public virtual string fullname
		{
			get
			{
				// With no info, the empty surname leaves "Player " with a trailing space, and
				// fullname2 gives "Player" followed by a newline.
				return (_targetInfo != null) ? _targetInfo.fullname : (SocialInfoHandler.STANDART_NAME + " " + SocialInfoHandler.STANDART_SURNAME);
			}
		}

		public virtual string fullname2
		{
			get
			{
				return (_targetInfo != null) ? _targetInfo.fullname2 : (SocialInfoHandler.STANDART_NAME + "\n" + SocialInfoHandler.STANDART_SURNAME);
			}
		}

		public virtual string correct_name
		{
			get
			{
				return (_targetInfo != null) ? _targetInfo.correct_name : SocialInfoHandler.STANDART_NAME;
			}
		}

		public virtual bool hasInfo
		{
			get
			{
				return _hasInfo;
			}
		}

		public virtual Signal updateSgn
		{
			get
			{
				Signal d;
				if (_updateSgn != null)
				{
					d = _updateSgn;
				}
				else
				{
					d = (_updateSgn = new Signal());
				}
				return d;
			}
		}

		public virtual bool destroyed
		{
			get
			{
				return _destroyed;
			}
		}

		public virtual Pid Pid
		{
			get
			{
				return (hasItem && _userItem.hasSid) ? _userItem.Pid : null;
			}
		}

		public virtual int gid
		{
			get
			{
				return (hasItem && _userItem.hasGid) ? _userItem.gid : -1;
			}
		}

		public virtual UserItem userItem
		{
			get
			{
				return _userItem;
			}
		}

		public virtual bool hasGid
		{
			get
			{
				return _userItem != null && _userItem.hasGid;
			}
		}

		public virtual bool hasSid
		{
			get
			{
				return _userItem != null && _userItem.hasSid;
			}
		}

		public virtual bool hasItem
		{
			get
			{
				return !(_userItem == null);
			}
		}

		/// <summary>
		/// Needs a resolved target: _targetInfo is null until hasInfo is set with a loaded source.
		/// </summary>
		public virtual string getAvatar(string sizeType)
		{
			return _targetInfo.getAvatar(sizeType);
		}

		/// <summary>
		/// Accepts the same five kinds that isValideSource checks; anything else, including null,
		/// throws ArgumentException.
		/// </summary>
		public virtual void updateInfoSource(object source)
		{
			if (source is UserItem)
			{
				_userItem = (source as UserItem);
			}
			else if (source is UserID)
			{
				_userItem = new UserItem();
				_userItem.init_byUserID((source as UserID));
			}
			else if (source is Pid)
			{
				_userItem = new UserItem();
				_userItem.init_bySid((source as Pid));
			}
			else if (source is int)
			{
				_userItem = new UserItem();
				_userItem.init_byGid((int)source);
			}
			else if (source is IGidLink)
			{
				_userItem = new UserItem();
				_userItem.init_byGid((source as IGidLink).gid);
			}
			else
			{
				throw new ArgumentException("Unknown source! source=" + source);
			}
			_updateInfo();
		}

		public static bool isValideSource(object source)
		{
			return source is UserID || (source is UserItem || (source is Pid || (source is IGidLink || source is int)));
		}

		private void _updateInfo()
		{
			// A gid-based record is fetched only once per handler. On later updates, or when there
			// is no gid, loading goes by sid.
			if (hasGid && _playerInfo == null)
			{
				_playerInfo = (_infoMng.getInfo(gid, "social") as PlayerInfo_Social);
				if (_playerInfo.hasInfo)
				{
					_updatePlayerInfo();
				}
				else
				{
					// The record is not loaded yet, so completion waits for its next update.
					_playerInfo.updatedSgn.addOnce(new Action(this._updatePlayerInfo));
				}
			}
			else
			{
				_loadBySid();
			}
		}

		private void _updatePlayerInfo()
		{
			if (_playerInfo.isDefault)
			{
				_loadBySid();
			}
			else
			{
				_updateInfoComplete();
			}
		}

		/// <summary>
		/// With local social info enabled, loading completes without platform data. Otherwise only
		/// a sid on the same platform as the user proxy is looked up. If neither case holds,
		/// nothing completes and hasInfo stays as it was.
		/// </summary>
		private void _loadBySid()
		{
			if (Settings.UseLocalSocialInfo)
			{
				_updateInfoComplete();
			}
			else
			{
				if (hasSid && Pid.PlatformType == _userProxy.Pid.PlatformType)
				{
					_socialInfo = _socialMng.getInfo(Pid.Uid);
					if (_socialInfo.hasInfo)
					{
						_updateInfoComplete();
					}
					else
					{
						_socialInfo.updated.addOnce(new Action(this._updateInfoComplete));
					}
				}
			}
		}

		/// <summary>
		/// Detaches any listener still pending on the path that did not finish, so a later update
		/// from it cannot fire updateSgn again.
		/// </summary>
		private void _updateInfoComplete()
		{
			if (_playerInfo != null)
			{
				_playerInfo.updatedSgn.remove(new Action(this._updatePlayerInfo));
			}
			if (_socialInfo != null)
			{
				_socialInfo.updated.remove(new Action(this._updateInfoComplete));
			}
			_hasInfo = true;
			if (_updateSgn != null)
			{
				_updateSgn.dispatch();
			}
		}

		public virtual void init(PlayerInfoMng infoMng, SocialManager socialMng, UserProxy userProxy)
		{
			_infoMng = infoMng;
			_socialMng = socialMng;
			_userProxy = userProxy;
		}

		/// <summary>
		/// Runs only once. It clears the updateSgn listeners and detaches from both sources, so no
		/// pending load reaches this handler.
		/// </summary>
		public virtual void destroy()
		{
			if (!_destroyed)
			{
				_destroyed = true;
				if (_updateSgn != null)
				{
					_updateSgn.removeAll();
					_updateSgn = null;
				}
				if (_playerInfo != null)
				{
					_playerInfo.updatedSgn.remove(new Action(this._updatePlayerInfo));
					_playerInfo = null;
				}
				if (_socialInfo != null)
				{
					_socialInfo.updated.remove(new Action(this._updateInfoComplete));
					_socialInfo = null;
				}
			}
		}
	}
}
