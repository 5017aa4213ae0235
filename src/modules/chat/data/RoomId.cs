namespace Brirerix.modules.chat.data
{
    /// <summary>
    /// Key of a chat room; the subclasses give the type and build the uid from it.
    /// </summary>
    public class RoomId
    {
        public RoomId()
        {
        }

        public virtual int type => -1;

        public virtual string uid => "room." + type;

        public override string ToString()
        {
            return uid;
        }
    }
}
