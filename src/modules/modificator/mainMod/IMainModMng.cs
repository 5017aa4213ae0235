/*
 * Contract for a registry of keyed ModTask entries, with loading show and hide calls, add, remove
 * and lookup by key, and a blocked flag.
 */
using System.Collections.Generic;

namespace Brirerix.modules.modificator.mainMod
{
	public partial interface IMainModMng
	{
		Dictionary<string, ModTask> Modes { get; }

		bool MainIsBlocked { get; }
		
		void showLoading(string key, bool useCursor);
		
		void hideLoading(string key);

		void addTask(bool useCursor, string taskKey);
		
		bool ContainsTask(string taskKey);
		
		void removeTask(string taskKey);
	}
}
