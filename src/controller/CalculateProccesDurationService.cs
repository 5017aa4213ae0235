/*
 * Measures how long named processes take, using the app's total running time. `StartProccess`
 * stores the start time under a key. `CompleteProccess` marks that entry complete and sets its
 * duration to the current total time minus the stored start.
 */
using Glib.utils;
using Brirerix.utils.appTime;
using Mivotix.Di;
using System.Collections.Generic;

namespace Brirerix.controller {
	public class CalculateProccesDurationService {
		[Inject]
		public AppTimeService AppTimeService;
        
        public readonly Dictionary<string, ProcessDuration> ProccessDurations = new Dictionary<string, ProcessDuration>();

		public void StartProccess(string key) {
			ProcessDuration proccess = new ProcessDuration();
			proccess.IsComplete = false;
			proccess.Key = key;

			proccess.StartTime = AppTimeService.GetTotalTime();
			// `Dictionary.Add` throws if the key is already there, so one key can't be started
			// twice at the same time.
			ProccessDurations.Add(key, proccess);
		}

		public void CompleteProccess(string key) {
			ProcessDuration proccess = ProccessDurations.Get(key);
			// If no entry comes back for the key, completion does nothing.
			if(proccess != null) {
				proccess.IsComplete = true;

				proccess.Duration = AppTimeService.GetTotalTime() - proccess.StartTime;
			}
		}
	}
}
