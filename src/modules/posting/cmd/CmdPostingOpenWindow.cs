using Brirerix.modules.posting.data;
using Glib.utils.commands;
using Mivotix.Di;
using Brirerix.modules.window;
using UnityEngine;
using Brirerix.net.bridge;
using Brirerix.net;
using Brirerix.modules.modificator.mainMod;
using Glib.social.api.publish2;
using Brirerix.customs;
using Brirerix.render;
using Brirerix.modules.resource.detail;
using Glib.social.api.publish2.model;
using brirerix;
using Brirerix.model.proxy;
using Brirerix.confs.map;
using Brirerix.confs.reward;
using Brirerix.modules.userMessages.data;
using Brirerix.userData;
using Brirerix.net.app;
using Brirerix.model.metrics;

namespace Brirerix.modules.posting.cmd {
	/// <summary>
	/// Finishes through the base execute alone, and its finish signal is what lets CmdPostingHandle
	/// continue.
	/// </summary>
	public class CmdPostingOpenWindow : AsyncCommand {
		public CmdPostingOpenWindow() {
		}

		public override void execute() {
			base.execute();
		}
	}
}
