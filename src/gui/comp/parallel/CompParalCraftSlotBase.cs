/*
 * Base for slot states that carry a Gnome object, whose Image is switched off in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Brirerix.gui.comp.parallel
{
	public class CompParalCraftSlotBase : UIComp
	{
		[SerializeField]
		public GameObject Gnome;
		public override void Validate()
		{
			base.Validate();

			AssertNotNull(Gnome, "Gnome");
		}

		/// <summary>
		/// Gnome must be assigned before Awake; a Gnome without an Image is left alone.
		/// </summary>
		void Awake()
		{
			var image = Gnome.GetComponent<Image>();
			if (image != null)
			{
				image.enabled = false;
			}
		} 
	}

}
