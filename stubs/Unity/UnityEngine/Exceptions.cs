// Stands in for the Unity engine.
using System;

namespace UnityEngine
{
	public class UnityException : Exception { public UnityException(string message) : base(message) { } }
	public class MissingReferenceException : Exception { public MissingReferenceException(string message) : base(message) { } }
}
