using System.Collections.Generic;
using org.osflash.signals;

namespace Brirerix.modules.clan.data
{
	/// <summary>
	/// Special statuses of the clan members (admin, subadmin) keyed by gid, and the status
	/// transitions waiting for an answer.
	/// </summary>
	public class ClanData_UserStatus : ClanData_Base
	{
		private Dictionary<int, ClanUserStatus> _usersStatus = new Dictionary<int, ClanUserStatus>();
		private List<ClanUserStatus_Transition> _transitions = new List<ClanUserStatus_Transition>();

		/// <summary>Fired with the gid whose status or transition changed.</summary>
		public Signal<int> changeSgn = new Signal<int>();

		public virtual Dictionary<int, ClanUserStatus> usersStatus
		{
			get { return _usersStatus; }
		}

		public virtual List<ClanUserStatus_Transition> transitions
		{
			get { return _transitions; }
		}

		/// <summary>ClanUserStatus.NONE for a gid with no special status.</summary>
		public virtual int getUserStatus(int gid)
		{
			ClanUserStatus status;
			return _usersStatus.TryGetValue(gid, out status) ? status.status : ClanUserStatus.NONE;
		}

		/// <summary>The pending transition that targets the gid, or null.</summary>
		public virtual ClanUserStatus_Transition getUserTransition(int gid)
		{
			return _transitions.Find(t => t.targetGid == gid);
		}

		public virtual bool hasTransition(ClanUserStatus_Transition transition)
		{
			return transition != null && _transitions.Exists(t => t.isEqual(transition));
		}

		public virtual void updateStatus(ClanUserStatus status)
		{
			if (status == null)
				return;
			_usersStatus[status.gid] = status;
			changeSgn.dispatch(status.gid);
			_dispatchUpdate();
		}

		public virtual void addTransition(ClanUserStatus_Transition transition)
		{
			if (transition == null || hasTransition(transition))
				return;
			_transitions.Add(transition);
			changeSgn.dispatch(transition.targetGid);
			_dispatchUpdate();
		}

		public virtual void removeTransition(ClanUserStatus_Transition transition)
		{
			if (_transitions.RemoveAll(t => t.isEqual(transition)) == 0)
				return;
			changeSgn.dispatch(transition.targetGid);
			_dispatchUpdate();
		}

		/// <summary>
		/// Byte count of statuses (gid, status byte, timestamp), then byte count of transitions
		/// (initiator, target, type byte, timestamp).
		/// </summary>
		protected override void _fromBuffer(ByteArray buffer)
		{
			base._fromBuffer(buffer);
			for (int i = buffer.ReadByte(); i > 0; i--)
			{
				ClanUserStatus status = new ClanUserStatus();
				status.gid = buffer.ReadInt();
				status.status = buffer.ReadByte();
				status.timestamp = buffer.ReadInt();
				_usersStatus[status.gid] = status;
			}
			for (int i = buffer.ReadByte(); i > 0; i--)
			{
				ClanUserStatus_Transition transition = new ClanUserStatus_Transition();
				transition.initiatorGid = buffer.ReadInt();
				transition.targetGid = buffer.ReadInt();
				transition.type = buffer.ReadByte();
				transition.timestamp = buffer.ReadInt();
				_transitions.Add(transition);
			}
		}

		protected override void _toDefault()
		{
			base._toDefault();
			_usersStatus.Clear();
			_transitions.Clear();
		}

		protected override void _updateData(ClanData_Base data)
		{
			base._updateData(data);
			ClanData_UserStatus other = data as ClanData_UserStatus;
			if (other == null)
				return;
			_usersStatus = new Dictionary<int, ClanUserStatus>(other._usersStatus);
			_transitions = new List<ClanUserStatus_Transition>(other._transitions);
		}
	}
}
