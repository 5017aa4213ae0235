/*
 * Creates the typed PostingStateInfo subclass for an offer type and reads offers from a buffer.
 * fromBuffer reads uid and type, builds the subclass, lets it read its own fields, then reads a
 * one-byte count followed by that many award items. The order must match what the server writes.
 */
using System;

namespace Brirerix.modules.posting.data
{
    public class PostingStateFactory
    {
		public PostingStateFactory ()
		{
		}

        public virtual PostingStateInfo create(string type)
        {
            switch (type)
            {
                case "level_up":
                    return new PostingStateInfo_LevelUp();

                case "quest_complete":
                    return new PostingStateInfo_QuestCompleteNA();

                case "terra":
                    return new PostingStateInfo_TerraOpen();

                case "user_message":
                    return new PostingStateInfo_UserMessage();
            }

            // Any type string without a case, including null, throws.
            throw new System.Exception("PostingStateFactory::create unsupported posting type=" + type);
        }

        public virtual PostingStateInfo fromBuffer(ByteArray buffer)
        {
            string uid = buffer.ReadString(true);
            string type = buffer.ReadString(true);

            var state = create(type);
            state.uid = uid;
            state.type = type;
			// Runs after uid and type are set and before the awards, because the subclass fields
			// lie between them in the buffer.
			state.fromBuffer (buffer);
            
            state.awards = Brirerix.items.ItemUtils.fromBufferToList(buffer.ReadByte(), buffer);

            return state;
        }
    }
}
