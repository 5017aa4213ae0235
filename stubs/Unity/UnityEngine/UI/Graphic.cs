// Stands in for UnityEngine.UI.Graphic: the base of the UI's visible elements; it keeps its colour, nothing is drawn.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		static readonly List<Graphic> _active = new List<Graphic>();

		// The enabled graphics, for the event system's hit test.
		internal static IEnumerable<Graphic> active => _active;

		public virtual Color color { get; set; } = Color.white;
		public virtual bool raycastTarget { get; set; } = true;
		public virtual Material material { get; set; }
		public RectTransform rectTransform => GetComponent<RectTransform>();

		// Nothing is drawn, so there is no mesh or material to rebuild.
		public virtual void SetVerticesDirty() { }
		public virtual void SetMaterialDirty() { }
		protected virtual void OnPopulateMesh(VertexHelper vh) => vh.Clear();

		protected override void OnEnable() { base.OnEnable(); _active.Add(this); }
		protected override void OnDisable() { _active.Remove(this); base.OnDisable(); }
	}
}
