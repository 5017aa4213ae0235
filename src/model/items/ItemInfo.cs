namespace Brirerix.model.items
{
	using Brirerix.conditions;
	using Brirerix.confs;
	using Brirerix.gui.comp;
	using Brirerix.gui.utils;
	using Brirerix.items;
	using Brirerix.model.proxy.localizeText;
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	
	/// <summary>
	/// Base description of an item; the pair of Id and Type identifies it, and texts and icons are
	/// resolved from that pair.
	/// </summary>
	public abstract class ItemInfo : AbstractInfo
	{
		/// <summary>
		/// Тип предмета.
		/// </summary>

		public int Type { get; set; }

		/// <summary>
		/// Группы предмета.
		/// </summary>

		public List<int> Groups { get; set; } = new List<int>();

		/// <summary>
		/// Id предмета, на покупку которого переходит по ссылке из дерева достижений.
		/// </summary>

		private int _costId = -1;
		/// <summary>
		/// Defaults to -1, which stands for no linked item.
		/// </summary>
		public int CostId { get; set; } = -1;

		protected ItemInfo()
		{
		}

		public string UniqId
		{
			// Combines Id and Type, so two items with the same Id but different types get
			// different keys.
			get { return ItemPoint.buildUniqId(Id, Type); }
		}

		public ItemPoint ToItemPoint()
		{
			// Builds a reference to this item with count 0, naming the item without an amount.
			return ItemPoint.factoryMethod(Type, Id, 0);
		}

		private TextData _nameLink;
		public TextData NameLink
		{
			get
			{
				// Built on first access and cached; TextData is not rebuilt if Id changes later.
				if (_nameLink == null)
					_nameLink = InitInfoLink("name");
				return _nameLink;
			}
		}

		private TextData _descrLink;
		public TextData DescrLink
		{
			get
			{
				if (_descrLink == null)
					_descrLink = InitInfoLink("descr");
				return _descrLink;
			}
		}

		public TextData InitInfoLink(string key)
		{
			// Text key follows the pattern "item{Id}.{key}", for example Id 12 with key "name"
			// gives "item12.name".
			return new TextData() { BundleKey = GetTextBundleKey(), TextLink = "item" + Id + "." + key };
		}

		private Dictionary<string, AssetLink> _cachedIconValues;
		/// <summary>
		/// Results are cached per icon type, including the fallback, so a missing icon is looked up
		/// only once per type.
		/// </summary>
		public AssetLink GetIcon(string type = "default")
		{
			if (_cachedIconValues == null) _cachedIconValues = new Dictionary<string, AssetLink>();
			if (_cachedIconValues.ContainsKey(type))
			{
				return _cachedIconValues[type];
			}

			var key = AssetLinkUtils.GetItemAssetKey(this, type);
			var link = AssetLinkProxy.GetLink(key);
			if(link.IsNull())
			{
				// Items without their own asset fall back to the shared "ItemNa" icon rather than
				// returning a null link.
				link = AssetLinkProxy.GetLink("ItemNa");
			}
			_cachedIconValues[type] = link;
			return _cachedIconValues[type];
		}

		private HashSet<int> _groupsMap;

		public bool HasGroupId(int groupId) {
			// Linear scan over Groups; the group set field declared above is not used here.
			for (int i = 0, n = Groups.Count; i < n; i++) {
				if (Groups[i] == groupId) {
					return true;
				}
			}
			
			return false;
		}

		/// <summary>
		/// Returns false for a null or empty sequence; true as soon as any one group matches.
		/// </summary>
		public bool HasSomeGroup(IEnumerable<int> groupIds) {
			if (groupIds != null) {
				foreach (var groupId in groupIds) {
					if (HasGroupId(groupId)) {
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Получить информацию о стоимости элемента в соответствии с ключом.
		///
		/// Используется для получения сводной информации о стоимости элемента из разных источников:
		/// по рецепту, за покупку и пр.
		/// </summary>
		/// <param name="key">ключ типа стоимости</param>
		/// <returns>информация о стоимости (null если ключ не поддерживается)</returns>
		public virtual List<ItemPoint> GetCosts(string key) {
			return null;
		}

		/// <summary>
		/// Get text bundle key for texts
		/// </summary>
		public abstract string GetTextBundleKey();
	}
    
	public class ItemInfoUtils {
		
		public static void UpdateImage(CompImage image, ItemInfo info, string iconKey = "default") {
			// The image is required; a null info is allowed and leaves the image unchanged.
			if (image == null) throw new ArgumentNullException("image==null");

			if (info != null) {
				var icon = info.GetIcon(iconKey);
				image.Validate(icon);
			}
		}
 
	}
}
