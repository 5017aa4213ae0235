/*
 * Base posting offer with uid, type, awards and a handled flag; the base fromBuffer reads no
 * fields.
 */
using System.Collections.Generic;
using Brirerix.items;

namespace Brirerix.modules.posting.data
{
    public class PostingStateInfo
    {
		public string uid;
		public string type;
		public List<ItemPoint> awards;

		/// <summary>
		/// Set by CmdPostingHandle so an offer is processed only once.
		/// </summary>
		public bool handled;

        public PostingStateInfo()
        {

        }

        public virtual void fromBuffer(ByteArray buffer)
        {

        }
    }
}
