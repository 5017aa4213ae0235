/*
 * Fills the injected PartyModuleInfo with its activation trigger, its service time id and one
 * PartyComplexity per child of complexity. The levels are appended in document order, and each one
 * parses itself.
 */
using System;

using Mivotix.Di;

using Glib.initApp;
using Glib.xml;

using Brirerix.modules.party.data;

namespace Brirerix.confs.parsers
{
	public class ParserParty_Module : IXMLParser
	{
		[Inject] public PartyModuleInfo partyModuleInfo;
        [Inject] public TriggerInfoFactory triggerParser;
		
		public ParserParty_Module()
		{

		}

		public void parse(XML xml, String id)
		{
			partyModuleInfo.activate = triggerParser.fromXML(xml.GetChildren("activate")[0]);
			// int.Parse throws when service_time_id is missing or not numeric.
			partyModuleInfo.service_time_id = int.Parse(xml.GetChild("info").GetAttribute("service_time_id"));

			foreach (XML levelXml in xml.GetChildren("complexity").GetChildren("*"))
			{
				PartyComplexity partyComplexity = new PartyComplexity();
				partyComplexity.parse(levelXml);
				// Levels is only appended to, so the position of each level matches its place in
				// the XML.
				partyModuleInfo.levels.Add(partyComplexity);
			}
		}

	}
}
