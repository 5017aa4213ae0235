/*
 * Level-up offer; after the base fields it reads one int level from the buffer.
 */
namespace Brirerix.modules.posting.data
{
    public class PostingStateInfo_LevelUp : PostingStateInfo
    {
		public int level;
		//Лвл

        public PostingStateInfo_LevelUp()
        {
        }

        public override void fromBuffer(ByteArray buffer)
        {
            base.fromBuffer(buffer);

            level = buffer.ReadInt();
        }
    }
}
