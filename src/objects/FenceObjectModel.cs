/*
 * Adds to the base object model its grid coordinates, flip and pillar flags, the owning run's id
 * and a bit mask of neighbouring directions.
 */
namespace Brirerix.objects
{
    public class FenceObjectModel : BrirerixObjectModel
    {
        public int FenceX;
        public int FenceY;
        public bool FenceFlip;

        /// <summary>
        /// -1 means the piece is in no group; FenceGroupsManager requires it before adding and sets
        /// it again on removal.
        /// </summary>
        public int FenceGroupId = -1;

        public bool IsPillar;

        private int _neighboursMask;

        public int NeighboursMask
        {
            get { return _neighboursMask;}
        }

        public void ResetNeighbours()
        {
            _neighboursMask = 0;
        }

        public void AddNeighbour(int dir)
        {
            // dir indexes NEIGHBOUR_BITS, so it must be 0 to 3; e.g. adding N then E gives a mask
            // of 9.
            var bit = FenceDir.NEIGHBOUR_BITS[dir];
            _neighboursMask |= bit;
        }

        public void RemoveNeighbour(int dir)
        {
            var bit = FenceDir.NEIGHBOUR_BITS[dir];
            _neighboursMask &= ~bit;
        }

        public bool HasNeighbour(int dir)
        {
            var bit = FenceDir.NEIGHBOUR_BITS[dir];
            return (_neighboursMask & bit) != 0;
        }
    }
}
