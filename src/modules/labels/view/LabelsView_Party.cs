/*
 * Shows a single marker for a player's party labels. A click on the marker opens the party control
 * for that player when both party access and label access allow it.
 */
using System.Collections.Generic;

namespace Brirerix.modules.labels.view
{
	public class LabelsView_Party : global::Brirerix.modules.labels.view.LabelsView_Base
	{
		[Mivotix.Di.Inject]
		public global::Brirerix.modules.party.PartyModule party;

		private LabelViewObj _view;

		public LabelsView_Party()
		{
		}

		/// <summary>
		/// Collapses all party labels into one state: no labels gives NONE, any new label gives
		/// WAIT, otherwise HELPED. Example: states 2 and 0 give WAIT, while a lone state 3 gives
		/// HELPED.
		/// </summary>
		protected override void _updateInfo()
		{
			base._updateInfo();
            string state = NONE;
            List<global::Brirerix.modules.labels.data.LabelStateInfo_Base> labels_byType = _playerInfo.getLabels_byType( _info.type);
            if (labels_byType != null && labels_byType.Count > 0)
			{
                state = HELPED;
				System.Collections.Generic.List<global::Brirerix.modules.labels.data.LabelStateInfo_Base>.Enumerator enumerator = labels_byType.GetEnumerator();
				while (enumerator.MoveNext())
				{
					global::Brirerix.modules.labels.data.LabelStateInfo_Base current = enumerator.Current;
					if (current.isNew)
					{
                        state = WAIT;
						break;
					}
				}
			}
			_updateState(state);
		}

		/// <summary>
		/// The marker always uses the first view slot of the config. NONE removes the marker; any
		/// other state updates it, or creates it if none exists.
		/// </summary>
		private void _updateState(string state)
		{
			if (state == NONE)
			{
				if (_view != null)
				{
					_view.remove();
				}
				_view = null;
			}
			else if (_view != null)
			{
				_view.updateState(state);
			}
			else
			{
				_view = new global::Brirerix.modules.labels.view.LabelViewObj();
				injector.InjectInto(_view);
				_view.init(_info.viewInfo[0], state);
				_view.onClickedSgn.add(_onClicked);
			}
		}

		private void _onClicked()
		{
			// Opens only when the party module has access and a control for this gid, and the type
			// 1 (PARTY) label controller is accessible.
			if (party != null && party.getControl(gid) != null && party.isAccess && labels.controllerIsAccessed(1))
			{
				party.getControl(gid).open();
			}
		}

		protected override void _destroy()
		{
			// On teardown the view is destroyed rather than removed.
			if (_view != null)
			{
				_view.destroy();
			}
			_view = null;
			base._destroy();
		}
	}
}
