/*
 * Wraps a clan's ClanData_Description, giving its name and emblem and relaying the data's
 * NAME_CHANGED and EMBLEM_CHANGED through its own NAME_CHANGE and EMBLEM_CHANGE signals. Each
 * outer signal is created on first read and only then hooked to the data, so a provider nobody
 * listens to keeps no handlers on the data object. The overrides of _addDataSignal,
 * _removeDataSignal and _destroy attach, detach and tear down these relays next to the base's own
 * work.
 */
using Brirerix.modules.clan.emblems;
using org.osflash.signals;
using System;
using Brirerix.modules.clan.data;

namespace Brirerix.modules.clan.dataProvider
{
    public class ClanDataProvider_Description : ClanDataProvider_ByData
    {
		#region properties
        public virtual ClanData_Description clanData {
            get { return _clanData as ClanData_Description; }
        }

        public virtual String name {
            // Missing data gives an empty string rather than null.
            get { return clanData?.name ?? string.Empty; }
        }

        public virtual EmblemItem emblem {
            get{ return clanData?.emblem;}
        }

        private Signal _NAME_CHANGE;
        public virtual Signal NAME_CHANGE {
            // If no data is attached yet, the hook-up waits for the next _addDataSignal call.
            get { if (_NAME_CHANGE == null) { _NAME_CHANGE = new Signal(); _addNameSgn(); } return _NAME_CHANGE; }
        }

        private Signal _EMBLEM_CHANGE;
        public virtual Signal EMBLEM_CHANGE {
            get { if (_EMBLEM_CHANGE == null) { _EMBLEM_CHANGE = new Signal(); _addEmblemSgn(); } return _EMBLEM_CHANGE; }
        }

		#endregion
		

		protected override Type _targetClass ()
		{
			return typeof(ClanData_Description);
		}

		protected override void _addDataSignal ()
		{
			base._addDataSignal ();
			_addEmblemSgn ();
			_addNameSgn ();
		}

		protected override void _removeDataSignal ()
		{
			base._removeDataSignal ();
            // Detaches only relays that exist, matching the condition under which _addEmblemSgn
            // and _addNameSgn attached them.
            if (_EMBLEM_CHANGE != null) clanData?.EMBLEM_CHANGED.remove(_onEmblemUpdate);
            if (_NAME_CHANGE != null) clanData?.NAME_CHANGED.remove(_onNameUpdate);
		}

		protected override void _destroy ()
		{
            // Each created relay is unhooked from the data and has its listeners cleared and the
            // field nulled before base._destroy runs.
            if (_EMBLEM_CHANGE != null){
                clanData?.EMBLEM_CHANGED.remove(_onEmblemUpdate);
                _EMBLEM_CHANGE.removeAll ();
                _EMBLEM_CHANGE = null;
            }
            if (_NAME_CHANGE != null){
                clanData?.NAME_CHANGED.remove(_onNameUpdate);
                _NAME_CHANGE.removeAll();
                _NAME_CHANGE = null;
            }
            base._destroy ();
		}



		void _addEmblemSgn(){
			if (clanData != null && _EMBLEM_CHANGE != null) clanData.EMBLEM_CHANGED.add(_onEmblemUpdate);
		}

		void _addNameSgn(){
			if (clanData != null && _NAME_CHANGE != null) clanData.NAME_CHANGED.add(_onNameUpdate);
		}


		void _onNameUpdate(){
			if (_NAME_CHANGE == null) return;
			_NAME_CHANGE.dispatch ();
		}

		void _onEmblemUpdate(){
			if (_EMBLEM_CHANGE == null) return;
			_EMBLEM_CHANGE.dispatch ();
		}
    }
}
