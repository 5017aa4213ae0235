/*
 * One storage category, with a string id, a name and a list of group ids; StorageProxy keeps lists
 * of these per storage id.
 */
using System.Collections.Generic;

namespace Brirerix.modules.storage.model
{
    public class StorageFilterModel
    {
        private string _name;
        
        private string _id;
        
        public List<int> groups;

        public virtual string name{
            get{ return _name; }
            set{ _name = value; }
        }	

        public virtual string id{
            get{ return _id; }
            set{ _id = value; }
        }
    }
}
