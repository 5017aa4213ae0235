/*
 * Maps each minitrigger type code from 0 to 7 to one script instance that init creates and
 * injects. getHandler returns that same instance on every call, so a script's fields hold whatever
 * its last readBuffer read.
 */
using System.Collections.Generic;

using Mivotix.Di;

namespace Brirerix.modules.minitrigger
{
	public class _MinitriggerFactory
	{
		public const int REPLACE_OBJ = 0;
		public const int DELETE_OBJ = 1;
		public const int ADD_ITEMS = 2;
		public const int FLIP_OBJ = 3;
		public const int ADD_OBJ = 4;
		public const int DELETE_ALL_OBJ = 5;
		public const int OBJ_TO_PURGATORY = 6;
		public const int REMOVE_ITEMS = 7;
		
		private IInjector _injector;
		private Dictionary<int, _BaseMTScript> _map = new Dictionary<int, _BaseMTScript>();

		public _MinitriggerFactory()
		{
		}

		public virtual void init(IInjector injector) 
		{
			// The injector is stored before any _addHandler call, because each registration uses
			// it.
			_injector = injector;
			_addHandler(REPLACE_OBJ, new _ReplaceObjMTScript());
			_addHandler(DELETE_OBJ, new _DeleteObjMTScript());
			_addHandler(ADD_ITEMS, new _AddItemsMTScript());
			_addHandler(FLIP_OBJ, new _FlipObjMTScript());
			_addHandler(ADD_OBJ, new _AddObjMTScript());
			_addHandler(DELETE_ALL_OBJ, new _DeleteAllObjMTScript());
			_addHandler(OBJ_TO_PURGATORY, new _ObjToPurgatoryMTScript());
			_addHandler(REMOVE_ITEMS, new _RemoveItems());
		}

		private void _addHandler(int type, _BaseMTScript handler)
		{
			_injector.InjectInto(handler);
			_map[type] = handler;
		}

		public virtual _BaseMTScript getHandler(int type)
		{
			// init must run first; an unregistered code, including any code requested before init,
			// throws KeyNotFoundException.
			return _map[type];
		}
	}

}
