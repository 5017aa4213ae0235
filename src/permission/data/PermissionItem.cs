/*
 * Holds one permission key with the list of version numbers it allows, built either from XML or
 * with a single -1 version.
 */
using System.Collections;
using System.Collections.Generic;
using Glib.xml;

namespace Brirerix.permission.data
{
	public class PermissionItem
	{
		private string _key;
		private List<int> _versions = new List<int>();
		
		public virtual string key
		{
			get { return this._key; }
		}
		
		public virtual List<int> versions
		{
			get { return this._versions; }
		}
		
		/// <summary>
		/// Every entry in vers must appear in the version list, and one missing value returns
		/// false, while an empty vers returns true. For example, versions {1,2} accepts [2] but
		/// rejects [2,3]. Each element is cast to int, so a non-int item throws
		/// InvalidCastException.
		/// </summary>
		public virtual bool isAccept( ArrayList vers )
		{
			foreach ( int i in vers )
			{
				if ( this._versions.IndexOf( i ) == -1 )
				{
					return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// The collection initializer adds -1 to the new list, giving versions {-1}.
		/// </summary>
		public static PermissionItem factoryMethod( string key )
		{
			return new PermissionItem()
			{
				_key = key,
				_versions = { -1 }
			};
		}
		
		public static PermissionItem fromXML( XML xml )
		{
			return new PermissionItem()
			{
				_key = xml.GetAttribute( "key", null ),
				_versions = xml.GetAttributeIntList( "versions", ',' )
			};
		}
	}
}
