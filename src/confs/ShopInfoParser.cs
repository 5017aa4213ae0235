/*
 * Fills the injected ShopProxy from one shop config document. parse walks four sections in a fixed
 * order (prices, goods, tabs, filters), and each private helper builds one info object and stores
 * it in the matching proxy collection keyed by its id. Cross references such as a good's price id
 * or a tab's good ids are kept as plain integers and are not resolved or checked here.
 */
using Mivotix.Di;
using Brirerix.model.proxy;
using Glib.initApp;
using Brirerix.model.proxy.shop;
using Glib.xml;
using Brirerix.items;


namespace Brirerix.confs {
    public class ShopInfoParser : IXMLParser {
        /// <summary>
        /// Limit id given to a good whose limits list comes back empty, so every parsed good ends
        /// up with at least one limit.
        /// </summary>
        public const int DEFAULT_LIMIT_ID = 4;

        [Inject]
        public Brirerix.conditions.IConditionsFactory conditions;

        [Inject]
        public ShopProxy proxy;

        public void parse(XML xml, string id) {
            XML priceXml = xml.GetChild("prices");
            foreach (XML _priceXml in priceXml.GetChildren("price")) {
                _parsePrice(_priceXml);
            }
            XML goodsXml = xml.GetChild("goods");
            foreach (XML goodXml in goodsXml.GetChildren("good")) {
                _parseGood(goodXml);
            }
            // Tabs sit two levels deep, under shop_info then shop, while the other sections are
            // direct children.
            XML tabsXml = xml.GetChild("shop_info").GetChild("shop");
            foreach (XML tabXml in tabsXml.GetChildren("tab")) {
                _parseTab(tabXml);
            }
            XML filtersXml = xml.GetChild("filters");
            foreach (XML filterXml in filtersXml.GetChildren("filter")) {
                _parseFilters(filterXml);
            }
        }

        private void _parseFilters(XML filterXml) {
            GoodFilterInfo filterInfo = new GoodFilterInfo();
            filterInfo.id = filterXml.GetAttributeInt("id", 0);
            filterInfo.name = filterXml.GetAttribute("name");
            proxy.filters[filterInfo.id] = filterInfo;
        }

        private void _parseTab(XML tabXml) {
            TabInfo tabInfo = new TabInfo();
            tabInfo.id = tabXml.GetAttributeInt("id", 0);
            tabInfo.icon = Brirerix.gui.utils.AssetLink.FromXML(tabXml, Brirerix.gui.utils.AssetType.Image);
            tabInfo.TabName = new Brirerix.model.proxy.localizeText.TextData { TextLink = tabXml.GetAttribute("name") };
            // The comma separated goods attribute is kept as a list of good ids for this tab.
            tabInfo.goods = tabXml.GetAttributeIntList("goods", ',');
            // Storage target is true only when the attribute is present and reads as true.
            tabInfo.IsStorageTarget = tabXml.HasAttribute("isStorageTarget") && tabXml.GetAttributeBoolean("isStorageTarget", false);
            tabInfo.level = tabXml.HasAttribute("level") ? tabXml.GetAttributeInt("level", 0) : 0;
            proxy.tabs[tabInfo.id] = tabInfo;
        }

        private void _parseGood(XML goodXml) {
            GoodInfo goodInfo = new GoodInfo();
            goodInfo.id = goodXml.GetAttributeInt("id", 0);
            goodInfo.priceId = goodXml.GetAttributeInt("price", 0);
            goodInfo.repeat = goodXml.GetAttributeBoolean("repeat", false);

            // Level is assigned only when the attribute exists, so otherwise the GoodInfo keeps
            // its own default.
            if(goodXml.HasAttribute("level")) {
                goodInfo.Level = goodXml.GetAttributeInt("level", 0);
            }
            
            // Passes true as the default, unlike repeat which passes false.
            goodInfo.showAsNew = goodXml.GetAttributeBoolean("show_as_new", true);
            goodInfo.limits = goodXml.GetAttributeIntList("limits", ',');
            // An empty list is replaced by [4]; a list such as [2] is kept unchanged.
            if(goodInfo.limits.Count == 0) {
                goodInfo.limits.Add(DEFAULT_LIMIT_ID);
            }
            goodInfo.targets = ItemUtils.fromStringToItems(goodXml.GetAttribute("target"));
            // filters is only overwritten when present, leaving the GoodInfo default otherwise.
            if(goodXml.HasAttribute("filters")) {
                goodInfo.filters = goodXml.GetAttributeIntList("filters", ',');
            }
            goodInfo.conditions = conditions.fromString(goodXml.GetAttribute("conditions"));
            proxy.goods[goodInfo.id] = goodInfo;
        }

        private void _parsePrice(XML priceXml) {
            PriceInfo priceInfo = new PriceInfo();
            priceInfo.id = priceXml.GetAttributeInt("id", 0);

            // A price can hold several base_cost entries; they are appended to costs in document
            // order.
            foreach (var costXml in priceXml.GetChildren("base_cost")) {
                _parseCost(priceInfo, costXml);
            }

            proxy.prices[priceInfo.id] = priceInfo;
        }

        private void _parseCost(PriceInfo priceInfo, XML costXml) {
            CostInfo costInfo = new CostInfo();
            costInfo.cost = ItemUtils.fromStringToItems(costXml.GetAttribute("value"));

            // A cost with no count attribute gets int.MaxValue instead of 0; with count="5" it
            // gets 5.
            if(costXml.HasAttribute("count")) {
                costInfo.count = costXml.GetAttributeInt("count", 0);
            }
            else {
                costInfo.count = int.MaxValue;
            }

            if(costXml.HasAttribute("groups")) {
                costInfo.groups = costXml.GetAttributeIntList("groups", ',');
            }

            priceInfo.costs.Add(costInfo);
        }
    }
}
