// Stand-in for OSA's BaseItemViewsHolder: the views holder of one list item.
namespace Com.TheFallenGames.OSA.Core
{
	public abstract class BaseItemViewsHolder : AbstractViewsHolder
	{
	}
}
