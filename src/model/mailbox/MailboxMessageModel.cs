/*
 * Holds one mailbox message: its state code, optional award items, texts, images and time.
 * HasAward is true only while the state is not STATE_AWARD_RECEIVED and the award list is
 * non-empty, and CanOpen needs non-empty Text.
 */
using Brirerix.gui.utils;
using Brirerix.items;
using System.Collections.Generic;
using UnityEngine;

namespace Brirerix.model.mailbox
{
    public class MailboxMessageModel
    {
        public const int STATE_NEW = 0;
        public const int STATE_READ = 1;
        public const int STATE_AWARD_RECEIVED = 2;

        public int Id;
        public int State;
        public List<ItemPoint> Awards;
        public string Title, Description, Text;
        public AssetLink PreviewImage, Image;
        public int Time;

        public bool HasAward
        {
            get { return State != STATE_AWARD_RECEIVED && Awards != null && Awards.Count > 0; }
        }
        public bool CanOpen
        {
            get { return !string.IsNullOrEmpty(Text); }
        }
    }
}
