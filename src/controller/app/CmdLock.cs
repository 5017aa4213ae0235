/*
 * Locks or unlocks map and UI input for one lock id. Each side records the id in LockProxy and
 * changes the input systems only when that side's overall locked state changes, so nested locks
 * from several ids release input only after the last unlock. Map locking disables zoom, drag and
 * world interaction; UI locking disables general interaction and enables UIPending.
 */
using Brirerix.gui;
using Brirerix.gui.core;
using Brirerix.inputs;
using Brirerix.model.proxy;
using Brirerix.utils;


using Glib.utils.commands;


namespace Brirerix.controller.app
{
	public class CmdLock : ICommand
	{
		[Mivotix.Di.Inject]
		public IGameWorldInteractive GameWorldInteractive;

		[Mivotix.Di.Inject]
		public UIInteractiveSystem UIInteractive;

		[Mivotix.Di.Inject]
		public UIPending UIPending;

		[Mivotix.Di.Inject]
		public LockProxy LockProxy;

		int _id;
		bool _isLock;
		bool _useUI;
		bool _useMap;


		/// <summary>
		/// Static and reassigned by every constructor call, so every instance passes the most
		/// recently created id to the input systems.
		/// </summary>
		static int _lockId;

		public CmdLock()
		{
			_lockId = UniqueId.NewId;
		}

		public CmdLock Init(int id, bool isLock, bool useMap = true, bool useUI = true)
		{
			_useMap = useMap;
			_useUI = useUI;
			_id = id;
			_isLock = isLock;
			return this;
		}

		public void execute()
		{
			if (_useMap)
			{
				handleMap(_id, _isLock);
			}

			if (_useUI)
			{
				handleUI(_id, _isLock);
			}
		}


		void handleMap(int id, bool isLock)
		{
			bool changed = handle(LockType.Map, id, isLock);
			if (changed)
			{
				GameWorldInteractive.SetZoomEnabled(_lockId, !isLock);
				GameWorldInteractive.SetDragEnabled(_lockId, !isLock);
				GameWorldInteractive.SetWorldInteractive(_lockId, !isLock);
			}
		}

		void handleUI(int id, bool isLock)
		{
			bool changed = handle(LockType.UI, id, isLock);
			if (changed)
			{
				UIInteractive.ChangeGeneralInteractive(_lockId, !isLock);
				UIPending.SetEnable(_lockId, isLock);
			}
		}

		bool handle(LockType type, int id, bool isLock)
		{
			bool wasLocked = LockProxy.IsLocked(type);
			if (isLock)
			{
				LockProxy.Lock(type, id);
			}
			else
			{
				LockProxy.Unlock(type, id);
			}
			bool isLocked = LockProxy.IsLocked(type);

			bool changed = isLocked != wasLocked;
			return changed;
		}
	}
}
