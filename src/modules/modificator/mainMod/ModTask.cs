/*
 * Immutable pair of key and cursor flag built by factoryMethod; the public constructor leaves key
 * null and useCursor false.
 */
namespace Brirerix.modules.modificator.mainMod
{
	public sealed class ModTask
	{

		public ModTask()
		{

		}

		public string key
		{
			get { return _key; }
		}

		public bool useCursor
		{
			get { return _useCursor; }
		}

		public static ModTask factoryMethod(string key, bool useCursor)
		{
			ModTask inst = new ModTask();
			inst._key = key;
			inst._useCursor = useCursor;
			return inst;
		}

		private string _key;
		private bool _useCursor;
	}
}
