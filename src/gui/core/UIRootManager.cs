/*
 * Entry point for opening, closing and toggling root UI screens by UniKey. Init must run first: it
 * creates the open and close controllers that Open and Close delegate to. It also subscribes to
 * stage clicks, which run a background-clicked command. Whether a screen is open is read from the
 * shared UIRootMngProxy's Opened map, which drives both toggling and tag-based closing.
 */
using System.Collections.Generic;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.gui.core
{
	public class UIRootManager : IUIRootManager
	{
		#region Inject

		[Inject]
		public GuiSignals GuiSignals;
		[Inject]
		public IInjector Injector;
		[Inject]
		public UIPending UIPending;

		[Inject]
		public UIRootMngProxy Proxy;

		#endregion

		private RootUiCloseController _closeController;
		private RootUiOpenController _openController;
		
		#region IUIRootManager impl

		public void Init()
		{
			UIPending.AddTag("Pendable");
			_closeController = Injector.InstantiateUnmapped<RootUiCloseController>();
			_closeController.Init();
			_openController = Injector.InstantiateUnmapped<RootUiOpenController>();
			_openController.Init();
			GuiSignals.StageClicked.add(onBackgroundClicked);
		}

		public void Toggle(UIRootData data)
		{
			// A missing UniKey defaults to the asset reference and is written back into data, so
			// later calls find the same key.
			if (data.UniKey == null)
			{
				data.UniKey = data.AssetLink.Asset;
			}
			
			if (Proxy.IsDataOpen(data.UniKey))
			{
				Close(data.UniKey);
			}
			else
			{
				Open(data);
			}
		}

		public void Initiate(UIRootData data)
		{
			var cmd = Injector.InstantiateUnmapped<CmdRootUIInitiate>();
			cmd.Init(data);
			cmd.execute();
		}

		public void Open(UIRootData data)
		{
			_openController.Open(data);
		}

		public void Close(string key)
		{
			_closeController.Close(key);
		}

		/// <summary>
		/// Keys are collected first and closed afterwards, so RootDataPools is not being enumerated
		/// while Close runs.
		/// </summary>
		public void CloseByTags(List<string> tags, string exceptUniKey)
		{
			List<string> toClose = null;
			foreach (var uiRootData in Proxy.RootDataPools.Values)
			{
				if (uiRootData.UniKey != exceptUniKey && uiRootData.HasAnyTag(tags) && Proxy.IsDataOpen(uiRootData.UniKey))
				{
					if (toClose == null)
					{
						toClose = new List<string>();
					}
					toClose.Add(uiRootData.UniKey);
				}
			}

			if (toClose != null)
			{
				foreach (var key in toClose)
				{
					Close(key);
				}
			}
		}

		/// <summary>
		/// Uses the same collect-then-close pattern as CloseByTags, but matches a single tag and
		/// has no excluded key.
		/// </summary>
		public void CloseByTag(string tag)
		{
			List<string> toClose = null;
			foreach (var uiRootData in Proxy.RootDataPools.Values)
			{
				if (uiRootData.HasTag(tag) && Proxy.IsDataOpen(uiRootData.UniKey))
				{
					if (toClose == null)
					{
						toClose = new List<string>();
					}
					toClose.Add(uiRootData.UniKey);
				}
			}

			if (toClose != null)
			{
				foreach (var key in toClose)
				{
					Close(key);
				}
			}
		}
		
		#endregion

		private void onBackgroundClicked()
		{
			Injector.InstantiateUnmapped<CmdRootUIBackgroudClicked>().execute();
		}
	}
}
