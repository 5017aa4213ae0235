/*
 * Keeps one viewed player's labels in step with server label events. activate waits for the
 * player's label info to load, subscribes to that player on the server, then hooks the label
 * manager's four shared user signals, activates the player's view controller and fires
 * activateSgn. Each later event is filtered by _gid, written to the PlayerInfo_Labels record,
 * passed to a per-type controller and announced on updateSgn.
 */
using Brirerix.modules.labels;
using Brirerix.modules.labels.control;
using Brirerix.modules.labels.data;
using Brirerix.modules.playerInfo.info;
using Brirerix.modules.playerInfo;
using Brirerix.net;
using Brirerix.net.bridge;
using org.osflash.signals;
using System;
using System.Collections.Generic;
using Mivotix.Di;

namespace Brirerix.modules.playerInfo.handlers
{
	public class FriendsLabelControl
	{
		[Inject]
		public PlayerInfoMng playerInfoMng;
		[Inject]
		public LabelsMng labels;
		[Inject]
		public IServerTime serverTime;
		[Inject]
		public INetBridge_Labels srv;

		private int _gid;
		private PlayerInfo_Labels _info;
		private Signal _activateSgn;
		private Signal _updateSgn;
		/// <summary>
		/// Per-label-type controllers, created on first use by _getController. destroy sets this to
		/// null, and the callbacks treat null as the destroyed flag so late events return early.
		/// </summary>
		private Dictionary<int,LabelFriends_Base> _controllers = new Dictionary<int, LabelFriends_Base>();
		public FriendsLabelControl()
		{
		}

		/// <summary>
		/// Created on first read, so the handlers dispatch only if some caller has already asked
		/// for the signal.
		/// </summary>
		public virtual Signal updateSgn
		{
			get
			{
				Signal d;
				if (_updateSgn != null)
				{
					d = _updateSgn;
				}
				else
				{
					d = _updateSgn = new Signal();
				}
				return d;
			}
		}

		public virtual Signal activateSgn
		{
			get
			{
				Signal d;
				if (_activateSgn != null)
				{
					d = _activateSgn;
				}
				else
				{
					d = _activateSgn = new Signal();
				}
				return d;
			}
		}

		public virtual void init(int gid)
		{
			_gid = gid;
		}

		/// <summary>
		/// If the label info already has data, the subscription request goes out at once; otherwise
		/// it goes out once, when the info's updatedSgn fires.
		/// </summary>
		public virtual void activate()
		{
			_info = playerInfoMng.getInfo(_gid, "labels", true) as PlayerInfo_Labels;
			if (_info.hasInfo)
			{
				_getInfo();
			}
			else
			{
				_info.updatedSgn.addOnce(new Action(this._getInfo));
			}
		}

		private void _getInfo()
		{
			if (_controllers == null)
			{
				return;
			}
			srv.UserAddSubscription(_gid).addOnce(new Action(this._addSubscriptionComplete));
		}

		private void _addSubscriptionComplete()
		{
			if (_controllers == null)
			{
				return;
			}
			// The label manager's signals are shared by all players, so each handler below ignores
			// events whose gid differs from _gid.
			labels.sgn_user_handleLabel.add(new Action<int, int, int>(this._handleLabel));
			labels.sgn_user_declineLabel.add(new Action<int, int>(this._declineLabel));
			labels.sgn_user_removeLabel.add(new Action<int, int>(this._removeLabel));
			labels.sgn_user_setLabel.add(new Action<int, LabelStateInfo_Base>(this._setLabel));
			labels.getViewController(_gid).activate();
			_complete();
		}

		private void _setLabel(int gid, LabelStateInfo_Base label)
		{
			if (gid != _gid)
			{
				return;
			}
			_info.setLabel(label);
			_getController(label.type).setLabel(gid, label);
			if (_updateSgn != null)
			{
				_updateSgn.dispatch();
			}
		}

