/*
 * Merges a change set of deletes, inserts and updates into a WPF ItemCollection of TreeViewItems
 * kept in sort-key order, touching only the items that change. Each TreeViewItem carries its key,
 * sort key, state and error message as VmProperties attached values, and DoMerge compares against
 * those. Inserts and updates are combined into one sorted queue, which is walked alongside the
 * existing items in a single pass. DeltaUIMergeStrategy builds the same merge from a container
 * delta, using DisplayName as the sort key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using VmApp.DataModel;

namespace VmApp.TreeItems
{
    internal class UIMergeStrategy<TChild> where TChild : UpdateDelta
    {
        public UIMergeStrategy(IEnumerable<String> deleteKeys, IEnumerable<TChild> inserts, IEnumerable<TChild> updates, ItemCollection items, Func<TChild, String> getSortKey, Action<TreeViewItem, TChild> extendedMerge)
        {
            // ToDictionary throws on a repeated delete key. The dictionary serves only for
            // ContainsKey lookups.
            Deletes = deleteKeys.ToDictionary(x => x);
            // OrderBy is deferred, so getSortKey runs when DoMerge enumerates Updates. Both lists
            // are sorted on the same key before MergeSorted combines them into the one ordered
            // sequence DoMerge walks.
            updates = updates.OrderBy(x => getSortKey(x));
            inserts = inserts.OrderBy(x => getSortKey(x));
            Updates = updates.MergeSorted(inserts, x => getSortKey(x));
            Items = items;
            ExtendedMergeAction = extendedMerge;
            GetSortKey = getSortKey;
        }

        public void DoMerge()
        {
            Queue<TChild> deltaQueue = new Queue<TChild>(Updates);
            // Items whose sort key changed are taken out here and placed again in key order below.
            Dictionary<TChild, TreeViewItem> moved = new Dictionary<TChild, TreeViewItem>();
            // Enumerates the queue without dequeuing. An item whose key matches a delta but whose
            // stored sort key differs would sit in the wrong place. It is removed now and put back
            // at its new position, reusing the same TreeViewItem.
            foreach (TChild delta in deltaQueue)
            {
                TreeViewItem old = Items.OfType<TreeViewItem>().FirstOrDefault(x => Equals(VmProperties.GetVmKey(x), delta.Id) && VmProperties.GetVmSortKey(x) != GetSortKey(delta));
                if (old != null)
                {
                    Items.Remove(old);
                    moved[delta] = old;
                }
            }
            // Items must already be in ascending sort-key order. For example, with items a, c and
            // queue b, d: a is less than b and is left alone. c is greater than b, so b is
            // inserted before c. c is then less than d, and d is appended after the loop.
            for (Int32 index = 0; index < Items.Count; index++)
            {
                TreeViewItem child = Items[index] as TreeViewItem;
                if (child == null)
                {
                    continue;
                }
                string lhsKey = VmProperties.GetVmKey(child);
                if (Deletes.ContainsKey(lhsKey))
                {
                    // Delete
                    Items.RemoveAt(index);
                    // Steps back so the item that slid into this slot is examined next.
                    --index;
                }
                else
                {
                    string lhsSortKey = VmProperties.GetVmSortKey(child);
                    // With no deltas left, the walk continues only to apply deletes.
                    if (deltaQueue.Count == 0)
                    {
                        continue;
                    }
                    // Only the head of the queue is compared. An item sorting before it is left
                    // alone. An equal sort key updates the existing item in place, matched by sort
                    // key rather than by key.
                    Int32 sortResult = lhsSortKey.CompareTo(GetSortKey(deltaQueue.Peek()));
                    if (sortResult > 0)
                    {
                        // Insert
                        TreeViewItem newItem = NewOrMoved(moved, deltaQueue.Peek());
                        // After the insert, index advances onto the same existing child, which is
                        // then compared with the next delta.
                        Items.Insert(index, newItem);
                        DoChildMerge(newItem, deltaQueue.Dequeue());
                    }
                    else if (sortResult == 0)
                    {
                        // Update
                        DoChildMerge(child, deltaQueue.Dequeue());
                    }
                }
            }

            // Add new items at the end
            while (deltaQueue.Count > 0)
            {
                // Deltas that sort after every remaining item are appended in queue order.
                TreeViewItem item = NewOrMoved(moved, deltaQueue.Peek());
                Items.Add(item);
                DoChildMerge(item, deltaQueue.Dequeue());
            }
        }

        /// <summary>
        /// Reuses the TreeViewItem removed in the first pass for this delta, so its own child items
        /// stay attached. Otherwise a new item is created.
        /// </summary>
        private static TreeViewItem NewOrMoved(IDictionary<TChild, TreeViewItem> moved, TChild delta)
        {
            TreeViewItem item;
            return moved.TryGetValue(delta, out item) ? item : new TreeViewItem();
        }

        protected IDictionary<String, String> Deletes { get; private set; }

        protected IEnumerable<TChild> Updates { get; private set; }

        protected Action<TreeViewItem, TChild> ExtendedMergeAction { get; private set; }

        protected ItemCollection Items { get; private set; }

        protected Func<TChild, String> GetSortKey { get; private set; }

        /// <summary>
        /// Stores the values the next merge compares against, then lets the caller fill in
        /// type-specific content.
        /// </summary>
        protected void DoChildMerge(TreeViewItem item, TChild delta)
        {
            VmProperties.SetVmKey(item, delta.Id);
            VmProperties.SetVmSortKey(item, GetSortKey(delta));
            VmProperties.SetVmState(item, delta.State);
            VmProperties.SetVmErrorMessage(item, delta.ErrorMessage);
            ExtendedMergeAction(item, delta);
        }
    }

    internal class DeltaUIMergeStrategy<TParent, TChild> : UIMergeStrategy<TChild>
        where TParent : VmApp.DataModel.ContainerDelta<TChild>
        where TChild : VmApp.DataModel.UpdateDelta
    {
        /// <summary>
        /// Child removes become the delete keys. DisplayName serves as both the ordering and the
        /// value checked for moved items.
        /// </summary>
        public DeltaUIMergeStrategy(TParent parent, ItemCollection coll, Action<TreeViewItem, TChild> extendedAction)
            : base(parent.ChildRemoves, parent.ChildInserts, parent.ChildUpdates, coll, x => x.DisplayName, extendedAction) { }
    }
}
