/*
 * Builds a new ClansInfo from the clans module XML and replaces the injected info with it. parse
 * reads sections in a fixed order: the activate trigger, the init_info limits and cost, the member
 * states, the help request settings and cards, the ranks and statuses, and then the hearts awards,
 * reputations and party help hearts. The earlier sections are read without a presence check. Each
 * of the last three is read only when HasChild finds it.
 */
using Glib.initApp;
using Glib.xml;

namespace Brirerix.modules.clan.data
{
    public class ClansParserInfo:Brirerix.confs.parsers.GameModuleInfoParser, IXMLParser
    { 
        /// <summary>
        /// Turns the conditions attribute of init_info into the initClanConditions value.
        /// </summary>
        [Mivotix.Di.Inject]
        public Brirerix.conditions.IConditionsFactory conditionsFactory;

        [Mivotix.Di.Inject]
        public ClansInfo info;
        public ClansParserInfo()
        {
        }

        public virtual void parse(global::Glib.xml.XML xml, System.String id)
        {
            // A new instance replaces the injected one, so any other holder of the injected
            // reference does not see what this call parses.
            this.info = new ClansInfo();

            // The trigger parser comes from the GameModuleInfoParser base.
            this.info.activateTrigger = this.triggerParser.fromXML(xml.GetChild("activate"));

            var init_info_xml = xml.GetChild("init_info");
            this.info.initClanConditions = this.conditionsFactory.fromString(init_info_xml.GetAttribute("conditions"));
            this.info.initClanCost = Brirerix.items.ItemUtils.fromStringToItems(init_info_xml.GetAttribute("cost"));
            // These limits are plain integer attributes of the same init_info node as the
            // conditions and cost.
            this.info.players_limit = init_info_xml.GetAttributeInt("players_limit");
            this.info.subadmin_limit = init_info_xml.GetAttributeInt("subadmin_limit");
            this.info.name_length_max = init_info_xml.GetAttributeInt("name_length_max");
            this.info.name_length_min = init_info_xml.GetAttributeInt("name_length_min");
            this.info.request_sender_limit = init_info_xml.GetAttributeInt("request_sender_limit");
            this.info.invite_sender_limit = init_info_xml.GetAttributeInt("invite_sender_limit");

            
            var states_xml = xml.GetChild("states");
            // Each state child is stored under its own id attribute; a later state with the same
            // id replaces the earlier one.
            foreach (global::Glib.xml.XML state_item in states_xml.GetChildren("state"))
            {
                // This local info is separate from the field, which is why the field is always
                // reached through this.
                var info = new ClanUserStateInfo();
                info.parse(state_item);
                this.info.userStates[info.id] = info;
            }

            var help_requests_xml = xml.GetChild("help_requests");
            // Global help settings sit on the help_requests node itself, and the card rules are
            // its children.
            this.info.freeHelps = help_requests_xml.GetAttributeInt("free_helps");
            this.info.request_lifetime = help_requests_xml.GetAttributeInt("request_lifetime");

            // Cards are keyed by their upgrade value, so a repeated upgrade keeps only the last
            // card.
            foreach (global::Glib.xml.XML card_item in help_requests_xml.GetChildren("card"))
            {
                var info = new ClanHelpCardInfo();

                info.upgrade = card_item.GetAttributeInt("upgrade");
                info.hearts = card_item.GetAttributeInt("hearts");

                // Only the first count child is read, and its value list becomes the card's
                // counts.
                var counts_xml = card_item.GetChildren("count")[0];
                info.counts = counts_xml.GetAttributeIntList("value");

                this.info.helpCards[info.upgrade] = info;
            }

            var ranks_xml = xml.GetChild("ranks");
            // Ranks go in under their uid; for example a rank with value 2 is stored as "1/2".
            foreach (global::Glib.xml.XML rank_item in ranks_xml.GetChildren("item"))
            {
                var info = new ClanStatusInfo();

                info.id = ClanStatusItem.rank(rank_item.GetAttributeInt("value"));
                info.nameLink = rank_item.GetAttribute("name");
                info.icon = rank_item.GetAttribute("icon");
                info.cost = rank_item.GetAttributeInt("cost");

                this.info.ranks[info.id.uid] = info;
            }

            // Statuses share the ranks dictionary with the ranks. The type prefix keeps them
            // apart, so status value 2 is stored as "0/2" beside rank "1/2".
            var status_xml = xml.GetChild("status");
            foreach (global::Glib.xml.XML status_item in status_xml.GetChildren("item"))
            {
                var info = new ClanStatusInfo();

                info.id = ClanStatusItem.status(status_item.GetAttributeInt("value"));
                info.nameLink = status_item.GetAttribute("name");
                info.icon = status_item.GetAttribute("icon");
                info.cost = status_item.GetAttributeInt("cost");


                this.info.ranks[info.id.uid] = info;
            }

            // Each awards child is appended to finalAwards in document order, and its items string
            // becomes the item list.
            if (xml.HasChild("hearts_info"))
            {
                var hearts_xml = xml.GetChild("hearts_info");

                foreach (global::Glib.xml.XML awards_item in hearts_xml.GetChildren("awards"))
                {
                    var info = new ClanFinalAwardInfo();
                    info.hearts = awards_item.GetAttributeInt("hearts");
                    info.items = Brirerix.items.ItemUtils.fromStringToItems(awards_item.GetAttribute("items"));

                    this.info.finalAwards.Add(info);
                }
            }

            // Reputation entries are appended in document order, each with an integer place and a
            // float percent.
            if (xml.HasChild("reputations"))
            {
                var reputations_xml = xml.GetChild("reputations");
                foreach (global::Glib.xml.XML reputations_item in reputations_xml.GetChildren("item"))
                {
                    var info = new _ReputationInfo();

                    info.place = reputations_item.GetAttributeInt("place");
                    info.percent = reputations_item.GetAttributeFloat("percent");

                    this.info.reputations.Add(info);
                }
            }

            if (xml.HasChild("party_help_requests"))
            {
                var hearts_xml = xml.GetChild("party_help_requests");

                // An item with a groups attribute sets hearts for each listed group. An item
                // without one sets the default. For example, groups 1 and 2 with hearts 5 set
                // partyHearts[1] and partyHearts[2] to 5.
                foreach (global::Glib.xml.XML party_help_item in hearts_xml.GetChildren("item"))
                {
                    if (party_help_item.HasAttribute("groups"))
                    {
                        var groups = party_help_item.GetAttributeIntList("groups");
                        // A groups attribute that gives a null or empty list sets nothing and
                        // leaves defaultPartyHearts untouched.
                        if (groups != null && groups.Count > 0)
                        {
                            foreach (int group in groups)
                            {
                                // A group named by several items keeps the hearts of the last one.
                                this.info.partyHearts[group] = party_help_item.GetAttributeInt("hearts");
                            }
                        }
                    }
                    else
                    {
                        // If several items lack groups, the last one read decides the default.
                        this.info.defaultPartyHearts = party_help_item.GetAttributeInt("hearts");
                    }
                }
            }
        }
    }
}
