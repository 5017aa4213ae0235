/*
 * Friends list: members are taken from the map once in init (friends minus the CLIENT entry), and
 * activate cleans and signals them.
 */
using System;
using System.Collections.Generic;

using Brirerix.modules.users_area.data;
using Brirerix.modules.playerInfo.info;

namespace Brirerix.modules.users_area.control
{
	public class UserListControl_Friends : UserListControl_Base
	{

		public UserListControl_Friends ()
		{
		}

		public override void init (string key)
		{
			base.init (key);

			_list = new List<UserItem> (map.getItems (new string[]{ UserTags.FRIENDS }, new string[]{ UserTags.CLIENT }));
		}

		public override void activate ()
		{
			base.activate ();

			int i = 0;
			// Nulls are removed in place without advancing i; each friend with a gid gets a public
			// info request.
			while (i < _list.Count) {
				UserItem userItem = _list[i];
				if (userItem == null) {
					_list.RemoveAt(i);
					continue;
				}
				if (userItem.hasGid) {
					playerInfoMng.getInfo (userItem.gid, "public");
				}
				i++;
			}
			
			_changed ();
		}
	}
}
