/*
 * Builds a map from permission key to PermissionItem out of XML and returns items by their key.
 */
using System.Collections.Generic;
using Glib.xml;

namespace Brirerix.permission.data
{
	public class PermissionData
	{
		private Dictionary<string, PermissionItem> _permissions = new Dictionary<string, PermissionItem>();
		
		public virtual void parse( XML xml )
		{
			// Only the first "permissions" element is read; a later item with a repeated key
			// replaces the earlier one.
			xml = xml.GetChildren( "permissions" )[0];
			var children = xml.GetChildren( "permission" );
			foreach ( XML childXml in children )
			{
				PermissionItem permission = PermissionItem.fromXML( childXml );
				this._permissions[permission.key] = permission;
			}
		}
		
		public virtual void toDefault()
		{
		}
		
		/// <summary>
		/// An unknown key throws KeyNotFoundException.
		/// </summary>
		public virtual PermissionItem getPermission( string key )
		{
			return this._permissions[key];
		}
	}
}
