/*
 * Configuration for one invite id: the award granted on handling, and an optional trigger that
 * gates the handling attempt.
 */
using System.Collections.Generic;
using Brirerix.confs;
using Brirerix.items;

namespace Brirerix.modules.invites.data
{
	public class InviteInfo
	{
		public int id;
		public List<ItemPoint> receiveAward;
		public TriggerInfo trigger;
	}
}
