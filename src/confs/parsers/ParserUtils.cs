/*
 * Reads a settings document section by section into several injected stores: announcements into
 * UtilsProxy, resource limits, pickouts and limits into the item info store, report and social
 * links into AppProxy, and buy element settings into the item info provider. Anonses, the link
 * children, buy_element and pickouts are skipped when absent, while res_limits and limits are read
 * with no such check. Each entry is keyed by its own id or key.
 */
using Mivotix.Di;
using Glib.initApp;
using Glib.xml;
using Brirerix.confs.limits;
using Brirerix.model.provider;
using Brirerix.confs.utils;

namespace Brirerix.confs.parsers {
    public class ParserUtils : IXMLParser {
        [Inject]
        public Brirerix.conditions.IConditionsFactory conditions;
        
        [Inject]
        public IItemInfoProvider ItemInfoProvider;
        
        [Inject]
        public AppProxy AppProxy;

        [Inject]
        public Brirerix.model.proxy.UtilsProxy UtilsProxy;

        public void parse(XML xml, string id) {
            {
                // Each anons item takes its message text from the text child's value, with bundle
                // key UI, and its asset key from the bg child's value.
                var anonsXML = xml.GetChild("anonses");
                if(anonsXML != null) {
                    var anons = anonsXML.GetChildren("item");
                    foreach(var anonXML in anons) {
                        var anow = new Brirerix.model.proxy.anons.AnonsModel {
                            Id = anonXML.GetAttributeInt("id", 0),
                            Message = new Brirerix.model.proxy.localizeText.TextData {
                                BundleKey = "UI",
                                TextLink = anonXML.GetChild("text").GetAttribute("value"),
                            },
                            AssetKey = anonXML.GetChild("bg").GetAttribute("value"),
                        };
                        // objects lists comma separated object ids, each linked back to this anons
                        // id; an object named by several anonses keeps the id of the one parsed
                        // last.
                        if(anonXML.HasAttribute("objects")) {
                            var objects = anonXML.GetAttributeIntArray("objects", ',');
                            foreach(var objectId in objects) {
                                UtilsProxy.AnonsObjectLinks[objectId] = anow.Id;
                            }
                        }
                        UtilsProxy.Anons[anow.Id] = anow;
                    }
                }
            }
            
            {
                var resLimitsXML = xml.GetChild("res_limits");
                var resLimitsItem = resLimitsXML.GetChildren("res_limit");
                foreach(var resLimitXML in resLimitsItem) {
                    var asset = _parseResLimit(resLimitXML);
                    ItemInfoProvider.InfoStore.resLimits[asset.Id] = asset;
                }
            }
            
            {
                // Each link comes from the url attribute of the first matching child; absent
                // children leave the AppProxy value as it was.
                if(xml.HasChild("error_report_ru")) {
                    AppProxy.ErrorReportUrlRu = xml.GetChildren("error_report_ru")[0].GetAttribute("url");
                }
                
                if(xml.HasChild("error_report_en")) {
                    AppProxy.ErrorReportUrlEn = xml.GetChildren("error_report_en")[0].GetAttribute("url");
                }

                if(xml.HasChild("soc_vk")) {
                    AppProxy.SocVk = xml.GetChildren("soc_vk")[0].GetAttribute("url");
                }

                if(xml.HasChild("soc_facebook")) {
                    AppProxy.SocFacebookUrl = xml.GetChildren("soc_facebook")[0].GetAttribute("url");
                }

                if(xml.HasChild("soc_instagram")) {
                    AppProxy.SocInstagramUrl = xml.GetChildren("soc_instagram")[0].GetAttribute("url");
                }
            }
            {
                if(xml.HasChild("buy_element")) {
                    // Only the first buy_element child is used.
                    ItemInfoProvider.BuyElementProxy = _parseBuyElementInfo(xml.GetChildren("buy_element")[0]);
                }
            }
            {
                if(xml.HasChild("pickouts")) {
                    XML pickoutXML = xml.GetChildren("pickouts")[0];

                    var pickoutItem = pickoutXML.GetChildren("item");
                    foreach(var pickoutItemXML in pickoutItem) {
                        var pickoutItemInfo = _parsePickoutInfo(pickoutItemXML);
                        ItemInfoProvider.InfoStore.pickouts[pickoutItemInfo.key] = pickoutItemInfo;
                    }
                }
            }
            LimitModel info;
            // Each child returned for the "*" pattern under limits is parsed as a limit and keyed
            // by its Id.
            foreach (var limitXML in xml.GetChildren("limits").GetChildren("*")) {
                info = _parseLimit(limitXML);
                ItemInfoProvider.InfoStore.limits[info.Id] = info;
            }
        }
        
