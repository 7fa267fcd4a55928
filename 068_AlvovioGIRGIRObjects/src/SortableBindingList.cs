/*
 * A BindingList that sorts in place when a bound control asks. ApplySortCore reorders the
 * underlying list by comparing each item's value of the chosen property, then raises one Reset so
 * the control redraws everything. The Core overrides report the stored sort state back to
 * BindingList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Alvovio.GIR.GIRObjects {
	/// <summary>
	/// A BindingList that a bound grid can sort by a column's property, ascending or descending.
	/// </summary>
	public class SortableBindingList<T> : BindingList<T> {
		private bool isSorted;
		private PropertyDescriptor sortProperty;
		private ListSortDirection sortDirection = ListSortDirection.Ascending;

		public SortableBindingList() : base() {
		}

		protected override bool SupportsSortingCore {
			get { return true; }
		}
		protected override bool IsSortedCore {
			get { return this.isSorted; }
		}
		protected override PropertyDescriptor SortPropertyCore {
			get { return this.sortProperty; }
		}
		protected override ListSortDirection SortDirectionCore {
			get { return this.sortDirection; }
		}

		protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction) {
			// The cast holds because BindingList's parameterless constructor, used here, wraps a
			// new List<T>.
			List<T> items = (List<T>)this.Items;
			items.Sort(delegate(T x, T y) {
				// Comparer<object>.Default compares through IComparable, so the property's values
				// must implement it; a null value sorts before any non-null one.
				int result = Comparer<object>.Default.Compare(prop.GetValue(x), prop.GetValue(y));
				return direction == ListSortDirection.Ascending ? result : -result;
			});
			this.sortProperty = prop;
			this.sortDirection = direction;
			this.isSorted = true;
			this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		protected override void RemoveSortCore() {
			this.isSorted = false;
			this.sortProperty = null;
		}
	} // class SortableBindingList
} // namespace
