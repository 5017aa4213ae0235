/*
 * Wraps a clan's ClanData_Hearts, exposing its heart count, 0 without data, and relaying
 * heartsChangedSgn through CHANGE_HEARTS. CHANGE_HEARTS is created on first read, and only from
 * then on is the data signal hooked, either at once or in a later _addDataSignal call.
 */
using Brirerix.modules.clan.data;
using org.osflash.signals;
using System;
namespace Brirerix.modules.clan.dataProvider
{
    public class ClanDataProvider_Hearts : ClanDataProvider_ByData
    {
		#region properties
		public virtual ClanData_Hearts clanData {
			get {return _clanData as ClanData_Hearts;}
		}

		public virtual int hearts {
			get { return clanData == null ? 0 : clanData.hearts;}
		}

		private Signal _CHANGE_HEARTS;
		public virtual Signal CHANGE_HEARTS {
			get { if (_CHANGE_HEARTS == null){ _CHANGE_HEARTS = new Signal(); _addChangeHeartsSgn();} return _CHANGE_HEARTS;}
		}
		#endregion
		protected override Type  _targetClass ()
		{
			return typeof(ClanData_Hearts);
		}

		protected override void _addDataSignal ()
		{
			base._addDataSignal ();
			_addChangeHeartsSgn ();
		}

		protected override void _removeDataSignal ()
		{
			base._removeDataSignal ();
			// Detaches only when the relay exists, matching the condition under which
			// _addChangeHeartsSgn attached it.
			if (_CHANGE_HEARTS != null && clanData != null) clanData.heartsChangedSgn.remove (_changedHearts);
		}

		protected override void _destroy ()
		{
			// Unhooks from the data, clears listeners and nulls the relay before the base
			// destroys.
			if (_CHANGE_HEARTS != null){
				if (clanData != null) clanData.heartsChangedSgn.remove (_changedHearts);
				_CHANGE_HEARTS.removeAll ();
				_CHANGE_HEARTS = null;
			}
			base._destroy ();
		}



		void _addChangeHeartsSgn(){
			if (clanData != null && _CHANGE_HEARTS != null) clanData.heartsChangedSgn.add (_changedHearts);
		}

		void _changedHearts(){
			if (_CHANGE_HEARTS == null)return;
			_CHANGE_HEARTS.dispatch ();
		}
    }
}
