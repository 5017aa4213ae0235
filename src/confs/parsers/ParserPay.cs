/*
 * Holds two passes over payment config. parse builds the uid-to-key lookup tables in PayProxy from
 * sale nodes. ParsePayInfos then reads a shop file, keeps only the actions whose
 * "fileKey.actionId" key was registered, and turns each into a PayShopInfo with its view links and
 * goods. parse must therefore run before ParsePayInfos, or no action will match.
 */
using System;
using System.Collections.Generic;

using Mivotix.Di;

using Glib.initApp;
using Glib.xml;

using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.payment;
using Brirerix.conditions;

namespace Brirerix.confs.parsers
{
    public class ParserPay : IXMLParser
    {
        [Inject]
        public PayProxy PayProxy;
        [Inject]
        public IConditionsFactory Conditions;
        [Inject]
        public ParserSaleBeh ParserSaleBeh;

        public ParserPay()
        {

        }

        public void parse(XML xml, string id)
        {
            foreach (XML saleElem in xml.GetChildren("sale"))
            {
                var uid = saleElem.GetAttributeInt("uid");

                // Sale uids must be unique across all parsed files; a repeat throws. Keys are not
                // checked, so a repeated key repoints PayMapReverse to the later uid.
                if (PayProxy.PayMap.ContainsKey(uid))
                    throw new ArgumentException("saleUid should be uinque! saleUid=" + uid);

                var key = saleElem.GetAttribute("key");

                PayProxy.PayMap[uid] = key;
                PayProxy.PayMapReverse[key] = uid;

                // A groups attribute that is present but empty is treated as absent, so no entry
                // is stored in PayGroups.
                if (saleElem.HasAttribute("groups") && saleElem.GetAttribute("groups") != string.Empty)
                {
                    PayProxy.PayGroups[uid] = saleElem.GetAttributeStringList("groups", ',');
                }
            }
        }

        /// <summary>
        /// Returns the uids of the actions it registered, in document order, and stores each
        /// PayShopInfo under its uid.
        /// </summary>
        public List<int> ParsePayInfos(XML xml, string fileKey)
        {
            List<int> result = new List<int>();

            foreach (XML actionElem in xml.GetChildren("action"))
            {
                var actionId = actionElem.GetAttributeInt("id");
                // For example, fileKey "shop" and action id 5 give the key "shop.5", which must
                // match a key registered by parse.
                var payKey = fileKey + "." + actionId;

                // An action without a registered key is skipped silently, so it appears neither in
                // PayShopInfos nor in the result.
                if (PayProxy.ContainsPayUid(payKey))
                {
                    var payShopInfo = new PayShopInfo();
                    payShopInfo.LocalId = actionId;
                    payShopInfo.Key = payKey;
                    payShopInfo.Uid = PayProxy.GetPayUid(payShopInfo.Key, true);
                    payShopInfo.Groups = PayProxy.GetPayGroups(payShopInfo.Uid);
                    payShopInfo.StoreType = actionElem.GetAttribute("store_type");

                    foreach (XML behaviorElem in xml.GetChildren("behavior"))
                    {
                        payShopInfo.Behaviors.Add(this.ParserSaleBeh.Parse(behaviorElem));
                    }

                    var viewElem = actionElem.GetChild("view");

                    // The view child is read without a check, so every registered action needs
                    // one. title, brend and icon are optional, and their fields stay unset when
                    // absent.
                    payShopInfo.Window = viewElem.GetAttribute("window");
                    payShopInfo.PreviewIcon = viewElem.GetAttribute("preview_icon");

                    if (viewElem.HasChild("title"))
                        payShopInfo.TitleLink = viewElem.GetChild("title").GetAttribute("link");
                    if (viewElem.HasChild("brend"))
                    {
                        payShopInfo.BrendLink =
                            viewElem.GetChild("brend").GetAttribute("link");
                        payShopInfo.BrendClass =
                            viewElem.GetChild("brend").GetAttribute("class");
                    }
                    if (viewElem.HasChild("icon"))
                    {
                        payShopInfo.Icon = viewElem.GetChild("icon").GetAttribute("link");
                    }

                    foreach (XML modelElem in actionElem.GetChildren("item"))
                    {
                        // Each good gets the uid of its action as its PaymentId, which ties it
                        // back to its PayShopInfo.
                        var goodModel = this.parseGoodModel(modelElem, payShopInfo.Uid);
                        payShopInfo.Goods.Add(goodModel);
                    }

                    PayProxy.PayShopInfos[payShopInfo.Uid] = payShopInfo;
                    result.Add(payShopInfo.Uid);
                }
            }

            return result;
        }

