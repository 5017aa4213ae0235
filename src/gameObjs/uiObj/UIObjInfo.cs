/*
 * Main module data for UI objects, naming their module by a string key.
 */
using Brirerix.confs;

namespace Brirerix.gameObjs.uiObj
{
	public class UIObjInfo : MainModuleInfo
	{
		public string moduleKey;
	}
}
