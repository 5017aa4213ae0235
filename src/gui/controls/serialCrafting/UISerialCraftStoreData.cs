/*
 * State, product and index of one store slot; new slots start Normal at index 0.
 */
namespace Brirerix.gui.controls.serialCrafting
{
	using SerialCraftObjectModel = Brirerix.model.proxy.craft.SerialCraftObjectModel;

	public class UISerialCraftStoreData
	{
		public enum States
		{
			Normal,
			Empty,
			Unvisible
		}

		public States State = States.Normal;
		public SerialCraftObjectModel.Product Production;
		public int SlotIndex = 0;
	}

}
