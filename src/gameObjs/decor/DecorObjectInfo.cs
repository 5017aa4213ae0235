/*
 * Main module data for decor objects, tagged with a decor type that defaults to simple. Static
 * helpers test any ObjectInfo for fence or road decor.
 */
using Brirerix.confs;

namespace Brirerix.gameObjs.decor
{
	public class DecorObjectInfo : MainModuleInfo
	{
		public string DecorType = DecorTypes.SIMPLE;

		public override bool SwipeStoreModeSupported
		{
			// Only fence decor supports swipe store mode.
			get { return DecorType == DecorTypes.FENCE; }
		}

		public static bool isFence(ObjectInfo info)
		{
			return checkDecorInfoType(info, DecorTypes.FENCE);
		}

		public static bool isRoad(ObjectInfo info)
		{
			return checkDecorInfoType(info, DecorTypes.ROAD);
		}

		private static bool checkDecorInfoType(ObjectInfo info, string decorType)
		{
			// Returns false for null info or for a non-decor main module, so callers need no prior
			// checks.
			return info != null && info.MainModuleInfo is DecorObjectInfo && (info.MainModuleInfo as DecorObjectInfo).DecorType == decorType;
		}
	}
}
