/*
 * Opens the parallel craft window for one craft object and plays that object's click sound; Init
 * must supply the object first, and a null object makes execute do nothing after the base command
 * runs.
 */
using Glib.utils.commands;
using Brirerix.controller.sound;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.proxy.parallel;
using Brirerix.model.provider;
using Mivotix.Di;

namespace Brirerix.controller.parallel
{
	public class CmdShowParalCraftWindow : Command
	{
		[Inject] public IUIRootManager ui;
		[Inject] public UIDataUtils UIDataUtils;
		[Inject] public ISoundCmds SoundCmds;
		[Inject] public SoundProvider SoundProvider;

		private ParalCraftObjectModel _craft;

		public CmdShowParalCraftWindow Init(ParalCraftObjectModel craft)
		{
			_craft = craft;
			return this;
		}

		public override void execute()
		{
			base.execute();

			if (_craft == null)
				return;

			// The window data is created fresh, and the craft model is attached as its Data before
			// opening, so the window can read it when it opens.
			UIRootData uiRootData = UIDataUtils.ParalCraftWindowData();
			uiRootData.Data = _craft;
			ui.Open(uiRootData);
			SoundCmds.Play(SoundProvider.GetCraftClick(_craft.Info.Id));
		}
	}
}
