/*
 * Keeps join requests to the clan keyed by request id. The public add/remove methods delegate to
 * private helpers that change the dictionary, fire addSgn/removeSgn with the request id when those
 * signals exist, and report whether _dispatchUpdate should follow. _fromBuffer fills the
 * dictionary without signals; _updateData removes ids the other instance lacks and adds ids it
 * alone has.
 */
using System.Collections.Generic;
using Glib.utils;
using org.osflash.signals;

namespace Brirerix.modules.clan.data
{
   public class ClanData_Request : ClanData_Base
   {
      public ClanData_Request() { }

      private Dictionary<int, ClanRequest> _requests = new Dictionary<int, ClanRequest>();


      /// <summary>
      /// Backing fields for the lazily created addSgn and removeSgn.
      /// </summary>
      private Signal<int> _addSgn;
      public virtual Signal<int> removeSgn
      {
         get
         {
            if (_removeSgn == null) _removeSgn = new Signal<int>();
            return this._removeSgn;
         }
      }

      private Signal<int> _removeSgn;
      public virtual Signal<int> addSgn
      {
         get
         {
            if (_addSgn == null) _addSgn = new Signal<int>();
            return this._addSgn;
         }
      }

      public virtual Dictionary<int, ClanRequest> requests
      {
         get { return _requests; }
      }

      protected override void _fromBuffer(ByteArray buffer)
      {
			base._fromBuffer(buffer);
			// Layout: short count, then per request an int id, int gid and int timestamp; repeated
			// ids overwrite.
			int size = buffer.ReadShort();
			for (int i = size; i > 0; i--)
			{
				ClanRequest request = new ClanRequest();
				request.requestId = buffer.ReadInt();
				request.gid = buffer.ReadInt();
				request.timestamp = buffer.ReadInt();
				_requests[request.requestId] = request;
			}
      }

      public virtual List<ClanRequest> requestsToVector()
      {
			List<ClanRequest> list = new List<ClanRequest>();
			foreach (ClanRequest request in _requests.Values)
			{
				list.Add(request);
			}
			return list;
      }

      public virtual ClanRequest getRequest(int requestId)
      {
         return _requests.Get(requestId);
      }

      /// <summary>
      /// Skips null values; returns the first request for gid in enumeration order, or null.
      /// </summary>
      public virtual ClanRequest getRequest_byGid(int gid)
      {
		      foreach (ClanRequest item in _requests.Values)
		      {
			      if (item != null && item.gid == gid)
				      return item;
		      }
		      return null;
      }

	   public virtual void removeRequest(int requestId)
	   {
		   if (_removeRequest(requestId))
		   {
			   _dispatchUpdate();
		   }
	   }

	   private bool _removeRequest(int requestId)
      {
			if (!_requests.ContainsKey(requestId)) return false;
			_requests.Remove(requestId);
			if (_removeSgn != null)
			{
				_removeSgn.dispatch(requestId);
			}
			return true;
      }

      public virtual void addRequest(ClanRequest request)
      {
         if (_addRequest(request))
         {
            _dispatchUpdate();
         }
      }
      /// <summary>
      /// Overwrites an existing id and still fires addSgn.
      /// </summary>
      private bool _addRequest(ClanRequest request)
      {
         if(request == null) return false;
         _requests[request.requestId] = request;
         if(_addSgn != null)
         {
            _addSgn.dispatch(request.requestId);
         }
         return true;
      }

      protected override void _updateData(ClanData_Base clanData)
      {
         base._updateData(clanData);
         var data = clanData as ClanData_Request;
         if(data == null) return;

         // Removal walks a copy, since _removeRequest mutates _requests.
         var list = this.requestsToVector();
         foreach (ClanRequest request in list)
         {
            if (data.getRequest(request.requestId) == null)
            {
               _removeRequest(request.requestId);
            }
         }

         // Requests already held by id are left as they are rather than refreshed.
         foreach (ClanRequest request in data._requests.Values)
         {
            if (this.getRequest(request.requestId) == null)
            {
               _addRequest(request);
            }
         }
      }

   }
}
