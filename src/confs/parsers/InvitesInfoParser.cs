/*
 * Loads invite settings from XML into InvitesInfoManager. It reads the invite lifetime from the
 * "info" child, then builds one InviteInfo per "invite" element, holding its activation trigger
 * and its receive award.
 */
using Glib.initApp;
using Glib.xml;
using Brirerix.confs.info_mng;
using Brirerix.items;
using Brirerix.modules.invites.data;
using Mivotix.Di;

namespace Brirerix.confs.parsers
{
	public class InvitesInfoParser : GameModuleInfoParser, IXMLParser
	{
		[Inject]
		public InvitesInfoManager manager;

		public virtual void parse(XML xml, string id)
		{
			// The "info" child must exist. A missing "lifetime" attribute gives 0.
			manager.lifetime = xml.GetChild("info").GetAttributeInt("lifetime", 0);

			foreach (XML x in xml.GetChildren("invite"))
			{
				InviteInfo info = new InviteInfo();
				info.id = x.GetAttributeInt("id", 0);
				// parseActivationTrigger comes from GameModuleInfoParser and reads the trigger
				// from the invite element itself.
				info.trigger = parseActivationTrigger(x);
				info.receiveAward = ItemUtils.fromStringToItems(x.GetAttribute("receive_award", null));
				manager.addInviteInfo(info);
			}
		}
	}
}
