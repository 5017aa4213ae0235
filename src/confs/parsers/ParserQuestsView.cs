/*
 * Fills the view data of the injected QuestProxy from four sections. Quest head texts are numbered
 * by position, hero spine and icon links are keyed by hero id, and task icons and descriptions are
 * keyed by task_id. Asset names are resolved through AssetLinkProxy.GetLink, and texts point into
 * the "UI" bundle.
 */
using Glib.initApp;
using Brirerix.gui.controls;
using Brirerix.gui.utils;
using Brirerix.model.proxy.localizeText;
using Glib.xml;
using Mivotix.Di;
using Brirerix.model.proxy.quests;
using Brirerix.model.proxy;

namespace Brirerix.confs.parsers
{
    public class ParserQuestsView : IXMLParser
    {
        [Inject]
        public QuestProxy Proxy;
        
        public void parse(XML xml, string id)
        {
            int i = 0;
            // Heads get the keys 0, 1, 2 and so on in document order, whatever their tag.
            foreach (var heads in xml.GetChildren("heads").GetChildren("*"))
            {
                Proxy.QuestHeads[i] = new TextData()
                {
                    BundleKey = "UI",
                    TextLink = heads.GetAttribute("value")
                };
                i++;
            }

            foreach (var hero in xml.GetChildren("hero").GetChildren("*"))
            {
                // A hero with no object attribute falls back to "SpineRedHat", and one with no
                // icon attribute falls back to "Na".
                var objectName = hero.GetAttribute("object", "SpineRedHat");
                var heroIcon = hero.GetAttribute("icon", "Na");
                var heroId = hero.GetAttributeInt("id");

                // The hero spine always starts with the "idle" animation.
                Proxy.QuestHeroes[heroId] = new QuestHeroData()
                {
                    Hero = new UISpineData()
                    {
                        AssetLink = AssetLinkProxy.GetLink(objectName),
                        AnimationName = "idle"
                    }
                };
                // The icon is set on the entry that was just stored, so it belongs to the same
                // QuestHeroData.
                Proxy.QuestHeroes[heroId].HeroIcon = AssetLinkProxy.GetLink(heroIcon);
            }
            
            foreach (var taskIcon in xml.GetChildren("task_icons").GetChildren("*"))
            {
                var taskId = taskIcon.GetAttributeInt("task_id");
                // A task icon with no key attribute falls back to "Na", the same as a missing hero
                // icon.
                var key = taskIcon.GetAttribute("key", "Na");
                Proxy.TaskIcons[taskId] = AssetLinkProxy.GetLink(key);    
            }

            foreach (var desc in xml.GetChildren("task_descriptions").GetChildren("*"))
            {
                var taskId = desc.GetAttributeInt("task_id");
                Proxy.TaskDescriptions[taskId] = new TextData()
                {
                    BundleKey = "UI",
                    TextLink = desc.GetAttribute("value")
                };
            }
        }
    }
}
