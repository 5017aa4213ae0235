/*
 * Finishes startup: it initialises game modes, notifies the server, sets InitAppComplete,
 * initialises UIEngine and hides the preloader. On Android, or when LOCAL_SOCIAL_ID is 22, it
 * waits for the GoogleCmds.AuthInited callback, starts the account validator, then completes.
 * Elsewhere it completes immediately.
 */
using Glib.commands;
using Brirerix.app;
using Brirerix.controller.google;
using Brirerix.gameModes;
using Brirerix.locations;
using Brirerix.model.proxy;
using Brirerix.net.bridge;
using Mivotix.Di;
using UnityEngine;
using UnityEngine.UI;

namespace Brirerix.initApp
{
	public class ComInitAppCompleted : ProgressCommand
	{
		[Inject]
		public INetBridge_Utils SrvUtils;
		[Inject]
		public IGameModeManager GameModeManager;
		[Inject]
		public IGoogleCmds GoogleCmds;
		[Inject]
		public AppProxy AppProxy;
		[Inject]
		public AppSignals AppSignals;

		public ComInitAppCompleted()
		{
		}

		public override void execute()
		{
			base.execute();

			GameModeManager.Init();
			SrvUtils.InitAppComplete();
			AppProxy.InitAppComplete = true;
            UIEngine.Instance.Initialize();
            AppSignals.HidePreloader.dispatch();

            // The value 22 matches the platform id ComGetUserPid uses, so a local build set to 22
            // takes the same Google path as Android.
            if (Application.platform == RuntimePlatform.Android || Settings.LOCAL_SOCIAL_ID == 22)
			{
				GoogleCmds.AuthInited(OnGoogleComplete);
			}
			else
			{
				Complete();
			}
		}

		private void OnGoogleComplete()
		{
			GoogleCmds.StartAccountValidator();
			Complete();
		}

		private void Complete()
		{
			_execute_complete();
		}
	}
}
