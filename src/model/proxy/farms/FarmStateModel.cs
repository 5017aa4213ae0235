/*
 * A read-only farm state made of animal uids, built only through FromBuffer.
 */
namespace Brirerix.model.proxy.farms {
  public class FarmStateModel {
    FarmStateModel (int[] animalUids) {
      AnimalUids = animalUids;
    }
    public int[] AnimalUids { get; }

    public static FarmStateModel FromBuffer (ByteArray bytes) {
      // The count is one unsigned byte, so 0 to 255 int uids follow.
      var count = bytes.ReadUnsignedByte ();
      var targetsUids = new int[count];
      for (var i = 0; i < count; ++i) {
        targetsUids[i] = bytes.ReadInt ();
      }
      return new FarmStateModel (targetsUids);
    }
  }
}
