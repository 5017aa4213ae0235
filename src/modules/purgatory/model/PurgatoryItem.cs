/*
 * Holds one object waiting for placement, together with a position key that is split into a type
 * tag and the remaining info. Both factories parse the key the same way: the text before the first
 * colon becomes the type, and everything after it is rejoined with colons, so "area:a:b" gives
 * type "area" and info "a:b". A null key, or one without a colon, falls back to the random type
 * with null info.
 */
using Brirerix.items;

namespace Brirerix.modules.purgatory.model {

	public class PurgatoryItem {
		private ItemPoint _obj;
		private string _positionKey;
		private string _positionInfo;
		private string _positionType;

		public virtual string positionInfo {
			get {
				return _positionInfo;
			}
		}

		public virtual string positionKey {
			get {
				return _positionKey;
			}
		}

		public virtual string positionType {
			get {
				return _positionType;
			}
		}

		public virtual ItemPoint obj {
			get {
				return _obj;
			}
		}



		/// <summary>
		/// Reads the object struct first and then the key string, so the buffer must hold them in
		/// that order.
		/// </summary>
		public static PurgatoryItem fromBuffer(ByteArray buffer) {
			PurgatoryItem item = new PurgatoryItem();

			item._obj         = ItemUtils.fromBufferStruct(buffer);
			item._positionKey = buffer.ReadString(true);

			// parse position
			if (item._positionKey != null && item._positionKey.Contains(":")) {
				var split = new System.Collections.Generic.List<string>(item._positionKey.Split(':'));

				item._positionType = split[0];
				split.RemoveAt(0);
				item._positionInfo = string.Join(":", split);

			} else {
				item._positionType = PurgatoryTypes.RANDOM;
			}

			return item;
		}

		/**
		 * Позволяет создать PurgatoryItem непосредствнно из кода, не используя буфер
		 */
		public static PurgatoryItem factoryMethod(int objId, string position) {
			// Builds the object with ItemUtils.Struct from the bare id; the key is parsed exactly
			// as in fromBuffer.
			PurgatoryItem item = new PurgatoryItem();

			item._obj         = ItemUtils.Struct(objId, 1);
			item._positionKey = position;

			// parse position
			if (item._positionKey != null && item._positionKey.Contains(":")) {
				var split = new System.Collections.Generic.List<string>(item._positionKey.Split(':'));

				item._positionType = split[0];
				split.RemoveAt(0);
				item._positionInfo = string.Join(":", split);

			} else {
				item._positionType = PurgatoryTypes.RANDOM;
			}

			return item;
		}
	}

}
