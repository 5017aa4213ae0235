/*
 * Task keys; MainModMng.removeTask uses the literals default and all, which match DEFAULT and ALL.
 */
namespace Brirerix.modules.modificator.mainMod
{
	public class MMKeys
	{
		public const string DEFAULT = "default";
		public const string ALL = "all";
		public const string BALANCER = "balancer";
	}
}
