/*
 * Coordinates the player's labels. Init asks the server bridge for the saved state, then
 * _initComplete adds a controller state for every configured label type and builds one controller
 * per state. When the base module calls triggerComplete, the bridge is asked to activate, and on
 * success ready leads to _ready. _ready activates the local view and the controllers, replays
 * labels already in state 1 and subscribes to server callbacks, which are relayed as signals.
 * Local label changes go into the shared LabelsStateInfo and are announced through the sgn_
 * signals, so views and other modules react without polling.
 */
using UnityEngine;

namespace Brirerix.modules.labels
{
	public class LabelsMng : global::Brirerix.modules.GameAccessableModule
	{
		/// <summary>
		/// Fires after a label created by setHelpLabel has been stored in stateInfo.
		/// </summary>
		public org.osflash.signals.Signal<global::Brirerix.modules.labels.data.LabelStateInfo_Base> sgn_setLabel;

		/// <summary>
		/// Fires for each label accepted as helped, both during the replay in _ready and on live
		/// server callbacks.
		/// </summary>
		public org.osflash.signals.Signal<global::Brirerix.modules.labels.data.LabelStateInfo_Base> sgn_helpedLabel;

		/// <summary>
		/// Fires after deleteLabel has removed the label, so the dispatched object has already been
		/// destroyed and its state listeners cleared.
		/// </summary>
		public org.osflash.signals.Signal<global::Brirerix.modules.labels.data.LabelStateInfo_Base> sgn_deleteLabel;

		/// <summary>
		/// Fires after declineLabel has set state 4 (DECLINED) and stamped the server time.
		/// </summary>
		public org.osflash.signals.Signal<global::Brirerix.modules.labels.data.LabelStateInfo_Base> sgn_declineLabel;

		/// <summary>
		/// The sgn_user_ signals relay server callbacks unchanged. Arguments are a gid and a label
		/// id, except for handle, which passes the owner gid, the label id and the helper gid.
		/// </summary>
		public org.osflash.signals.Signal<int, int> sgn_user_declineLabel;

		public org.osflash.signals.Signal<int, int> sgn_user_removeLabel;

		public org.osflash.signals.Signal<int, global::Brirerix.modules.labels.data.LabelStateInfo_Base> sgn_user_setLabel;

		public org.osflash.signals.Signal<int, int, int> sgn_user_handleLabel;

		/// <summary>
		/// Controllers keyed by the type each reports, filled once in _initComplete.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, global::Brirerix.modules.labels.control.LabelController_Base> _controllers;

		public global::Brirerix.modules.labels.control.LabelController_Fct fct;

		public global::Brirerix.modules.labels.view.LabelsView_Fct view_fct;

		/// <summary>
		/// View controllers keyed by player gid, created lazily by getViewController.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, global::Brirerix.modules.labels.view.LabelsViewController> _viewMap;

		[Mivotix.Di.Inject]
		public Mivotix.Di.IInjector injector;

		[Mivotix.Di.Inject]
		public global::Brirerix.net.IServerTime serverTime;

		[Mivotix.Di.Inject]
		public global::Brirerix.userData.UserProxy userdata;

		[Mivotix.Di.Inject]
		public global::Brirerix.confs.labels.LabelsInfo labelsInfo;

		[Mivotix.Di.Inject]
		public global::Brirerix.net.bridge.INetBridge_Labels srv;

		public LabelsMng()
		{
			sgn_setLabel = new org.osflash.signals.Signal<global::Brirerix.modules.labels.data.LabelStateInfo_Base>();
			sgn_helpedLabel = new org.osflash.signals.Signal<global::Brirerix.modules.labels.data.LabelStateInfo_Base>();
			sgn_deleteLabel = new org.osflash.signals.Signal<global::Brirerix.modules.labels.data.LabelStateInfo_Base>();
			sgn_declineLabel = new org.osflash.signals.Signal<global::Brirerix.modules.labels.data.LabelStateInfo_Base>();
			sgn_user_declineLabel = new org.osflash.signals.Signal<int, int>();
			sgn_user_removeLabel = new org.osflash.signals.Signal<int, int>();
			sgn_user_setLabel = new org.osflash.signals.Signal<int, global::Brirerix.modules.labels.data.LabelStateInfo_Base>();
			sgn_user_handleLabel = new org.osflash.signals.Signal<int, int, int>();
			_controllers = new System.Collections.Generic.Dictionary<int, global::Brirerix.modules.labels.control.LabelController_Base>();
			fct = new global::Brirerix.modules.labels.control.LabelController_Fct();
			view_fct = new global::Brirerix.modules.labels.view.LabelsView_Fct();
			_viewMap = new System.Collections.Generic.Dictionary<int, global::Brirerix.modules.labels.view.LabelsViewController>();
		}

