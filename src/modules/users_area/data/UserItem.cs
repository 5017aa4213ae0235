/*
 * One user in the map: an optional UserID holding a gid and/or Pid, plus a set of string tags.
 * gid, Pid, setGid and setSid dereference _id, so an init_ method must run first. hasGid and
 * hasSid tolerate a missing id.
 */
using System.Collections.Generic;

using Brirerix.model.account;

using Brirerix.modules.playerInfo.info;

namespace Brirerix.modules.users_area.data
{
	public class UserItem
	{
		private UserID _id;
		
		/// <summary>
		/// Used as a set: each tag is its own key and value.
		/// </summary>
		private Dictionary<string, string> _tags = new Dictionary<string, string> ();


		public UserItem ()
		{
		}
		

		public virtual UserID userID
		{
			get { return _id; }
		}

		public virtual int gid
		{
			get { return _id.gid; }
		}

		public virtual int tagLength
		{
			get { return _tags.Count; }
		}

		public virtual Pid Pid
		{
			get { return _id.Pid; }
		}

		public virtual bool hasGid
		{
			get { return _id != null && _id.hasGid; }
		}

		public virtual bool hasSid
		{
			get { return _id != null && _id.hasSid; }
		}


		public virtual void init_byGid (int gid)
		{
			if (_id == null) _id = new UserID ();
			_id.gid = gid;
		}

		public virtual void init_bySid (Pid pid)
		{
			if (_id == null) _id = new UserID ();
			_id.Pid = pid;
		}

		public virtual void init_byUserID (UserID userID)
		{
			_id = userID;
		}

		public virtual void setGid (int gid)
		{
			_id.gid = gid;
		}

		public virtual void setSid (Pid pid)
		{
			_id.Pid = pid;
		}


		public virtual bool addTag (string tag)
		{
			if (hasTag (tag)) return false;
			_tags[tag] = tag;

			return true;
		}

		/// <summary>
		/// True if at least one tag was new, e.g. adding a and b to an item that has a gives true;
		/// tags must not be null.
		/// </summary>
		public virtual bool addTags (string[] tags)
		{
			bool wasAdd = false;
			foreach (string tag in tags) {
				if (addTag(tag)) {
					wasAdd = true;
				}
			}
			return wasAdd;
		}

		public virtual bool removeTag (string tag)
		{
			if (!hasTag (tag)) return false;
			_tags.Remove (tag);

			return true;
		}

		public virtual bool removeTags (string[] tags)
		{
			bool wasRemove = false;
			foreach (string tag in tags) {
				if (removeTag(tag)) {
					wasRemove = true;
				}
			}
			return wasRemove;
		}

		public virtual bool hasTag (string tag)
		{
			return _tags.ContainsKey (tag);
		}

		/// <summary>
		/// Null or empty tags match nothing, which getItems relies on when no decline list is
		/// given.
		/// </summary>
		public virtual bool hasSomeTag (string[] tags)
		{
			if (tags == null || tags.Length == 0) {
				return false;
			}

			foreach (string tag in tags) {
				if (hasTag(tag)) return true;
			}

			return false;
		}
	}
}
