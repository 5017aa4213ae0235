/*
 * Property module holding an enabled flag that setPropertyTo copies into the object info's
 * MoveEnable.
 */
using Brirerix.confs;

namespace Brirerix.gameObjs.modules
{
	public class MoveTargetInfo : PropertyModuleInfo
	{
		private bool _enabled;

		public virtual bool enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}

		public override void setPropertyTo(ObjectInfo info)
		{
			info.MoveEnable = _enabled;
		}
	}
}
