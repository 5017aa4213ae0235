/*
 * Keeps the clan's help requests keyed by request id. Each public mutator calls a private helper
 * that changes the dictionary or the request, fires its own id-carrying signal if that signal
 * exists, and returns whether anything changed; only then does the public method call
 * _dispatchUpdate. _updateData reconciles against another instance by id only: it removes missing
 * requests and adds new ones, but leaves requests already present untouched, so their state and
 * helpers are not copied from the source.
 */
using System.Collections.Generic;
using Glib.utils;
using Brirerix.items;
using Brirerix.modules.clan.data.helpRequest;
using Brirerix.modules.clan.utils;
using org.osflash.signals;

namespace Brirerix.modules.clan.data
{
   public class ClanData_HelpRequests : ClanData_Base
   {
      private Dictionary<int, ClanHelpRequest_Base> _requests = new Dictionary<int, ClanHelpRequest_Base>();
      public ClanData_HelpRequests(){}

      public virtual Dictionary<int, ClanHelpRequest_Base> requests
      {
         get { return _requests; }
      }

      /// <summary>
      /// Returns a new list each time, so callers can modify the dictionary while walking the
      /// result.
      /// </summary>
      public virtual List<ClanHelpRequest_Base> requestToVector
      {
         get
         {
            List<ClanHelpRequest_Base> list = new List<ClanHelpRequest_Base>();
            foreach (ClanHelpRequest_Base request_base in _requests.Values)
            {
               list.Add(request_base);
            }
				return list;
         }
      }


      /// <summary>
      /// Each of the four signals passes the affected request id to listeners.
      /// </summary>
      private Signal<int> _REMOVED;
      public virtual Signal<int> REMOVED
      {
         get
         {
            if (_REMOVED == null)
					_REMOVED = new Signal<int>();
            return _REMOVED;
         }
      }

      private Signal<int> _ADDED;
      public virtual Signal<int> ADDED
      {
         get
         {
            if (_ADDED == null)
					_ADDED = new Signal<int>();
            return _ADDED;
         }
      }

      private Signal<int> _STATE_UPDATED;
      public virtual Signal<int> STATE_UPDATED
      {
         get
         {
            if (_STATE_UPDATED == null)
					_STATE_UPDATED = new Signal<int>();
            return _STATE_UPDATED;
         }
      }


      private Signal<int> _HELPED;
      public virtual Signal<int> HELPED
      {
         get
         {
            if (_HELPED == null)
					_HELPED = new Signal<int>();
            return _HELPED;
         }
      }        


		public virtual void stateUpdate(int requestId, int state)
		{
			if (_stateUpdate(requestId, state))
			{
				_dispatchUpdate();
			}
		}

		private bool _stateUpdate(int requestId, int state)
		{
			var helper = _requests.Get(requestId);
			// Unknown ids and unchanged states both return false.
			if (helper == null || helper.state == state) return false;
			helper.state = state;
			if (_STATE_UPDATED!=null)
				_STATE_UPDATED.dispatch(requestId);
			return true;
		}

		

		public virtual void help(int requestId, int helperGid)
		{
			if (_help(requestId, helperGid))
			{
				_dispatchUpdate();
			}
		}
		private bool _help(int requestId, int helperGid)
		{
			// Once the request exists this reports a change, whether or not helperGid was already
			// in helpers.
			var helper = _requests.Get(requestId);
			if (helper == null) return false;
			helper.helpers.Add(helperGid);
			if (_HELPED!=null)
				_HELPED.dispatch(requestId);
			return true;
		}

      protected override void _updateData(ClanData_Base data)
      {
			base._updateData(data);
			var dataClan = data as ClanData_HelpRequests;
         if(dataClan == null) return;

			// Iterates a copy because _removeRequest removes from _requests, and removing from a
			// Dictionary while enumerating it throws.
			var list = this.requestToVector;
			foreach (ClanHelpRequest_Base helper in list)
			{
				if (!dataClan._requests.ContainsKey(helper.requestId))
				{
					_removeRequest(helper.requestId);
				}
			}

			foreach (ClanHelpRequest_Base helper in dataClan._requests.Values)
			{
				if (!_requests.ContainsKey(helper.requestId))
				{
					_addRequest(helper);
				}
			}
		}

      public virtual ClanHelpRequest_Base getRequest(int requestId)
      {
         return _requests.Get(requestId);
      }

		/// <summary>
		/// Returns the first match in dictionary enumeration order, or null.
		/// </summary>
		public virtual ClanHelpRequest_Base getRequestByGid(int gid, int type)
		{
			foreach (ClanHelpRequest_Base request in _requests.Values)
			{
				if (request.senderGid == gid && request.type == type)
				{
					return request;
				}
			}
			return null;
		}

		/// <summary>
		/// Matching needs both the type and itemEquals with false as its second argument.
		/// </summary>
		public virtual ClanHelpRequest_Base getRequestByItem(ItemPoint item, int type)
		{
			foreach (ClanHelpRequest_Base request in _requests.Values)
			{
				if (request.type == type && request.item.itemEquals(item, false))
				{
					return request;
				}
			}
			return null;
		}

      protected override void _fromBuffer(ByteArray buffer)
      {
			base._fromBuffer(buffer);
			// The count is read as a short; a count of zero or less leaves the loop body unrun.
			// Entries with a repeated id overwrite earlier ones, and no signals fire.
			int size = buffer.ReadShort();
			for (int i = size; i > 0; i--)
			{
				ClanHelpRequest_Base helper = ClanHelpsUtils.fromBuffer(buffer);
				_requests[helper.requestId] = helper;
			}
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
         if(!_requests.ContainsKey(requestId)) return false;
         _requests.Remove(requestId);
         if(_REMOVED != null)
         {
            _REMOVED.dispatch(requestId);
         }
         return true;
      }

		
		public virtual void addRequest(ClanHelpRequest_Base request)
		{
			if (_addRequest(request))
			{
				_dispatchUpdate();
			}
		}
		/// <summary>
		/// An existing id is overwritten and still reported through ADDED.
		/// </summary>
		private bool _addRequest(ClanHelpRequest_Base request)
      {
	      if (request == null) return false;
	      _requests[request.requestId] = request;
	      if (_ADDED != null)
	      {
		      _ADDED.dispatch(request.requestId);
	      }
	      return true;
      }

   }
}
