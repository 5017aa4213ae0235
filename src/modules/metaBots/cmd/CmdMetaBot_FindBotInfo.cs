/*
 * Chooses the bot to run. If the bot state has never been handled (timestampHandle is 0), the
 * first initer bot wins. Otherwise it picks at random among the zone's bots used fewer than LIMIT
 * times. It falls back to info.getRandomBots when none qualify.
 */
using System;
using Glib.utils.commands;
using Mivotix.Di;
using Brirerix.modules.profileOptions;
using System.Collections.Generic;
using Brirerix.modules.metaBots.data;

namespace Brirerix.modules.metaBots.cmd
{
	public class CmdMetaBot_FindBotInfo : Command
	{
		[Inject]
		public ProfileOptions options;
		public MetaBotInfo botInfo;
		public MetaBotModuleModel info;
		public MetaBotZoneInfo zone;
		public MetaBotStateInfo stateInfo;
		private static int LIMIT = 2;
		public CmdMetaBot_FindBotInfo ()
		{
		}

		public override void execute ()
		{
			base.execute ();
			// If no initer bot exists, execution falls through to the zone-based choice.
			if(stateInfo.timestampHandle == 0)
			{
				foreach(MetaBotInfo bot in info.bots.Values)
				{
					if(bot.is_initer)
					{
						botInfo = bot;
						return;
					}
				}
			}
			// A copy is used so removals do not change zone.bots. The index advances only when an
			// entry is kept.
			List<string> bots = new List<string>(zone.bots);
			int i = 0;
			while(i < bots.Count)
			{
				string botId = bots[i];
				botInfo = info.getBot(botId);
				if(botInfo == null || options.used_meta_bots.calcCount(botInfo.gameObject) >= LIMIT)
				{
					bots.RemoveAt(i);
				}
				else
					i ++;
			}
			if(bots.Count > 0)
			{
				// The random value is scaled by the count and truncated to pick an index among the
				// remaining bots.
				string botId = bots[(int)(Mat.Random() * bots.Count)];
				botInfo = info.getBot(botId);
				return;
			}
			botInfo = info.getRandomBots(zone.bots);
		}
	}
}
