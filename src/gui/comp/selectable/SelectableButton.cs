/*
 * A GameButton that keeps a selected flag and mirrors it into an Animator bool named IsSelected on
 * the same GameObject.
 */
using UnityEngine;

namespace Brirerix.gui.comp.selectable
{
	using UIWidgets;

	[AddComponentMenu("Game/SelectableButton")]
	public class SelectableButton : GameButton, ISelectable
	{
		private Animator _animator;
		private bool _selected;

		#region ISelectable implementation

		public bool Selected {
			set 
			{
				// Setting the same value again returns early, so the animator is touched only on a
				// real change.
				if (_selected == value) 
				{
					return;
				}
				_selected = value;
				ChangeSelectInAnimator();
			}
			get 
			{
				return _selected;
			}
		}

		#endregion
	

		protected override void Awake()
		{
			base.Awake();
			// The Animator may be missing, in which case ChangeSelectInAnimator does nothing.
			_animator = this.gameObject.GetComponent<Animator>();
		}

		private void OnEnable()
		{
			// Changes made while the animator was inactive were skipped, so the stored flag is
			// pushed again on enable.
			ChangeSelectInAnimator();
		}

		private void ChangeSelectInAnimator()
		{
			if (_animator && _animator.isActiveAndEnabled) 
			{
				_animator.SetBool("IsSelected", Selected);
				this.Select();
			}
		}
		



	}
}
