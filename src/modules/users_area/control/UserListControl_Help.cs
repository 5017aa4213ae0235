/*
 * Help list: friends and players, minus the client, whose labels show actual help according to
 * LabelsMng. activate wraps each user's labels info in a LabelObserver and fills _list with those
 * that have actual help. After that it follows two sources. Label updates add or remove one user
 * with a dispatch. Label controllers that gain access trigger a recheck that only adds users and
 * dispatches once.
 */
using System;
using System.Collections.Generic;

using Brirerix.model.account;
using Brirerix.modules.users_area.data;
using Brirerix.modules.playerInfo.info;
using Brirerix.modules.labels;
using Brirerix.modules.labels.control;

namespace Brirerix.modules.users_area.control
{
	public class UserListControl_Help : UserListControl_Base
	{
		/// <summary>
		/// Relays its label's updatedSgn as UPDATE carrying itself, so the handler knows which user
		/// changed; isActual holds the last known help state.
		/// </summary>
		private class LabelObserver
		{
			public PlayerInfo_LabelsBase label;
			public bool isActual;
			
			public org.osflash.signals.Signal<LabelObserver> UPDATE = new org.osflash.signals.Signal<LabelObserver> ();

			public void Init ()
			{
				label.updatedSgn.add(_updated);
			}

			private void _updated ()
			{
				UPDATE.dispatch (this);
			}
		}


		[Mivotix.Di.Inject] public LabelsMng labels;

		private List<LabelObserver> _helpList = new List<LabelObserver> ();


		public UserListControl_Help ()
		{
		}
		
		public override void init (string key)
		{
			base.init (key);
		}

		public override void activate ()
		{
			base.activate ();

			List<UserItem> usersList = map.getItems (new string[]{ UserTags.FRIENDS, UserTags.PLAYERS }, new string[]{ UserTags.CLIENT });

			for (int i = 0; i < usersList.Count; i++) {
				UserItem userItem = usersList[i];
				if (userItem == null) continue;
				if (userItem.hasGid) {
					playerInfoMng.getInfo (userItem.gid, "public");
					PlayerInfo_LabelsBase labelInfo = playerInfoMng.getInfo(userItem.gid, "labels") as PlayerInfo_LabelsBase;

					LabelObserver observer = new LabelObserver();
					observer.label = labelInfo;
					observer.Init();
					
					_helpList.Add(observer);
				}
			}

			foreach (LabelObserver observer in _helpList) {
				observer.isActual = labels.hasActualHelp(observer.label);
				if (observer.isActual) {
					_list.Add(map.getItem_byGid(observer.label.gid));
				}

				observer.UPDATE.add(_onLabelsUpdated);
			}

			// Each controller not yet accessed triggers one recheck when it gains access.
			foreach (LabelController_Base controller in labels.controllers.Values) {
				if (!controller.isAccess) {
					controller.accessedSgn.addOnce(_controllerActivated);
				}
			}

			_changeUpdate (true);
		}

		private void _controllerActivated ()
		{
			// Adds without a per-item dispatch and signals once only if the count grew; users
			// whose help ended are not removed here.
			int prevCount = _list.Count;

			foreach (LabelObserver observer in _helpList) {
				if (labels.hasActualHelp(observer.label)) {
					_onLabelsUpdated_actual(observer, false);
				}
			}

			_changeUpdate (prevCount != _list.Count);
		}

		private void _onLabelsUpdated_actual (LabelObserver labelsBase, bool needDispatch)
		{
			labelsBase.isActual = true;

			UserItem userItem = map.getItem_byGid (labelsBase.label.gid);
			if (userItem == null) return;
			
			// An item already listed is not added twice, and users missing from the map are
			// skipped.
			int index = _list.IndexOf(userItem);
			if (index != -1) return;
			
			_list.Add (userItem);
			
			_changeUpdate (needDispatch);
		}

		private void _onLabelsUpdated (LabelObserver labelsBase)
		{
			bool isActual = labels.hasActualHelp(labelsBase.label);
			// Ignores updates that leave the help state unchanged.
			if (isActual == labelsBase.isActual) return;
			labelsBase.isActual = isActual;

			if (isActual) {
				_onLabelsUpdated_actual (labelsBase, true);
			} else {
				_onLabelsUpdated_unactual (labelsBase, true);
			}
		}

		private void _onLabelsUpdated_unactual (LabelObserver labelsBase, bool needDispatch)
		{
			labelsBase.isActual = false;

			UserItem userItem = map.getItem_byGid (labelsBase.label.gid);
			if (userItem == null) return;

			int index = _list.IndexOf(userItem);
			if (index == -1) return;

			_list.RemoveAt(index);
			
			_changeUpdate (needDispatch);
		}

		/// <summary>
		/// Hook that every list change passes through; dispatches only when asked.
		/// </summary>
		protected virtual void _changeUpdate (bool needDispatch)
		{
			if (needDispatch) {
				_changed ();
			}
		}
	}
}
