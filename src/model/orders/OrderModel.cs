/*
 * Reads an order, a uid plus needed items, from a binary buffer and compares its needs with other
 * item lists.
 */
namespace Brirerix.model.orders
{
    using global::Brirerix.items;
    using System;
    using System.Collections.Generic;

    public class OrderModel
    {
        public int Uid { get; private set; }
        public List<ItemPoint> Needs;

        /// <summary>
        /// Returns null for a null or exhausted buffer. Otherwise it reads an int uid, one byte
        /// count and then that many items, so the read order must match the writer.
        /// </summary>
        public static OrderModel fromBuffer(ByteArray buffer)
        {
            if (buffer == null || buffer.BytesAvailable == 0)
                return null;

            var model = new OrderModel();
            model.Uid = buffer.ReadInt();
            model.Needs = new List<ItemPoint>();

            for (int i = buffer.ReadByte(); i > 0; i--)
                model.Needs.Add(ItemUtils.fromBuffer(buffer));

            return model;
        }

        public override string ToString() {
            return "[OM id=" + this.Uid + " needs=" + this.Needs + "]";
        }

        /// <summary>
        /// Null on both sides counts as equal. Otherwise the counts must match and each need must
        /// find an entry with the same id, count and type. Entries are not paired off, so needs [A,
        /// A] against [A, B] returns true.
        /// </summary>
        public bool NeedsEquals(List<ItemPoint> orderNeedItems) {
			bool result;

			if (this.Needs == null && orderNeedItems == null) {
				result = true;
			} else if (this.Needs == null || orderNeedItems == null) {
				result = false;
			}  else if (this.Needs.Count != orderNeedItems.Count) {
				result = false;
            } else {

                foreach (var itemProposal in this.Needs) {
					bool matched = false;

					foreach (var itemContact in orderNeedItems) {
						if (itemContact.id == itemProposal.id && itemContact.count == itemProposal.count && itemContact.type == itemProposal.type) {
							matched = true;
							break;
						}
					}

					if (!matched) {
						return false;
					}
                }

                result = true;

            }

			return result;
        }

        public bool HasNeed(ItemPoint item)
        {
			if (Needs != null) {
				foreach (var needItem in Needs) {
					if (needItem.itemEquals(item, false)) {
						return true;
					}
				}
			}

			return false;
        }

    }
}
