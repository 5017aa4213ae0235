using Brirerix.gui.controls.serialCrafting;

namespace Brirerix.model.proxy.craft
{
	/// <summary>
	/// States of a waiting-slot widget of a serial craft: IDLE shows the slot as it is, ready for a task.
	/// </summary>
	public static class SerialCraftWaitWidgetStates
	{
		public const UISerialCraftWaitData.States IDLE = UISerialCraftWaitData.States.Normal;
	}
}
