/*
 * Builds a TreeInfo with its time id, its input items and a use count taken from the highest
 * <state> index.
 */
using System;
using Glib.xml;
using Brirerix.confs;
using Brirerix.confs.plants;
using Brirerix.items;

namespace Brirerix.confs.parsers {
	public class _ModuleInfoParser_Tree : _ModuleInfoParser_Base {
		public _ModuleInfoParser_Tree() {
		}

		public override ObjectModuleInfo parse(XML xml, ModuleId moduleId, ObjectInfo info) {
			var result = new TreeInfo();

			_parseObjectModuleBase(xml, result, info);

			result.ModuleId = moduleId;
			result.TimeId = xml.GetAttributeInt("timeId", 0);
			result.Input = ItemUtils.fromStringToItems(xml.GetAttribute("res"));

			foreach(var child in xml.GetChildren("state")) {
				// UseCount becomes the largest index plus one, so state indexes 0, 2 and 1 give 3.
				// With no states, UseCount keeps its initial value.
				int ii = child.GetAttributeInt("index");

				result.UseCount = Math.Max(ii+1, result.UseCount);
			}

			return result;
		}
	}
}
