/*
 * Per-run bot state: the starting and final award lists that CmdMetaBot_InitSteps splits into
 * steps, plus the bot and zone.
 */
using Glib.utils;
using Brirerix.items;
using System.Collections.Generic;

namespace Brirerix.modules.metaBots.data
{
	public class MetaBotHandlerStateInfo {

		public List<ItemPoint> awards;
		public List<ItemPoint> final_awards;
		public MetaBotInfo     botInfo;
		public MetaBotZoneInfo zone;
	}

}
