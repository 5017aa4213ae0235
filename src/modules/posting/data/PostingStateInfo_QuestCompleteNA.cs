/*
 * Quest-completion offer; after the base fields it reads one int quest_uid from the buffer.
 */
namespace Brirerix.modules.posting.data 
{
    public class PostingStateInfo_QuestCompleteNA : PostingStateInfo
    {
		public int quest_uid;
		

        public PostingStateInfo_QuestCompleteNA()
        {
        }

        public override void fromBuffer(ByteArray buffer)
        {
            base.fromBuffer(buffer);

            quest_uid = buffer.ReadInt();
        }
    }
}
