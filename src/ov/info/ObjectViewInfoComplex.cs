namespace Brirerix.ov.info
{
	/// <summary>
	/// A view made of several simple views in Elements, each placed at its own cell offset.
	/// </summary>
	public class ObjectViewInfoComplex : ObjectViewInfoAbstract
	{
		public override bool IsComplex => true;

		/// <summary>
		/// The element flagged as popup target, else the first element, else this view.
		/// </summary>
		public override IObjectViewInfo GetPopupTarget()
		{
			foreach (var element in Elements)
				if (element.IsPopupTarget) return element;
			return Elements.Count > 0 ? Elements[0] : this;
		}

		public override IObjectViewInfo Copy()
		{
			var copy = (ObjectViewInfoComplex)MemberwiseClone();
			copy.Elements = Elements.ConvertAll(element => element.Copy());
			return copy;
		}
	}
}