        /// <summary>
        /// Builds a limit from its type: simple gives a plain LimitModel, and group gives a
        /// LimitModelGroup that also reads a groups id list. Only these two types are handled, so
        /// type must be one of them. Every item child becomes a BaseLimit in Limits.
        /// </summary>
        private LimitModel _parseLimit(XML xml) {
            string type = xml.GetAttribute("type");
            LimitModel result = null;
            LimitModelGroup group = null;
            switch (type) {
                case "simple":
                    result = new LimitModel();
                    break;
                case "group":
                    result = group = new LimitModelGroup();
                    break;
            }
            result.Id = int.Parse(xml.GetAttribute("id"));
            foreach(XML limitXML in xml.GetChildren("item")){
                result.Limits.Add(_parseBaseLimit(limitXML));
            }
            if (group != null) {
                // groups is required for group limits; "2,7" adds 2 and 7 to Groups.
                string[] groupsIds = xml.GetAttribute("groups").Split(',');
                for(int i = 0; i < groupsIds.Length; ++i) {
                    group.Groups.Add(int.Parse(groupsIds[i]));
                }
            }
            return result;
        }
        
        /// <summary>
        /// Builds one limit step: value and cond are required, while levels sets bounds by
        /// position.
        /// </summary>
        private BaseLimit _parseBaseLimit(XML xml) {
            BaseLimit limit = new BaseLimit();
            limit.Limit = int.Parse(xml.GetAttribute("value"));
            limit.Conditions = conditions.fromString(xml.GetAttribute("cond"));
            if(xml.HasAttribute("levels")) {
                // One part sets only LevelMin and two set both, e.g. "3" gives min 3 and "3,10"
                // gives min 3 and max 10; parts past the second are ignored.
                string[] levels = xml.GetAttribute("levels").Split(new char[] {','});
                if(levels.Length >= 1) {
                    limit.LevelMin = int.Parse(levels[0]);
                }
                if(levels.Length >= 2) {
                    limit.LevelMax = int.Parse(levels[1]);
                }
            }
            return limit;
        }

        private _PickoutInfo _parsePickoutInfo(XML xml) {
            // handlers is the comma separated attribute split into an array, with no trimming of
            // spaces.
            return new _PickoutInfo {
                key = xml.GetAttribute("key"),
                handlers = xml.GetAttribute("handlers").Split(','),
            };
        }

        private ResLimitInfo _parseResLimit(XML xml) {
            // targetId becomes the Id the limit is stored under in resLimits; both attributes must
            // be integer strings.
            return new ResLimitInfo {
                Id = int.Parse(xml.GetAttribute("targetId")),
                limit = int.Parse(xml.GetAttribute("value")),
            };
        }

        private BuyElementProxy _parseBuyElementInfo(XML xml) {
            BuyElementProxy buyElementProxy = new BuyElementProxy();
            // A null element yields an empty proxy rather than an exception; parse only calls this
            // when a buy_element child exists.
            if(xml == null) {
                return buyElementProxy;
            }

            // Conditions are built only when present, while hint_info is read either way.
            if(xml.HasAttribute("conditions")) {
                buyElementProxy.Conditions = conditions.fromString(xml.GetAttribute("conditions"));
            }
            buyElementProxy.HintInfo = xml.GetAttribute("hint_info");
            return buyElementProxy;
        }

    }
}
