/*
 * Record of how one posting offer was handled. fromBuffer and toBuffer use the same order: uid,
 * image link, text, then status as a byte. A null link or text is written as a single zero short
 * instead of a string, so readers see it through ReadString in the same position.
 */
namespace Brirerix.modules.posting.data {
	public class PostingHistoryModel
	{
		public string uid;

		public string fon_link;

		public string text;

		public int status;

		public PostingHistoryModel ()
		{
		}


		/// <summary>
		/// Fields are read in the order toBuffer writes them.
		/// </summary>
		public virtual void fromBuffer(ByteArray buffer)
		{
			uid = buffer.ReadString(true);
			fon_link = buffer.ReadString(false);
			text = buffer.ReadString(false);
			status = buffer.ReadByte();
		}

		public virtual void toBuffer(ByteArray buffer)
		{
			buffer.WriteString(uid, true);

			// Null link and null text are written as a zero short.
			if(fon_link != null)
			{
                buffer.WriteString(fon_link, false);
			}
			else
			{
				buffer.WriteShort(0);
			}

			if(text != null)
			{
				buffer.WriteString(text, false);
			}
			else
			{
				buffer.WriteShort(0);
			}

			buffer.WriteByte(status);
		}

		public virtual string toString()
		{
			return "[PHM: uid=" + uid + " fon=" + fon_link + " text=" + text + " status=" + status + "]";
		}

	}
}
