/*
 * Defines the four fence directions twice, as indexes 0 to 3 and as single-bit flags. Helpers turn
 * a direction around or turn a flag back into an index.
 */
namespace Brirerix.objects
{
    public class FenceDir
    {
        public const int N = 0;
        public const int S = 1;
        public const int W = 2;
        public const int E = 3;

        public const int BIT_N = 1;
        public const int BIT_S = 2;
        public const int BIT_W = 4;
        public const int BIT_E = 8;

        public const int BIT_NS = BIT_N + BIT_S;
        public const int BIT_WE = BIT_W + BIT_E;

        /// <summary>
        /// Indexed by direction, so NEIGHBOUR_BITS[W] gives BIT_W (4); the order must match the
        /// index constants.
        /// </summary>
        public static readonly int[] NEIGHBOUR_BITS = {BIT_N, BIT_S, BIT_W, BIT_E};

        public static int GetOpposite(int dir)
        {
            switch (dir)
            {
                case N:
                    return S;
                case S:
                    return N;
                case W:
                    return E;
                case E:
                    return W;

                // Any value outside 0 to 3 throws instead of returning a direction.
                default:
                    throw new System.ArgumentException("invalid FenceDir id");
            }
        }

        public static int BitToDir(int bit)
        {
            switch (bit)
            {
                case BIT_N:
                    return N;
                case BIT_S:
                    return S;
                case BIT_W:
                    return W;
                case BIT_E:
                    return E;
            }

            // Combined masks such as BIT_NS (3), and zero, are not single flags and give -1.
            return -1;
        }
    }
}
