/*
 * Builds the statistics data objects from injected game state (user, levels, tutorial script,
 * server time, network) combined with static Settings. Every builder stamps the current
 * Settings.SessionId and uses "-" as the user key when UserProxy.Pid is null. The tutorial builder
 * converts script states into numeric step codes, and the process builder filters and caps
 * completed processes.
 */
using System;
using System.Collections.Generic;
using Brirerix.logSystem.data;
using Glib.utils;
using Brirerix.model.proxy;
using Brirerix.net;
using Brirerix.net.sock;
using Brirerix.script;
using Brirerix.statistic.core.data;
using Brirerix.userData;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.statistic.implementation
{
	public class StatDataFactory
	{
		/// <summary>
		/// All injected members have to be filled in by the container before any builder is called.
		/// </summary>
		[Inject]
		public LevelsProxy LevelsProxy;
		[Inject]
		public UserProxy UserProxy;
		[Inject]
		public ScriptProxy ScriptProxy;
		[Inject]
		public IServerTime ServerTime;
		[Inject]
		public NetInfo NetInfo;

		/// <summary>
		/// Completed processes must last longer than this to be reported.
		/// </summary>
		private const float MinProcessDurationTime = 1f;

		/// <summary>
		/// The cap is checked against the whole output list, including incomplete processes added
		/// earlier.
		/// </summary>
		private const int MaxCompleteProcessCount = 5;

		/// <summary>
		/// The following values are step codes sent for tutorials: no state found, waiting, started
		/// and completed.
		/// </summary>
		private const int TutorialDataNotFound = -2;

		private const int TutorialWaiting = -1;

		private const int TutorialStarted = 0;

		private const int TutorialComplete = 1000;

		public StatDataFactory()
		{
		}

		/// <summary>
		/// Incomplete processes are always kept. A completed one is kept only if its duration
		/// exceeds 1 and fewer than 5 entries are already listed; for example, in the sequence
		/// incomplete A, completed B 2.0, completed C 0.5 the result is [A, B].
		/// </summary>
		public StatListProccessDuration CreateAppProcessDuration(Dictionary<string, ProcessDuration> durations) {
			List<ProcessDuration> sst = new List<ProcessDuration>();
			foreach (KeyValuePair<string, ProcessDuration> el in durations) {
				if ((el.Value.IsComplete)) {
					if ((el.Value.Duration > MinProcessDurationTime 
						&& sst.Count < MaxCompleteProcessCount)) {
						sst.Add(el.Value);
					}
				}
				else {
					sst.Add(el.Value);
				}
			}
			return new StatListProccessDuration(){SessionId = Settings.SessionId, Proccesses = sst, UserKey = ((this.UserProxy.Pid != null) ? this.UserProxy.Pid.Key : "-")};
		}

		/// <summary>
		/// Copies every key and duration unfiltered into the info's Proccesses list, which is
		/// expected to exist after construction.
		/// </summary>
		public StatAppInitInfo CrateAppInitInfo(Dictionary<string, float> durations) {
			StatAppInitInfo info = new StatAppInitInfo(){SessionId = Settings.SessionId};
			foreach (KeyValuePair<string, float> el in durations) {
				info.Proccesses.Add(new StatProccessDuration(){Key = el.Key, Duration = el.Value});
			}
			return info;
		}

		public StatLogInfo BuildLogInfo(int code, BrirerixLogPrefix prefix, string message = "") {
			// Captures the tutorial state, the level and the server time at the moment of
			// building, not at the moment of sending.
			return new StatLogInfo(){LogCode = code, SessionId = Settings.SessionId, Prefix = prefix, Message = message, UserKey = ((this.UserProxy.Pid != null) ? this.UserProxy.Pid.Key : "-"), TutorialState = ScriptProxy.TutorialState, Level = this.LevelsProxy.Level, Timestamp = this.ServerTime.CurrentTime};
		}

		public StatSessionStartInfo CreateSessionStartInfo() {
			return new StatSessionStartInfo(){UserKey = ((this.UserProxy.Pid != null) ? this.UserProxy.Pid.Key : "-"), ReloadIndex = Settings.ReloadAttempt, SessionId = Settings.SessionId};
		}

		public StatUserInfo CreateUserInfo() {
			// A backslash in the device name is replaced with '-', and an empty name becomes "-".
			// The server is formatted as "ip:port".
			return new StatUserInfo(){Gid = this.UserProxy.Gid, Level = this.LevelsProxy.Level, Userkey = ((this.UserProxy.Pid != null) ? this.UserProxy.Pid.Key : "-"), AdvId = this.UserProxy.AdvId, AppBranch = Settings.branch_key, AppVersion = Settings.Version, DeviceModel = SystemInfo.deviceModel, DeviceName = (!String.IsNullOrEmpty(SystemInfo.deviceName) ? SystemInfo.deviceName.Replace('\\', '-') : "-"), OperationSystem = SystemInfo.operatingSystem, SessionId = Settings.SessionId, Server = this.NetInfo.Ip + ":" + this.NetInfo.Port};
		}

		/// <summary>
		/// Starts from a copy of the raw step values and then overrides each of them from the
		/// matching tutorial state.
		/// </summary>
		public StatTutorialInfo CreateTutorialInfo() {
			StatTutorialInfo info = new StatTutorialInfo();
			info.UserKey = ((this.UserProxy.Pid != null) ? this.UserProxy.Pid.Key : "-");
			info.SessionId = Settings.SessionId;
			// The copy prevents the overrides from writing back into ScriptProxy's dictionary.
			info.Steps = new Dictionary<string, int>(this.ScriptProxy.TutorialStepInfo);
			foreach (KeyValuePair<string, int>el in this.ScriptProxy.TutorialStepInfo) {
				if ((this.ScriptProxy.TutorialsStates.ContainsKey(el.Key))) {
					TutorialState state = this.ScriptProxy.TutorialsStates.Get(el.Key);
					// Completed becomes 1000 and Waiting becomes -1, and a key that has no state
					// entry becomes -2.
					if ((state == TutorialState.Completed)) {
						info.Steps[el.Key] = TutorialComplete;
					}
					else {
						if ((state == TutorialState.Waiting)) {
							info.Steps[el.Key] = TutorialWaiting;
						}
						else {
							// A state with numeric value 0 lifts a negative step to 0 while
							// keeping a non-negative step; for example, a step of 3 stays 3, and
							// -1 becomes 0.
							if (((int)state == TutorialStarted && info.Steps[el.Key] < 0)) {
								info.Steps[el.Key] = TutorialStarted;
							}
						}
					}
				}
				else {
					info.Steps[el.Key] = TutorialDataNotFound;
				}
			}
			return info;
		}

		/// <summary>
		/// The payment uid and the state key are passed through unchanged.
		/// </summary>
		public StatPaymentInfo CreatePaymentInfo(int paymentUid, int stateKey) {
			return new StatPaymentInfo(){Sessionid = Settings.SessionId, State = stateKey, PaymentUid = paymentUid, UserKey = ((UserProxy.Pid != null) ? this.UserProxy.Pid.Key : "-")};
		}
	}
}
