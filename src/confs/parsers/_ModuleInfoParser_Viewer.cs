/*
 * Builds a ViewerInfo holding one item per <trigger> child, in document order.
 */
using Glib.xml;
using Brirerix.confs;
using Brirerix.confs.parsers;
using Brirerix.items;
using Brirerix.conditions;
using Brirerix.gameObjs.modules;

namespace Brirerix.confs.parsers {
	public class _ModuleInfoParser_Viewer : _ModuleInfoParser_Base {
		public _ModuleInfoParser_Viewer() {
		}

		public override ObjectModuleInfo parse(XML xml, ModuleId moduleId, ObjectInfo info) {
			var result = new ViewerInfo();

			_parseObjectModuleBase(xml, result, info);

			result.ModuleId = moduleId;

			foreach (var i in xml.GetChildren("trigger")) {
				result.items.Add(_parseViewerInfoItem(i));
			}

			return result;
		}

		/// <summary>
		/// The trigger node itself is passed to the context's TriggerFactory. Its result attribute
		/// is read as a boolean and defaults to false.
		/// </summary>
		private _ViewerInfoItem _parseViewerInfoItem(XML xml) {
			return new _ViewerInfoItem() {
				trigger = this.context.TriggerFactory.fromXML(xml),
				result	= xml.GetAttributeBoolean("result", false)
			};
		}

	}
}
