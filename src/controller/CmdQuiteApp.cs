/*
 * Two commands. One opens the app's store page through a market URI built from the application
 * identifier. The other opens the quit-confirmation window, whose payload action closes the
 * network channel and then the app.
 */
using System;
using Glib.utils.commands;
using Brirerix.gui.core;
using Brirerix.net;
using Brirerix.gui.utils;

namespace Brirerix.controller
{
	public class CmdOpenAppMarket
	{
		public CmdOpenAppMarket()
		{
		}

		public void execute()
		{
			UnityEngine.Application.OpenURL("market://details?id=" + UnityEngine.Application.identifier);
		}

	}

    public class CmdQuiteApp : Command
    {
        [Mivotix.Di.Inject]
        public UIDataUtils UIDataUtils;
		[Mivotix.Di.Inject]
		public INetCmds NetCmds;
		[Mivotix.Di.Inject]
		public IUIRootManager ui;

		private UIRootData _data;

		public CmdQuiteApp()
        {
        }

        public override void execute()
        {
			base.execute();
			// The window data and its action are built once per command instance and reused on
			// later runs.
			if (_data == null)
			{
				_data = UIDataUtils.QuiteAppWindowData();
				// The channel is closed before the app-close command runs.
				Action a = delegate
				{
					this.NetCmds.CloseChannel();
					new CmdCloseApp().execute();
				};
				_data.Data = a;
			}

			ui.Open(_data);

        }
    }
}
