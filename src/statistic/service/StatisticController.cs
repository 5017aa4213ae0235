using Brirerix.app;
using Brirerix.comps;
using Brirerix.controller;
using Brirerix.controller.pay;
using Brirerix.script;
using Brirerix.statistic.core;
using Brirerix.statistic.implementation;

namespace Brirerix.statistic.service
{
	/// <summary>
	/// Reacts to app lifecycle, level, payment-tab and tutorial signals by sending statistics
	/// through IStatCmds. Process durations and user info are sent at most once per instance, while
	/// tutorial progress is sent whenever it differs from the last snapshot kept in StatProxy. Data
	/// is flushed at app init completion, on pause, on error and on destroy.
	/// </summary>
	public class StatisticController
	{
		private AppSignals _signals;

		private AppProxy _appProxy;

		private IStatCmds _cmds;

		private SignalMng _signalMng;

		private StatDataFactory _statDataFactory;

		/// <summary>
		/// This flag and _userInfoWasSent stop repeated flushes from resending the same one-time
		/// data.
		/// </summary>
		private bool _processesWasSent;

		private bool _userInfoWasSent;

		private StatProxy _statProxy;

		private PaySignals _paySignals;

		private ScriptProxy _scriptProxy;

		private int _state;

		private ScriptSignals _scriptSignals;

		private CalculateProccesDurationService _durationService;

		public StatisticController()
		{
		}

		/// <summary>
		/// Only stores the dependencies; no signals are subscribed until Start is called.
		/// </summary>
		public void Init(CalculateProccesDurationService durationService, AppSignals signals, IStatCmds cmds, SignalMng signalMng, StatDataFactory statDataFactory, AppProxy appProxy, StatProxy statProxy, PaySignals paySignals, ScriptProxy scriptProxy, ScriptSignals scriptSignals) {
			this._durationService = durationService;
			this._scriptSignals = scriptSignals;
			this._scriptProxy = scriptProxy;
			this._paySignals = paySignals;
			this._statProxy = statProxy;
			this._appProxy = appProxy;
			this._statDataFactory = statDataFactory;
			this._signalMng = signalMng;
			this._cmds = cmds;
			this._signals = signals;
		}

		public void Start() {
			this._paySignals.PaymentWindowSelectTab.add(onTryOpenRealShop);
			// Init completion, session id and error state are handled with addOnce, so each of
			// them fires at most once per subscription.
			this._signals.INIT_APP_COMPLETE.addOnce(onInitAppComplete);
			this._signals.SessionIdCalculated.addOnce(onSessionIdReceived);
			this._signalMng.LEVEL_UP.add(onLevelUp);
			AppData.Application.AppToErrorState.addOnce(onAppToErrorState);
			this._signals.PauseChanged.add(onApppauseChanged);
			AppData.Application.AppDestroyStart.add(onAppDestroyStart);
			this._scriptSignals.TutorialServiceStart.add(onTutorialServiceStart);
		}

		/// <summary>
		/// The destroy, error and pause-to-inactive handlers all flush in the same order: tutorial,
		/// processes, then user info.
		/// </summary>
		private void onAppDestroyStart() {
			sendTutorial();
			sendProcess();
			sendUserInfo();
		}

		/// <summary>
		/// Only tab state 0 counts as an attempt to open the real shop.
		/// </summary>
		private void onTryOpenRealShop(int state) {
			if ((state == 0)) {
				this._statProxy.RealShopClickCount++;
			}
		}

		private void onAppToErrorState() {
			this.sendTutorial();
			this.sendProcess();
			this.sendUserInfo();
		}

		private void onApppauseChanged() {
			if ((!_appProxy.IsActive)) {
				this.sendTutorial();
				this.sendProcess();
				this.sendUserInfo();
			}
		}

		public void Stop() {
			AppData.Application.AppDestroyStart.remove(onAppDestroyStart);
			this._signals.PauseChanged.remove(onApppauseChanged);
			AppData.Application.AppToErrorState.remove(onAppToErrorState);
			this._signalMng.LEVEL_UP.remove(onLevelUp);
			this._signals.INIT_APP_COMPLETE.remove(onInitAppComplete);
			this._signals.SessionIdCalculated.remove(onSessionIdReceived);
			this._scriptSignals.TutorialServiceStart.remove(onTutorialServiceStart);
		}

		/// <summary>
		/// Takes a baseline when the tutorial service starts, so a later flush only sends if the
		/// progress moves on from it.
		/// </summary>
		private void onTutorialServiceStart() {
			this.saveCurrentTutorialStateToMemory();
		}

		private void onLevelUp(int level) {
			this._cmds.LevelAchieved(level);
		}

		private void onSessionIdReceived() {
			this._cmds.SendAppSessionStart(this._statDataFactory.CreateSessionStartInfo());
		}

		/// <summary>
		/// The init-complete event is sent even when the process and user-info sends were skipped
		/// by their guards.
		/// </summary>
		private void onInitAppComplete() {
			this.sendProcess();
			this.sendUserInfo();
			this._cmds.SendAppInitComplete(Settings.ReloadAttempt);
		}

		/// <summary>
		/// Copies the dictionaries, so that later changes in ScriptProxy show up as differences
		/// against the cache.
		/// </summary>
		private void saveCurrentTutorialStateToMemory() {
			this._statProxy.TutorsStateCache = new System.Collections.Generic.Dictionary<string, Brirerix.script.TutorialState>(this._scriptProxy.TutorialsStates);
			this._statProxy.TutorsStepCache = new System.Collections.Generic.Dictionary<string, int>(this._scriptProxy.TutorialStepInfo);
		}

		private void sendProcess() {
			if ((!this._processesWasSent)) {
				var processes = this._statDataFactory.CreateAppProcessDuration(this._durationService.ProccessDurations);
				// An empty filtered list leaves the flag unset, so a later flush tries again.
				if ((processes.Proccesses.Count > 0)) {
					this._processesWasSent = true;
					this._cmds.SendProcessDuration(processes);
				}
			}
		}

		private void sendUserInfo() {
			if ((!this._userInfoWasSent)) {
				// The flag is set before building and sending, so a failure during send still
				// counts as sent.
				this._userInfoWasSent = true;
				this._cmds.SendUserInfo(this._statDataFactory.CreateUserInfo());
			}
		}

		private void sendTutorial() {
			// Nothing is sent before app init completes. The snapshot is refreshed before sending
			// so that an unchanged state is not resent later.
			if (this._appProxy.InitAppComplete && this._statProxy.TutorialsWasChange(this._scriptProxy.TutorialStepInfo, this._scriptProxy.TutorialsStates)) {
				this.saveCurrentTutorialStateToMemory();
				this._cmds.TutorialInfo(this._statDataFactory.CreateTutorialInfo());
			}
		}
	}
}