		/// <summary>
		/// Reads the module's Info as LabelsStateInfo; _initComplete assigns Info from the server
		/// reply.
		/// </summary>
		public virtual global::Brirerix.modules.labels.data.LabelsStateInfo stateInfo
		{
			get
			{
				return Info as global::Brirerix.modules.labels.data.LabelsStateInfo;
			}
		}

		/// <summary>
		/// Controller for type 0 (BALANCER); null if none was built or if it is of another class.
		/// </summary>
		public virtual global::Brirerix.modules.labels.control.LabelController_Balancer balancer
		{
			get
			{
				return getController(0) as global::Brirerix.modules.labels.control.LabelController_Balancer;
			}
		}

		public virtual System.Collections.Generic.Dictionary<int, global::Brirerix.modules.labels.control.LabelController_Base> controllers
		{
			get
			{
				return _controllers;
			}
		}

		/// <summary>
		/// The controller is taken out of the map before it is destroyed, so no destroyed
		/// controller stays reachable. Unknown gids are ignored.
		/// </summary>
		public virtual void removeViewController(int gid)
		{
			global::Brirerix.modules.labels.view.LabelsViewController labelsViewController = global::Glib.utils.Extensions.Get<int, global::Brirerix.modules.labels.view.LabelsViewController>(_viewMap, gid);
			if (labelsViewController != null)
			{
				_viewMap.Remove(gid);
				labelsViewController.destroy();
			}
		}

		/// <summary>
		/// Get-or-create. A new controller is stored before injection and init, so every later call
		/// for the same gid returns this one instance.
		/// </summary>
		public virtual global::Brirerix.modules.labels.view.LabelsViewController getViewController(int gid)
		{
			global::Brirerix.modules.labels.view.LabelsViewController labelsViewController = global::Glib.utils.Extensions.Get<int, global::Brirerix.modules.labels.view.LabelsViewController>(_viewMap, gid);
			if (labelsViewController == null)
			{
				labelsViewController = new global::Brirerix.modules.labels.view.LabelsViewController();
				_viewMap[gid] = labelsViewController;
				injector.InjectInto(labelsViewController);
				labelsViewController.init(gid, view_fct);
			}
			return labelsViewController;
		}

		/// <summary>
		/// Only requests the state; _initComplete continues once, when the bridge replies, and it
		/// is the one that calls InitComplete.
		/// </summary>
		public override void Init()
		{
			base.Init();
			srv.Init().addOnce(new System.Action<global::Brirerix.modules.labels.data.LabelsStateInfo>(this._initComplete));
		}

		private void _initComplete(global::Brirerix.modules.labels.data.LabelsStateInfo stateInfo)
		{
			// The controller and view builders get the injector before any controller is created
			// below.
			fct.init(injector);
			view_fct.init(injector);
			Info = stateInfo;
			Trigger = labelsInfo.triggerInfo;
			// Every label type in the config gets a controller state, and a fresh one is made when
			// the server sent none. The next loop therefore builds a controller for each
			// configured type, plus any other types the server sent.
			System.Collections.Generic.Dictionary<int, global::Brirerix.confs.labels.LabelInfo_Base>.ValueCollection.Enumerator enumerator = labelsInfo.labels.Values.GetEnumerator();
			while (enumerator.MoveNext())
			{
				global::Brirerix.confs.labels.LabelInfo_Base current = enumerator.Current;
				if (!stateInfo.hasController(current.type))
				{
					stateInfo.controllersInfo[current.type] = global::Brirerix.modules.labels.data.LabelControllerStateInfo.factoryMethod(current.type);
				}
			}
			System.Collections.Generic.Dictionary<int, global::Brirerix.modules.labels.data.LabelControllerStateInfo>.ValueCollection.Enumerator enumerator2 = stateInfo.controllersInfo.Values.GetEnumerator();
			while (enumerator2.MoveNext())
			{
				global::Brirerix.modules.labels.data.LabelControllerStateInfo current2 = enumerator2.Current;
				// Each controller is keyed by the type it reports, so if two states produce the
				// same type, only the last one is kept.
				global::Brirerix.modules.labels.control.LabelController_Base labelController_Base = fct.getController_User(current2, labelsInfo.getInfo(current2.type));
				_controllers[labelController_Base.type] = labelController_Base;
			}
			// Signals the end of init only after all controllers exist.
			InitComplete();
		}

		public override void Activate()
		{
			base.Activate();
			getController(userdata.Gid);
		}

		/// <summary>
		/// Activation must be confirmed by the server before the module can become ready.
		/// </summary>
		protected override void triggerComplete()
		{
			srv.Activate().addOnce(new System.Action<bool>(this.accessComplete));
		}

