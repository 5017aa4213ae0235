/*
 * Wraps an item and caches its ItemInfo, fetching it again when empty or when the item's type or
 * id no longer match.
 */
namespace Brirerix.items {
	using Brirerix.model.items;
	using Brirerix.model.provider;
	using Mivotix.Di;

	public class ItemPointDecorator {
		[Inject]
		public IItemInfoProvider item_info_provider;

		private ItemPoint _item;
		private ItemInfo _info;

		public ItemPointDecorator(ItemPoint item) { this._item = item; }
		public ItemPointDecorator() : this(null) { }

		public virtual ItemPoint item { get => _item;
			set => _item = value;
		}

		public virtual ItemInfo info { get {
				if (_info == null || _info.Type != item.type || _info.Id != _item.id) _info = item_info_provider.getInfo(item, true);
				return _info; } }
	}
}
