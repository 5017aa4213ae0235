// Stand-in for GAF's GAFBakedMovieClip: a baked Flash animation clip; it holds its settings, nothing is drawn.
using UnityEngine;

namespace GAF.Core
{
	public class GAFBakedMovieClip : MonoBehaviour
	{
		public GAFMovieClipSettings settings = new GAFMovieClipSettings();

		public Renderer cachedRenderer => GetComponent<Renderer>();

		// Applies changed settings; with no frames to rebuild, the settings alone are the state.
		public void reload() { }
	}
}