		protected override void accessComplete(bool success)
		{
			base.accessComplete(success);
			// On failure the module stays not ready and no callbacks are subscribed.
			if (success)
			{
				ready();
			}
		}

		protected override void _ready()
		{
			base._ready();
			// Controllers are activated before helped labels are replayed, so labelHelped reaches
			// active controllers. Server callbacks are added last, after the local state is
			// replayed.
			getViewController(userdata.Gid).activate();
			System.Collections.Generic.Dictionary<int, global::Brirerix.modules.labels.control.LabelController_Base>.ValueCollection.Enumerator enumerator = _controllers.Values.GetEnumerator();
			while (enumerator.MoveNext())
			{
				global::Brirerix.modules.labels.control.LabelController_Base current = enumerator.Current;
				current.activate();
			}
			System.Collections.Generic.Dictionary<int, global::Brirerix.modules.labels.data.LabelStateInfo_Base>.ValueCollection.Enumerator enumerator2 = stateInfo.labelsMap.Values.GetEnumerator();
			while (enumerator2.MoveNext())
			{
				global::Brirerix.modules.labels.data.LabelStateInfo_Base current2 = enumerator2.Current;
				// Labels saved in state 1 (HELPED_NOT_ACCEPT) are passed to their controllers as
				// helped again.
				if (current2.state == 1)
				{
					_acceptLabelHelp(current2);
				}
			}
			srv.HelpedClb.add(new System.Action<int, int>(this._onLabelHelped));
			srv.DeclineClb.add(new System.Action<int, int>(this._user_declineLabel));
			srv.HandledClb.add(new System.Action<int, int, int>(this._user_handleLabel));
			srv.RemoveClb.add(new System.Action<int, int>(this._user_removeLabel));
			srv.LabelSetClb.add(new System.Action<int, global::Brirerix.modules.labels.data.LabelStateInfo_Base>(this._user_setLabel));
		}

		private void _user_setLabel(int gid, global::Brirerix.modules.labels.data.LabelStateInfo_Base label)
		{
			sgn_user_setLabel.dispatch(gid, label);
		}

		private void _user_removeLabel(int gid, int labelId)
		{
			sgn_user_removeLabel.dispatch(gid, labelId);
		}

		private void _user_handleLabel(int gidOwner, int labelId, int gidHelper)
		{
			sgn_user_handleLabel.dispatch(gidOwner, labelId, gidHelper);
		}

		private void _user_declineLabel(int gid, int labelId)
		{
			sgn_user_declineLabel.dispatch(gid, labelId);
		}

		/// <summary>
		/// Only a label still in state 0 (NEW) takes help; unknown ids and repeats are ignored.
		/// Example: help from gid 42 for label 7 in state 0 sets helper to 42, stamps the server
		/// time and sets state to 1. That fires the label's stateSgn, and then the controller and
		/// sgn_helpedLabel are notified.
		/// </summary>
		private void _onLabelHelped(int gid, int labelId)
		{
			global::Brirerix.modules.labels.data.LabelStateInfo_Base label_byId = stateInfo.getLabel_byId(labelId);
			if (label_byId == null || label_byId.state != 0)
			{
				return;
			}
			label_byId.helper = gid;
			label_byId.timestamp = serverTime.CurrentTime;
			label_byId.state = 1;
			_acceptLabelHelp(label_byId);
		}

		/// <summary>
		/// Requires a controller for label.type.
		/// </summary>
		private void _acceptLabelHelp(global::Brirerix.modules.labels.data.LabelStateInfo_Base label)
		{
			getController(label.type).labelHelped(label);
			sgn_helpedLabel.dispatch(label);
		}

		public virtual global::Brirerix.modules.labels.control.LabelController_Base getController(int type)
		{
			return global::Glib.utils.Extensions.Get<int, global::Brirerix.modules.labels.control.LabelController_Base>(_controllers, type);
		}

		/// <summary>
		/// True only when both this module and the controller of that type have access. The type
		/// must have a controller.
		/// </summary>
		public virtual bool controllerIsAccessed(int type)
		{
			return isAccess && getController(type).isAccess;
		}

		public virtual bool hasLabel_bySign(global::Brirerix.modules.labels.LabelParams params__)
		{
			return getLabel_bySign(params__) != null;
		}

		/// <summary>
		/// Linear scan over all labels that returns the first match; the type check happens inside
		/// isEqual.
		/// </summary>
		public virtual global::Brirerix.modules.labels.data.LabelStateInfo_Base getLabel_bySign(global::Brirerix.modules.labels.LabelParams params__)
		{
			System.Collections.Generic.Dictionary<int, global::Brirerix.modules.labels.data.LabelStateInfo_Base>.ValueCollection.Enumerator enumerator = stateInfo.labelsMap.Values.GetEnumerator();
			while (enumerator.MoveNext())
			{
				global::Brirerix.modules.labels.data.LabelStateInfo_Base current = enumerator.Current;
				if (current.isEqual(params__))
				{
					return current;
				}
			}
			return null;
		}

