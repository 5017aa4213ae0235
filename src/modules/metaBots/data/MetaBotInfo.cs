/*
 * Describes one bot type read from a bot XML node. It holds the key, game object id, move and walk
 * speeds, animation lists per state, an initiator flag, the move type (base when absent) and a
 * walk time range. getAnim picks a random animation for a state and returns null for an unknown
 * state or an empty list.
 */
using System.Collections.Generic;
using Glib.utils;

namespace Brirerix.modules.metaBots.data
{
	public class MetaBotInfo {

		public const string STATE_STAND = "stand";
		public const string STATE_MOVE  = "move";
		public const string STATE_WALK  = "walk";

		public const string MOVE_BASE = "base";
		public const string MOVE_FLY  = "fly";

		public string key;
		public int gameObject;
		public int move_speed;
		public int walk_speed;

		public string        move_type;

		public virtual int walk_time {
			// Each read draws a new value between the two walk_time numbers, so parse must have
			// supplied at least two.
			get { return Mat.RandomInt(_walk_times[0], _walk_times[1]); }
		}

		public Dictionary<string, List<string>> anim_states = new Dictionary<string, List<string>>();

		public bool is_initer;
		private List<int> _walk_times;

		public virtual void parse(global::Glib.xml.XML xml) {
			key          = xml.GetAttribute("key");
			gameObject   = xml.GetAttributeInt("gameObject");
			move_speed   = xml.GetAttributeInt("move_speed");
			walk_speed   = xml.GetAttributeInt("walk_speed");

			foreach(var state_xml in xml.GetChildren("state")) {
				var key   = state_xml.GetAttribute("key");
				var anims = state_xml.GetAttribute("anims");

				// A later state with the same key replaces the earlier list.
				anim_states[key] = new List<string>(anims.Split(','));
			}

			is_initer    = xml.GetAttributeBoolean("is_initer");

			move_type    = xml.HasAttribute("move_type") ? xml.GetAttribute("move_type") : MOVE_BASE;

			_walk_times = xml.GetAttributeIntList("walk_time", ',');
		}

		public virtual string getAnim(string state) {

			if(!anim_states.ContainsKey(state)) return null;

			var list = anim_states.Get(state);
			return list != null && list.Count > 0 ? list[Mat.RandomInt(0, list.Count - 1)] : null;
		}
	}

}
