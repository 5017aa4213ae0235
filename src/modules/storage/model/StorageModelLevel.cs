/*
 * One storage level: an index, a capacity, unlock conditions and an upgrade cost list, which is
 * split lazily into a money part and an item part.
 */
using System.Collections.Generic;
using Brirerix.conditions;
using Brirerix.items;
using Brirerix.model.items;
using Brirerix.model.provider;

namespace Brirerix.modules.storage.model
{
    public class StorageModelLevel
    {
        private int _index;
        
        private int _capacity;
        
        private ConditionsGroup _conditions;

        public List<ItemPoint> cost = new List<ItemPoint>();

        private ItemPoint costInMoney;
        
        private List<ItemPoint> costInItems;

        public virtual int index{
            get{ return _index; }
            set{ _index = value; }
        }

        public virtual int capacity{
            get{ return _capacity; }
            set{ _capacity = value; }
        }

        public virtual ConditionsGroup conditions{
            get{ return _conditions; }
            set{ _conditions = value; }
        }

        public virtual ItemPoint getCostInMoney(){
            // Cached on the first success. When the cost has no coins or diamonds entry, the
            // result stays null and the list is rescanned on each call.
            if (costInMoney == null){
                foreach (ItemPoint itemPoint in cost){
                    // Takes only the first coins or diamonds entry; if both are present, the
                    // second appears in neither this result nor getCostInItems.
                    if (itemPoint != null && itemPoint.type == ItemType.RESOURCE && (itemPoint.id == ResID.COINS || itemPoint.id == ResID.DIAMONDS)){
                        costInMoney = itemPoint;
                        break;
                    }
                }
            }
            return costInMoney;
        }

        public List<ItemPoint> getCostInItems()
        {
            // Built once, so entries added to cost afterwards are not reflected; null entries are
            // left out.
            if (costInItems == null)
            {
                costInItems = new List<ItemPoint>();
                foreach (ItemPoint itemPoint in cost)
                {
                    if (itemPoint != null && (itemPoint.type != ItemType.RESOURCE || (itemPoint.id != ResID.COINS && itemPoint.id != ResID.DIAMONDS)))
                    {
                        costInItems.Add(itemPoint);
                    }
                }
            }
            return costInItems;
        }
    }
}
