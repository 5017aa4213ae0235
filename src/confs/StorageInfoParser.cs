/*
 * Loads storage definitions into the injected StorageProxy: each storage element becomes a
 * StorageModel with its levels and group ids and is handed to addModel, and each filters element
 * builds a list of named filter entries stored under its storage_id. Optional condition and cost
 * attributes are parsed only when present, conditions through the injected factory and costs
 * through ItemUtils.
 */
using System;
using System.Collections.Generic;
using Mivotix.Di;
using Glib.initApp;
using Glib.xml;
using Brirerix.modules.storage.model;
using Brirerix.items;
using Brirerix.conditions;

namespace Brirerix.confs {
    public class StorageInfoParser : IXMLParser {
        [Inject]
        public Brirerix.model.proxy.StorageProxy manager;

        [Inject]
        public IConditionsFactory conditions;

        public virtual void parse(XML xml, string id) {
            var xmls = xml.GetChildren("storage");
            foreach (XML model in xmls) {
                StorageModel item = parseModel(model);
                manager.addModel(item);
            }

            var filtersXmls = xml.GetChildren("filters");
            foreach (XML filtersXml in filtersXmls) {
                Int32 storage_id = filtersXml.GetAttributeInt("storage_id", 0);
                // A fresh list is assigned for each filters element, so a second element with the
                // same storage_id replaces the first one's filters rather than adding to them.
                manager.filters[storage_id] = new List<StorageFilterModel>();
                Int32 index = 0;
                foreach(var filter in filtersXml.GetChildren("filter")){
                    var filterModel = new StorageFilterModel();
                    filterModel.name = filter.GetAttribute("name");
                    // Filter ids are positions within their filters element, as strings,
                    // restarting at "0" for each element: three filters give "0", "1", "2".
                    filterModel.id = (index++).ToString();
                    filterModel.groups = filter.GetAttributeIntList("groups");
                    manager.filters[storage_id].Add(filterModel);
                }
            }
        }

        private StorageModel parseModel(XML xml) {
            StorageModel res = new StorageModel();
            res.id = xml.GetAttributeInt("id", 0);
            res.icon = xml.GetAttribute("icon");
            res.linkKey = xml.GetAttribute("link_key");
            res.uiKey = xml.GetAttribute("uiKey");
            if(xml.HasAttribute("view_conditions")) {
                res.viewConditions = conditions.fromString(xml.GetAttribute("view_conditions"));
            }

            foreach (XML lvl in xml.GetChildren("level")) {
                res.levels.Add(_parseModelLevel(lvl));
            }

            // groups is required and each comma separated part must parse as an integer; "1,4"
            // adds 1 and 4, while an empty value makes Int32.Parse throw FormatException.
            string[] groups = xml.GetAttribute("groups").Split(',');
            for(int i = 0; i < groups.Length; ++i) {
                res.groups.Add(Int32.Parse(groups[i]));
            }

            return res;
        }

        private StorageModelLevel _parseModelLevel(XML xml) {
            StorageModelLevel res = new StorageModelLevel();
            res.index = xml.GetAttributeInt("index", 0);
            res.capacity = xml.GetAttributeInt("capacity", 0);
            if(xml.HasAttribute("conditions")) {
                res.conditions = this.conditions.fromString(xml.GetAttribute("conditions"));
            }

            if(xml.HasAttribute("cost")) {
                res.cost = ItemUtils.fromStringToItems(xml.GetAttribute("cost"));
            }

            return res;

        }

    }
}
