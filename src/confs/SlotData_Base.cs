/*
 * Base market slot data holding a slot id and a numeric type, both exposed through virtual
 * read-write properties.
 */
namespace Brirerix.confs {
namespace market {
	
    public class SlotData_Base
	{
        public virtual int id
        {
            get
            { 
			return _id; 		
			}
			
            set
            {
             _id = value;
			} 
        }
        private int _id ;

        public virtual int type
        {
            get
            { 
			return _type; 		
			}
			
            set
            {
             _type = value;
			} 
        }
        private int _type ;
	}
	
}
}
