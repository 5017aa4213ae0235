/*
 * Defines the base for server-check handlers. SynchBase carries the completion signal. Each
 * generic SynchHandler variant, from zero to six arguments, exposes a Synch method whose
 * parameters match the server's answer. Synch runs the subclass's SynchHandle and then dispatches
 * SynchComplete with the handler itself, which ServerSynchronizer uses to return it to its pool.
 */
using System.Diagnostics;
using org.osflash.signals;

using Debug = UnityEngine.Debug;

namespace Brirerix.controller.serverSynchronizer {
	internal class SynchBase {
		public Signal<SynchBase> SynchComplete = new Signal<SynchBase>();
		
		protected void synchComplete() {
			SynchComplete.dispatch(this);
		}
	}
	
	internal abstract class SynchHandler : SynchBase {
		protected abstract void SynchHandle();
		
		public void Synch() {
			// SynchHandle runs before completion, so the stored Init values are read before the
			// handler can be reused. If it throws, the completion signal is skipped and the
			// handler is not returned to the pool.
			SynchHandle();
			synchComplete();
		}
	}

	internal abstract class SynchHandler<T1> : SynchBase {
		protected abstract void SynchHandle(T1 t1);
		
		public void Synch(T1 t1) {
			SynchHandle(t1);
			synchComplete();
		}
	}

	internal abstract class SynchHandler<T1, T2> : SynchBase {
		protected abstract void SynchHandle(T1 t1, T2 t2);
		
		public void Synch(T1 t1, T2 t2) {
			SynchHandle(t1, t2);
			synchComplete();
		}
	}
	
	internal abstract class SynchHandler<T1, T2, T3> : SynchBase {
		protected abstract void SynchHandle(T1 t1, T2 t2, T3 t3);
		
		public void Synch(T1 t1, T2 t2, T3 t3) {
			SynchHandle(t1, t2, t3);
			synchComplete();
		}
	}
	
	internal abstract class SynchHandler<T1, T2, T3, T4> : SynchBase {
		protected abstract void SynchHandle(T1 t1, T2 t2, T3 t3, T4 t4);
		
		public void Synch(T1 t1, T2 t2, T3 t3, T4 t4) {
			SynchHandle(t1, t2, t3, t4);
			synchComplete();
		}
	}
	
	internal abstract class SynchHandler<T1, T2, T3, T4, T5> : SynchBase {
		protected abstract void SynchHandle(T1 t1, T2 t2, T3 t3, T4 t4, T5 t5);
		
		public void Synch(T1 t1, T2 t2, T3 t3, T4 t4, T5 t5) {
			SynchHandle(t1, t2, t3, t4, t5);
			synchComplete();
		}
	}
	
	internal abstract class SynchHandler<T1, T2, T3, T4, T5, T6> : SynchBase {
		protected abstract void SynchHandle(T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6);
		
		public void Synch(T1 t1, T2 t2, T3 t3, T4 t4, T5 t5, T6 t6) {
			SynchHandle(t1, t2, t3, t4, t5, t6);
			synchComplete();
		}
	}
}
