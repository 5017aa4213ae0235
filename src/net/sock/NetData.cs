/*
 * Holds the status of one socket thread's connection: State takes NetInfo's STATE_ values, and
 * FirstConnect starts true and is cleared once a connect succeeds.
 */
namespace Brirerix.net.sock
{
    public class NetData
    {
        private int _state;
        private bool _firstConnect = true;
        private bool _markError;

        public NetData()
        {
        }

        public bool MarkError
        {
            get { return (_markError); }
            set { _markError = value; }
        }

        public int State
        {
            get { return (_state); }
            set { _state = value; }
        }

        public bool FirstConnect
        {
            get { return (_firstConnect); }
            set { _firstConnect = value; }
        }
    }
}
