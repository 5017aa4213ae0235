/*
 * Handles a tap on the academy box by opening it, unless an open is already in progress (Locked)
 * or no box can be opened now.
 */
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Glib.utils.commands;

namespace Brirerix.controller.academy
{
	public class ComAcademyBoxClick : Command
	{
		[Mivotix.Di.Inject]
		public IAcademyCmds AcademyCmds;

		[Mivotix.Di.Inject]
		public global::Brirerix.model.provider.AcademyProxyProvider AcademyProxyProvider;

		[Mivotix.Di.Inject]
		public AcademyProxy AcademyProxy;

		public override void execute()
		{
			base.execute();
			if (AcademyProxy.Locked
			    || !AcademyProxyProvider.CanOpenBox(true))
			{
				return;
			}

			AcademyCmds.OpenBox();
		}
	}
}
