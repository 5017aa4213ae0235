/*
 * Debug row showing a label and a live value. Each data change clears the value. Each Update
 * refills it from Data.GetValueFunction when the view, data and function all exist.
 */
using Brirerix.gui.comp.debug;

namespace Brirerix.gui.controls.debug
{
	public class UIDebugItemText : UIDebugItemBase<DebugItemDataProperty, CompDebugProperty>
	{
		public override void dataChanged()
		{
			base.dataChanged();
			View.Value.text = string.Empty;
			View.Label.text = Data?.Label;
		}
		
		public override void Update()
		{
			base.Update();
			
			if (View != null && View.Value != null && Data != null && Data.GetValueFunction != null)
			{
				View.Value.text = Data.GetValueFunction();
			}
		}
	}
}
