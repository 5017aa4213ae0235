/*
 * Debug row bound to a Unity Toggle. Each Update pulls the toggle state from
 * Data.GetValueFunction. User changes go to Data.AcceptActionBool through a listener that is added
 * in enable and removed in disable.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Brirerix.gui.controls.debug
{
	public class UIDebugItemToggle : UIDebugItemBase<DebugItemDataToggle, Toggle>
	{
		public override void Update()
		{
			base.Update();
			
			if (View != null && Data != null && Data.GetValueFunction != null)
			{
				View.isOn = Data.GetValueFunction();
			}
		}
		
		protected override void enable()
		{
			base.enable();
			View.onValueChanged.AddListener(onValueChanged);
		}

		public void onValueChanged(bool value)
		{
			if (Data.AcceptActionBool != null)
			{
				Data.AcceptActionBool(value);
			}
		}

		protected override void disable()
		{
			View.onValueChanged.RemoveListener(onValueChanged);
			base.disable();
		}
	}
}
