/*
 * Main module data for trash objects, with an optional list of input items.
 */
using System.Collections.Generic;
using Brirerix.confs;
using Brirerix.items;

namespace Brirerix.gameObjs.trash
{
	public class TrashInfo : MainModuleInfo, IInputInfo
	{
		public bool HasInput
		{
			get { return Input != null; }
		}

		public List<ItemPoint> Input { get; set; }

		public ItemPoint InputItem
		{
			// The first input item, or null when the list is missing or empty.
			get { return Input != null && Input.Count > 0 ? Input[0] : null; }
		}
	}
}
