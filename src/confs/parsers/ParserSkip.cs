/*
 * Reads skip settings: a free time value stored in the static SkipInfo.FREE_TIME, shared by all
 * SkipInfo objects and overwritten on each parse, and one SkipInfo per skip element, stored by Id
 * in the item info store.
 */
using System;
using Glib.initApp;
using Mivotix.Di;
using Glib.xml;
using Brirerix.confs.utils;

namespace Brirerix.confs.parsers {
    public class ParserSkip : IXMLParser {
        [Inject]
        public Brirerix.model.provider.IItemInfoProvider ItemInfoProvider;

        public void parse(XML xml, string id) {
            SkipInfo.FREE_TIME = xml.GetChild("free_time").GetAttributeInt("value", 0);
            var skips = xml.GetChildren("skip");
            foreach (XML skipXML in skips) {
                SkipInfo skip = _parseSkipInfo(skipXML);
                ItemInfoProvider.InfoStore.skipInfos[skip.Id] = skip;
            }
        }

        private SkipInfo _parseSkipInfo(XML xml) {
            SkipInfo res = new SkipInfo();
            res.Id = int.Parse(xml.GetAttribute("id"));
            if(xml.HasAttribute("free_levels")) {
                // free_levels must hold at least two comma separated integers, min first then max:
                // "2,5" gives FreeLevelMin 2 and FreeLevelMax 5.
                string[] levels = xml.GetAttribute("free_levels").Split(new char[] {','});
                res.FreeLevelMax = int.Parse(levels[1]);
                res.FreeLevelMin = int.Parse(levels[0]);
            }
            var costXmls = xml.GetChildren("cost");
            foreach(XML costXml in costXmls) {
                SkipCost cost = new SkipCost();
                // Without a time attribute the cost keeps SkipCost's default time of -1.
                if(costXml.HasAttribute("time")) {
                    cost.time = int.Parse(costXml.GetAttribute("time"));
                }
                cost.cost = int.Parse(costXml.GetAttribute("cost"));
                res.Cost.Add(cost);
            }
            return res;
        }
    }
}
