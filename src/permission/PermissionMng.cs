/*
 * Thin wrapper over one PermissionData that passes parsing, reset and permission checks straight
 * through to it.
 */
using System.Collections;
using Glib.xml;
using Brirerix.permission.data;

namespace Brirerix.permission
{
	public class PermissionMng
	{
		private PermissionData _data = new PermissionData();
		
		public virtual PermissionData data
		{
			get { return this._data; }
		}
		
		public virtual void parse( XML xml )
		{
			this._data.parse( xml );
		}
		
		public virtual void toDefault()
		{
			this._data.toDefault();
		}
		
		/// <summary>
		/// Throws KeyNotFoundException when the key was never parsed, because the lookup indexes
		/// the dictionary directly.
		/// </summary>
		public virtual bool isAccept( string permissionKey, ArrayList vers )
		{
			return this._data.getPermission( permissionKey ).isAccept( vers );
		}
	}
}
