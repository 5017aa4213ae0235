/*
 * Base mediator for one debug row. At init it finds a TMP_Text, looking among the children first
 * and then on the object itself. Each data change copies Data.Label into that text. Update is an
 * empty hook that subclasses override.
 */
using Brirerix.gui.comp;
using TMPro;

namespace Brirerix.gui.controls.debug
{
	public class UIDebugItemBase<TData, TView> : UiMediatorComposite<TData, TView>, IUpdatableDebugItem where TData : DebugItemData where TView : UnityEngine.Component
	{
		private TMP_Text _label;

		protected override void init()
		{
			base.init();
			_label = gameObject.GetComponentInChildren<TMP_Text>();

			if (_label == null)
			{
				_label = gameObject.GetComponent<TMP_Text>();
			}
		}

		public override void dataChanged()
		{
			base.dataChanged();
			if (_label != null)
			{
				_label.text = Data.Label;
			}
		}

		public virtual void Update()
		{
		}
	}
}
