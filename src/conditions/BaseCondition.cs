namespace Brirerix.conditions
{
	/// <summary>
	/// One check of a condition string; ConditionsFactory sets key and calls parse with the
	/// segments that follow the key, after injection.
	/// </summary>
	public abstract class BaseCondition
	{
		public string key;
		protected string[] _params = new string[0];

		public virtual void parse(string[] params_)
		{
			_params = params_ ?? new string[0];
		}

		public abstract bool isTrue { get; }

		protected int intParam(int index, int def = 0)
		{
			int value;
			return index < _params.Length && int.TryParse(_params[index], out value) ? value : def;
		}

		protected string strParam(int index)
		{
			return index < _params.Length ? _params[index] : null;
		}

		public override string ToString()
		{
			return GetType().Name + " key=" + key + " params=" + string.Join("/", _params);
		}
	}
}
