/*
 * Module configuration: a service time id, an activation trigger, and lists of difficulty levels
 * and view models with linear lookups that return the first id match or null.
 */
using System.Collections.Generic;
using Brirerix.confs;

namespace Brirerix.modules.party.data
{
	
	public class PartyModuleInfo
	{
		
		 public int service_time_id;
		 public TriggerInfo activate;
		 public List<PartyComplexity> levels = new List<PartyComplexity>();
		 public List<PartyViewModel> views = new List<PartyViewModel>();

		virtual public PartyComplexity getLevel(int id)
		{
			for (int i = 0; i < levels.Count; i++)
			{
				PartyComplexity level = levels[i];
				if (level.id == id) return level;
			}
			return null;
		}
		
		virtual public PartyViewModel getViewModel(int id)
		{
			for (int i = 0; i < views.Count; i++)
			{
				PartyViewModel info = views[i];
				if (info.id == id) return info;
			}
			return null;
		}

	}
}
