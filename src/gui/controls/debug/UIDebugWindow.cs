/*
 * Root debug window. At init it creates one UIDebugStateList on View.List, injects it before
 * Initialize and adds it as a child. On every change it passes its own Data straight through to
 * that list.
 */
using Brirerix.gui.comp.debug;
using Brirerix.gui.controls.lists;
using Brirerix.gui.utils;
using Mivotix.Di;

namespace Brirerix.gui.controls.debug
{
	public class UIDebugWindow : UiRootMediator<DebugItemData, CompDebugWindow>
	{
		[Inject]
		public UIBuilder Builder;
		
		public UIDebugStateList _content;
		
		protected override void init()
		{
			base.init();
			
			_content = new UIDebugStateList();
			injector.InjectInto(_content);
			_content.Initialize(View.List);
			AddChild(_content);
		}

		public override void dataChanged()
		{
			base.dataChanged();
			_content.Data = Data;
		}
	}
}
