/*
 * A paid market slot: a cost item point plus an optional condition group that decides whether the
 * slot is accepted.
 */
using Brirerix.items;
using Brirerix.conditions;

namespace Brirerix.confs {
   namespace  market {
   	
    public class SlotData_Pay : SlotData_Base
	{
		public virtual ItemPoint cost
		{
		   get{ return _cost;}
			set
			{
				_cost = value;
			}
		}
		private ItemPoint _cost ;  
   
 public virtual ConditionsGroup conditions
	  {
		  get{ return _conditions; }
			set
			{
				_conditions = value;
			}
	  }
	 
  
private ConditionsGroup _conditions ;
 
 public virtual bool isAccept
		{
			get
			{ 
			// With no conditions, the slot is always accepted.
			return _conditions == null || _conditions.isTrue; 
			}
		}
	}
	
}
}
