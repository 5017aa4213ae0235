// Stands in for the Unity engine.
namespace UnityEngine
{
	public class ScriptableObject : Object
	{
	}
}
