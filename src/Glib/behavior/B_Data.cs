/*
 * Runs a one-time data validation before a behavior starts. _start calls _validateData while the
 * data is unvalidated; that sets the flag and goes on to _valideStart, and later starts go
 * straight to _valideStart.
 */
namespace Glib.behavior
{
	public class B_Data : Behavior
	{
	    public B_Data()
	    {
	    }
	    
		//- dataIsValidated -----------------------------------//
		public virtual bool data_is_validated
		{
			get {return _data_validated;}
		}

		protected bool _data_validated;

		//- start ---------------------------------------------//
		protected override void _start()
		{
			base._start ();

			if(_data_validated)
			{
				_valideStart();
			}
			else
			{
				_validateData();
			}
		}

		protected virtual void _valideStart()
		{

		}

		public void validate()
		{
			if(_data_validated || !_inProccess)
				return;

			_validateData();
		}

		protected virtual void _validateData()
		{
			_data_validated = true;
			_valideStart();
		}
	}
}
