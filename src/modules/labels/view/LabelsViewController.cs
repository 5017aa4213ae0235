/*
 * Runs the label handlers for one location, whose gid is set by init and must be set before
 * activate. Handlers exist only while the player is in that location. They are built when activate
 * finds the player already there or when PLAYER_VISIT_END reports this gid, and destroyed on
 * PLAYER_LEAVE or destroy. Activate and destroy each take effect only once.
 */
using System.Collections.Generic;
using Glib.utils;
using Brirerix.comps;
using Brirerix.confs.labels;
using Brirerix.locations;
using Mivotix.Di;
namespace Brirerix.modules.labels.view
{
	public class LabelsViewController
	{
		[Inject]
		public LabelsInfo labelsInfo;
		[Inject]
		public ILocationModule locations;
		[Inject]
		public SignalMng signals;
		private int _gid = -1;
		private bool _destroyed = false;
		private bool _activated = false;
		private bool _handlersActivated = false;
		private LabelsView_Fct _fct;
		private int _currentLocationGid {get {return locations.LocationGid;}}
		
		public virtual int gid {get {return _gid;}}
		private Dictionary<int, LabelsView_Base> _handlers;
		
		public LabelsViewController ()
		{
		}

		public virtual void init(int gid, LabelsView_Fct fct)
		{
			_gid = gid;
			_fct = fct;
		}

		public virtual void activate()
		{
			if(_activated)
				return;
			_activated = true;
			// If the player is already in this location, handlers are built now rather than
			// waiting for a visit signal.
			if (_currentLocationGid == _gid) 
			{
				_addHandlers();
			}
			signals.PLAYER_LEAVE.add(_leavePlayer);
			signals.PLAYER_VISIT_END.add(_visitPlayer);
		}

		private void _visitPlayer (int gid)
		{
			if (gid == _gid) 
			{
				_addHandlers ();
			}
		}

		private void _leavePlayer (int gid)
		{
			if (gid == _gid) 
			{
				_removeHandlers ();
			}
		}

		private void _addHandlers()
		{
			// Guards against a second build when a visit signal arrives after activate has already
			// built handlers.
			if(_handlersActivated)
				return;
			_handlersActivated = true;
			_handlers = new Dictionary<int, LabelsView_Base>();
			// Labels that share a type get the same cached handler from _getHandler, so that
			// handler's activate runs once for each label of its type.
			foreach(LabelInfo_Base info in labelsInfo.labels.Values)
			{
				_getHandler(info.type)
					.activate(_gid);
			}
		}

		private LabelsView_Base _getHandler(int type)
		{
			LabelsView_Base handler = _handlers.Get(type);
			// When no handler is cached for this type, the factory builds one from the type's
			// label info and stores it for the following labels.
			if(handler == null)
			{
				handler = _fct.getHandler(labelsInfo.getInfo(type));
				_handlers[type] = handler;
			}
			return handler;
		}

		public virtual void destroy()
		{
			if(_destroyed)
				return;
			signals.PLAYER_LEAVE.remove(_leavePlayer);
			signals.PLAYER_VISIT_END.remove(_visitPlayer);
			_destroyed = true;
			_removeHandlers();
		}

		private void _removeHandlers()
		{
			// Cleared before the null check, so a later visit can rebuild handlers even when none
			// were ever created.
			_handlersActivated = false;
			if(_handlers == null)
				return;
			foreach(LabelsView_Base handler in _handlers.Values)
			{
				if(handler != null)
					handler.destroy();
			}
			_handlers = null;
		}
	}
}
