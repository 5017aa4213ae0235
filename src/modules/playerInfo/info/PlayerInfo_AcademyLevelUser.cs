/*
 * Serves the academy level live from AcademyProxy.ViewedLevel instead of a buffer. init marks the
 * record loaded once the academy is active, and it re-signals on each level change.
 */
using Brirerix.model.proxy;
using Brirerix.controller.academy;
using Mivotix.Di;
using System;

namespace Brirerix.modules.playerInfo.info
{
	public class PlayerInfo_AcademyLevelUser : PlayerInfo_AcademyLevel
	{
		[Inject]
		public AcademyProxy AcademyProxy;
		[Inject]
		public AcademySignals AcademySignals;

		public PlayerInfo_AcademyLevelUser(int gid) : base(gid)
		{
		}

		public override int academyLevel
		{
			get
			{
				return AcademyProxy.ViewedLevel;
			}
		}

		/// <summary>
		/// Requires injection first. If the academy is not active yet, setup waits once for
		/// Activated.
		/// </summary>
		public virtual void init()
		{
			if (AcademyProxy.IsActive)
			{
				_moduleAccessed();
			}
			else
			{
				AcademySignals.Activated.addOnce(new Action(this._moduleAccessed));
			}
		}

		private void _moduleAccessed()
		{
			AcademySignals.LevelChanged.add(new Action(this._onLevelChanged));
			_infoAdded();
		}

		private void _onLevelChanged()
		{
			_updateInfo();
		}
	}
}
