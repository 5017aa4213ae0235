using UnityEngine;

namespace Brirerix.gui.comp.list
{
	/// <summary>
	/// List that clones its renderers from a template kept inactive inside the list container;
	/// the clones go under the template's parent.
	/// </summary>
	public class CompListStatic : CompListBase<OSAListDefaultViewHolder>
	{
		[SerializeField] public GameObject defaultItem;

		protected virtual void Awake()
		{
			defaultItem.SetActive(false);
		}

		public override void Validate()
		{
			base.Validate();
			AssertNotNull(defaultItem, "defaultItem");
		}

		protected override OSAListDefaultViewHolder createHolder(int index)
		{
			var holder = new OSAListDefaultViewHolder();
			holder.Init(defaultItem, defaultItem.transform.parent, index);
			holder.HolderClick = onHolderClick;
			holder.HolderDown = onHolderDown;
			return holder;
		}
	}
}
