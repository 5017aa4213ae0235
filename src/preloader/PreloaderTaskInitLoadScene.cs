/*
 * Loads the main scene asynchronously as a preloader step. The load task's callbacks record
 * completion and any error message, which are then polled through IsDone and ErrorMessage.
 */
using Glib.commands;
using Brirerix.Glib.assets;
using UnityEngine;

namespace Brirerix.preloader
{
	internal class PreloaderTaskInitLoadScene : PreloaderTaskBase
	{
		private bool _isDone;
		private string _errorMessage;
		private ProgressPhaseKey _phaseKey = ProgressPhaseKey.FactoryMethod( "LoadMainScene", null );

		public override void Start( MonoBehaviour coroutineContainer )
		{
			// Resetting both fields makes every Start begin with no leftover result from an
			// earlier run.
			this._isDone = false;
			this._errorMessage = null;
			if ( Settings.USE_LOG )
			{
				Debug.Log( "PreloaderTaskInitLoadScene.Start " + Time.realtimeSinceStartup );
			}
			
			// The scene is requested under "mainscene" and "Main"; the two true flags are
			// interpreted by GetSceneTask.
			SceneTask loadTask = AssetsInstance.AssetProxy.GetSceneTask( "mainscene", "Main", true, true );
			loadTask.OnErrored = OnErrored;
			loadTask.OnLoaded = OnLoaded;
			AssetsInstance.AssetCmds.GetAssetAsyncStart( loadTask );
		}

		private void OnLoaded()
		{
			this._isDone = true;
			this._errorMessage = null;
		}

		/// <summary>
		/// An error also sets _isDone, so a poller sees completion and must check ErrorMessage.
		/// </summary>
		private void OnErrored( string errorMessage )
		{
			this._isDone = true;
			this._errorMessage = errorMessage;
		}

		public override bool IsDone()
		{
			return this._isDone;
		}

		public override string ErrorMessage()
		{
			return this._errorMessage;
		}

		public override void Complete()
		{
			if ( Settings.USE_LOG )
			{
				Debug.Log( "PreloaderTaskInitLoadScene.Complete " + Time.realtimeSinceStartup );
			}
		}
		
		public override ProgressPhaseKey PhaseKey()
		{
			return _phaseKey;
		}

		/// <summary>
		/// Code 5 identifies this step, apart from the 4, 6 and 7 used by the base and the other
		/// steps.
		/// </summary>
		public override int CodeError()
		{
			return 5;
		}
	}
}
