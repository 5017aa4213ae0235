/*
 * Property module holding an enabled flag that setPropertyTo copies into the object info's
 * FlipEnable.
 */
using Brirerix.confs;

namespace Brirerix.gameObjs.modules
{
	public class FlipTargetInfo : PropertyModuleInfo
	{
		private bool _enabled;

		public virtual bool enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}

		public override void setPropertyTo(ObjectInfo info)
		{
			info.FlipEnable = _enabled;
		}
	}
}
