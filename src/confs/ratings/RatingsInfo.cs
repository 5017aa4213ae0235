/*
 * Property bag for one rating, filled by RatingParser: a lookup key, the target item, a minimum
 * rating and a top count, each a get and set property over a private field.
 */
using Brirerix.items;
using Brirerix.model.proxy;

namespace Brirerix.confs.ratings {
    public class RatingsInfo {

        private string _key;

        private ItemPoint _target_item;

        private int _rating_minimum;

        private int _top_count;

        public virtual string key {
            get { return _key; }
            set { _key = value; }
        }

        public virtual ItemPoint target_item {
            get { return _target_item; }
            set { _target_item = value; }
        }

        public virtual int rating_minimum {
            get { return _rating_minimum; }
            set { _rating_minimum = value; }
        }

        public virtual int top_count {
            get { return _top_count; }
            set { _top_count = value; }
        }

    }
}
