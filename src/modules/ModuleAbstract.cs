/*
 * Holds a module's string Id and four Promise signals that are created with the instance and
 * exposed read-only. Destroy removes all listeners from all four; Init and Activate are empty
 * hooks for subclasses.
 */
using org.osflash.signals;

namespace Brirerix.modules
{
	public class ModuleAbstract : IModuleAbstract
	{

		public string Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public Promise InitializeSignal
		{
			get { return _InitSgn; }
		}

		public Promise ActivateSignal
		{
			get { return _ActivateSgn; }
		}

		public Promise AccessSignal
		{
			get { return _AccessProgressSgn; }
		}

		public Promise ReadySignal
		{
			get { return _ReadySgn; }
		}

		public virtual void Destroy()
		{
			_InitSgn.removeAll();
			_ActivateSgn.removeAll();
			_AccessProgressSgn.removeAll();
			_ReadySgn.removeAll();
		}

		public virtual void Init()
		{

		}

		public virtual void Activate()
		{

		}

		private Promise _InitSgn = new Promise();
		private Promise _ActivateSgn = new Promise();
		private Promise _AccessProgressSgn = new Promise();
		private Promise _ReadySgn = new Promise();
		/// <summary>
		/// Starts as string.Empty, so a module that ModulesMng never registered matches only an
		/// empty key.
		/// </summary>
		private string _id = string.Empty;
	}
}
