/*
 * Hands out pooled async commands and sets them up for common UI and loading work. Each Get method
 * takes an instance from ProcessStore through GetProcess and configures it with its Init, several
 * passing this builder along. StartProcess runs a command and, once its OnComplete fires, returns
 * it to the store, where it is reset for reuse; commands not started here go back only through
 * ResetProcess.
 */
using Brirerix.controller.utils;
using Brirerix.Glib.utils.commands;
using Brirerix.gui.controls;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using System.Collections.Generic;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.controller.utils
{
	public class ProcessBuilder
	{
		[Inject] public ProcessStore Store;

		public void ResetProcess(IAsyncCom process)
		{
			Store.ReturnProcess(process);
		}

		public void StartProcess(IAsyncCom proccess)
		{
			if (proccess == null)
				return;

			// The completion handler is added before Execute, so a command that completes
			// synchronously is still returned to the pool.
			proccess.OnComplete.addOnce(OnProcessComplete);
			proccess.Execute();
		}

		public IAsyncCom GetRootPrepareProcess(UIRootData rootData)
		{
			if (rootData == null)
				return null;

			// Only these UniKey values have a prepare step; for example "AnimalWindow" yields a
			// CmdAnimalWindowPrepare, while any other key, like a null rootData, yields null.
			switch(rootData.UniKey)
			{
				default:
					break;
				case "SerialCraftWindow":
					return GetProcess<CmdSerialCraftPrepare>().Init(this, rootData);
				case "AnimalWindow":
					return GetProcess<CmdAnimalWindowPrepare>().Init(this, rootData);
				case "BalancerWindow":
					return GetProcess<CmdBalancerWindowPrepare>().Init(this, rootData);
				case "BoxOpenWindow":
					return GetProcess<CmdBoxOpenWindowPrepare>().Init(this, rootData);
				case "WindowAnons":
					return GetProcess<CmdAnonsWindowPrepare>().Init(this, rootData);
			}

			return null;
		}

		public IAsyncCom GetOpenRootProcess(IUiRootMediator ui, UIRootData rootData)
		{
			var command = GetProcess<CmdRootOpenProcess>();
			// The prepare process may be null, for windows without a prepare step.
			return command.Init(this, ui, rootData, GetRootPrepareProcess(rootData));
		}

		public IAsyncCom GetCloseRootProcess(IUiRootMediator ui, UIRootData rootData)
		{
			var command = GetProcess<CmdRootCloseProcess>();
			return command.Init(this, ui, rootData);
		}

		public IAsyncCom GetPlayAnimProcess(IUIMediator ui, string triggerName, string animName)
		{
			var command = GetProcess<CmdUIPlayAnim>();
			return command.Init(ui, triggerName, animName);
		}

		public IAsyncCom GetRootInitProcess(IUiRootMediator ui, UIRootData rootData)
		{
			var command = GetProcess<CmdRootUIInit>();
			return command.Init(this, ui, rootData);
		}

		public IAsyncCom GetUIInitProcess(IUIMediator ui, AssetLink assetData, Transform parent = null)
		{
			// Uses the link's TrueBundleName and Asset as bundle and asset names.
			return GetUIInitProcess(ui, assetData.TrueBundleName, assetData.Asset, parent);
		}

		public IAsyncCom GetUIInitProcess(IUIMediator ui, string bundleName, string assetName, Transform parent = null)
		{
			var command = GetProcess<CmdUIInit>();
			return command.Init(ui, bundleName, assetName, parent);
		}

		public IAsyncCom GetAssetLoader(AssetLink assetLink)
		{
			var command = GetProcess<CmdLoadAsset>();
			return command.Init(assetLink);
		}

		public IAsyncCom GetAssetsLoader(List<AssetLink> assets)
		{
			var command = GetProcess<CmdLoadAssets>();
			return command.Init(assets);
		}

		public IAsyncCom GetBrirerixObjectLoader(int objectId)
		{
			var command = GetProcess<CmdLoadBrirerixObjectView>();
			return command.Init(this, objectId);
		}

		public T GetProcess<T>() where T : ICom, new()
		{
			return Store.GetProcess<T>();
		}

		private void OnProcessComplete(IAsyncCom com)
		{
			ResetProcess(com);
		}

	}
}
