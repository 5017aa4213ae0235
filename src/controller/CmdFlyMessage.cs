/*
 * Shows a floating text message in a UI root window. Callers call one of the `Init` overloads,
 * then `execute`. Window keys are reused: when a root tagged "FlyMessage" closes, its key goes
 * into `UiProxy.FlyMessagePull`, and `getUnikey` takes the most recently returned key first.
 */
using Mivotix.Di;
using Glib.utils.commands;
using Brirerix.gui.core;
using UnityEngine;
using Brirerix.model.proxy.localizeText;
using Brirerix.gui.utils;
using Brirerix.gui;
using Brirerix.model.proxy;

namespace Brirerix.controller {
	/// <summary>
	/// Payload handed to the fly-message window through `UIRootData.Data`.
	/// </summary>
	public class FlyMessageData {
		public TextData Text;
		public Vector3 Position;
		public float Speed;
	}

	public class CmdFlyMessage : ICommand {
		[Inject]
		public UIDataUtils        UIDataUtils;
		[Inject]
		public IUIRootManager        UIRootManager;
		[Inject]
		public UIRootMngProxy        UIRootMngProxy;
		[Inject]
		public UIProxy            UiProxy;
		[Inject]
		public GuiSignals            GuiSignals;
		[Inject]
		public AppContext         AppContext;

		private TextData _textData;
		private Vector3 _position;
		private float _speed;
		/// <summary>
		/// Static, so the counter is shared by all instances and keeps rising for the life of the
		/// process.
		/// </summary>
		private static int _keyCounter;

		public CmdFlyMessage() {}

		/// <summary>
		/// Without a position, the message starts at the origin but takes its z from the root UI's
		/// transform, so it sits on the UI plane.
		/// </summary>
		public CmdFlyMessage Init(TextData text, float speed = 1f) {
			_speed = speed;
			_position = Vector3.zero;
			_position.z = AppContext.RootUI.transform.position.z;
			_textData = text;
			return this;
		}
        
		public CmdFlyMessage Init(TextData text, Vector3 position, float speed = 1f) {
			_speed = speed;
            _position = position;
            _textData = text;
            return this;
		}

		public void execute() {
            var rootData = UIDataUtils.FlyMessage();
			rootData.UniKey = getUnikey();
            rootData.Data = new FlyMessageData() {Position = _position, Text = _textData, Speed = _speed};
            UIRootManager.Open(rootData);
			      
			// Adds the close handler once: the command is a singleton and the signal keeps a listener once.
			GuiSignals.UIRootRealClose.add(onGuiClosed);
		}

		/// <summary>
		/// Only closed roots whose mediator carries the "FlyMessage" tag give their key back to the
		/// pool.
		/// </summary>
		private void onGuiClosed(UIRootData data) {
			var mediator = UIRootMngProxy.GetMediator(data.UniKey);
			if(mediator != null && mediator.Root.HasTag("FlyMessage")) {
				UiProxy.FlyMessagePull.Add(mediator.Root.UniKey);
			}
		}

		private string getUnikey() {
			string unikey;

			// The pool is used as a stack. If it holds "FlyMessage1" and then "FlyMessage3", the
			// next call gets "FlyMessage3".
			if (UiProxy.FlyMessagePull.Count > 0) {
				unikey = UiProxy.FlyMessagePull[UiProxy.FlyMessagePull.Count - 1];
				UiProxy.FlyMessagePull.RemoveAt(UiProxy.FlyMessagePull.Count - 1);
			} else {
				// A new key is built from a running counter, so each new message gets its own key.
				unikey = "FlyMessage" + (++_keyCounter);
			}
			return unikey;
		}
    }
}
