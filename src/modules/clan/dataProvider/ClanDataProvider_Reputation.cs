/*
 * Wraps a clan's ClanData_Reputation, exposing its reputation, 0 without data, and relaying
 * REPUTATION_CHANGED through REPUTATION_CHANGE. The outer signal is created on first read and only
 * then hooked to the data, at once or on a later _addDataSignal call; _removeDataSignal and
 * _destroy undo that hook only when the relay exists.
 */
using Brirerix.modules.clan.data;
using org.osflash.signals;
using System;
namespace Brirerix.modules.clan.dataProvider
{
    public class ClanDataProvider_Reputation : ClanDataProvider_ByData
    {
		#region properties
		public virtual ClanData_Reputation clanData {
			get {return _clanData as ClanData_Reputation;}
		}

		public virtual int reputation {
			get { return clanData != null ? clanData.reputation : 0;}
		}

		private Signal _REPUTATION_CHANGE;
		public virtual Signal REPUTATION_CHANGE {
			get { if (_REPUTATION_CHANGE == null){ _REPUTATION_CHANGE = new Signal(); _addSgn();} return _REPUTATION_CHANGE;}
		}
		#endregion
		#region overriden
		protected override Type _targetClass ()
		{
			return typeof(ClanData_Reputation);
		}

		protected override void _addDataSignal ()
		{
			base._addDataSignal ();
			_addSgn ();
		}

		protected override void _removeDataSignal ()
		{
			base._removeDataSignal ();
			if (_REPUTATION_CHANGE != null && clanData != null) clanData.REPUTATION_CHANGED.remove (_changed);
		}

		protected override void _destroy ()
		{
			// Unhooks from the data, clears listeners and nulls the relay before base._destroy
			// runs.
			if (_REPUTATION_CHANGE != null){
				if (clanData != null) clanData.REPUTATION_CHANGED.remove (_changed);
				_REPUTATION_CHANGE.removeAll ();
				_REPUTATION_CHANGE = null;
			}
			base._destroy ();
		}
		#endregion

		void _addSgn(){
			if (clanData != null && _REPUTATION_CHANGE != null) clanData.REPUTATION_CHANGED.add (_changed);
		}

		void _changed(){
			if (_REPUTATION_CHANGE != null)_REPUTATION_CHANGE.dispatch ();
		}
    }
}
