/*
 * Provides an IStatCmds that writes each statistics call to the Unity console as a magenta
 * rich-text line instead of sending it anywhere. It can stand in for StatCmds wherever IStatCmds
 * is injected, and it does not check Settings.AppStatisticEnabled.
 */
using Brirerix.statistic.core;
using Brirerix.statistic.core.data;
using UnityEngine;

namespace Brirerix.statistic.implementation
{
	public class StatCmdsToDebugConsole : IStatCmds
	{
		public StatCmdsToDebugConsole()
		{
		}

		/// <summary>
		/// The info objects are concatenated through their ToString, so what appears in the console
		/// depends on how each data class formats itself.
		/// </summary>
		public void SendProcessDuration(StatListProccessDuration info) {
			UnityEngine.Debug.Log((((("<color=magenta>SendProccessDuration " + info) 
				+ "</color>"))));
		}

		public void SendAppInit(StatAppInitInfo info) {
			UnityEngine.Debug.Log((((("<color=magenta>SendAppInit " + info) 
				+ "</color>"))));
		}

		public void SendLog(StatLogInfo info) {
			UnityEngine.Debug.Log((((("<color=magenta>SendLog " + info) 
				+ "</color>"))));
		}

		public void SendUserInfo(StatUserInfo info) {
			UnityEngine.Debug.Log((((("<color=magenta>SendUserInfo " + info) 
				+ "</color>"))));
		}

		public void SendAppSessionStart(StatSessionStartInfo info) {
			UnityEngine.Debug.Log((((("<color=magenta>SendAppSessionStart " + info) 
				+ "</color>"))));
		}

		/// <summary>
		/// The integer-based methods print the raw number, for example "SendAppInitStart 2".
		/// </summary>
		public void SendAppInitStart(int attempt) {
			UnityEngine.Debug.Log((((("<color=magenta>SendAppInitStart " + attempt) 
				+ "</color>"))));
		}

		public void SendAppInitComplete(int attempt) {
			UnityEngine.Debug.Log((((("<color=magenta>SendAppInitComplete " + attempt) 
				+ "</color>"))));
		}

		public void LevelAchieved(int level) {
			UnityEngine.Debug.Log((((("<color=magenta>LevelAchieved " + level) 
				+ "</color>"))));
		}

		public void TutorialInfo(StatTutorialInfo info) {
			UnityEngine.Debug.Log((((("<color=magenta>TutorialInfo " + info) 
				+ "</color>"))));
		}

		public void SendPaymentInfo(StatPaymentInfo info) {
			UnityEngine.Debug.Log((((("<color=magenta>SendPaymentInfo " + info) 
				+ "</color>"))));
		}
	}
}
