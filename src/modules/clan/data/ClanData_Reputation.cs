/*
 * Holds the clan's reputation value. The setter fires REPUTATION_CHANGED and then _dispatchUpdate
 * on a real change; _updateData copies another instance's value and fires only the signal.
 */
using Glib.utils;
using org.osflash.signals;

namespace Brirerix.modules.clan.data
{
   public class ClanData_Reputation : ClanData_Base
   {
      public ClanData_Reputation() { }

      private Signal _REPUTATION_CHANGED;
      private int _reputation;

      public virtual int reputation
      {
         get { return _reputation; }
         set
         {
            if (_setReputation(value))
            {
               _dispatchUpdate();
            }
         }
      }

      public virtual Signal REPUTATION_CHANGED
      {
         get
         {
            if (_REPUTATION_CHANGED == null) _REPUTATION_CHANGED = new Signal();
            return this._REPUTATION_CHANGED;
         }
      }


      private bool _setReputation(int value)
      {
         // An equal value returns false, so the setter skips _dispatchUpdate.
         if (_reputation == value) return false;
         _reputation = value;
         if (_REPUTATION_CHANGED != null)
         {
            _REPUTATION_CHANGED.dispatch();
         }
         return true;
      }

      protected override void _updateData(ClanData_Base data)
      {
			base._updateData(data);
			var reputationData = data as ClanData_Reputation;
         if(reputationData == null) return;
			// _setReputation already ignores equal values, so this check only avoids the call.
			if (reputationData.reputation != _reputation)
			{
				_setReputation(reputationData.reputation);
			}
		}

   }
}
