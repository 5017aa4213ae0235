/*
 * Copies GameKeyId from PlayerPrefs into PlayerPrefsProxy, using "EmptyId" when the key is absent
 * (ComGetUserPid treats that as no key). It then asks IUserCmds for the link status and completes
 * synchronously.
 */
using Glib.commands;
using Brirerix.controller.user;
using Brirerix.model.proxy;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.initApp
{
	public class ComGetPlayerPrefs : ProgressCommand
	{
		[Inject]
		public PlayerPrefsProxy PlayerPrefsProxy;
		[Inject]
		public IUserCmds UserCmds;

		public override void execute()
		{
			base.execute();
			PlayerPrefsProxy.GameKeyId = PlayerPrefs.GetString("GameKeyId", "EmptyId");
			UserCmds.GetLinkStatus();
			_execute_complete();
		}
	}
}
