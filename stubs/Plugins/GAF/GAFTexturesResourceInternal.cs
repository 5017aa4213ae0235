// Stand-in for GAF's GAFTexturesResourceInternal: the texture atlas asset of a GAF animation.
using UnityEngine;

namespace GAFInternal.Assets
{
	public class GAFTexturesResourceInternal : ScriptableObject
	{
	}
}
