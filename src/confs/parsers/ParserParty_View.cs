/*
 * Appends one PartyViewModel to PartyModuleInfo.views for every view node, in document order. The
 * views share the same injected PartyModuleInfo instance that the module parser fills.
 */
using System;

using Mivotix.Di;

using Glib.initApp;
using Glib.xml;

using Brirerix.confs.addrInfo;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using Brirerix.modules.party.data;
using Brirerix.gui.utils;

namespace Brirerix.confs.parsers
{
	public class ParserParty_View : IXMLParser
	{
		[Inject] public PartyModuleInfo partyModuleInfo;
		
		public ParserParty_View()
		{

		}

		public void parse(XML xml, String id)
		{
			foreach (XML viewItem in xml.GetChildren("view"))
			{

				PartyViewModel partyViewModel = _parseViewModel(viewItem);

				partyModuleInfo.views.Add(partyViewModel);

			}
		}
		
		private PartyViewModel _parseViewModel(XML item)
		{
			// Both id and obj_id go through int.Parse, so a missing or non-numeric value throws.
			// The other fields are copied from their attributes as they are.
			return new PartyViewModel(){ 
				id = int.Parse(item.GetAttribute("id")),
				fon = item.GetAttribute("fon"),
				headLink = item.GetAttribute("head"),
				obj_id = int.Parse(item.GetAttribute("obj_id")),
				anim_asset = item.GetAttribute("anim_asset")
			};
		}
	}
}
