/*
 * Mutable bot state: an access flag, activation and handle timestamps, a daily count, and a lock
 * built from keyed votes in a BooleanComposite. Lock sets a key's vote to false and unlock removes
 * the key; isLocked is the negation of the composite value.
 */
using Glib.utils;
using org.osflash.signals;

namespace Brirerix.modules.metaBots.data
{
	public class MetaBotStateInfo : IAccessableInfo {

		public virtual bool isLocked => !_unlocked.Value;


		private bool _isAccess;
		public virtual bool isAccess {
			get { return _isAccess;        }
			set { _isAccess = value;       }
		}

		private int  _timestampActivate;
		public virtual int timestampActivate {
			get { return _timestampActivate;        }
			set { _timestampActivate = value;       }
		}

		private int  _timestampHandle;
		public virtual int timestampHandle {
			get { return _timestampHandle;        }
			set { _timestampHandle = value;       }
		}

		private int _dailyCount;
		public virtual int dailyCount {
			get { return _dailyCount;     }
			set { _dailyCount = value;    }
		}

		private BooleanComposite         _unlocked = new BooleanComposite(true);
		private org.osflash.signals.Signal _lockedSgn  = new org.osflash.signals.Signal();
		public virtual org.osflash.signals.Signal lockedSgn => _lockedSgn;

		public virtual void Lock(string key) {
			// The state is sampled before and after the change, so lockedSgn fires only when
			// isLocked actually flips, not on every call.
			var c = isLocked;

			_unlocked.SetValue(key, false);

			if(c != isLocked) _lockedSgn.dispatch();
		}

		public virtual void unlock(string key) {
			var c = isLocked;

			_unlocked.RemoveKey(key);

			if(c != isLocked) _lockedSgn.dispatch();
		}
	}
}
