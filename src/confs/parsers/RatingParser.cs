/*
 * Creates one RatingsInfo per rating element and stores it in the item info store under its key
 * attribute.
 */
using Mivotix.Di;
using Glib.initApp;
using Brirerix.model.provider;
using Glib.xml;
using Brirerix.confs.ratings;
using Brirerix.items;

namespace Brirerix.confs.parsers {
    public class RatingParser : IXMLParser { 
        [Inject]
        public IItemInfoProvider ItemInfoProvider;

        public void parse(XML xml, string id) {
            var ratings = xml.GetChildren("rating");
            foreach (XML rating in ratings) {
                var ratingsInfo = _parseRatingInfo(rating);
                ItemInfoProvider.InfoStore.ratings[ratingsInfo.key] = ratingsInfo;
            }

        }

        /// <summary>
        /// target_item_id, rating_minimum and top_count must be integer strings; the target id is
        /// turned into an item point through ItemUtils.element.
        /// </summary>
        private RatingsInfo _parseRatingInfo(XML xml) {
            return new RatingsInfo {
                key = xml.GetAttribute("key"),
                target_item = ItemUtils.element(int.Parse(xml.GetAttribute("target_item_id"))),
                rating_minimum = int.Parse(xml.GetAttribute("rating_minimum")),
                top_count = int.Parse(xml.GetAttribute("top_count")),
            };

            }

        }
    }
