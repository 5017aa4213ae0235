/*
 * Two-state trigger: Start and Reset act only on a real change of state, running the subclass
 * start or reset once. Subclasses call Complete to dispatch OnComplete, which exists only once
 * read. Reset also removes every OnComplete listener, so listeners must be added again after each
 * Reset.
 */
using Brirerix.Glib.utils.triggers;

namespace Brirerix.Glib.utils.triggers {
	abstract public class TriggerAbstract: ITrigger
	{
        org.osflash.signals.Signal<ITrigger> _onComplete;

		protected abstract void start();
		protected abstract void reset();

		private enum States{
			Started, 
			Reseted
		}
		private States _state = States.Reseted;

		public void Start() {
			if(_state == States.Started) {

				return;
			}
			_state = States.Started;
			this.start();
		}
		public void Reset() {
			if(_state == States.Reseted) {

				return;
			}
			_state = States.Reseted;

			if(this._onComplete != null) {
				this._onComplete.removeAll();
			}
			
			this.reset();
		}

		protected void Complete() {
			if(this._onComplete != null) {
				this._onComplete.dispatch(this);
		
			}
		}
		
		public org.osflash.signals.Signal<ITrigger> OnComplete {
			get	{
				if(this._onComplete == null) {
                    _onComplete = new org.osflash.signals.Signal<ITrigger>();
				}
				return this._onComplete;
			}
		}
		public bool IsStarted() {
			return this._state == States.Started;
		}
	}
}
