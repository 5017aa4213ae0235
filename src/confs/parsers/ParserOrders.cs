/*
 * Loads the orders feature config into OrdersProxy. The steps run in a fixed order: the access
 * trigger from the first activate node, then one slot per module under modules, then hero
 * descriptions under heroes, and then the time entries together with the skip id. Triggers are
 * built by the injected TriggerInfoFactory, and condition strings by IConditionsFactory.
 */
using Glib.initApp;
using Glib.xml;
using Brirerix.conditions;
using Brirerix.model.orders;
using Brirerix.model.proxy;
using System;
using Mivotix.Di;

namespace Brirerix.confs.parsers
{
	public class ParserOrders: IXMLParser
	{

        [Inject]
        public TriggerInfoFactory triggerParser;

        [Inject]
        public IConditionsFactory ConditionsFactory;

        [Inject]
        public OrdersProxy OrdersProxy;

        public ParserOrders()
		{

		}

		public void parse(XML xml, String id)
		{
			// Only the first activate child is used; any further ones are ignored.
			OrdersProxy.trigger = triggerParser.fromXML(xml.GetChildren("activate")[0]);
			var modulesXML = xml.GetChildren("modules")[0];

            foreach (var module in modulesXML.GetChildren("module"))
            {
                var slot = orderModuleParse(module);
                // Slots are keyed by module id, so a repeated id replaces the earlier slot.
                OrdersProxy.SlotInfo[slot.id] = slot;
            }

            var heroesXML = xml.GetChild("heroes");

            foreach (var hero in heroesXML.GetChildren("hero"))
			{
				var heroInfo = new OrderHeroInfo();
				heroInfo.Id = hero.GetAttributeInt("id");
                heroInfo.ObjectId = hero.GetAttributeInt("obj");
                heroInfo.Groups = hero.GetAttributeStringList("groups", ',');
                // Every hero icon is looked up in the IconsHeroes atlas, using that atlas's bundle
                // and name.
                var atlas = Brirerix.confs.addrInfo.Atlases.GetAtlas(Brirerix.confs.addrInfo.Atlases.IconsHeroes);
                heroInfo.Icon = Brirerix.gui.utils.AssetLink.ImageFactoryMethod(atlas.Bundle, hero.GetAttribute("icon"), atlas.Name);
                // The hero name is a text link resolved against the "UI" bundle.
                heroInfo.NameLink = new Brirerix.model.proxy.localizeText.TextData()
                {
                    TextLink = hero.GetAttribute("name_link"),
                    BundleKey = "UI",
                };

                // Without a conditions attribute, the hero's Conditions keep their default value.
                if (hero.HasAttribute("conditions"))
				{
                    heroInfo.Conditions = ConditionsFactory.fromString(hero.GetAttribute("conditions"));
				}
				// Heroes are keyed by id, so a repeated id replaces the earlier hero.
				OrdersProxy.HeroInfos[heroInfo.Id] = heroInfo;
            }

			var timeXml = xml.GetChild("time");
            OrdersProxy.SkipId = timeXml.GetAttributeInt("skip_id");
			foreach (var timeModel in timeXml.GetChildren("item"))
			{
                // Times are appended in document order, one OrderTime for each item.
                OrdersProxy.Times.Add(new OrderTime()
                {
                    Time = timeModel.GetAttributeInt("time"),
                    Conditions = ConditionsFactory.fromString(timeModel.GetAttribute("conditions")),
                });
            }
        }

		private OrdersModuleInfo orderModuleParse(XML xml)
		{
			OrdersModuleInfo info = new OrdersModuleInfo();
            // Int32.Parse throws when the id is missing or not numeric.
            info.id = Int32.Parse(xml.GetAttribute("id"));
            info.activate = triggerParser.fromXML(xml.GetChildren("activate")[0]);
			return info;
		}
    }
}
