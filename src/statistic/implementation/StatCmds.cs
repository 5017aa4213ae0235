/*
 * Implements IStatCmds by sending statistics over HTTP and through AppsFlyer commands, creating
 * each command object lazily on first use and reusing it afterwards. Every public method returns
 * early when Settings.AppStatisticEnabled is false. Because the command instances are shared
 * between calls, each send re-initializes the command with the new data before executing it.
 */
using Brirerix.statistic.core;
using Brirerix.statistic.core.data;
using Brirerix.statistic.implementation.appsFlyerCmds;
using Brirerix.statistic.implementation.HttpCmds;

namespace Brirerix.statistic.implementation
{
	public class StatCmds : IStatCmds
	{
		/// <summary>
		/// Fields prefixed _ch hold the HTTP commands, and fields prefixed _af hold the AppsFlyer
		/// commands; each one stays null until its first send.
		/// </summary>
		private ISendToStatLogInfo _chSendLogCmd;

		private ISendToStatAppInit _chSendAppInitCmd;

		private HTTPSendToStatInitInfo _chSendInitInfo;

		private ISendUserInfo _chSendUserInfo;

		private HTTPSendSessionStart _chSessionStart;

		private HTTPSendTutorialInfo _chSendTutorial;

		private HTTPSendPaymentInfo _chSendPaymentInfo;

		private AppsFlyerCmdAppSessionStart _afAppSessionStart;
		private AppsFlyerCmdAppInitStart _afAppInitStart;
		private AppsFlyerCmdAppInitComplete _afAppInitComplete;
		private AppsFlyerCmdLevelAchieved _afLevelAchieved;
		private AppsFlyerCmdLevel10Achieved _afLevel10Achieved;


		public StatCmds()
		{
		}

		/// <summary>
		/// Calls Init and then execute on the cached command; the HTTP command itself skips sending
		/// when the process list is empty.
		/// </summary>
		public void SendProcessDuration(StatListProccessDuration info) {
			if ((!Settings.AppStatisticEnabled)) {
				return;
			}
			if ((this._chSendAppInitCmd == null)) {
				this._chSendAppInitCmd = new HTTPSendToStatProccessDuration();
			}
			this._chSendAppInitCmd.Init(info);
			this._chSendAppInitCmd.execute();
		}

		public void SendAppInit(StatAppInitInfo info) {
			if ((!Settings.AppStatisticEnabled)) {
				return;
			}
			if ((this._chSendInitInfo == null)) {
				this._chSendInitInfo = new HTTPSendToStatInitInfo();
			}
			this._chSendInitInfo.Init(info).execute();
		}

		public void SendUserInfo(StatUserInfo info) {
			if ((!Settings.AppStatisticEnabled)) {
				return;
			}
			if ((this._chSendUserInfo == null)) {
				this._chSendUserInfo = new HTTPSendToStateUserInfo();
			}
			this._chSendUserInfo.Init(info);
			this._chSendUserInfo.execute();
		}

		public void SendLog(StatLogInfo info) {
			if ((!Settings.AppStatisticEnabled)) {
				return;
			}
			if ((this._chSendLogCmd == null)) {
				this._chSendLogCmd = new HTTPSendToStatLogInfo();
			}
			this._chSendLogCmd.Init(info);
			this._chSendLogCmd.execute();
		}

		/// <summary>
		/// Fires the AppsFlyer session event first with only the reload index, then the HTTP
		/// sessionStart with the full info.
		/// </summary>
		public void SendAppSessionStart(StatSessionStartInfo info) {
			if ((!Settings.AppStatisticEnabled)) {
				return;
			}
			if ((this._afAppSessionStart == null)) {
				this._afAppSessionStart = new AppsFlyerCmdAppSessionStart();
			}
			this._afAppSessionStart.Init(info.ReloadIndex).execute();
			if ((this._chSessionStart == null)) {
				this._chSessionStart = new HTTPSendSessionStart();
			}
			this._chSessionStart.Init(info).execute();
		}

		/// <summary>
		/// The attempt number is passed through to AppsFlyer only; no HTTP request is made.
		/// </summary>
		public void SendAppInitStart(int attempt) {
			if ((!Settings.AppStatisticEnabled)) {
				return;
			}
			if ((this._afAppInitStart == null)) {
				this._afAppInitStart = new AppsFlyerCmdAppInitStart();
			}
			this._afAppInitStart.Init(attempt).execute();
		}

		public void SendAppInitComplete(int attempt) {
			if ((!Settings.AppStatisticEnabled)) {
				return;
			}
			if ((this._afAppInitComplete == null)) {
				this._afAppInitComplete = new AppsFlyerCmdAppInitComplete();
			}
			this._afAppInitComplete.Init(attempt).execute();
		}

		/// <summary>
		/// Every level-up goes to AppsFlyer, and reaching exactly level 10 additionally fires a
		/// dedicated event that needs no Init data.
		/// </summary>
		public void LevelAchieved(int level) {
			if ((!Settings.AppStatisticEnabled)) {
				return;
			}
			if ((this._afLevelAchieved == null)) {
				this._afLevelAchieved = new AppsFlyerCmdLevelAchieved();
			}
			this._afLevelAchieved.Init(level).execute();
			if ((level == 10)) {
				if ((_afLevel10Achieved == null)) {
					_afLevel10Achieved = new AppsFlyerCmdLevel10Achieved();
				}
				this._afLevel10Achieved.execute();
			}
		}

		/// <summary>
		/// Sends the tutorial snapshot over HTTP; the decision on whether anything changed is made
		/// by the caller.
		/// </summary>
		public void TutorialInfo(StatTutorialInfo info) {
			if ((!Settings.AppStatisticEnabled)) {
				return;
			}
			if ((this._chSendTutorial == null)) {
				this._chSendTutorial = new HTTPSendTutorialInfo();
			}
			this._chSendTutorial.Init(info).execute();
		}

		public void SendPaymentInfo(StatPaymentInfo info) {
			if ((!Settings.AppStatisticEnabled)) {
				return;
			}
			if ((this._chSendPaymentInfo == null)) {
				this._chSendPaymentInfo = new HTTPSendPaymentInfo();
			}
			this._chSendPaymentInfo.Init(info).execute();
		}
	}
}
