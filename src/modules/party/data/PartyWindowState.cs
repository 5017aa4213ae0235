/*
 * Holds the party window's current integer state and a strong flag. Setting state to a new value
 * dispatches STATE_UPDATED, but only if the signal already exists; it is built lazily on the first
 * read of the property. Changes made before anyone reads it notify nobody, and assigning the same
 * value does nothing.
 */
using org.osflash.signals;

namespace Brirerix.modules.party.data
{
    public class PartyWindowState
    {
        private int _state;

        private bool _isStrong;

        private Signal _STATE_UPDATED;

        public virtual int state
        {
            get
            {
                return _state;
            }

            set
            {
                if (_state == value)
                {
                    return;
                }

                _state = value;
                if (_STATE_UPDATED != null)
                {
                    _STATE_UPDATED.dispatch();
                }
            }
        }

        public virtual bool isStrong
        {
            get
            {
                return _isStrong;
            }

            set
            {
                _isStrong = value;
            }
        }

        public virtual Signal STATE_UPDATED
        {
            get
            {
                if (_STATE_UPDATED == null)
                {
                    _STATE_UPDATED = new Signal();
                }

                return _STATE_UPDATED;
            }
        }
    }
}
