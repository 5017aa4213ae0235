/*
 * Routes each message to a request by a type read from the front of its body. Register files typed
 * requests into per-type pools, and Handle always serves the first request in a pool. A pool is
 * dropped when its last request is removed, so every pool in the map holds at least one request.
 */
using System;
using System.Collections.Generic;
using Glib.socket;
using Glib.utils;

namespace Glib.socket.handlers
{
	public class SocketHandler_Data : SocketHandler_Register
	{
		public override void Destroy()
		{
		}

		public override void Handle(SocketMessage message)
		{
			if (message == null)
			{
				throw new ArgumentNullException("message==null!");
			}
			if (message.Body == null)
			{
				throw new ArgumentNullException("message.Body==null!");
			}
			if (message.Body.BytesAvailable == 0)
			{
				throw new ArgumentException("message.Body.BytesAvailable == 0!");
			}
			// Consumes the type, so the request sees the body positioned just after it.
			int type = message.Body.ReadShort();
			if (this._map.ContainsKey(type))
			{
				_Pool pool = this._map.Get(type);
				SocketRequest_Typed request = pool.Requests[0];
				// A SocketRequest_Adv is served once and removed; other requests stay. Example:
				// with two Adv requests of type 10, the first message removes and serves the first
				// one. The second message empties and drops the pool, and a third throws Unknown
				// type.
				if (request is SocketRequest_Adv)
				{
					pool.Requests.RemoveAt(0);
					if (pool.Requests.Count == 0)
					{
						this._map.Remove(type);
					}
				}
				request.Handle(message.Body);
			}
			else
			{
				throw new ArgumentException("Unknown type! type=" + type);
			}
		}

		public override void Register(SocketRequest_Base r)
		{
			SocketRequest_Typed request = r as SocketRequest_Typed;
			_Pool pool;
			if (this._map.ContainsKey(request.Type))
			{
				pool = this._map[request.Type];
			}
			else
			{
				pool = new _Pool();
				this._map[request.Type] = pool;
			}
			// A Callback can only open a pool, but other requests may still be added behind it.
			if (request is SocketRequest_Callback && pool.Requests.Count > 0)
			{
				throw new ArgumentException("SocketRequest_Callback need be unique!");
			}
			pool.Requests.Add(request);
		}

		private Dictionary<int, _Pool> _map = new Dictionary<int, _Pool>();
	}

	internal class _Pool
	{
		public List<SocketRequest_Typed> Requests = new List<SocketRequest_Typed>();
	}
}
