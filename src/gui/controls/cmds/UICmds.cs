using System;
using System.Collections.Generic;
using Brirerix.Glib.assets;
using Brirerix.controller.utils;
using Brirerix.gui.core.animations;
using Brirerix.gui.core.cmds;
using Brirerix.gui.utils;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.gui.controls.cmds
{
	/// <summary>
	/// UI commands: load and build a mediator's view, play and reset its animations, and run
	/// actions once its object is active.
	/// </summary>
	public class UICmds
	{
		[Inject]
		public IInjector Injector;
		[Inject]
		public ProcessBuilder ProcessBuilder;
		[Inject]
		public UIWaitActivateHandler UIWaitActivateHandler;

		private ServicePlayUIAnim _animations;

		private ServicePlayUIAnim animations
		{
			get
			{
				if (_animations == null)
				{
					_animations = new ServicePlayUIAnim();
					_animations.Init(Injector);
				}
				return _animations;
			}
		}

		// A view loaded on its own (a drop, the background, an icon) has no open process or parent to enable it: it is
		// enabled as it comes, so the data given before shows.
		public void InitUI(IUIMediator mediator, string bundleName, string assetName, Transform parent = null)
		{
			mediator.Enable();
			ProcessBuilder.StartProcess(ProcessBuilder.GetUIInitProcess(mediator, bundleName, assetName, parent));
		}

		public void InitUI(IUIMediator mediator, AssetLink assetLink, Transform parent = null)
		{
			mediator.Enable();
			ProcessBuilder.StartProcess(ProcessBuilder.GetUIInitProcess(mediator, assetLink, parent));
		}

		public void PlayAnim(UIAnimTask task)
		{
			animations.Play(task);
		}

		public void ResetAnim(string taskUid)
		{
			animations.ResetAnim(taskUid);
		}

		public void AddOnActivatedAction(IUIMediator mediator, Action action)
		{
			UIWaitActivateHandler.Add(mediator, action);
		}

		public void RemoveOnActivatedAction(IUIMediator mediator, Action action)
		{
			UIWaitActivateHandler.Remove(mediator, action);
		}

		public void RemoveOnActivatedActions(IUIMediator mediator)
		{
			UIWaitActivateHandler.RemoveAll(mediator);
		}

		/// <summary>
		/// Loads in the background every bundle that the UI asset links name, once the game has
		/// started, so that windows open without waiting for their bundle.
		/// </summary>
		public void PreloadUiBundles()
		{
			if (!AssetsInstance.IsInited())
			{
				return;
			}
			var bundles = new HashSet<string>();
			foreach (AssetLink link in AssetLinkProxy.Links.Values)
			{
				string bundle = link.TrueBundleName;
				if (string.IsNullOrEmpty(bundle) || !bundles.Add(bundle))
				{
					continue;
				}
				BundleTask task = AssetsInstance.AssetProxy.GetBundleTask(bundle, true);
				task.OnLoaded = () => releaseTask(task);
				task.OnErrored = error => releaseTask(task);
				AssetsInstance.AssetCmds.GetAssetAsyncStart(task);
			}
		}

		private static void releaseTask(BundleTask task)
		{
			AssetsInstance.AssetCmds.GetAssetAsyncStop(task);
			AssetsInstance.AssetProxy.TaskToStore(task);
			task.Reset();
		}
	}
}
