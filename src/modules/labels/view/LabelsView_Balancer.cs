/*
 * Shows one marker per balancer for a player's balancer labels. On each update the player's labels
 * are reduced to one state per balancer id: any new label gives WAIT, otherwise HELPED. All
 * balancers from BalancerProxy are then walked to create, update or remove their markers. Markers
 * live in ViewClickObserver objects kept in _viewMap by balancer id, and these are destroyed along
 * with this view.
 */
using System.Collections.Generic;
using Brirerix.confs.balancer;
using Brirerix.modules.labels.data;
using Brirerix.model.proxy;
using org.osflash.signals;

namespace Brirerix.modules.labels.view
{
	public class LabelsView_Balancer : global::Brirerix.modules.labels.view.LabelsView_Base
	{
		/// <summary>
		/// Pairs a marker view with its balancer id and relays clicks on the view as CLICKED with
		/// that id.
		/// </summary>
		private class ViewClickObserver
		{
			public global::Brirerix.modules.labels.view.LabelViewObj view;

			public int balancerId;

			public Signal<int> CLICKED;

			public void Destroy()
			{
				if (CLICKED != null)
				{
					CLICKED.removeAll();
					CLICKED = null;
				}
				if (view != null)
				{
					view.destroy();
					view = null;
				}
			}

			/// <summary>
			/// The view is removed and cleared before Destroy runs, so Destroy only clears the
			/// signal and does not call view.destroy.
			/// </summary>
			public void Remove()
			{
				if (view != null)
				{
					view.remove();
				}
				view = null;
				Destroy();
			}

			public void Init()
			{
				view.onClickedSgn.add(_clicked);
			}

			private void _clicked()
			{
				CLICKED.dispatch(balancerId);
			}

			public ViewClickObserver()
			{
				CLICKED = new Signal<int>();
			}
		}

		[Mivotix.Di.Inject]
		public BalancerProxy Proxy;

		private System.Collections.Generic.Dictionary<int, global::Brirerix.modules.labels.view.LabelsView_Balancer.ViewClickObserver> _viewMap;

		public LabelsView_Balancer()
		{
			_viewMap = new System.Collections.Generic.Dictionary<int, global::Brirerix.modules.labels.view.LabelsView_Balancer.ViewClickObserver>();
		}

		/// <summary>
		/// Example: balancer 3 with labels in states 1 and 0 gets WAIT, because a new label
		/// outranks HELPED. A balancer with no labels gets NONE and loses its marker.
		/// </summary>
		protected override void _updateInfo()
		{
			base._updateInfo();
			System.Collections.Generic.Dictionary<int, string> dictionary = new System.Collections.Generic.Dictionary<int, string>();
			System.Collections.Generic.List<LabelStateInfo_Base> list = _playerInfo.getLabels_byType(_info.type );
			if (list != null && list.Count > 0)
			{
                foreach (LabelStateInfo_Base current in list)
				{
					LabelStateInfo_Balancer labelStateInfo_Balancer = current as LabelStateInfo_Balancer;
					if (labelStateInfo_Balancer != null)
					{
						int balancerId = labelStateInfo_Balancer.balancerId;
						// The first label seen for a balancer sets its state; later labels can
						// only raise it to WAIT, never lower it back to HELPED.
						if ( dictionary.ContainsKey(balancerId) == false)
						{
                            dictionary[balancerId] = labelStateInfo_Balancer.isNew ? WAIT : HELPED;
						}
						else if (labelStateInfo_Balancer.isNew)
						{
                            dictionary[balancerId] = WAIT;
						}
					}
				}
			}
			System.Collections.Generic.Dictionary<int, BalancerInfo>.ValueCollection.Enumerator enumerator2 = Proxy.Infos.Values.GetEnumerator();
			while (enumerator2.MoveNext())
			{
				BalancerInfo current2 = enumerator2.Current;
				string state = !dictionary.ContainsKey(current2.Id) ? NONE : dictionary[current2.Id];
				_updateState(current2.Id, state);
			}
		}

		/// <summary>
		/// viewInfo is indexed by balancer id, so ids at or beyond its count are skipped. With 4
		/// slots, id 4 is ignored.
		/// </summary>
		private void _updateState(int id, string state)
		{
			if (_info.viewInfo.Count <= id)
			{
				return;
			}
			LabelsView_Balancer.ViewClickObserver viewClickObserver = global::Glib.utils.Extensions.Get<int, LabelsView_Balancer.ViewClickObserver>(_viewMap, id);
			// NONE removes the marker and its map entry; an unknown id just has nothing to remove.
			if (state == NONE)
			{
				if (viewClickObserver != null)
				{
					viewClickObserver.Remove();
				}
				_viewMap.Remove(id);
			}
			else if (viewClickObserver != null)
			{
				viewClickObserver.view.updateState(state);
			}
			else
			{
				// The observer is stored first, and the view is injected before its init.
				viewClickObserver = new LabelsView_Balancer.ViewClickObserver();
				_viewMap[id] = viewClickObserver;
				viewClickObserver.balancerId = id;
				viewClickObserver.view = new LabelViewObj();
				injector.InjectInto(viewClickObserver.view);
				viewClickObserver.view.init(_info.viewInfo[id], state);
				viewClickObserver.CLICKED.add(_onClicked);
			}
		}

		private void _onClicked(int balancerId)
		{
		}

		/// <summary>
		/// Runs after the base class has unsubscribed from label and player updates, so
		/// _updateState is not reached with the nulled map. Observers are destroyed, not removed,
		/// so view.destroy runs for each one.
		/// </summary>
		protected override void _destroy()
		{
			if (_viewMap != null)
			{
				System.Collections.Generic.Dictionary<int, LabelsView_Balancer.ViewClickObserver>.ValueCollection.Enumerator enumerator = _viewMap.Values.GetEnumerator();
				while (enumerator.MoveNext())
				{
					LabelsView_Balancer.ViewClickObserver current = enumerator.Current;
					if (current != null)
					{
						current.Destroy();
					}
				}
				_viewMap = null;
			}
			base._destroy();
		}
	}
}