		private void _removeLabel(int gid, int labelId)
		{
			if (gid != _gid)
			{
				return;
			}
			LabelStateInfo_Base label = _info.getLabel(labelId);
			if (label != null)
			{
				_info.removeLabel(labelId);
				_getController(label.type).removeLabel(gid, label);
				if (_updateSgn != null)
				{
					_updateSgn.dispatch();
				}
			}
		}

		private void _declineLabel(int gid, int labelId)
		{
			if (gid != _gid)
			{
				return;
			}
			LabelStateInfo_Base label = _info.getLabel(labelId);
			if (label == null)
			{
				return;
			}
			// Sets state 4 and stamps the server time before the record and the type's controller
			// are updated.
			label.state = 4;
			label.timestamp = serverTime.CurrentTime;
			_info.setLabel(label);
			_getController(label.type).declineLabel(gid, label);
			if (_updateSgn != null)
			{
				_updateSgn.dispatch();
			}
		}

		private void _handleLabel(int gidOwner, int labelId, int gidHelper)
		{
			if (gidOwner != _gid)
			{
				return;
			}
			LabelStateInfo_Base label = _info.getLabel(labelId);
			if (label == null)
			{
				return;
			}
			// Stamps the server time, records the helper's gid and sets state 1.
			label.timestamp = serverTime.CurrentTime;
			label.helper = gidHelper;
			label.state = 1;
			_info.setLabel(label);
			_getController(label.type).handleLabel(gidOwner, label, gidHelper);
			if (_updateSgn != null)
			{
				_updateSgn.dispatch();
			}
		}

		/// <summary>
		/// Returns true only for handleState 2, which leaves the label alone. State 1 declines and
		/// 0 removes through the same paths as server events. Any other value changes nothing and
		/// returns false.
		/// </summary>
		public virtual bool handleTargetLabel(int labelId, int handleState)
		{
			if (handleState == 2)
			{
				return true;
			}


			switch (handleState)
			{
			case 1:
				_declineLabel(_gid, labelId);
				break;

			case 0:
				_removeLabel(_gid, labelId);
				break;
			}
			return false;
		}

		/// <summary>
		/// TryGetValue leaves ctrl null for an unseen type, so the factory is asked and its result
		/// is cached under that type.
		/// </summary>
		private LabelFriends_Base _getController(int type)
		{
			LabelFriends_Base ctrl;
			_controllers.TryGetValue(type, out ctrl);
			if (ctrl == null)
			{
				ctrl = (_controllers[type] = labels.fct.getController_Friends(type));
			}
			return ctrl;
		}

		private void _complete()
		{
			if (_activateSgn != null)
			{
				_activateSgn.dispatch();
			}
		}

		/// <summary>
		/// Destroys the cached controllers and drops the view controller and server subscription
		/// for _gid. It then unsubscribes the four handlers and clears both signals. Delegates
		/// built from the same method and target compare equal, so remove finds the ones added
		/// earlier.
		/// </summary>
		public virtual void destroy()
		{
			if (_controllers != null)
			{
				foreach (var current in _controllers.Values)
				{
					if (current != null)
					{
						current.destroy();
					}
				}
				_controllers = null;
			}
			if (labels != null)
			{
				labels.removeViewController(_gid);
				labels.srv.UserRemoveSubscription(_gid);
				labels.sgn_user_handleLabel.remove(new Action<int, int, int>(this._handleLabel));
				labels.sgn_user_declineLabel.remove(new Action<int, int>(this._declineLabel));
				labels.sgn_user_removeLabel.remove(new Action<int, int>(this._removeLabel));
				labels.sgn_user_setLabel.remove(new Action<int, LabelStateInfo_Base>(this._setLabel));
			}
			if (_activateSgn != null)
			{
				_activateSgn.removeAll();
				_activateSgn = null;
			}
			if (_updateSgn != null)
			{
				_updateSgn.removeAll();
				_updateSgn = null;
			}
		}
	}
}
