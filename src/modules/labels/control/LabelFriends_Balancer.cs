/*
 * Friend-label handler for balancer labels, created by LabelController_Fct; it keeps all behaviour
 * of LabelFriends_Base.
 */
using Brirerix.model.account;
using Brirerix.userData;
using Brirerix.confs.labels;

using Brirerix.catalystEvent;
using Brirerix.net.bridge;

using Brirerix.modules.labels;
using Brirerix.modules.labels.data;

using Glib.utils;
using org.osflash.signals;

using Mivotix.Di;
namespace Brirerix.modules.labels.control
{
	public class LabelFriends_Balancer: LabelFriends_Base
	{
		public LabelFriends_Balancer() : base()
		{
			
		}
	}
}
