/*
 * Main module data for storage objects, holding a numeric id.
 */
using Brirerix.confs;

namespace Brirerix.gameObjs.storage
{
	public class StorageModuleInfo : MainModuleInfo
	{
		public int Id;
	}
}
