/*
 * Base for handlers of labels owned by friends, identified by gid. Each public operation first
 * passes the label through _checkLabel, and only then calls the matching protected hook. That
 * check needs a non-null label and LabelsMng reporting this type's controller as accessed. The
 * hooks throw here, so subclasses replace them. destroy runs _destroy at most once.
 */
using System;
using Brirerix.model.account;
using Brirerix.userData;
using Brirerix.confs.labels;

using Brirerix.catalystEvent;
using Brirerix.net.bridge;

using Brirerix.modules.labels;
using Brirerix.modules.labels.data;

using Glib.utils;
using org.osflash.signals;

using Mivotix.Di;

namespace Brirerix.modules.labels.control
{
	public class LabelFriends_Base
	{
		[Inject]
		public LabelsMng labels;
		
		/// <summary>
		/// Label type, set by init from LabelController_Fct and used for the access check.
		/// </summary>
		private int _type;
		private bool _destroyed =false;
		//=================================================================
		public LabelFriends_Base()
		{
			
		}
		//==================================================
		public virtual bool destroyed
		{
			get
			{
				return _destroyed;
			}
		}
		
		public virtual void init(int type)
		{
			_type = type;
		}
		
		protected virtual bool _checkLabel(int gid,LabelStateInfo_Base label)
		{
			// The base check ignores gid; subclasses can narrow it further.
			return label!=null && labels.controllerIsAccessed(_type);
		}
		
		public virtual void setLabel(int gid,LabelStateInfo_Base label)
		{
			if(!_checkLabel(gid,label))
				return;
			
			_setLabel(gid,label);
		}
		public virtual void declineLabel(int gid,LabelStateInfo_Base label)
		{
			if(!_checkLabel(gid,label))
				return;
			
			_declineLabel(gid,label);
		}
		public virtual void removeLabel(int gid,LabelStateInfo_Base label)
		{
			if(!_checkLabel(gid,label))
				return;
			
			_removeLabel(gid,label);
		}
		
		
		public virtual void handleLabel(int gidOwner,LabelStateInfo_Base label,int gidHelper)
		{
			// The check uses the owner's gid, not the helper's.
			if(!_checkLabel(gidOwner,label))
				return;
			
			_handleLabel(gidOwner,label,gidHelper);
		}
		//===================================================
		protected virtual void _setLabel(int gid,LabelStateInfo_Base label)
		{
			throw new Exception("Method should be override!");
		}
		protected virtual void _removeLabel(int gid,LabelStateInfo_Base label)
		{
			throw new Exception("Method should be override!");
		}
		protected virtual void _declineLabel(int gid,LabelStateInfo_Base label)
		{
			throw new Exception("Method should be override!");
		}
		protected virtual void _handleLabel(int gidOwner,LabelStateInfo_Base label,int gidHelper)
		{
			throw new Exception("Method should be override!");
		}
		
		//========================================================
		public virtual void destroy()
		{
			// Repeated destroy calls return here, so _destroy runs only once.
			if(_destroyed)
				return;
			
			_destroyed =true;
			_destroy();
		}
		protected virtual void _destroy()
		{
		}
	}
}
