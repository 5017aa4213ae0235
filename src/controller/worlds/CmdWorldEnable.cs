/*
 * Reverses CmdWorldDisable for one key: it removes the key from WorldsProxy.Disabled and, only if
 * IsEnabled changes as a result, turns the world camera back on, lets the UI camera clear depth
 * only so the world image stays behind the UI, and re-enables zoom, drag and world input.
 */
using Brirerix.inputs;
using Brirerix.model.proxy;
using Glib.utils.commands;
using System.Collections.Generic;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.worlds
{
	public class CmdWorldEnable : ICommand
	{
		[Inject] public WorldsProxy WorldsProxy;
		[Inject] public AppContext AppContext;
		[Inject] public IGameWorldInteractive GameWorldInteractive;

		private string _key;

		public CmdWorldEnable()
		{
		}

		public CmdWorldEnable Init(string key)
		{
			_key = key;
			return this;
		}

		public void execute()
		{
			bool oldEnabled = WorldsProxy.IsEnabled;
			WorldsProxy.Disabled.Remove(_key);
			if(oldEnabled != WorldsProxy.IsEnabled)
			{
				AppContext.WorldCamera.enabled = true;
				AppContext.UiCamera.clearFlags = CameraClearFlags.Depth;

				GameWorldInteractive.SetZoomEnabled("worlds", true);
				GameWorldInteractive.SetDragEnabled("worlds", true);
				GameWorldInteractive.SetWorldInteractive("worlds", true);
			}
		}
	}
}
