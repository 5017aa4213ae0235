/*
 * Holds one user's social profile as public mutable fields, keyed by an id that the constructor
 * checks only when goodId is true; toString formats part of the profile as indented lines.
 */
using System;

namespace Glib.social.data.user {
    public class UserSocialData {

        string _id;
        public bool goodId = true;

        public bool badSession = false;

        public string firstName = null;
        public string lastName = null;
        public string photoSmall = null;
        public string photoMedium = null;
        public string photoBig = null;
        public int birthday = 0;
        public string birthdayStr = null;
        public bool hasBirthday = false;
        public int sex;
        public string link = null;
        public float last_online;
        public bool online;
        public CurrencyInfo currency = null;
        public string countryId = null;

        public UserSocialData (string id, bool goodId ) {
            // A null or empty id is rejected only for good ids; with goodId false either is stored
            // as given.
            if ( goodId && string.IsNullOrEmpty(id) )
                throw new System.ArgumentException("UserSocialData::UserSocialData id==null!");
            _id = id;
            this.goodId = goodId;
        }
        /// <summary>
        /// Defaults goodId to true, so this overload throws on a null or empty id.
        /// </summary>
        public UserSocialData(string id ): this(id, true) {
        }

    public virtual string id {
            get { return _id; }
            // Unlike the constructor, the setter does no check, so a good id can later be set to
            // null.
            set {
                _id = value;
            }
        }


        public virtual string toString() {
            return "UserSocialData:\n\t id: " + _id +
            "\n\t first_name: " + firstName +
                "\n\t last_name: " + lastName +
                "\n\t photo_small: " + photoSmall +
                "\n\t photo_medium: " + photoMedium +
                "\n\t photo_big: " + photoBig +
                "\n\t birthday: " + birthday +
                "\n\t sex: " + (sex > 0 ? "male" : "female") +
                "\n\t link: " + link;
        }
    }
}
