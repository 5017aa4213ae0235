/*
 * Reads the box module's XML section into the shared BoxProxy, setting its capacity and activation
 * trigger, then filling its mediator map and its cell-position list. Both injected fields must be
 * set before parse is called.
 */
using Brirerix.model.proxy;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.confs.parsers {
	public class BoxModuleInfoParser : global::Glib.initApp.IXMLParser {

		[Inject]
		public BoxProxy BoxProxy;

		[Inject]
		public TriggerInfoFactory TriggerFactory;

		public BoxModuleInfoParser () {
		}

		public virtual void parse(global::Glib.xml.XML xml, string id) {
			var infoXml = xml.GetChild("info");
			// A missing capacity attribute gives 0.
			BoxProxy.Capacity = infoXml.GetAttributeInt("capacity", 0);
			BoxProxy.Trigger = TriggerFactory.fromXML(xml.GetChild("activate"));

			var positiosParent = xml.GetChild("positions");

			// Each mediator maps its boxId to a strId, and both default to 0 when absent.
			foreach(var mediatorXml in xml.GetChildren("mediator")) {
				int boxId = mediatorXml.GetAttributeInt("boxId", 0);
				int strId = mediatorXml.GetAttributeInt("strId", 0);
				BoxProxy.Mediators[boxId] = strId;
			}

			// The integer cellX and cellY values become the float components of a Vector2. For
			// example, cellX=3 and cellY=5 give (3, 5).
			foreach(var positionXml in positiosParent.GetChildren("item")) {
				BoxProxy.CellPositions.Add(new Vector2() {
					x = positionXml.GetAttributeInt("cellX", 0),
					y = positionXml.GetAttributeInt("cellY", 0)
				});
			}
		}
	}
}
