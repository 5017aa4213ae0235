using System;
using System.Collections.Generic;
using Brirerix.modules.clan.data;

namespace Brirerix.modules.clan.infoStore
{
	/// <summary>
	/// Loaded clan data by clan id and class. Data added again updates the stored object, so whoever
	/// holds it sees the new values.
	/// </summary>
	public class ClansDataStore
	{
		private Dictionary<string, ClanData_Base> _data = new Dictionary<string, ClanData_Base>();

		private static string _key(int clanId, Type dataClass)
		{
			return clanId + "/" + dataClass.FullName;
		}

		/// <summary>Returns the stored object.</summary>
		public virtual ClanData_Base add(ClanData_Base data)
		{
			if (data == null)
				return null;
			string key = _key(data.clanId, data.GetType());
			ClanData_Base stored;
			if (_data.TryGetValue(key, out stored) && stored != data)
			{
				stored.updateData(data);
				return stored;
			}
			_data[key] = data;
			return data;
		}

		public virtual ClanData_Base getData(int clanId, Type dataClass)
		{
			ClanData_Base data;
			return _data.TryGetValue(_key(clanId, dataClass), out data) ? data : null;
		}

		public virtual void remove(int clanId, Type dataClass)
		{
			_data.Remove(_key(clanId, dataClass));
		}
	}
}
