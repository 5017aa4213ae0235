/*
 * Collects one player's info records keyed by tag, with typed getters for seven known tags.
 */
using System;
using System.Collections.Generic;

namespace Brirerix.modules.playerInfo.info
{
	public class PlayerDataPack
	{
		public int gid;

		private Dictionary<string, IPlayerInfo> _data = new Dictionary<string, IPlayerInfo>();

		public PlayerDataPack()
		{
		}

		/// <summary>
		/// Each typed getter goes through getData. It throws if the tag was never added and returns
		/// null if the stored record is another type.
		/// </summary>
		public virtual PlayerInfo_Social socialInfo
		{
			get
			{
				return getData("social") as PlayerInfo_Social;
			}
		}

		public virtual PlayerInfo_Public publicInfo
		{
			get
			{
				return getData("public") as PlayerInfo_Public;
			}
		}

		public virtual PlayerInfo_Reputation reputationInfo
		{
			get
			{
				return getData("reputation") as PlayerInfo_Reputation;
			}
		}

		public virtual PlayerInfo_Hearts heartsInfo
		{
			get
			{
				return getData("hearts") as PlayerInfo_Hearts;
			}
		}

		public virtual PlayerInfo_LabelsBase labelsInfo
		{
			get
			{
				return (getData("labels") as PlayerInfo_LabelsBase);
			}
		}

		public virtual PlayerInfo_AcademyLevel academyInfo
		{
			get
			{
				return getData("academy") as PlayerInfo_AcademyLevel;
			}
		}

		public virtual PlayerInfo_ClansBase clanInfo
		{
			get
			{
				return (getData("clan") as PlayerInfo_ClansBase);
			}
		}

		/// <summary>
		/// A second add with the same tag replaces the earlier record; a null tag or record throws
		/// ArgumentException.
		/// </summary>
		public virtual void addData(string tag, IPlayerInfo playerData)
		{
			if (tag == null)
			{
				throw new ArgumentException("tag==null!");
			}
			if (playerData == null)
			{
				throw new ArgumentException("playerData==null!");
			}
			_data[tag] = playerData;
		}

		/// <summary>
		/// Uses the dictionary indexer, so a missing tag throws KeyNotFoundException; call hasData
		/// first when unsure.
		/// </summary>
		public virtual IPlayerInfo getData(string tag)
		{
			if (tag == null)
			{
				throw new ArgumentException("tag==null!");
			}
			return _data[tag];
		}

		public virtual bool hasData(string tag)
		{
			if (tag == null)
			{
				throw new ArgumentException("tag==null!");
			}
			return _data.ContainsKey(tag);
		}

		/// <summary>
		/// Removing an absent tag does nothing.
		/// </summary>
		public virtual void removeData(string tag)
		{
			if (tag == null)
			{
				throw new ArgumentException("tag==null!");
			}
			if (!_data.ContainsKey(tag))
			{
				return;
			}
			_data.Remove(tag);
		}
	}
}
