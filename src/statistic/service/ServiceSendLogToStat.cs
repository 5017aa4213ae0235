/*
 * Forwards log entries raised on LogSignals.LogInvoked to IStatCmds.SendLog, throttling every log
 * code except one. Init must supply the dependencies before Start subscribes, and both Start and
 * Stop are guarded by a flag so that repeated calls do nothing.
 */
using Brirerix.logSystem;
using Brirerix.logSystem.data;
using Brirerix.net;
using Brirerix.statistic.core;
using Brirerix.statistic.core.data;

namespace Brirerix.statistic.service
{
	public class ServiceSendLogToStat
	{
		private IStatCmds _statCmds;

		private IServerTime _timeProvider;

		private LogSignals _signals;

		private LogProxy _proxy;

		private bool IsStarted;

		public ServiceSendLogToStat()
		{
		}

		public void Init(LogSignals signals, LogProxy proxy, IStatCmds statCmds, IServerTime timeProvider) {
			this._proxy = proxy;
			this._signals = signals;
			this._timeProvider = timeProvider;
			this._statCmds = statCmds;
		}

		public void Start() {
			if ((IsStarted)) {
				return;
			}
			IsStarted = true;
			this._signals.LogInvoked.add(onLogInvoked);
		}

		public void Stop() {
			if ((!IsStarted)) {
				return;
			}
			IsStarted = false;
			this._signals.LogInvoked.remove(onLogInvoked);
		}

		/// <summary>
		/// A throttled entry is sent only when the current server time is at least 15 past the
		/// proxy's last recorded time for that entry; otherwise it is dropped.
		/// </summary>
		private void onLogInvoked(StatLogInfo info) {
			if ((IsConstrainedLogByDeltaTime(info))) {
				if ((this._timeProvider.CurrentTime - this._proxy.LastLogTime(info) 
					>= 15)) {
					this.sendLogToStatistic(info);
				}
			}
			else {
				this.sendLogToStatistic(info);
			}
		}

		private void sendLogToStatistic(StatLogInfo info) {
			this._statCmds.SendLog(info);
		}

		/// <summary>
		/// Code 22 bypasses throttling, and all other codes are throttled.
		/// </summary>
		private bool IsConstrainedLogByDeltaTime(StatLogInfo info) {
			if ((info.LogCode == 22)) {
				return false;
			}
			return true;
		}
	}
}
