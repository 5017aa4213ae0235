/*
 * An item reference made of type, id and count, with helpers to compare, clone, write to a byte
 * buffer and build a "type/id" key.
 */
namespace Brirerix.items {
	using System;
	using System.Collections.Generic;

	public class ItemPoint {
		public int  type;
		public int  id;
		/// <summary>
		/// The parameterless constructor keeps this 1, while the other constructor defaults count
		/// to 0.
		/// </summary>
		public int  count = 1;

		private string _uniqId;
		
		public ItemPoint(int _type = ItemTypes.ELEMENTS, int id = 0, int count = 0) {
			this.type  = _type;
			this.id    = id;
			this.count = count;
		}
		public ItemPoint() {}

		override public string ToString() {
			return string.Format("Item:: type={0} id={1} count={2}", type, id, count);
		}

		public int    absCount => Math.Abs(count);
		/// <summary>
		/// Built once on first read, for example type 1 and id 42 give "1/42", and not rebuilt if
		/// id or type change later.
		/// </summary>
		public string uniqId   => _uniqId ?? (_uniqId = buildUniqId(id, type));
		/// <summary>
		/// Count is compared only when checkCount is true.
		/// </summary>
		public bool   itemEquals(ItemPoint i, bool checkCount = false) => i != null && id == i.id && type == i.type && (!checkCount || count == i.count);
		public ItemPoint cloneItem() => cloneItem(count);
		public ItemPoint cloneItem(int count) => new ItemPoint(type, id, count);

		public void copyFrom(ItemPoint i) {
			id    = i.id;
			type  = i.type;
			count = i.count;
		}

		/// <summary>
		/// Writes type as a byte, id as a short and count as an int; the short form leaves out the
		/// type.
		/// </summary>
		public void toBuffer(ByteArray buffer) {
			if (buffer == null) return;
			buffer.WriteByte(type);
			buffer.WriteShort(id);
			buffer.WriteInt(count);
		}

		public void toShortBuffer(ByteArray buffer) {
			if (buffer == null) return;
			buffer.WriteShort(id);
			buffer.WriteInt(count);
		}

		static public ItemPoint factoryMethod(int type, int id, int count = 0) => new ItemPoint(type, id, count);
		static public string   buildUniqId(int id, int type)                   => type + "/" + id;
		static public ItemPoint NewElement(int id, int count)                  => new ItemPoint(ItemTypes.ELEMENTS, id, count);
		public List<ItemPoint> toVector()                                       => new List<ItemPoint>(4) { this };

		/// <summary>
		/// Throws on a null list; null entries are skipped, so the clone can be shorter.
		/// </summary>
		static public List<ItemPoint> CloneItemsList(List<ItemPoint> source) {
			if (source == null) throw new System.ArgumentException("source list is null");
			var clone = new List<ItemPoint>(source.Count);
			for (int i = 0, len = source.Count; i < len; i++) {
				ItemPoint item = source[i];
				if (item == null) continue;
				clone.Add(source[i].cloneItem());
			}
			return clone;
		}
		/// <summary>
		/// The ItemTypes numbers under the names that item lookups switch on.
		/// </summary>
		public static class Types {
			public const int ELEMENT    = ItemTypes.ELEMENTS;
			public const int OBJECT     = ItemTypes.STRUCT;
			public const int DROP       = ItemTypes.DROP_PACKET;
			public const int BOX        = ItemTypes.BOX;
			public const int BOOSTER    = ItemTypes.BOOSTER;
			public const int CARD       = ItemTypes.ELEMENT_CARDS;
			public const int FIGHT_CARD = ItemTypes.STRUCT_CARDS;
		}
	}
}
