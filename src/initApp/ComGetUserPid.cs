/*
 * Builds the user's Pid by platform and logs its platform type and uid. Android uses platform 22
 * with the stored GameKeyId, turning "EmptyId" into an empty string. Other non-iPhone platforms do
 * the same when Settings.LOCAL_SOCIAL_ID is 22, and otherwise pair LOCAL_SOCIAL_ID with UID_LOCAL.
 */
using Glib.commands;
using Brirerix.model.account;
using Brirerix.model.proxy;
using Brirerix.userData;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.initApp
{
	public class ComGetUserPid : ProgressCommand
	{
		[Inject]
		public UserProxy UserProxy;
		[Inject]
		public PlayerPrefsProxy PlayerPrefsProxy;

		public override void execute()
		{
			base.execute();

			// On iPhone no Pid is assigned here, and the log line reads whatever UserProxy.Pid
			// already holds.
			if (Application.platform == RuntimePlatform.Android)
			{
				UserProxy.Pid = Pid.factoryMethod(22, PlayerPrefsProxy.GameKeyId == "EmptyId" ? string.Empty : PlayerPrefsProxy.GameKeyId);
			}
			else
			if (Application.platform != RuntimePlatform.IPhonePlayer)
			{
				switch (Settings.LOCAL_SOCIAL_ID)
				{
					case 22:
						UserProxy.Pid = Pid.factoryMethod(22, PlayerPrefsProxy.GameKeyId == "EmptyId" ? string.Empty : PlayerPrefsProxy.GameKeyId);
						break;
					default:
						UserProxy.Pid = Pid.factoryMethod(Settings.LOCAL_SOCIAL_ID, Settings.UID_LOCAL);
						break;
				}
			}

			Debug.Log("<color=green>Welcome from PlatformType=" + UserProxy.Pid.PlatformType + ", UserId=" + UserProxy.Pid.Uid + "</color>");
			_execute_complete();
		}
	}
}
