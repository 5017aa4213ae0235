using System;
using System.Collections.Generic;

namespace Brirerix.modules.clan.data
{
	/// <summary>
	/// Data of several classes loaded together for one clan, one per class.
	/// </summary>
	public class ClanDataPack
	{
		public int clanId = -1;

		private Dictionary<Type, ClanData_Base> _data = new Dictionary<Type, ClanData_Base>();

		/// <summary>Null is ignored (a load that failed).</summary>
		public virtual void addData(ClanData_Base data)
		{
			if (data != null)
				_data[data.GetType()] = data;
		}

		public virtual ClanData_Base getData(Type dataClass)
		{
			ClanData_Base data;
			return _data.TryGetValue(dataClass, out data) ? data : null;
		}

		public virtual ClanData_UserStatus status => getData(typeof(ClanData_UserStatus)) as ClanData_UserStatus;

		public virtual ClanData_Description description => getData(typeof(ClanData_Description)) as ClanData_Description;

		public virtual ClanData_Conditions conditions => getData(typeof(ClanData_Conditions)) as ClanData_Conditions;
	}
}
