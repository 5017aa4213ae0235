/*
 * Button mediator that forwards its TextData to the view's text component when that component
 * exists.
 */
using System;
using Brirerix.gui.comp;
using Brirerix.model.proxy.localizeText;

namespace Brirerix.gui.controls.btns
{
	[Obsolete]
	public class UiBtnText : UiMediatorComposite<TextData, TextGameButton>
	{
		public override void dataChanged()
		{
			base.dataChanged();
			
			if (View.GetText != null)
			{
				View.GetText.Data = Data;
			}
		}
	}
}
