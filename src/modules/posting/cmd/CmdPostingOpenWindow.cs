/*
 * An async command whose execute runs only the base AsyncCommand behaviour; CmdPostingHandle waits
 * for its finish signal before publishing.
 */
using Brirerix.modules.posting.data;
using Glib.utils.commands;
using Mivotix.Di;
using UnityEngine;
using Brirerix.net.bridge;
using Brirerix.net;
using Brirerix.modules.modificator.mainMod;
using Glib.social.api.publish2;
using Glib.social.api.publish2.model;
using Brirerix.model.proxy;
using Brirerix.confs.map;
using Brirerix.modules.userMessages.data;
using Brirerix.userData;

namespace Brirerix.modules.posting.cmd {
	public class CmdPostingOpenWindow : AsyncCommand {
		public CmdPostingOpenWindow() {
		}

		public override void execute() {
			base.execute();
		}
	}
}
