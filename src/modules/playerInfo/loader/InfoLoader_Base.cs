/*
 * Caches one info object per gid and batches server loads for them. getInfo creates the object on
 * first request and, if it is updatable, queues its gid. Each queued gid restarts a frame delay,
 * after which all queued gids go out in a single _loadInfo call. Only one batch is in flight at a
 * time. _loadComplete resets any gids the response left out, then sends whatever was queued in the
 * meantime.
 */
using System;
using System.Collections.Generic;
using Brirerix.cmds;
using Brirerix.modules.playerInfo.info;
using Brirerix.userData;
using Mivotix.Di;
using Glib.utils;

namespace Brirerix.modules.playerInfo.loader
{
	public class InfoLoader_Base
	{
		private static int FRAMES = 2;

		[Inject] public IInjector injector;
		[Inject] public UserProxy UserProxy;

		private ComFrameOut _delay;
		private bool _isLoaded;

		private Dictionary<int, int> _loading = new Dictionary<int, int>();
		private string _tag;

		private Dictionary<int, int> _tasks = new Dictionary<int, int>();

		protected Dictionary<int, IPlayerInfo> _store = new Dictionary<int, IPlayerInfo>();

		public InfoLoader_Base( string tag )
		{
			_tag = tag;
		}

		public virtual string tag
		{
			get { return _tag; }
		}

		public virtual bool hasInfo( int gid )
		{
			return _store.ContainsKey(gid) ? _store[gid].hasInfo : false;
		}

		public virtual IPlayerInfo getInfo( int gid, bool necessarilyUpdate )
		{
			var first = false;
			var info = _store.Get(gid);

			if ( info == null )
			{
				first = true;

				// The local player gets the subclass's live user variant instead of a
				// server-filled object.
				if ( gid == UserProxy.Gid )
					info = _factoryMethod_userData(gid);
				else
					info = _factoryMethod(gid);

				_store[gid] = info;
			}

			if ( info.isUpdatable() )
			{
				// Only a newly created info or a forced update is reset and queued; later plain
				// getInfo calls return the cached object untouched.
				if ( first || necessarilyUpdate )
				{
					info.toUpdate();
					_toLoad(gid);
				}
			}

			return info;
		}

		public IPlayerInfo getInfo( int gid )
		{
			return getInfo(gid, false);
		}

		public virtual void addInfo( IPlayerInfo info )
		{
			if ( info == null )
				return;

			_store[info.gid] = info;
		}

		private void _toLoad( int gid )
		{
			_tasks[gid] = gid;

			_load();
		}

		private void _load()
		{
			if ( _isLoaded )
				return;

			_startDelay();
		}

		private void _stopDelay()
		{
			if ( _delay != null )
				_delay.reset();

			_delay = null;
		}

		private void _startDelay()
		{
			// Cancelling the running delay first means each new request pushes the batch back, so
			// requests made in quick succession share one server call.
			_stopDelay();

			_delay = injector.GetInstance(typeof( ComFrameOut )) as ComFrameOut;
			_delay.frame = FRAMES;
			_delay.finish.addOnce(_nextTask);
			_delay.execute();
		}

		private void _nextTask()
		{
			_stopDelay();

			if ( _isLoaded || _tasks.Count == 0 )
				return;

			var gids = new List<int>();

			foreach ( var task in _tasks.Values )
			{
				gids.Add(task);

				_loading[task] = task;
			}

			if ( gids.Count <= 0 )
				return;

			// Stays true until _loadComplete runs, so _load ignores new requests and they wait in
			// _tasks for the next batch.
			_isLoaded = true;
			_loadInfo(gids);
		}

		protected virtual void _loadInfo( List<int> gids )
		{
			throw new Exception("Method should be override!");
		}

		protected virtual void _loadComplete( List<int> gids )
		{
			for ( int i = 0; i < gids.Count; i++ )
			{
				var gid = gids[i];

				_loading.Remove(gid);

				_tasks.Remove(gid);
			}

			// Gids that were sent but are missing from the response are reset with toDefault and
			// removed from the queue. For example, if 5 and 7 were requested and only 5 came back,
			// 7 is reset.
			foreach ( var gid in _loading.Values )
			{
				var info = _store[gid];
				if ( info != null )
					info.toDefault();

				_tasks.Remove(gid);
			}

			_loading.Clear();

			_isLoaded = false;

			_nextTask();
		}

		protected virtual IPlayerInfo _factoryMethod( int gid )
		{
			throw new Exception("Method should be override!");
		}

		protected virtual IPlayerInfo _factoryMethod_userData( int gid )
		{
			throw new Exception("Method should be override!");
		}
	}
}
