/*
 * Stores the clan's heart count. Assigning a different value fires heartsChangedSgn (if created)
 * and then _dispatchUpdate; _updateData copies the count from another instance but fires only the
 * signal.
 */
using Glib.utils;
using org.osflash.signals;

namespace Brirerix.modules.clan.data
{
   public class ClanData_Hearts : ClanData_Base
   {
      private int _hearts;
      public ClanData_Hearts(){}

      public virtual int hearts
      {
         get { return _hearts; }
         set
         {
            if (_setHearts(value))
            {
               _dispatchUpdate();
            }
         }
      }

      private Signal _heartsChangedSgn;
      public virtual Signal heartsChangedSgn
      {
         get
         {
            if (_heartsChangedSgn == null)
               _heartsChangedSgn = new Signal();
            return _heartsChangedSgn;
         }
      }

      private bool _setHearts(int value)
      {
         // An unchanged value returns false, so neither signal fires.
         if(_hearts == value) return false;
         _hearts = value;
         if (_heartsChangedSgn != null) _heartsChangedSgn.dispatch();
         return true;
      }

      protected override void _updateData(ClanData_Base data)
      {
			base._updateData(data);
			var dataClan = data as ClanData_Hearts;
         if(dataClan == null) return;
         _setHearts(dataClan.hearts);
      }

		protected override void _fromBuffer(ByteArray buffer)
		{
			base._fromBuffer(buffer);
			// Assigns the field directly, so loading from the buffer fires no signal.
			_hearts = buffer.ReadInt();
		}

	}
}
