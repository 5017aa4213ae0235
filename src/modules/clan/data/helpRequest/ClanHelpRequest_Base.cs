/*
 * Common data of a clan help request, decoded from a byte buffer: id, sender, state, timestamp and
 * the gids of the helpers. Each subclass passes its type code to the constructor and overrides
 * item. It also extends fromBuffer by reading its own fields after the base ones.
 */
using System;
using System.Collections.Generic;
using Mivotix.Di;
using Brirerix.items;

namespace Brirerix.modules.clan.data.helpRequest
{
    public class ClanHelpRequest_Base
    {
        /// <summary>
        /// Aliases that reuse shared codes. Not accepted equals the in-work state 0, and free and
        /// diamond acceptance equal the free and pay help types 0 and 1.
        /// </summary>
        public const int NONE_ACCEPTED = ClanHelpRequestStates.WORK;
        public const int ACCEPT_FREE = ClanHelpsType.HELP_TYPE_FREE;
        public const int ACCEPT_DIAMOND = ClanHelpsType.HELP_TYPE_PAY;

        private int _type;

        private int _requestId;
        private int _senderGid;
        private int _timestamp;
        private int _state;

        /// <summary>
        /// Filled only by fromBuffer, and exposed as the same list instance through helpers.
        /// </summary>
        private List<int> _helpers = new List<int>();
        public ClanHelpRequest_Base(int type)
        {
            this._type = type;
        }

        public virtual int requestId
        {
            get
            {
                return this._requestId;
            }
        }

        public virtual int timestamp
        {
            get
            {
                return this._timestamp;
            }
          set
            {
                this._timestamp = value;
            }
        }

        public virtual bool inWork
        {
            get
            {
                // True only for state 0 (WORK); both complete (1) and timed out (2) give false.
                return this._state == 0;
            }
        }

        public virtual int state
        {
            get
            {
                return this._state;
            }
          set
            {
                this._state = value;
            }
        }

        public virtual List<int> helpers
        {
            get
            {
                return this._helpers;
            }
        }

        public virtual int helpersCount
        {
            get
            {
                return this._helpers.Count;
            }
        }

        public virtual int senderGid
        {
            get
            {
                return this._senderGid;
            }
        }

        public virtual int type
        {
            get
            {
                return this._type;
            }
        }

        public virtual ItemPoint item
        {
            get
            {
                // The base class has no item, so reading item on a subclass that does not override
                // it throws.
                throw new Exception("Method should be override!");
            }
        }

        public virtual bool isHelper(int gid)
        {
            // Linear search that is true when the gid appears anywhere in the helper list.
            return this._helpers.IndexOf(gid) != -1;
        }

        /// <summary>
        /// The read order is the buffer layout: request id int, sender int, state byte, timestamp
        /// int, then a count byte followed by that many int gids.
        /// </summary>
        public virtual void fromBuffer(ByteArray buffer)
        {
            this._requestId = buffer.ReadInt();
            this._senderGid =buffer.ReadInt();
            this._state =buffer.ReadByte();
            this._timestamp =buffer.ReadInt();

            // A count of zero or less reads no gids.
            int helperLen = buffer.ReadByte();
            while (helperLen > 0)
            {
                this._helpers.Add(buffer.ReadInt());
                helperLen--;
            }
        }
    }
}
