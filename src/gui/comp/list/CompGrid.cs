using UnityEngine;

namespace Brirerix.gui.comp.list
{
	/// <summary>
	/// Grid of cells cloned from a template kept inactive inside the grid container, whose layout
	/// places them.
	/// </summary>
	public class CompGrid : CompListBase<OSAGridDefaultViewHolder>
	{
		[SerializeField] public GameObject defaultItem;

		private void Awake()
		{
			defaultItem.SetActive(false);
		}

		public override void Validate()
		{
			base.Validate();
			AssertNotNull(defaultItem, "defaultItem");
		}

		protected override OSAGridDefaultViewHolder createHolder(int index)
		{
			GameObject cell = Instantiate(defaultItem, defaultItem.transform.parent);
			var holder = new OSAGridDefaultViewHolder();
			holder.InitWithExistingRootPrefab(cell.transform as RectTransform);
			holder.HolderClick = onHolderClick;
			holder.HolderDown = onHolderDown;
			return holder;
		}
	}
}
