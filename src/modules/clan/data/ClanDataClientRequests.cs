using System.Collections.Generic;
using org.osflash.signals;

namespace Brirerix.modules.clan.data
{
	/// <summary>
	/// The player's own clan join requests keyed by requestId; ADD and REMOVE carry the requestId.
	/// </summary>
	public class ClanDataClientRequests
	{
		public Signal<int> ADD = new Signal<int>();
		public Signal<int> REMOVE = new Signal<int>();
		/// <summary>Fired after the request was removed because the clan answered it.</summary>
		public Signal<int> ACCEPTED = new Signal<int>();
		public Signal<int> DECLINED = new Signal<int>();

		private Dictionary<int, ClanClientRequest> _requests = new Dictionary<int, ClanClientRequest>();

		public virtual Dictionary<int, ClanClientRequest> requests
		{
			get { return _requests; }
		}

		/// <summary>A copy, so callers may remove while walking it.</summary>
		public virtual List<ClanClientRequest> requestsToVector
		{
			get { return new List<ClanClientRequest>(_requests.Values); }
		}

		public virtual ClanClientRequest getRequest(int requestId)
		{
			ClanClientRequest item;
			return _requests.TryGetValue(requestId, out item) ? item : null;
		}

		/// <summary>
		/// Replaces an entry with the same id; null is ignored.
		/// </summary>
		public virtual void addRequest(ClanClientRequest item)
		{
			if (item == null)
				return;
			_requests[item.requestId] = item;
			ADD.dispatch(item.requestId);
		}

		/// <summary>
		/// REMOVE fires only when the id was present.
		/// </summary>
		public virtual bool removeRequest(int requestId)
		{
			if (!_requests.Remove(requestId))
				return false;
			REMOVE.dispatch(requestId);
			return true;
		}

		public virtual int requestCount
		{
			get { return _requests.Count; }
		}

		/// <summary>Null when no request to that clan is pending.</summary>
		public virtual ClanClientRequest getRequest_byClanId(int clanId)
		{
			foreach (ClanClientRequest request in _requests.Values)
			{
				if (request.clanId == clanId)
					return request;
			}
			return null;
		}

		public virtual void acceptRequest(int requestId)
		{
			if (removeRequest(requestId))
				ACCEPTED.dispatch(requestId);
		}

		public virtual void declineRequest(int requestId)
		{
			if (removeRequest(requestId))
				DECLINED.dispatch(requestId);
		}
	}
}
