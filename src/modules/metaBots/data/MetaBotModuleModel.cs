/*
 * Parsed configuration of the meta bot module, filled by MetaBotParser: bots by key, validate
 * entries, zones, award groups and condition-guarded options.
 */
using System.Collections.Generic;
using Glib.utils;
using Brirerix.confs;

namespace Brirerix.modules.metaBots.data
{
	public class MetaBotModuleModel {

		public TriggerInfo                                                        trigger;
		public Dictionary<string, MetaBotInfo>                                    bots         = new Dictionary<string, MetaBotInfo>();
		public List<string>                                                       bots_list       = new List<string>();
		public List<MetaBotValidatorInfo_Base>                                    validates       = new List<MetaBotValidatorInfo_Base>();
		public Dictionary<string, MetaBotZoneInfo>                                zones           = new Dictionary<string, MetaBotZoneInfo>();
		public List<MetaBotAwardsInfo>                                            awards_info     = new List<MetaBotAwardsInfo>();
		public List<MetaBotOptionModel>                                           options         = new List<MetaBotOptionModel>();

		/// <summary>
		/// Returns the first option, in parse order, whose conditions are absent or true, so option
		/// order sets priority; returns null when none match.
		/// </summary>
		public virtual MetaBotOptionModel getOption() {
			foreach(var item in options) {
				if(item.conditions == null || item.conditions.isTrue) {
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// Picks at random among all zones whose conditions are absent or true; returns null when
		/// none match.
		/// </summary>
		public virtual MetaBotZoneInfo getActualZone() {
			var filtered = new List<MetaBotZoneInfo>();
			foreach(var item in zones.Values) {
				if(item.conditions == null || item.conditions.isTrue) {
					filtered.Add(item);
				}
			}
			return filtered.Count > 0 ? Mat.RandomElement(filtered) : null;
		}

		public virtual MetaBotInfo getBot(string botKey) {
			return bots.Get(botKey);
		}

		/// <summary>
		/// The parameter hides the bots field: the key is drawn from the given list, then looked up
		/// in the field.
		/// </summary>
		public virtual MetaBotInfo getRandomBots(List<string> bots) {
			return getBot(Mat.RandomElement(bots));
		}
	}
}
