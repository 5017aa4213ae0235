using System;
using Glib.commands;
using Brirerix.confs.addrInfo;
using Brirerix.Glib.assets;
using Brirerix.gui.utils;
using Brirerix.logSystem;
using Brirerix.logSystem.data;
using Mivotix.Di;

namespace Brirerix.initApp
{
	// Token: 0x02001652 RID: 5714
	public class PreloadBundles : ProgressCommand
	{
		// Token: 0x0400B720 RID: 46880
		private int _count;

		// Token: 0x04003090 RID: 12432
		[Inject]
		public LogFacade LogFacade;

		// Token: 0x0600B9E4 RID: 47588 RVA: 0x00112484 File Offset: 0x00110684
		public override void execute()
		{
			base.execute();
			// The counter starts at the number of packs and each successful load takes one off;
			// completion fires when it reaches zero.
			this._count = BundleKeys.PreloadBundles.Length;
			// With no packs to preload, the command completes at once instead of waiting for
			// callbacks that never come.
			if (this._count == 0)
			{
				this._execute_complete();
			}
			else
			{
				foreach (string bundle in BundleKeys.PreloadBundles)
				{
					new PreloadBundles.Loader
					{
						Bundle = bundle,
						OnComplete = new Action<PreloadBundles.Loader>(this.onLoadComplete),
						OnError = new Action<PreloadBundles.Loader, string>(this.onLoadException)
					}.Load();
				}
			}
		}

		// Token: 0x0600B9E5 RID: 47589 RVA: 0x00112EF4 File Offset: 0x001110F4
		private void onLoadException(PreloadBundles.Loader loader, string errorMessage)
		{
			// A failed pack is logged but does not decrement the counter, so one error keeps the
			// command from ever completing.
			this.LogFacade.AppError(ErrorCode.LoadBundleError, loader.Bundle + "\n" + errorMessage);
		}

		// Token: 0x0600B9E6 RID: 47590 RVA: 0x00112F18 File Offset: 0x00111118
		private void onLoadComplete(PreloadBundles.Loader loader)
		{
			this._count--;
			// Uses <= so an extra completion callback cannot skip past zero without finishing.
			if (this._count <= 0)
			{
				this._execute_complete();
			}
		}

		// Token: 0x02003E42 RID: 15938
		private class Loader
		{
			// Token: 0x0400B721 RID: 46881
			public string Bundle;

			// Token: 0x0400B722 RID: 46882
			public Action<PreloadBundles.Loader> OnComplete;

			// Token: 0x0400B723 RID: 46883
			public Action<PreloadBundles.Loader, string> OnError;

			// Token: 0x0400B724 RID: 46884
			private BundleTask _task;

			// Token: 0x0600B9E8 RID: 47592 RVA: 0x00112F4A File Offset: 0x0011114A
			public void Load()
			{
				// When the asset system is not ready, no task starts and neither callback ever
				// fires for this pack.
				if (!AssetsInstance.IsInited())
				{
					return;
				}
				string bundleNameWithVariant = BundleVariants.GetBundleNameWithVariant(this.Bundle);
				this._task = AssetsInstance.AssetProxy.GetBundleTask(bundleNameWithVariant, true);
				this._task.OnLoaded = new Action(this.OnLoadComplete);
				this._task.OnErrored = new Action<string>(this.OnLoadException);
				AssetsInstance.AssetCmds.GetAssetAsyncStart<BundleTask>(this._task);
			}

			// Token: 0x0600B9E9 RID: 47593 RVA: 0x00112F9A File Offset: 0x0011119A
			private void ResetTask()
			{
				// The task is stopped and handed back before it is reset, and the field is cleared
				// so a second call does nothing.
				if (this._task != null)
				{
					if (AssetsInstance.IsInited())
					{
						AssetsInstance.AssetCmds.GetAssetAsyncStop<BundleTask>(this._task);
						AssetsInstance.AssetProxy.TaskToStore(this._task);
					}
					this._task.Reset();
					this._task = null;
				}
			}

			// Token: 0x0600B9EA RID: 47594 RVA: 0x00112FD8 File Offset: 0x001111D8
			private void OnLoadComplete()
			{
				this.ResetTask();
				// The callback is cleared before it runs, so a repeated load notification reaches
				// the owner at most once.
				Action<PreloadBundles.Loader> onComplete = this.OnComplete;
				this.OnComplete = null;
				if (onComplete != null)
				{
					onComplete(this);
				}
			}

			// Token: 0x0600B9EB RID: 47595 RVA: 0x00112FFC File Offset: 0x001111FC
			private void OnLoadException(string errorMessage)
			{
				this.ResetTask();
				// Same once-only rule as for completion, applied to the error path.
				Action<PreloadBundles.Loader, string> onError = this.OnError;
				this.OnError = null;
				if (onError != null)
				{
					onError(this, errorMessage);
				}
			}
		}
	}
}
