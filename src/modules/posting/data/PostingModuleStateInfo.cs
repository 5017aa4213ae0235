/*
 * Holds the posting offers currently known to the client, their handling history, and the access
 * flag. All lookups are linear scans that compare uid or type strings.
 */
using System.Collections.Generic;

namespace Brirerix.modules.posting.data
{
    public sealed class PostingModuleStateInfo
    {
        public readonly List<PostingStateInfo> Postings = new List<PostingStateInfo>();

		/// <summary>
		/// CmdPostingAutoDecline appends entries here; CmdPostingGenProps reads it to find the last
		/// level_up image.
		/// </summary>
		public List<PostingHistoryModel> history {
			get;
		} = new List<PostingHistoryModel>();

        public PostingModuleStateInfo()
        {

        }

		public bool isAccess {
			get;
			set;
		}

		public int timestampActivate
		{
			get;
			set;
		}

		/// <summary>
		/// Returns null, not an empty list, when no offer has the type; callers must check for
		/// null.
		/// </summary>
		public List<PostingStateInfo> getPostingByType(string type) {
			List<PostingStateInfo> list = null;

			for(int i = 0; i < Postings.Count; i++) {
				PostingStateInfo info = Postings[i];

				if(info.type == type) {
					if(list == null) {
						list = new List<PostingStateInfo>();
					}

					list.Add(info);
				}
			}

            return list;
        }

        /// <summary>
        /// The first entry with a matching uid wins; returns null when none matches.
        /// </summary>
        public PostingStateInfo getStateInfo(string uid)
        {
            foreach (PostingStateInfo info in Postings)
            {
                if (info.uid == uid)
                {
                    return info;
                }
            }

            return null;
        }

        /// <summary>
        /// Removes only the first match and does nothing when the uid is absent.
        /// </summary>
        public void remove_info (string uid)
        {
            for(int i = 0; i < Postings.Count; i++)
            {
                PostingStateInfo info = Postings[i];

                if(info.uid == uid)
                {
                    Postings.RemoveAt(i);
                    return;
                }
            }
        }
    }
}
