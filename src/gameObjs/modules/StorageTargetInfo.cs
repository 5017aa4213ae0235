/*
 * Property module holding an enabled flag that setPropertyTo copies into the object info's
 * StoreEnable.
 */
using Brirerix.confs;

namespace Brirerix.gameObjs.modules
{
	public class StorageTargetInfo : PropertyModuleInfo
	{
		private bool _enabled;

		public virtual bool enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}

		public override void setPropertyTo(ObjectInfo info)
		{
			info.StoreEnable = _enabled;
		}
	}
}
