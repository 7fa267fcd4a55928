/*
 * Observable collection that also raises a property change named CMItems when items are added,
 * removed or reset, and when any inserted item raises PropertyChanged. Bindings on CMItems
 * therefore update on edits inside items, not only on changes to membership. IsNotifyNow pauses
 * these notifications, and turning it back on fires one at once. Equality compares contents
 * regardless of order, using the items' own Equals.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Linq;

namespace ObmeLix.UI.CentralManager.Util
{
    public class CMCollection<T> : ObservableCollection<T> where T : INotifyPropertyChanged
    {
        #region CMItems Indexer, refresh all items when Add & Remove
        public IEnumerable<T> CMItems
        {
            // Returns the collection itself as a lazy sequence, so readers always see the current
            // items.
            get { return this.Cast<T>(); }
        }
        #endregion

        bool _isNotifyNow = true;
        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            // Each inserted item's changes reach OnCMItemChanged, which turns them into a CMItems
            // notification.
            item.PropertyChanged += new PropertyChangedEventHandler(OnCMItemChanged);
        }

        #region IsCmItemsChanged control whether CMItems should be notified
        public bool IsNotifyNow
        {
            get { return _isNotifyNow; }
            set
            {
                // Setting true raises a CMItems notification right away, even if nothing changed
                // while notifications were paused.
                _isNotifyNow = value;
                if (_isNotifyNow)
                    OnCMItemsChanged();
            }
        }
        #endregion

        void OnCMItemsChanged()
        {
            if (IsNotifyNow)
                this.OnPropertyChanged(new PropertyChangedEventArgs("CMItems"));
        }

        void OnCMItemChanged(object sender, PropertyChangedEventArgs e)
        {
            this.OnCMItemsChanged();
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnCollectionChanged(e);
            if (e.Action == NotifyCollectionChangedAction.Add || e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Reset)
            {
                this.OnCMItemsChanged();
            }
        }

		/// <summary>
		/// Counts must match and each side's items must be found in the other, but repeats are not
		/// counted. For example, [a,a,b] equals [a,b,b]: both hold 3 items and every item appears
		/// on the other side.
		/// </summary>
		public override bool Equals(object objTarget)
		{
			CMCollection<T> target = objTarget as CMCollection<T>;
			if (target == null) return false;

			if (this.Count != target.Count) return false;

			foreach (T item in target.CMItems)
			{
				if (!this.Contains(item))
					return false;
			}

			foreach (T item in this.CMItems)
			{
				if (!target.Contains(item))
					return false;
			}

			return true;
		}

		/// <summary>
		/// This hides the base Contains and calls Equals on each element, so a null element in the
		/// collection throws.
		/// </summary>
		public bool Contains(T item)
		{
			foreach (var elem in this.CMItems)
			{
				if (elem.Equals(item))
					return true;
			}

			return false;
		}

    }
}
