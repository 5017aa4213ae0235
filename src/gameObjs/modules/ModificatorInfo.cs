/*
 * Module info holding modification entries; the chosen object id comes from the first entry whose
 * condition holds, and optional catalyst conditions decide acceptance.
 */
using Brirerix.conditions;
using Brirerix.confs;
using System.Collections.Generic;
using UnityEngine;

namespace Brirerix.gameObjs.modules
{
	public class ModificatorInfo : ObjectModuleInfo
	{
		public List<ModificatorInfoEntry> entries { get; } = new List<ModificatorInfoEntry>();

		public new string eventCatalyst { get; set; }

		private ConditionsGroup _catalystConditions;

		public new ConditionsGroup catalystConditions
		{
			set { _catalystConditions = value; }
		}

		/// <summary>
		/// When no conditions are set, the catalyst is always accepted.
		/// </summary>
		public bool isCatalystAccept =>
			_catalystConditions == null || _catalystConditions.isTrue;

		public int modificationObjectId
		{
			get
			{
				foreach (var entry in entries)
				{
					if (entry.checkCondition())
					{
						return entry.id;
					}
				}

				// Returns -1 when no entry's condition holds, including when the list is empty.
				return -1;
			}
		}

		public bool IsUni => entries.Count == 1;

		public void addEntry(ModificatorInfoEntry e)
		{
			entries.Add(e);
		}

	}
}
