/*
 * Keeps one ModTask per key and holds a lock while any task exists, calling Lock or Unlock with
 * the id taken at construction after every add or remove. Re-adding a key replaces its task, so
 * one removal clears it. For example, add a, add b, then remove a leaves it locked, and removing b
 * unlocks it.
 */
using System;
using System.Collections.Generic;
	
using Mivotix.Di;
using Brirerix.utils;
	
using Brirerix.controller.app;

namespace Brirerix.modules.modificator.mainMod
{
	public class MainModMng : IMainModMng
	{
		[Inject] public ILockCmds LockCmds;
		
		public MainModMng()
		{
			_id = UniqueId.NewId;
		}

		public Dictionary<string, ModTask> Modes
		{
			get { return _modes; }
		}

		public virtual bool MainIsBlocked
		{
			get
			{
				return _modes.Count > 0;
			}
		}

		public virtual void showLoading(string key, bool useCursor)
		{
			addTask(useCursor, key);
		}

		public void showLoading(string key)
		{
			showLoading(key, true);
		}

		public virtual void hideLoading(string key)
		{
			removeTask(key);
		}
		
		public virtual void addTask(bool useCursor, string taskKey)
		{
			if (string.IsNullOrEmpty(taskKey))
			{
				throw new ArgumentException("string.IsNullOrEmpty(taskKey)");
			}
			
			_modes[taskKey] = ModTask.factoryMethod(taskKey, useCursor);
			_update();
		}
		
		public bool ContainsTask(string taskKey)
		{
			return _modes.ContainsKey(taskKey);
		}

		public virtual void removeTask(string taskKey)
		{
			// A null key means default, and all clears every task; addTask, by contrast, throws on
			// a null or empty key.
			taskKey = taskKey ?? "default";
			if(taskKey == "all")
				_modes.Clear();
			else
				_modes.Remove(taskKey);
			
			_update();
		}
		
		private void _update()
		{
			if(MainIsBlocked)
			{
				LockCmds.Lock(_id, true);
			}
			else
			{
				LockCmds.Unlock(_id, true);
			}
		}

		private int _id;
		private Dictionary<string, ModTask> _modes = new Dictionary<string, ModTask>();
	}
}
