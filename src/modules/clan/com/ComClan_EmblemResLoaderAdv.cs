/*
 * Chains two commands for a clan's emblem. ComClan_GetEmblemItem resolves the emblem for clanId,
 * then ComClan_EmblemResLoader runs on that emblem with view_type, and its completion completes
 * this command. The resolved emblem stays readable in emblem. reset resets and drops both
 * children.
 */
using Glib.utils.commands;
using Brirerix.modules.clan.emblems;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
	public class ComClan_EmblemResLoaderAdv : ComClan_EmblemResLoader_Base	{
		/// <summary>
		/// -1 is passed on to ComClan_GetEmblemItem, which then uses the default emblem.
		/// </summary>
		public int clanId = -1;
		public string view_type;
		public EmblemItem emblem;

		private ComClan_GetEmblemItem _getEmblem;
		private ComClan_EmblemResLoader _getRes;

		public ComClan_EmblemResLoaderAdv():
			base()
		{}

		override public void reset()
		{
			base.reset();

			if (_getEmblem != null)
			{
				_getEmblem.reset();
			}
			_getEmblem = null;

			if(_getRes != null)
			{
				_getRes.reset();
			}
			_getRes = null;
		}

		override public void execute()
		{
			base.execute();
			_getEmblem = injector.GetInstance(typeof(ComClan_GetEmblemItem)) as ComClan_GetEmblemItem;
			_getEmblem.clanId = clanId;
			_getEmblem.Out.addOnce(_getEmblemComplete);
			_getEmblem.execute();
		}

		private void _getEmblemComplete(string key)
		{
			emblem = _getEmblem.emblem;

			_getRes = injector.GetInstance(typeof(ComClan_EmblemResLoader)) as ComClan_EmblemResLoader;
			_getRes.emblem = emblem;
			_getRes.view_type = view_type;
			_getRes.Out.addOnce(_onResLoaded);
			_getRes.execute();
		}

		private void _onResLoaded(string key)
		{
			_execute_complete();
		}
	}
}
