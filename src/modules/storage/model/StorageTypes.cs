/*
 * Integer ids for the two storage kinds, 1 and 2, matching ResID.STORAGE and AMBAR.
 */
namespace Brirerix.modules.storage.model
{
    public class StorageTypes
    {
        public const int STORAGE = 1;
        
        public const int WAREHOUSE = 2;
    }
}
