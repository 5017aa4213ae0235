// Stand-in for GAF's movie clip settings.
using System;

namespace GAF.Core
{
	[Serializable]
	public class GAFMovieClipSettings
	{
		public bool playAutomatically = true;
		public bool playInBackground;
		public bool hasIndividualMaterial;
	}
}
