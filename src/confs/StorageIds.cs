using Brirerix.modules.storage.model;

namespace Brirerix.confs
{
	/// <summary>
	/// The two storages by what they keep: harvested items go to the storage, crafted goods to the
	/// warehouse (ambar); key is the storage id.
	/// </summary>
	public class StorageIds
	{
		public static readonly StorageIds ITEM = new StorageIds(StorageTypes.STORAGE);
		public static readonly StorageIds CRAFT = new StorageIds(StorageTypes.WAREHOUSE);

		public readonly int key;

		private StorageIds(int key)
		{
			this.key = key;
		}
	}
}
