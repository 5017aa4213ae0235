/*
 * Adds an asynchronous second step to B_Data's validation. _validateData clears the async flag,
 * runs the base validation, then calls _validateDataAsync; a subclass reports the end of that work
 * through _validateDataAsyncComplete. Only after that call does data_is_validated turn true,
 * _valideStartAsync run and DATA_UPDATED fire. Stopping before completion clears the base flag, so
 * the next start validates again.
 */
using org.osflash.signals;

namespace Glib.behavior
{
	public class B_AsyncData : B_Data
	{
		
	    public B_AsyncData()
	    {
	    }
		
	    //- DATA_UPDATED --------------------------------------//
	    private Signal _DATA_UPDATED;
	    /// <summary>
	    /// Created on first access. _dispatchUpdate and _destroy test the field instead of this
	    /// property, so if no listener ever asks for the signal, nothing is allocated or
	    /// dispatched.
	    /// </summary>
	    public virtual Signal DATA_UPDATED
	    {
	        get {
	            if(_DATA_UPDATED == null)
	                _DATA_UPDATED = new Signal();
	            return _DATA_UPDATED;
	        }
	    }
	    
		//- dataIsValidated -----------------------------------//
		public override bool data_is_validated
		{
			get { return base.data_is_validated && _dataUpdated; }
		}

		private bool _dataUpdated;

		//- _destroy ------------------------------------------//
		protected override void _destroy()
		{
			if(_DATA_UPDATED != null)
				_DATA_UPDATED.removeAll();

			_DATA_UPDATED = null;
			_resetData();
			base._destroy();
		}

		protected virtual void _resetData()
		{
			_dataUpdated = false;
            _resetValidateDataAsync();
		}

        protected virtual void _resetValidateDataAsync()
        {
        }

		//- _states -------------------------------------------//
		protected override void _stop()
		{
			// A load that has not finished is not kept: clearing the flag makes the next _start in
			// B_Data call _validateData again instead of _valideStart.
			if(!_dataUpdated)
			{
				_data_validated = false;
			}

			_resetValidateDataAsync();
			base._stop();
		}

		//- _validateData -------------------------------------//
		protected override void _validateData()
		{
			_resetData();
			base._validateData();
			_validateDataAsync();
		}

        protected virtual void _validateDataAsync()
        {
        }

        protected virtual void _validateDataAsyncComplete()
        {
            _dataUpdated = true;
            // Runs the base start step again; now that _dataUpdated is true, this also reaches the
            // async start step.
            _valideStart();
            _dispatchUpdate();
        }

		protected override void _valideStart()
		{
			base._valideStart();

			if(_dataUpdated)
			{
				_valideStartAsync();
			}
		}

		protected virtual void _valideStartAsync()
		{
		}

		protected virtual void _dispatchUpdate()
		{
			if(_DATA_UPDATED != null)
			{
				_DATA_UPDATED.dispatch();
			}
		}
	}
}
