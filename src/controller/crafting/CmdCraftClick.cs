/*
 * A command that takes a craft model through `Init`. Its `execute` runs only the base
 * `Command.execute`.
 */
using System;
using Mivotix.Di;
using Brirerix.gui;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.proxy;
using Brirerix.model.proxy.craft;
using Brirerix.objects;
using Brirerix.model.provider;
using Brirerix.controller.sound;
using Brirerix.model.box;
using Glib.utils.commands;

namespace Brirerix.controller.crafting
{
	[Obsolete]
	public class CmdCraftClick : Command
	{
		[Inject]
		public IUIRootManager ui;
		[Inject]
		public UIDataUtils UIDataUtils;
		[Inject]
		public ISoundCmds SoundCmds;
		[Inject]
		public SoundProvider SoundProvider;

		private CraftObjectModel _craft;

		public CmdCraftClick()
		{
		}

		/// <summary>
		/// Returns this instance so the call can be chained with `execute`.
		/// </summary>
		public CmdCraftClick Init(CraftObjectModel craft)
		{
			_craft = craft;
			return this;
		}

		public override void execute()
		{
			base.execute();
		}
	}
}
