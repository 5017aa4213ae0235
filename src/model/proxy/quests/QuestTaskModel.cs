using System.Collections.Generic;
using Brirerix.gui.utils;
using Brirerix.model.proxy.localizeText;

namespace Brirerix.model.proxy.quests
{
	/// <summary>
	/// One task of a quest: its type (QuestTaskType), the target ids or group ids it counts, and
	/// the progress toward Count.
	/// </summary>
	public class QuestTaskModel
	{
		public int Id;
		public int QuestUid;
		public int Index;
		public int Type;
		public int Count;
		public int Progress;
		public List<int> Targets;
		public List<int> Groups;
		public AssetLink Icon;
		public TextData Description;

		public bool CanComplete => Progress >= Count;

		/// <summary>
		/// Unique over all quests: the quest uid with the task index (a byte) in the low 8 bits.
		/// </summary>
		public int UniKey => (QuestUid << 8) | (Index & 0xFF);
	}
}