        /// <summary>
        /// Chooses the good subtype from the type attribute: 0 is social, 1 is virtual and 2 is
        /// Google. Each subtype reads its own cost format, and then the fields all types share are
        /// filled.
        /// </summary>
        private PayGoodInfoBase parseGoodModel(XML xml, int aPaymentId)
        {
            var modelType = xml.GetAttributeInt("type");
            PayGoodInfoBase modelBase = null;
            switch (modelType)
            {
                case 0: { modelBase = new PayGoodInfoSocial(); this.parseSocial(xml, modelBase as PayGoodInfoSocial); break; }
                case 1: { modelBase = new PayGoodInfoVirtual(); this.parseVirtual(xml, modelBase as PayGoodInfoVirtual); break; }
                case 2: { modelBase = new PayGoodInfoGoogle(); this.parseGoogle(xml, modelBase as PayGoodInfoGoogle); break; }
            }

            // Any other type value leaves modelBase null, so it throws.
            if (modelBase == null)
                throw new ArgumentException("Unknown type! type=" + modelType);

            modelBase.Id = xml.GetAttributeInt("id");
            modelBase.Type = modelType;
            modelBase.PaymentId = aPaymentId;
            modelBase.Goods = ItemUtils.fromStringToItems(xml.GetAttribute("goods"));

            if (xml.HasAttribute("conditions"))
            {
                modelBase.Conditions = this.Conditions.fromString(xml.GetAttribute("conditions"));
            }

            if (xml.HasChild("view"))
            {
                modelBase.Icon = xml.GetChild("view").GetAttribute("icon");
                modelBase.MessageLink = xml.GetChild("view").GetAttribute("message");
                // Both label values are read with GetAttributeInt and no default whenever a view
                // child exists.
                modelBase.LabelSalePercent = xml.GetChild("view").GetAttributeInt("label_sale_percent");
                modelBase.LabelSaleN = xml.GetChild("view").GetAttributeInt("label_sale_n");
            }

            return modelBase;
        }

        private void parseVirtual(XML xml, PayGoodInfoVirtual model)
        {
            model.Cost = ItemUtils.fromStringToItem(xml.GetChild("cost").GetAttribute("value"));
            // old_cost is optional; when it is absent, OldCost keeps its default value.
            if (xml.GetChild("cost").HasAttribute("old_cost"))
            {
                model.OldCost = ItemUtils.fromStringToItem(xml.GetChild("cost").GetAttribute("old_cost"));
            }
        }

        private void parseSocial(XML xml, PayGoodInfoSocial modelReal)
        {
            //Set costs
            foreach (XML costElem in xml.GetChildren("cost"))
            {
                // One cost line can cover several cost types. For example, type="a,b" value="10"
                // sets Costs["a"] and Costs["b"] to 10, and a later line for the same type
                // overrides it.
                var costTypes = costElem.GetAttributeStringList("type", ',');
                var cost = costElem.GetAttributeFloat("value");
                // NaN marks a cost that has no previous price.
                var oldCost = costElem.HasAttribute("old_cost") ? costElem.GetAttributeFloat("old_cost") : float.NaN;

                // A cost line with an empty type list is dropped.
                if (costTypes.Count > 0)
                {
                    foreach (var costType in costTypes)
                    {
                        modelReal.Costs[costType] = cost;
                        modelReal.OldCosts[costType] = oldCost;
                    }
                }
            }
        }

        /// <summary>
        /// Google goods read only a current price for each cost type, with no old cost, following
        /// the same comma-list rule as social goods.
        /// </summary>
        private void parseGoogle(XML xml, PayGoodInfoGoogle modelReal)
        {
            //Set googleId
            modelReal.GoogleId = xml.GetAttribute("google_id");

            //Set costs
            foreach (XML costElem in xml.GetChildren("cost"))
            {
                var costTypes = costElem.GetAttributeStringList("type", ',');
                var cost = costElem.GetAttributeFloat("value");

                if (costTypes.Count > 0)
                {
                    foreach (var costType in costTypes)
                        modelReal.Costs[costType] = cost;
                }
            }
        }
    }
}
