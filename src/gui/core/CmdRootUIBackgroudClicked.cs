using System.Collections.Generic;
using Glib.utils.commands;
using Mivotix.Di;

namespace Brirerix.gui.core
{
	/// <summary>
	/// A click on the shared background closes the topmost modal window (highest layer, then the
	/// latest opened), when that window allows it.
	/// </summary>
	public class CmdRootUIBackgroudClicked : ICommand
	{
		[Inject]
		public IUIRootManager UIRootManager;
		[Inject]
		public UIRootMngProxy Proxy;
		[Inject]
		public UILayerManager UILayerManager;

		public void execute()
		{
			UIRootData top = null;
			int topLayer = 0;
			foreach (UIRootData data in Proxy.GetRealOpenedDatas(new List<UIRootData>()))
			{
				if (!data.IsModal)
				{
					continue;
				}
				LayerData layer = UILayerManager.GetLayer(data.Parent);
				int layerIndex = layer != null ? layer.index : -1;
				if (top == null || layerIndex > topLayer || (layerIndex == topLayer && data.OpenIndex > top.OpenIndex))
				{
					top = data;
					topLayer = layerIndex;
				}
			}

			if (top == null || !top.CloseByBackgroundClick)
			{
				return;
			}
			// A window still opening waits unless it takes background clicks during the opening.
			if (Proxy.InOpening.ContainsKey(top.UniKey) && !top.CloseByBackgroundClickInOpenProccess)
			{
				return;
			}
			UIRootManager.Close(top.UniKey);
		}
	}
}
