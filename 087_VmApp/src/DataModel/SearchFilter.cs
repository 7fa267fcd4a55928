using System;
using System.Collections.Generic;
using System.Linq;

namespace VmApp.DataModel
{
    //// Class that stores the original model and the
    //// view-specific model that can be altered only by poll result.
    /// Provides collection of VM's in match to the set filter.
    internal sealed class SearchFilter
    {
        private IEnumerable<VmServerDelta> _existingModel;

        //// Filter search text with starting hierarchy
        public SearchFilter(string filterText, IEnumerable<VmServerDelta> startData)
        {
            SearchText = filterText;
            _existingModel = startData;
        }

        //// Text to use for match to VM names
        public string SearchText { get; private set; }

        //// Collection of VM's in match to the set filter
        public IEnumerable<VmDelta> CurrentVMs
        {
            get
            {
                // A null SearchText throws here. An empty one matches every VM, since every string
                // contains the empty string.
                var upperStr = SearchText.ToUpper();
                // VMs sit three ChildInserts levels below each server. The query is deferred and
                // reads _existingModel as it is when enumerated.
                var matching = from x in _existingModel
                               from y in x.ChildInserts
                               from z in y.ChildInserts
                               from w in z.ChildInserts
                               where w.DisplayName.ToUpper().Contains(upperStr)
                               orderby w.DisplayName
                               select w;
                return matching;
            }
        }

        //// Use incremental poll result to modify the
        //// collection for the view model to use.
        public void MergePoll(IEnumerable<VmServerDelta> inserts, IEnumerable<VmServerDelta> updates, IEnumerable<string> deletes)
        {
            // ToDictionary throws if deletes repeats an id.
            var removesMap = (from x in deletes select x).ToDictionary(x => x);
            var remaining = from x in _existingModel
                            where !removesMap.ContainsKey(x.Id)
                            select x;

            // Updates hold only what changed below a server, so each is applied to the server it names.
            remaining = from x in remaining
                        select Apply(x, updates.FirstOrDefault(u => u.Id == x.Id), u => new VmServerDelta(u.Id, u.DisplayName, u.State, u.ErrorMessage, u.IsEsx),
                            (VmDatacenterDelta d, VmDatacenterDelta du) => Apply(d, du, u => new VmDatacenterDelta(u.Id, u.DisplayName, u.State, u.ErrorMessage),
                                (VmHostDelta h, VmHostDelta hu) => Apply(h, hu, u => new VmHostDelta(u.Id, u.DisplayName, u.State, u.ErrorMessage),
                                    (VmDelta v, VmDelta vu) => vu)));

            // Inserts are merged by Id. The result stays a deferred query over the previous model.
            remaining = remaining.MergeSorted(inserts, x => x.Id);
            _existingModel = remaining;
        }

        //// A model item with its update (null: none) applied: removed children dropped, updated
        //// ones merged into, inserted ones added.
        private static TC Apply<TC, T>(TC item, TC update, Func<TC, TC> create, Func<T, T, T> applyChild)
            where TC : ContainerDelta<T>
            where T : UpdateDelta
        {
            if (update == null)
                return item;
            var result = create(update);
            var kept = from c in item.ChildInserts
                       where !update.ChildRemoves.Contains(c.Id)
                       let cu = update.ChildUpdates.FirstOrDefault(x => x.Id == c.Id)
                       select cu == null ? c : applyChild(c, cu);
            result.AddInsertDeltas(kept.MergeSorted(update.ChildInserts, x => x.Id));
            return result;
        }
    }
}
