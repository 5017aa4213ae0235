/*
 * Fills the injected DenModuleInfo from the den module's XML section. It reads the activation
 * trigger and the info attributes, then the hire entries with their time-and-cost positions, then
 * the filter definitions. Conditions and cost strings are turned into objects by the injected
 * conditions factory and by ItemUtils.
 */
using Glib.initApp;
using Brirerix.items;
using Brirerix.modules.den.data;
using System;
using System.Collections.Generic;
using Glib.xml;
using Brirerix.conditions;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.confs.parsers {
	public class DenModuleInfoParser : global::Glib.initApp.IXMLParser {

		[Inject]
		public DenModuleInfo denModuleInfo;

		[Inject]
		public IConditionsFactory conditions;

		[Inject]
		public TriggerInfoFactory triggerParser;

		public DenModuleInfoParser () {
		}

		public void parse(XML xml, string id) {
			denModuleInfo.activate = triggerParser.fromXML(xml.GetChild("activate"));

			// The info child is fetched again for each attribute. A missing resp_time or objectId
			// gives 0.
			denModuleInfo.resp_time = xml.GetChild("info").GetAttributeInt("resp_time", 0);
			denModuleInfo.objectId = xml.GetChild("info").GetAttributeInt("objectId", 0);

			int[] dropCollections = xml.GetChild("info").GetAttributeIntArray ("item_groups");
			// The int array is copied into a new list, so item_groups does not share storage with
			// the parsed array.
			denModuleInfo.item_groups = new List<int> (dropCollections);

			// Every child of <hire> is one hire entry, whatever its tag name, and every child of
			// that entry is one of its positions.
			foreach(var hire in xml.GetChild("hire").GetChildren("*")) {
				DenHireInfo hireModel = new DenHireInfo();
				hireModel.id = hire.GetAttributeInt("id", 0);
				hireModel.cond = conditions.fromString(hire.GetAttribute("conditions"));

				// Position indexes follow document order inside each hire entry and restart at 0
				// for the next entry. Three child nodes get indexes 0, 1 and 2.
				int npos = 0;
				foreach(var node in hire.GetChildren("*")) {
					DenHirePosInfo hirePos = new DenHirePosInfo();
					hirePos.time = node.GetAttributeInt("time", 0);
					hirePos.cost = ItemUtils.fromStringToItems(node.GetAttribute("cost"));
					hirePos.index = npos;
					hirePos.ui = node.GetAttribute("ui");

					hireModel.pos.Add(hirePos);

					++npos;
				}
				denModuleInfo.hires.Add(hireModel);
			}

			//параметры для фильтра
			foreach(var filters in xml.GetChild("filters").GetChildren("*")) {

				FilterModel filter = new FilterModel();
				filter.text_link = filters.GetAttribute("name");
				filter.id = filters.GetAttribute("id");

				// The groups attribute is a comma list parsed with Int32.Parse, so "3,7" gives
				// groups 3 and 7. An empty entry, as in "3,,7", makes Int32.Parse throw a
				// FormatException.
				string[] numbers = filters.GetAttribute("groups").Split(',');
				for (int i = 0; i < numbers.Length; i++){
					filter.groups.Add(Int32.Parse(numbers[i]));
				}

				denModuleInfo.filters.Add(filter);
			}

			XML script = null;
			if (xml.HasChild("script")) {
				script = xml.GetChild("script");
			} else {
				if (xml.HasChild("Script")) {
					script = xml.GetChild("Script");
				}
			}
		}

	}
}
