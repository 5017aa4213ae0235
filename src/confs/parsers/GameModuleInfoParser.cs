/*
 * Holds the shared trigger factory and a helper that turns an optional <activate> child into a
 * TriggerInfo, for subclasses to override or reuse.
 */
using Glib.initApp;
using Glib.xml;
using Brirerix.items;

using Mivotix.Di;

namespace Brirerix.confs.parsers {
	public class GameModuleInfoParser {
		[Inject]
		public TriggerInfoFactory triggerParser;

		public GameModuleInfoParser () {
		}

		/// <summary>
		/// Only the first &lt;activate&gt; child is used. The method returns null when there is
		/// none, so callers must handle an object with no trigger.
		/// </summary>
		protected virtual TriggerInfo parseActivationTrigger(XML xml) {
			if (xml.HasChild("activate")) {
				return triggerParser.fromXML(xml.GetChildren("activate")[0]);
			}
			return null;
		}
	}
}
