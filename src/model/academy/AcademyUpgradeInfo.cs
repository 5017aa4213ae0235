using System;
using System.Collections.Generic;

namespace Brirerix.model.academy
{
	/// <summary>
	/// An upgrade table of academy cards; Levels are indexed by level from 0.
	/// </summary>
	public class AcademyUpgradeInfo
	{
		public int Id;
		public List<AcademyUpgradeLevelInfo> Levels = new List<AcademyUpgradeLevelInfo>();

		public AcademyUpgradeLevelInfo GetLevelInfo(int level, bool strong = true)
		{
			if (level >= 0 && level < Levels.Count) return Levels[level];
			if (strong) throw new ArgumentException(string.Format("AcademyUpgradeInfo {0}: no level {1}", Id, level));
			return null;
		}
	}
}
