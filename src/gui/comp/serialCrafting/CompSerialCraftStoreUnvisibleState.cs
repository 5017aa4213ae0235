/*
 * Keeps its Image hidden: Update deactivates the image's GameObject on any frame where it is found
 * active, and skips when Image is unset.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Brirerix.gui.comp.serialCrafting
{
	public class CompSerialCraftStoreUnvisibleState : UIComp
	{
		public Image Image;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(Image, "Image");
		}

		void Update()
		{
			if (Image != null && Image.gameObject.activeSelf)
			{
				Image.gameObject.SetActive(false);
			}
		}
	}
}
