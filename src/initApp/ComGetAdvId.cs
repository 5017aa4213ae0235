/*
 * Requests the device advertising identifier through Unity's
 * Application.RequestAdvertisingIdentifierAsync and stores it in UserProxy.AdvId when the callback
 * reports no error.
 */
using Glib.commands;
using Brirerix.logSystem;
using Brirerix.userData;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.initApp
{
	public class ComGetAdvId : ProgressCommand
	{
		[Inject]
		public UserProxy UserProxy;
		[Inject]
		public LogFacade LogFacade;

		public ComGetAdvId() : base()
		{

		}

		public override void execute()
		{
			base.execute();
			// A false return means the platform cannot serve the request, so the command completes
			// at once and leaves AdvId unchanged.
			bool requestStatus = Application.RequestAdvertisingIdentifierAsync(onAdvGot);
			if (!requestStatus)
			{
				_execute_complete();
			}
		}

		private void onAdvGot(string advertisingId, bool trackingEnabled, string errorMessage)
		{
			// A callback that arrives while the application state is InClear is ignored entirely.
			if (Brirerix.app.AppData.Application.State == Brirerix.app.core.InnerApplicationState.InClear)
			{
				return;
			}

			Debug.Log("AdvertisingIdentifier, advertisingId=" + advertisingId + " trackingEnabled=" + trackingEnabled + " errorMessage=" + errorMessage);
			// Only a null or empty errorMessage counts as success. Any other message is only
			// logged through LogFacade.AppError, with no completion call in that branch.
			if (string.IsNullOrEmpty(errorMessage))
			{
				UserProxy.AdvId = advertisingId;
				_execute_complete();
			}
			else {
				LogFacade.AppError(LogLibrary.AppErrorId.AdvIdGetFailed, "Get advertising identifier failed with message - " + errorMessage);
			}
		} 
	}
}
