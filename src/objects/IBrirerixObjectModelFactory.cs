/*
 * Three ways to create object models: from info plus a state model, or at x, y from an id or from
 * info, optionally flipped or virtual.
 */
using Brirerix.confs;

namespace Brirerix.objects
{
	public interface IBrirerixObjectModelFactory
	{

		BrirerixObjectModel CreateModel(ObjectInfo objectInfo, Brirerix.gameObjs.StateModel stateModel);
		BrirerixObjectModel CreateModel(int id, int x, int y, bool isFlipped = false, bool isVirtual = false);
		BrirerixObjectModel CreateModel(ObjectInfo objectInfo, int x, int y, bool isFlipped = false, bool isVirtual = false);
	}
}
