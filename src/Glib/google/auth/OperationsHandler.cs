using System.Collections.Generic;

namespace Brirerix.Glib.google.auth
{
	/// <summary>
	/// Runs the Google operations one at a time, in the order added; the next starts when the
	/// running one ends.
	/// </summary>
	internal class OperationsHandler
	{
		public GoogleAuthProxy GoogleAuthProxy;
		public GoogleAuthSignals GoogleAuthSignals;
		private readonly List<GoogleAuthOperationAbstract> _queue = new List<GoogleAuthOperationAbstract>();

		public T GetOperation<T>() where T : GoogleAuthOperationAbstract, new()
		{
			return new T { Proxy = GoogleAuthProxy, Signals = GoogleAuthSignals };
		}

		/// <summary>True while an operation of that type waits or runs.</summary>
		public bool ContainsOperation<T>() where T : GoogleAuthOperationAbstract
		{
			return _queue.Exists(operation => operation is T);
		}

		public void AddOperation(GoogleAuthOperationAbstract operation)
		{
			_queue.Add(operation);
			if (_queue.Count == 1) executeFirst();
		}

		/// <summary>Waiting and running operations are dropped without being told.</summary>
		public void Reset()
		{
			var operations = _queue.ToArray();
			_queue.Clear();
			foreach (var operation in operations) operation.Reset();
		}

		private void executeFirst()
		{
			var operation = _queue[0];
			operation.OnOperationEnded = () => onEnded(operation);
			operation.Execute();
		}

		private void onEnded(GoogleAuthOperationAbstract operation)
		{
			_queue.Remove(operation);
			operation.Reset();
			if (_queue.Count > 0) executeFirst();
		}
	}
}
