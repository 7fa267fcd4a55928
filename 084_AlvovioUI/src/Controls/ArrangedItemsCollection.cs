/*
 * Wraps a List<T> so that each insert and removal made through Add, Insert, RemoveAt, Remove and
 * Clear raises a pair of events. The first event comes before the change, and its handlers can
 * veto it through a ref flag. The second comes after, and only if the change happened. Both events
 * pass the collection, the item and its index. Reads, lookups, copying and enumeration go straight
 * to the inner list and raise no events.
 */
using System;
using System.Collections.Generic;

namespace Alvovio.UI.Controls
{
    public class ArrangedItemsCollection<T> : IList<T>
    {
        /// <summary>
        /// The backing list, created in the constructor and not replaced anywhere here.
        /// </summary>
        protected List<T> items = null;

        public event ArrangedItemAddedHandler<T> ArrangedItemAdded;
        public event ArrangedItemRemovedHandler<T> ArrangedItemRemoved;
        public event ArrangedItemAddingHandler<T> ArrangedItemAdding;
        public event ArrangedItemRemovingHandler<T> ArrangedItemRemoving;

        public ArrangedItemsCollection()
        {
            this.items = new List<T>();
        }

        #region IList<T> Members

        public int IndexOf(T item)
        {
            return items.IndexOf(item);
        }

        public void Insert(int index, T item)
        {
            bool cancel = false;
            // All handlers share one flag by reference, so a handler that sets it to true cancels
            // the insert unless a later handler sets it back.
            OnItemAdding(item, index, ref cancel);

            if (cancel == false)
            {
                items.Insert(index, item);
                OnItemAdded(item, index);
            }
        }

        public void RemoveAt(int index)
        {
            bool cancel = false;
            // The item is read before the event so handlers know what is going; an out-of-range
            // index throws here, before any event fires.
            T item = this.items[index];
            OnItemRemoving(item, index, ref cancel);

            if (cancel == false)
            {
                items.RemoveAt(index);
                OnItemRemoved(item, index);
            }
        }

        public T this[int index]
        {
            get { return items[index]; }
            // Replacing an element in place raises no events.
            set { items[index] = value; }
        }

        #endregion

        #region ICollection<T> Members

        public void Add(T item)
        {
            bool cancel = false;
            // The index reported is the slot the item will take: with 4 items, both the adding and
            // added events report 4.
            OnItemAdding(item, items.Count, ref cancel);

            if (cancel == false)
            {
                items.Add(item);
                OnItemAdded(item, (items.Count - 1));
            }
        }

        public void Clear()
        {
            // Going from the end keeps the remaining indices valid as items go: with 3 items it
            // calls RemoveAt(2), (1), (0). Each removal can be vetoed, so vetoed items stay after
            // Clear.
            for (int i = (items.Count - 1); i >= 0; i--)
            {
                this.RemoveAt(i);
            }
        }

        public bool Contains(T item)
        {
            return items.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            items.CopyTo(array, arrayIndex);
        }

        public bool Remove(T item)
        {
            bool cancel = false;
            // For an absent item IndexOf gives -1, and the removing event still fires with -1;
            // Remove then returns false and no removed event follows.
            int index = items.IndexOf(item);
            OnItemRemoving(item, index, ref cancel);

            if (cancel == false)
            {
                bool removed = items.Remove(item);
                if (removed == true)
                {
                    OnItemRemoved(item, index);
                }
                return removed;
            }
            return false;
        }

        private void OnItemAdding(T item, int index, ref bool cancelEvent)
        {
            // Each raise helper skips the call when no handler is attached.
            if (this.ArrangedItemAdding != null)
            {
                this.ArrangedItemAdding(this, item, index, ref cancelEvent);
            }
        }

        private void OnItemAdded(T item, int index)
        {
            if (this.ArrangedItemAdded != null)
            {
                this.ArrangedItemAdded(this, item, index);
            }
        }

        private void OnItemRemoving(T item, int index, ref bool cancelEvent)
        {
            if (this.ArrangedItemRemoving != null)
            {
                this.ArrangedItemRemoving(this, item, index, ref cancelEvent);
            }
        }

        private void OnItemRemoved(T item, int index)
        {
            if (this.ArrangedItemRemoved != null)
            {
                this.ArrangedItemRemoved(this, item, index);
            }
        }

        public int Count
        {
            get { return items.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        #endregion

        #region IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator()
        {
            // Enumeration reads the inner list, so changing the collection mid-loop fails as a
            // List<T> enumerator does.
            return ((IList<T>) this.items).GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IList<T>) this.items).GetEnumerator();
        }

        #endregion
    }
}
