/*
 * Base class for the emblem loader commands; it supplies the injected IInjector that
 * ComClan_EmblemResLoaderAdv uses to create child commands.
 */
using Glib.utils.commands;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
	public class ComClan_EmblemResLoader_Base : AsyncCommand
	{
		[Inject]
		public IInjector injector;

		public ComClan_EmblemResLoader_Base() : base()
		{ }

		override public void reset()
		{
			base.reset();
		}
	}
}
