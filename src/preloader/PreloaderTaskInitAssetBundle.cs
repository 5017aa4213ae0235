/*
 * Loads the asset manifest as a preloader step unless the asset proxy is in local mode. Start
 * registers callbacks on a manifest task and starts it. The callbacks set the done flag and the
 * error, IsDone is polled, and Complete hands the task back to the proxy.
 */
using Glib.commands;
using Brirerix.Glib.assets;
using UnityEngine;

namespace Brirerix.preloader
{
	internal class PreloaderTaskInitAssetBundle : PreloaderTaskBase
	{
		private bool _isSimulate;
		private bool _isDone;
		private string _errorMessage;
		private ManifestTask _task;
		private ProgressPhaseKey _phaseKey = ProgressPhaseKey.FactoryMethod( "LoadAssetsManifest", null );

		public override void Start( MonoBehaviour coroutineContainer )
		{
			this._errorMessage = null;
			this._isDone = false;
			// In local mode no task is created, and IsDone reports true at once without loading
			// anything.
			this._isSimulate = AssetsInstance.AssetProxy.IsLocalMode;
			if ( !this._isSimulate )
			{
				this._task = AssetsInstance.AssetProxy.GetManifestTask();
				this._task.OnLoaded = LoadComplete;
				this._task.OnErrored = LoadFailed;
				AssetsInstance.AssetCmds.GetAssetAsyncStart( this._task );
			}
		}
		
		/// <summary>
		/// A failure still marks the step done, so callers tell success from failure by
		/// ErrorMessage being non-null.
		/// </summary>
		private void LoadFailed( string errorMessage )
		{
			this._isDone = true;
			this._errorMessage = errorMessage;
		}

		private void LoadComplete()
		{
			this._isDone = true;
		}
		
		public override bool IsDone()
		{
			return this._isSimulate || this._isDone;
		}

		public override string ErrorMessage()
		{
			return this._errorMessage;
		}

		public override void Complete()
		{
			// Clearing the field after returning the task keeps this step from holding on to it.
			AssetsInstance.AssetProxy.TaskToStore( this._task );
			this._task = null;
		}
		
		public override ProgressPhaseKey PhaseKey()
		{
			return _phaseKey;
		}
		
		public override int CodeError()
		{
			return 6;
		}
	}
}
