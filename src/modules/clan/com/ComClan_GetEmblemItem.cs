/*
 * Resolves the emblem of clan clanId by reading its ClanData_Description through ComClan_GetData.
 * When clanId is -1, the description is missing or it has no emblem, emblemsInfo.getDefault() is
 * used instead, so every completion path assigns emblem.
 */
using Glib.utils.commands;
using Brirerix.modules.clan.data;
using Brirerix.modules.clan.emblems;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
	public class ComClan_GetEmblemItem : AsyncCommand
	{
		[Inject]
		public IInjector injector;
		[Inject]
		public EmblemsInfo emblemsInfo;

		public EmblemItem emblem;
		public int clanId = -1;

		private ComClan_GetData _com;

		public ComClan_GetEmblemItem():
			base()
		{}

		override public void execute()
		{
			base.execute();

			if(clanId != -1)
			{
				_com = injector.GetInstance(typeof(ComClan_GetData)) as ComClan_GetData;
				_com.clanId = clanId;
				_com.dataClass = typeof(ClanData_Description);
				_com.Out.addOnce(_onDataInited);
				_com.execute();
			}
			else
			{
				emblem = emblemsInfo.getDefault();
				_execute_complete();
			}
		}

		private void _onDataInited(string key)
		{
			ClanData_Description desc = _com.clanData as ClanData_Description;
			// The child's result key is not checked; a failed load leaves clanData null and falls
			// back to the default emblem.
			emblem = (desc == null) ? null : desc.emblem;
			if (emblem == null)
			{
				emblem = emblemsInfo.getDefault();
			}
			_execute_complete();
		}

		override public void reset()
		{
			base.reset();

			if (_com != null)
			{
				_com.reset();
			}
			_com = null;
		}
	}
}
