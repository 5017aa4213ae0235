/*
 * Loads academy upgrade tables from XML into AcademyProxy.Upgrades, keyed by upgrade id. Each
 * upgrade lists its levels in order, with a card count, a single price item and star bonuses keyed
 * by attribute.
 */
using Glib.initApp;
using Glib.xml;
using Brirerix.items;
using Brirerix.model.academy;
using Brirerix.model.proxy;
using Mivotix.Di;

namespace Brirerix.confs.parsers
{
    /// <summary>
	/// USING НЕ снимать неиспользуемые!!!
	/// плиииз...
	/// </summary>
	public class ParserAcademyUpgrade :GameModuleInfoParser, IXMLParser
    {
		[Inject]
		public AcademyProxy Proxy;

		public virtual void parse(XML xml, string id)
		{
            foreach (XML x in xml.GetChildren("upgrade"))
            {
                AcademyUpgradeInfo info = new AcademyUpgradeInfo();
                info.Id = x.GetAttributeInt("id");
                foreach (XML y in x.GetChildren("level"))
                {
                    AcademyUpgradeLevelInfo level = new AcademyUpgradeLevelInfo();
                    level.Level = y.GetAttributeInt("index");
                    level.Cards = y.GetAttributeInt("cards");
                    level.Price = ItemUtils.fromStringToItem(y.GetAttribute("price"));
                    foreach(XML z in y.GetChildren("bonus"))
                    {
                        string attrId = z.GetAttribute("key");
                        int stars = z.GetAttributeInt("stars");
                        // A repeated bonus key within one level replaces the earlier star value.
                        level.Bonus[attrId] = stars;
                    }

                    info.Levels.Add(level);

                    // Level indices must run 0, 1, 2 and so on in document order. After each add,
                    // the count must equal index + 1. For example, indices 0, 1, 3 give a count of
                    // 3 against an expected 4 on the third level, and parsing throws.
                    if(info.Levels.Count != level.Level + 1)
                        throw new System.Exception("ParserAcademyUpgrade::parse индексы уровней апгредов должны идти по порядку и без пропусков. upgrade_id=" + info.Id);
                }

                // A repeated upgrade id replaces the earlier upgrade.
                Proxy.Upgrades[info.Id] = info;
            }
		}
    }
}
