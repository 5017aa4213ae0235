// Stand-in for UIWidgets' Utilites: the collection helper src uses.
using System.Collections.Generic;

namespace UIWidgets
{
	public static class Utilites
	{
		public static ObservableList<T> ToObservableList<T>(this IEnumerable<T> source, bool observeItems = true) => new ObservableList<T>(source, observeItems);
	}
}
