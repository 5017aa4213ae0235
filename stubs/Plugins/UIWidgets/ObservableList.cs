// Stand-in for UIWidgets' ObservableList: a list that raises OnChange and OnCollectionChange when it changes, and OnCollectionItemChange when an observed item changes.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace UIWidgets
{
	public class ObservableList<T> : Collection<T>, IObservableList<T>
	{
		readonly bool _observeItems;
		int _updateLevel;
		bool _changed;

		public event OnChange OnChange, OnCollectionChange, OnCollectionItemChange;

		public ObservableList(bool observeItems = true) { _observeItems = observeItems; }

		public ObservableList(IEnumerable<T> collection, bool observeItems = true) : this(observeItems)
		{
			foreach (T item in collection) Add(item);
			_changed = false;
		}

		public void AddRange(IEnumerable<T> items)
		{
			BeginUpdate();
			foreach (T item in items) Add(item);
			EndUpdate();
		}

		public void BeginUpdate() => _updateLevel++;

		public void EndUpdate()
		{
			if (_updateLevel > 0 && --_updateLevel == 0 && _changed) Changed();
		}

		void Changed()
		{
			_changed = _updateLevel > 0;
			if (_changed) return;
			OnCollectionChange?.Invoke();
			OnChange?.Invoke();
		}

		void ItemChanged()
		{
			OnCollectionItemChange?.Invoke();
			OnChange?.Invoke();
		}

		void Observe(T item, bool on)
		{
			if (!_observeItems || !(item is IObservable o)) return;
			if (on) o.OnChange += ItemChanged; else o.OnChange -= ItemChanged;
		}

		protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Observe(item, true); Changed(); }
		protected override void SetItem(int index, T item) { Observe(this[index], false); base.SetItem(index, item); Observe(item, true); Changed(); }
		protected override void RemoveItem(int index) { Observe(this[index], false); base.RemoveItem(index); Changed(); }
		protected override void ClearItems() { foreach (T item in this) Observe(item, false); base.ClearItems(); Changed(); }
	}
}
