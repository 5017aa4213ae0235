/*
 * Turns off the game world for a given key: the key is marked in WorldsProxy.Disabled, and only if
 * that changes WorldsProxy.IsEnabled does the command disable the world camera, make the UI camera
 * clear to solid black and switch off zoom, drag and world input under the "worlds" key.
 */
using Brirerix.inputs;
using Brirerix.model.proxy;
using Glib.utils.commands;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.worlds
{
	public class CmdWorldDisable : ICommand
	{
		[Inject] public WorldsProxy WorldsProxy;
		[Inject] public IGameWorldInteractive GameWorldInteractive;
        [Inject] public AppContext AppContext;

		private string _key;

		public CmdWorldDisable()
		{
			
		}

		public CmdWorldDisable Init(string key)
		{
			_key = key;
			return this;
		}

		public void execute()
		{
			bool oldEnabled = WorldsProxy.IsEnabled;
			WorldsProxy.Disabled[_key] = true;
			if (oldEnabled != WorldsProxy.IsEnabled)
			{
				AppContext.WorldCamera.enabled = false;
				AppContext.UiCamera.clearFlags = CameraClearFlags.SolidColor;
				AppContext.UiCamera.backgroundColor = Color.black;

				GameWorldInteractive.SetZoomEnabled("worlds", false);
				GameWorldInteractive.SetDragEnabled("worlds", false);
				GameWorldInteractive.SetWorldInteractive("worlds", false);
			}
		}
	}
}
