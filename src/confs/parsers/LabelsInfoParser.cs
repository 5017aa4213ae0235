/*
 * Loads label settings from XML into LabelsInfo. The root "activate" child gives the shared
 * trigger. Each "label" element then becomes a LabelInfo subclass chosen by its numeric type, with
 * its own trigger, view entries and slot limits. The slot limits are sorted by slot count before
 * the label is stored under its type.
 */
using UnityEngine;
using Glib.utils;
using Mivotix.Di;
using Glib.initApp;
using Glib.xml;
using Brirerix.confs.labels;
using System;
using System.Collections.Generic;
using Brirerix.conditions.req;

namespace Brirerix.confs.parsers
{
	/// <summary>
	/// USING НЕ снимать неиспользуемые!!!
	/// плиииз...
	/// </summary>
	public class LabelsInfoParser : IXMLParser
	{
		[Inject]
		public LabelsInfo labelsInfo;

		[Inject]
		public TriggerInfoFactory triggerFactory;

		/// <summary>
		/// Orders SlotsLimit entries by slots, ascending. Equal slot counts compare as 0, and
		/// List.Sort does not promise to keep their input order.
		/// </summary>
		private class Sorter : IComparer<SlotsLimit>
		{
			public int Compare(SlotsLimit a, SlotsLimit b)
			{
				if(a.slots > b.slots)
					return 1;
				else if(a.slots < b.slots)
					return -1;
				return 0;
			}
		}

		public virtual void parse(XML xml, string id)
		{
			// At least one "activate" child is required; indexing [0] fails when there is none.
			XML xmlActivate = xml.GetChildren("activate")[0];
			labelsInfo.triggerInfo = triggerFactory.fromXML(xmlActivate);

			foreach(XML x in xml.GetChildren("label"))
			{
				LabelInfo_Base info = _parseLabel(x);
				// Labels are keyed by type, so a second label of the same type replaces the first.
				labelsInfo.labels[info.type] = info;
			}
		}

		private LabelInfo_Slotable _parseLabel(XML xml)
		{
			// Type 0 builds LabelInfo_Balancer and type 1 builds LabelInfo_Party; any other value
			// throws. A missing "type" attribute makes int.Parse fail first.
			int type = int.Parse(xml.GetAttribute("type", null));
			
			LabelInfo_Slotable info = null;
			
			switch(type)
			{
			case 0:
				info = new LabelInfo_Balancer();
				break;
			case 1:
				info = new LabelInfo_Party();
				break;
			default :
				throw new Exception("undefined label type " + type);
			}
			
			info.type = type;
			
			XML xmlActivate = xml.GetChildren("activate")[0];
			
			info.triggerInfo = triggerFactory.fromXML(xmlActivate);
			
			
			foreach(XML x in xml.GetChildren("view"))
			{
				info.viewInfo.Add(_parseView(x));
			}
			
			foreach(XML x in xml.GetChildren("p"))
			{
				SlotsLimit sl = SlotsLimit.fromXML(x);
				info.labels.Add(sl);
			}
			
			info.labels.Sort(new Sorter());
			
			return info;
		}

		private LabelViewInfo _parseView(XML xml)
		{
			LabelViewInfo info = new LabelViewInfo();
			
			// "id" is required. "cell" both stores the cell and sets isCell; x and y are read only
			// when present.
			info.strId = int.Parse(xml.GetAttribute("id", null));
			
			if(xml.HasAttribute("cell"))
			{
				info.cell = int.Parse(xml.GetAttribute("cell", null));
				info.isCell = true;
			}
			
			if(xml.HasAttribute("x"))
			{
				info.x = int.Parse(xml.GetAttribute("x", null));
			}
			
			if(xml.HasAttribute("y"))
			{
				info.y = int.Parse(xml.GetAttribute("y", null));
			}
			
			return info;
		}

	}
}
