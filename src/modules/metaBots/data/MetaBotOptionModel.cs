/*
 * Tuning values for one options node, chosen by its conditions; the parser stores -1 for a missing
 * lifetime or click_timeout.
 */
using System.Collections.Generic;
using Brirerix.conditions;

namespace Brirerix.modules.metaBots.data
{
	public class MetaBotOptionModel {

		public ConditionsGroup conditions;

		public List<int>  clicks;
		public int        lifetime;
		public int        validate_time;
		public int        click_timeout;
		public int        respawn;
	}
}
