using System.Collections.Generic;
using UnityEngine;

namespace Brirerix.gui.comp.list
{
	/// <summary>
	/// List shown on renderers placed by hand in the scene, in the order of Renderers; data past
	/// the last renderer is not shown.
	/// </summary>
	public class CompListDesign : CompListBase<OSAListDefaultViewHolder>
	{
		[SerializeField] public List<GameObject> Renderers = new();

		public override void Validate()
		{
			base.Validate();
			if (Renderers is not { Count: > 0 } || Renderers[0] == null)
			{
				PrintAssert("Renderers[0]", gameObject, this);
			}
		}

		protected override OSAListDefaultViewHolder createHolder(int index)
		{
			if (index >= Renderers.Count)
			{
				return null;
			}
			var holder = new OSAListDefaultViewHolder();
			holder.InitInstantiated(Renderers[index], Renderers[index].transform.parent, index);
			holder.HolderClick = onHolderClick;
			holder.HolderDown = onHolderDown;
			return holder;
		}
	}
}
