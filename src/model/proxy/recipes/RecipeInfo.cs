using System;
using System.Collections.Generic;
using Brirerix.items;

namespace Brirerix.model.proxy.recipes
{
	/// <summary>
	/// A recipe as parsed by ParserRecipes: what it takes, what it gives and how long it runs.
	/// </summary>
	public class RecipeInfo
	{
		public int Id;
		public string AnimationNamePrefix;
		public string Description;
		public bool IsEvent;
		public List<ItemPoint> Input = new List<ItemPoint>();
		public List<ItemPoint> Output = new List<ItemPoint>();
		public int Time;
		public int SkipId;

		/// <summary>
		/// The first output, or null for a recipe without outputs.
		/// </summary>
		public ItemPoint OutputItem { get { return Output != null && Output.Count > 0 ? Output[0] : null; } }

		/// <summary>
		/// Seconds left of a run started at startTimestamp, never below 0.
		/// </summary>
		public int GetTimeRemain(int startTimestamp, int currentTime)
		{
			return Math.Max(0, Time - (currentTime - startTimestamp));
		}
	}
}
