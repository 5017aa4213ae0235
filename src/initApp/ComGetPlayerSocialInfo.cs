/*
 * Waits until social info for the current user's Uid is available, then may fetch the balance and
 * additional info before completing. _loadInfo_complete sets a flag for each extra load,
 * _infoUpdate completes only when both flags are clear, and each callback clears its own flag and
 * checks again. Both flags are set from _needBalance, which returns false, so the command
 * completes as soon as the basic info is there.
 */
using Glib.commands;
using Brirerix.modules.playerInfo;
using Brirerix.social;
using Brirerix.social.userInfo;
using Brirerix.userData;
using Brirerix.utils;
using org.osflash.signals;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.initApp
{
	public class ComGetPlayerSocialInfo : ProgressCommand
	{
		[Inject]
		public SocialManager social;
		[Inject]
		public UserProxy UserProxy;

		private ISocialInfo_Adv _info;
		private SocialInfo_Additional _additional;
		private Promise<int> _balanceClb;
		private bool _need_balance;
		private bool _need_additionalInfo;

		public ComGetPlayerSocialInfo()
		{
		}

		public override void execute()
		{
			base.execute();

			_info = social.getInfo(UserProxy.Pid.Uid);
			// With Settings.UseLocalSocialInfo set, the command goes on without waiting, even when
			// no info is present.
			if (_info.hasInfo || Settings.UseLocalSocialInfo)
			{
				_loadInfo_complete();
			}
			else
			{
				// add rather than addOnce; the listener is removed in _complete or in reset.
				_info.updated.add(_loadInfo_complete);
			}
		}

		private bool _needBalance()
		{
			return false;
		}

		private bool _needAdditionalInfo()
		{
			return false;
		}

		private void _loadInfo_complete()
		{
			_need_balance = _needBalance();
			_need_additionalInfo = _needBalance();

			// This check runs before any extra load starts. If a flag is set it returns, and the
			// matching callback calls it again later.
			_infoUpdate();

			if (_need_balance)
			{
				_balanceClb = this.social.Info.getLoader().getBalance();
				_balanceClb.addOnce(_getBalance_clb);
			}

			if (_need_additionalInfo)
			{
				_additional = social.Additional.getInfo(_info.uid) as SocialInfo_Additional;
				// Additional info may already be present, in which case the callback runs straight
				// away.
				if (_additional.hasInfo)
				{
					_getAdditionalInfo_clb();
				}
				else
				{
					_additional.updated.addOnce(_getAdditionalInfo_clb);
				}
			}
		}

		private void _infoUpdate()
		{
			if (_need_balance)
			{
				return;
			}

			if (_need_additionalInfo)
			{
				return;
			}

			_complete();
		}

		private void _getAdditionalInfo_clb()
        {
            _need_additionalInfo = false;
            _infoUpdate();
        }

        /// <summary>
        /// Defaults to -1. The balance is stored as an IntObject only when _info is a
        /// UserSocialInfo.
        /// </summary>
        private void _getBalance_clb(int balance = -1)
        {
            if (_info is UserSocialInfo)
            {
                (_info as UserSocialInfo).user_balance = new IntObject(balance);
            }

            _need_balance = false;
            _infoUpdate();
        }

        /// <summary>
        /// Unsubscribes from _info.updated before completing, so later updates cannot run
        /// _loadInfo_complete again.
        /// </summary>
        protected void _complete()
        {
            if (_info != null)
            {
                _info.updated.remove(_loadInfo_complete);
                _info = null;
            }

            _execute_complete();
        }

		/// <summary>
		/// Detaches every listener still pending (info, additional and balance) before the base
		/// reset.
		/// </summary>
		public override void reset()
		{
			if (_info != null)
			{
				_info.updated.remove(_loadInfo_complete);
				_info = null;
			}

			if (_additional != null)
			{
				_additional.updated.remove(_getAdditionalInfo_clb);
				_additional = null;
			}

			if (_balanceClb != null)
			{
				_balanceClb.remove(_getBalance_clb);
				_balanceClb = null;
			}

			base.reset();
		}
	}
}
