/*
 * Tracks whether UI input is allowed, both globally and per key. The global flag starts true and
 * stays true only while no registered rule id holds false. ChangeGeneralInteractive records a rule
 * and recomputes the flag, dispatching ChangeGlobalUIInteractive only when the flag actually
 * flips. Keys stored in _aparts remain interactive even while the global flag is false, and
 * IsInteractive combines both checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brirerix.gui.core
{
	public class UIInteractiveSystem
	{
		private readonly Dictionary<string, bool> _aparts = new Dictionary<string, bool>();

		public bool GeneralInteractive { get; private set; }

		private Dictionary<object, bool> _generalRule = new Dictionary<object, bool>();
		private org.osflash.signals.Signal _changeGlobalUIInteractive = new org.osflash.signals.Signal();
		public org.osflash.signals.Signal ChangeGlobalUIInteractive
		{
			get { return _changeGlobalUIInteractive; }
		}

		public UIInteractiveSystem() {
			GeneralInteractive = true;
		}

		public bool IsInteractive(string m) {
			if (string.IsNullOrEmpty(m)) {
				return GeneralInteractive;
			}
			// A null or empty key gets no exemption, so it is interactive only when the global
			// flag is true.
			return GeneralInteractive || _aparts.ContainsKey(m) || m == UILinks.ALWAYS_INTERACTIVE;
		}

		public void ChangeGeneralInteractive(object id, bool value) {
			// Each id holds one vote that is overwritten on a repeat call; a rule is never
			// deleted, so lifting a block means setting its id back to true.
			_generalRule[id] = value;
			updateInteractive();
		}

		public void SetInteractive(string ui, bool isInteractive) {
			if (isInteractive) {
				AddInteractive(ui);
			} else {
				RemoveInteractive(ui);
			}
		}

		public void AddInteractive(IKeyObject ui) {
			var key = ui?.GetObjectKey();
			if (string.IsNullOrEmpty(key)) {
				return;
			}
			_aparts[key] = true;
		}

		public void AddInteractive(string ui) {
			if (string.IsNullOrEmpty(ui)) {
				return;
			}
			_aparts[ui] = true;
		}

		public void RemoveInteractive(IKeyObject ui) {
			var key = ui?.GetObjectKey();
			if (string.IsNullOrEmpty(key)) {
				return;
			}
			_aparts.Remove(key);
		}

		public void RemoveInteractive(string ui) {
			if (string.IsNullOrEmpty(ui)) {
				return;
			}
			_aparts.Remove(ui);
		}

		private void updateInteractive() {
			var newGeneralInter = getGeneralInteractive();
			if (GeneralInteractive == newGeneralInter) {
				return;
			}
			GeneralInteractive = newGeneralInter;
			ChangeGlobalUIInteractive.dispatch();
		}

		private bool getGeneralInteractive() {
			// For example, rules {a:false, b:true} count one false, so the result is false; with
			// no rules the count is 0, so the result is true.
			return _generalRule.Values.Count(x => !x) <= 0;
		}

	}
}
