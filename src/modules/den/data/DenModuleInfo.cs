/*
 * Holds the den settings: the activation trigger, the respawn length used by the respawn state,
 * and the hires, looked up by id.
 */
using System.Collections.Generic;
using Brirerix.confs;
using Glib.initApp;

namespace Brirerix.modules.den.data
{
	/// <summary>
	/// Den configuration, filled by DenModuleInfoParser.
	/// </summary>
	public class DenModuleInfo
	{
		public TriggerInfo activate;
		public int resp_time;
		public int objectId;
		public List<int> item_groups = new List<int>();
		public List<DenHireInfo> hires = new List<DenHireInfo>();
		public List<FilterModel> filters = new List<FilterModel>();

		/// <summary>
		/// Returns the first hire with that id, or null when none matches.
		/// </summary>
		public DenHireInfo getHire(int id)
		{
			return hires.Find(h => h.id == id);
		}
	}
}
