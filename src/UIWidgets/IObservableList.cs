/*
 * List of T with three change events and a BeginUpdate and EndUpdate pair.
 */
using System;
using System.Collections.Generic;

namespace UIWidgets
{

	public interface IObservableList<T> : IList<T>, IObservable, ICollectionChanged, ICollectionItemChanged
	{
		void BeginUpdate ();
		void EndUpdate ();
	}
}
