// Stand-in for UIWidgets' TileViewCustom: shows each item of DataSource in a clone of DefaultItem, with click and selection events.
using UnityEngine;
using UnityEngine.Events;

namespace UIWidgets
{
	public class TileViewCustom<TComponent, TItem> : MonoBehaviour where TComponent : ListViewItem
	{
		public TComponent DefaultItem;
		public UnityEvent<int> OnSelectObject = new UnityEvent<int>();
		public UnityEvent<int, ListViewItem> OnItemClick = new UnityEvent<int, ListViewItem>();

		protected ListComponentPool<TComponent> ComponentsPool = new ListComponentPool<TComponent>();
		ObservableList<TItem> _dataSource;
		bool _inited;

		public int SelectedIndex { get; private set; } = -1;

		public ObservableList<TItem> DataSource
		{
			get { Init(); return _dataSource; }
			set
			{
				Init();
				if (_dataSource != null) _dataSource.OnChange -= UpdateView;
				_dataSource = value;
				if (_dataSource != null) _dataSource.OnChange += UpdateView;
				UpdateView();
			}
		}

		protected virtual void Start() => Init();

		public virtual void Init()
		{
			if (_inited) return;
			_inited = true;
			if (DefaultItem != null) DefaultItem.gameObject.SetActive(false);
		}

		public virtual void UpdateView()
		{
			if (DefaultItem == null) return;
			int count = _dataSource == null ? 0 : _dataSource.Count;
			ComponentsPool.Require(DefaultItem, count);
			for (int i = 0; i < count; i++)
			{
				TComponent c = ComponentsPool.List()[i];
				c.Index = i;
				c.onClickItem.RemoveListener(ItemClicked);
				c.onClickItem.AddListener(ItemClicked);
				SetData(c, _dataSource[i]);
			}
			if (SelectedIndex >= count) Deselect();
		}

		void ItemClicked(ListViewItem item)
		{
			OnItemClick.Invoke(item.Index, item);
			Select(item.Index);
		}

		protected virtual bool CanBeSelected(int index) => true;

		protected virtual void SetData(TComponent component, TItem item) { }

		public void Select(int index)
		{
			if (index == SelectedIndex || !CanBeSelected(index)) return;
			Deselect();
			SelectedIndex = index;
			OnSelectObject.Invoke(index);
		}

		public void Deselect()
		{
			SelectedIndex = -1;
		}

		protected virtual void OnDestroy()
		{
			if (_dataSource != null) _dataSource.OnChange -= UpdateView;
		}
	}
}
