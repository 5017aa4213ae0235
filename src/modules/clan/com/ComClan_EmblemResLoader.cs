/*
 * Tracks resource loads for a clan emblem. _dict holds the pending URLs, _onLoadComplete removes
 * each finished one, and the command completes once none remain. A null emblem completes at once.
 */
using Glib.utils.commands;
using Brirerix.modules.clan.emblems;
using System.Collections.Generic;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
	public class ComClan_EmblemResLoader : ComClan_EmblemResLoader_Base	{
		[Inject]
		public EmblemsInfo emblemsInfo;

		public EmblemItem emblem;
		public string view_type;

		private Dictionary<string, bool> _dict;

		public ComClan_EmblemResLoader():
			base()
		{}

		override public void execute()
		{
			base.execute();
			if (emblem != null)
			{
				_dict = new Dictionary<string, bool>();
				int arms = emblem.isDefaultArms() ? emblemsInfo.getDefault_byTypes("arms") : emblem.arms;
				if (_dict.Count == 0)
				{
					_execute_complete();
				}
			}
			else
			{
				_execute_complete();
			}
		}

		private void _onLoadComplete(string key, string url)
		{
			_dict.Remove(url);
			if(_dict.Count > 0)
			{
				return;
			}
			_execute_complete();
		}
	}
}
