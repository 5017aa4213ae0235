/*
 * Describes one movement request for an object. Each instance takes its Uid from a static counter
 * shared by all instances, giving "0", "1", "2" and so on in creation order.
 */
using Brirerix.objects;

namespace Brirerix.model.proxy.movement {
  public class MovementTask {
    public MovementTask () {
      Uid = _c.ToString ();
      ++_c;
    }

    public string Uid { get; }

    public BrirerixObjectModel ObjectModel;
    public int TargetCellX;
    public int TargetCellY;
    public float Speed = -1f;
    public bool UsePathFinder;
    public bool UseServerRegistration;
    public bool UseFlipping;
    public string MoveAnimation;
    public string FinishAnimation;

    private static int _c = 0;
  }
}
