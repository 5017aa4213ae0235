/*
 * Queues loading of every parallel-craft slot view prefab that the proxy does not yet report as
 * loaded. Each such prefab is registered with the proxy through AddToLoad, and all of them go into
 * a single asset-loader process.
 */
using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.controller.utils;
using Brirerix.gui.utils;
using Brirerix.model.proxy.parallel;
using Mivotix.Di;

namespace Brirerix.controller.parallel
{
	public class CmdSlotLoadViewAnim : ICommand
	{
		[Inject] public ParalCraftProxy ParalCraftProxy;
		[Inject] public ProcessBuilder ProcessBuilder;


		public CmdSlotLoadViewAnim Init()
		{
			return this;
		}

		public void execute()
		{
			List<AssetLink> list = new List<AssetLink>();
			
			foreach (ParalCraftSlotViewInfo viewInfo in ParalCraftProxy.SlotViews.Values)
			{
				if (ParalCraftProxy.IsLoaded(viewInfo.AssetBundleName, viewInfo.UnityPrefabId))
					continue;

				// Registering before the loader starts lets the proxy track this bundle and prefab
				// pair as requested.
				ParalCraftProxy.AddToLoad(viewInfo.AssetBundleName, viewInfo.UnityPrefabId);
				list.Add(AssetLink.GameObjectFactoryMethod(viewInfo.AssetBundleName, viewInfo.UnityPrefabId));
			}

			// No process is started when every view is already loaded, and an empty loader is
			// never created.
			if (list.Count > 0)
				ProcessBuilder.StartProcess(ProcessBuilder.GetAssetsLoader(list));
		}
	}
}
