using System.Collections.Generic;
using Brirerix.items;
using Brirerix.modules.den.data;
using Brirerix.net.bridge;
using Glib.utils.commands;
using Mivotix.Di;

namespace Brirerix.modules.den.cmds
{
	/// <summary>
	/// The hired helper looks for goods of one element; only while ready to work.
	/// </summary>
	public class CmdDenFind : CmdDenBase, ICommand
	{
		[Inject]
		public INetBridge_Den srv;

		public ItemPoint element;

		public virtual void execute()
		{
			if (element == null || !isState(DenModule.STATE_READY))
				return;
			srv.GetGoods(element).addOnce(_found);
		}

		private void _found(List<DenGoodInfo> goods)
		{
			den.goods = goods;
			den.GOODS_FOUND.dispatch(goods);
		}
	}
}
