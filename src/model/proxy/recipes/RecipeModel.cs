namespace Brirerix.model.proxy.recipes
{
	/// <summary>
	/// A running recipe instance; State takes the RecipeStates values, TimerUid is -1 without a timer.
	/// </summary>
	public class RecipeModel
	{
		public int Uid;
		public int RecipeId;
		public int State;
		public int TimerUid = -1;
	}
}
