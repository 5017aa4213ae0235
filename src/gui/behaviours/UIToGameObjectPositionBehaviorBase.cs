/*
 * Pins a UI element to a world object. Setting Model while the mediator is enabled snaps the
 * element to the object's position in UI world space and then calls an overridable hook that
 * subclasses use for further adjustment.
 */
using Brirerix.inputs;
using Brirerix.objects;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.gui.behaviours
{
	public class UIToGameObjectPositionBehaviorBase : UIBehavior
	{

		#region dependencies

		[Inject]
		public GameWorldCmds GameWorldCmds;

		[Inject]
		public Brirerix.gui.core.UIUtils UiUtils;

		#endregion

		private BrirerixObjectModel _model;
		public BrirerixObjectModel Model
		{
			get { return _model; }
			set
			{
				_model = value;
				// Outside the Enabled state, setting Model only stores it; nothing in this class
				// places the element later.
				if (Mediator.State == gui.controls.UiMediatorState.Enabled)
				{
					ValidatePosition();
				}
			}
		}
		
		public UIToGameObjectPositionBehaviorBase()
		{
		}

		protected void ValidatePosition()
		{
			// A null model leaves the element where it is and skips the hook.
			if (_model == null)
			{
				return;
			}
			
			Vector3 uiPosition = UiUtils.BrirerixObjectToWorldUI(_model);

			Mediator.gameObject.transform.position = uiPosition;
			_validatePosition(uiPosition);
		}

		/// <summary>
		/// No-op by default; it receives the position already assigned to the transform.
		/// </summary>
		protected virtual void _validatePosition(Vector3 uiPosition)
		{
		}
	}
}
