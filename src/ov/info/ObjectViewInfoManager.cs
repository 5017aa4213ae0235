using System.Collections.Generic;
using Brirerix.confs.addrInfo;

namespace Brirerix.ov.info
{
	/// <summary>
	/// Every parsed view info by its id; a later info with the same id replaces the earlier one.
	/// </summary>
	public class ObjectViewInfoManager
	{
		private readonly Dictionary<string, IObjectViewInfo> _infos = new Dictionary<string, IObjectViewInfo>();

		/// <summary>
		/// The bundle that view prefabs load from.
		/// </summary>
		public string DefaultBundleKey { get; set; } = BundleKeys.AnimationAssetBundleName;

		public void add(IObjectViewInfo info)
		{
			_infos[info.Id] = info;
		}

		/// <summary>
		/// Null for a null or unknown id.
		/// </summary>
		public IObjectViewInfo get(string id)
		{
			IObjectViewInfo info;
			return id != null && _infos.TryGetValue(id, out info) ? info : null;
		}
	}
}
