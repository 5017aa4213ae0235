/*
 * Holds session statistics state: a counter of real-shop openings and snapshots of the tutorial
 * steps and states, used to detect whether the tutorial progress has changed since the last
 * snapshot.
 */
using System;
using System.Collections.Generic;
using Brirerix.script;

namespace Brirerix.statistic.implementation
{
	public class StatProxy
	{
		public int RealShopClickCount;

		/// <summary>
		/// These caches are replaced wholesale by StatisticController whenever it saves a snapshot;
		/// they stay null until the first save.
		/// </summary>
		public Dictionary<string, int> TutorsStepCache;

		public Dictionary<string, TutorialState> TutorsStateCache;

		public StatProxy()
		{
		}

		/// <summary>
		/// Returns true when either cache is null or differs from the current data in count, keys
		/// or values, and false only when both caches match exactly. For example, one tutorial that
		/// moves from Waiting to Completed makes it return true.
		/// </summary>
		public bool TutorialsWasChange(Dictionary<string, int> currentSteps, Dictionary<string, TutorialState> states)
		{
			if ((this.TutorsStateCache == null)) {
				return true;
			}
			if ((this.TutorsStateCache.Count != states.Count)) {
				return true;
			}
			foreach (KeyValuePair<string, TutorialState> el in states) {
				if ((!this.TutorsStateCache.ContainsKey(el.Key))) {
					return true;
				}
				if ((this.TutorsStateCache[el.Key] != el.Value)) {
					return true;
				}
			}
			if ((this.TutorsStepCache == null)) {
				return true;
			}
			if ((currentSteps.Count != this.TutorsStepCache.Count)) {
				return true;
			}
			foreach (KeyValuePair<string, int> el in currentSteps) {
				if ((!this.TutorsStepCache.ContainsKey(el.Key))) {
					return true;
				}
				if ((this.TutorsStepCache[el.Key] != el.Value)) {
					return true;
				}
			}
			return false;
		}
	}
}
