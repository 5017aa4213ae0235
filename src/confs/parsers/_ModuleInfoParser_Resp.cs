/*
 * Builds a RespObjectInfo with its type, time and optional worker, skip and flag settings.
 */
using System;
using Glib.xml;
using Brirerix.confs.parsers;
using Brirerix.confs;
using Brirerix.items;
using Brirerix.model.proxy.respObj;

namespace Brirerix.confs.parsers {
	public class _ModuleInfoParser_Resp : _ModuleInfoParser_Base {
		public _ModuleInfoParser_Resp() {
		}

		public override ObjectModuleInfo parse(XML xml, ModuleId moduleId, ObjectInfo info) {
			var result = new RespObjectInfo();

			_parseObjectModuleBase(xml, result, info);

			result.ModuleId = moduleId;
			// A missing type gives "default".
			result.Type = xml.HasAttribute("type") ? xml.GetAttribute("type") : "default";
			// WorkerId is read only for the "builder" type, so other types keep the default value.
			if (result.Type == "builder") {
				result.WorkerId = xml.GetAttributeInt("workerId", 0);
			}
			// A missing time gives 0. SkipId and FlagType below change only when their attributes
			// exist.
			result.Time = xml.GetAttributeInt("time", 0);
			if (xml.HasAttribute("skip_id")) {
				result.SkipId = xml.GetAttributeInt("skip_id", 0);
			}

			if (xml.HasAttribute("flagType")) {
				result.FlagType = xml.GetAttribute("flagType");
			}
			return result;
		}
	}
}