		/// <summary>
		/// Always returns a new list, empty when no label has that type.
		/// </summary>
		public virtual System.Collections.Generic.List<global::Brirerix.modules.labels.data.LabelStateInfo_Base> getLabels_byType(int type)
		{
			System.Collections.Generic.List<global::Brirerix.modules.labels.data.LabelStateInfo_Base> list = new System.Collections.Generic.List<global::Brirerix.modules.labels.data.LabelStateInfo_Base>();
			System.Collections.Generic.Dictionary<int, global::Brirerix.modules.labels.data.LabelStateInfo_Base>.ValueCollection.Enumerator enumerator = stateInfo.labelsMap.Values.GetEnumerator();
			while (enumerator.MoveNext())
			{
				global::Brirerix.modules.labels.data.LabelStateInfo_Base current = enumerator.Current;
				if (current.type == type)
				{
					list.Add(current);
				}
			}
			return list;
		}

		/// <summary>
		/// Asynchronous: the controller's signal delivers the created label once. Requires a
		/// controller for the params type.
		/// </summary>
		public virtual void setHelpLabel(global::Brirerix.modules.labels.LabelParams labelParams)
		{
			getController(labelParams.type).setHelpLabel(labelParams).addOnce(new System.Action<global::Brirerix.modules.labels.data.LabelStateInfo_Base>(this._setHelpLabelComplete));
		}

		private void _setHelpLabelComplete(global::Brirerix.modules.labels.data.LabelStateInfo_Base label)
		{
			// A null result means creation failed, so nothing is stored or announced.
			if (label == null)
			{
				return;
			}
			// addLabel replaces any label with the same id and destroys the old one first.
			stateInfo.addLabel(label);
			sgn_setLabel.dispatch(label);
		}

		/// <summary>
		/// Local removal only; unknown ids are ignored and no server request is made here.
		/// </summary>
		public virtual void deleteLabel(int labelId)
		{
			global::Brirerix.modules.labels.data.LabelStateInfo_Base label_byId = stateInfo.getLabel_byId(labelId);
			if (label_byId != null)
			{
				stateInfo.deleteLabel(labelId);
				sgn_deleteLabel.dispatch(label_byId);
			}
		}

		/// <summary>
		/// Changes only local state, and the state setter fires the label's stateSgn. Unlike
		/// closeLabel, no request is sent to the server.
		/// </summary>
		public virtual void declineLabel(int labelId)
		{
			global::Brirerix.modules.labels.data.LabelStateInfo_Base label_byId = stateInfo.getLabel_byId(labelId);
			if (label_byId != null)
			{
				label_byId.state = 4;
				label_byId.timestamp = serverTime.CurrentTime;
				sgn_declineLabel.dispatch(label_byId);
			}
		}

		/// <summary>
		/// Marks the label as state 3 (CLOSED) locally, then sends the close with the thanks flag
		/// to the server. Nothing is sent for unknown ids.
		/// </summary>
		public virtual void closeLabel(int labelId, bool thanks)
		{
			global::Brirerix.modules.labels.data.LabelStateInfo_Base label_byId = stateInfo.getLabel_byId(labelId);
			if (label_byId != null)
			{
				label_byId.state = 3;
				label_byId.timestamp = serverTime.CurrentTime;
				srv.LabelClose(labelId, thanks).addOnce(new System.Action(this._onHelpClosed));
			}
		}

		private void _onHelpClosed()
		{
		}

		/// <summary>
		/// Checks whether the given player info holds any open label this module can handle.
		/// Returns false while this module lacks access or when the info or its map is missing.
		/// </summary>
		public virtual bool hasActualHelp(global::Brirerix.modules.playerInfo.info.PlayerInfo_LabelsBase info)
		{
			if (isAccess && info != null && info.labelsMap != null)
			{
				System.Collections.Generic.Dictionary<int, global::Brirerix.modules.labels.data.LabelStateInfo_Base>.ValueCollection.Enumerator enumerator = info.labelsMap.Values.GetEnumerator();
				while (enumerator.MoveNext())
				{
					global::Brirerix.modules.labels.data.LabelStateInfo_Base current = enumerator.Current;
					if (isActualLabel(current))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// A label is open when it is in state 0 (NEW) and has an accessible controller of its
		/// type. The null check on the controller keeps labels of unknown types from throwing.
		/// </summary>
		public virtual bool isActualLabel(global::Brirerix.modules.labels.data.LabelStateInfo_Base label)
		{
			return label != null && label.state == 0 && getController(label.type) != null && getController(label.type).isAccess;
		}
	}
}
