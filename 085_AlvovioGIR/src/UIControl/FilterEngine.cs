/*
 * Keeps a list of include and exclude path filters behind a tri-state tree selection, and works
 * out each path's check state from that list. GetItemState scans the filters in list order, and a
 * later match overrides an earlier one. The list is therefore kept sorted from shortest to longest
 * path, so a deeper filter wins over its ancestor. ApplyFilterForCurrentState turns a click on a
 * node in a given state into adding, removing or pruning filters, and then re-sorts the list.
 */
using System;
using System.Collections.Generic;

namespace Alvovio.GIR.UIControl
{
    public sealed class FilterEngine
    {
        #region Class member variables
        Dictionary<string, FileEntry> versionList = new Dictionary<string, FileEntry>();
        List<Filter> filterList = new List<Filter>();
        #endregion

        #region properties
        public List<Filter> FilterList
        {
            get
            {
                return filterList;
            }
        }

        public Dictionary<string, FileEntry> VersionList
        {
            get
            {
                return versionList;
            }
        }
        #endregion
        /// <summary>
        /// remove specific path filter
        /// </summary>
        private bool RemoveFilter(string path)
        {
            bool isFound = false;
            // The loop breaks right after Remove because going on to enumerate the changed List
            // would throw.
            foreach (Filter filter in filterList)
            {
                if (filter.Path.Equals(path))
                {
                    filterList.Remove(filter);
                    isFound = true;
                    break;
                }
            }
            return isFound;
        }
        /// <summary>
        /// get specific file/folder check state
        /// </summary>
        public TreeNodeCheckState GetItemState(string path)
        {
            TreeNodeCheckState state = TreeNodeCheckState.Unchecked;
            foreach (Filter filter in filterList)
            {
                // A filter applies when its path is this path itself or an ancestor that ends at a
                // backslash. For example, with Include "C:\A" then Exclude "C:\A\B", the path
                // "C:\A\B\f.txt" turns Checked and then Excluded.
                if (filter.Path.Length <= path.Length)
                {
                    if (path.StartsWith(filter.Path) &&
                        (path.Length == filter.Path.Length ||
                        path[filter.Path.Length] == '\\'))
                    {
                        state = filter.IsInclude ? TreeNodeCheckState.Checked : TreeNodeCheckState.Excluded;
                    }
                }
                else if (filter.Path.StartsWith(path) && filter.Path[path.Length] == '\\')
                {
                    state = TreeNodeCheckState.PartialCheck;
                }
            }
            return state;
        }
        /// <summary>
        /// apply filter for specific path
        /// </summary>
        public void ApplyFilterForCurrentState(TreeNodeCheckState currentState, string path)
        {
            // currentState is the state before the click. A Checked node loses its own filter or
            // gains an exclude, and an Excluded node loses its own filter or gains an include.
            switch (currentState)
            {
                case TreeNodeCheckState.Checked:
                    if (!RemoveFilter(path))
                    {
                        filterList.Add(new Filter(false, path));
                    }
                    break;
                case TreeNodeCheckState.Unchecked:
                    // An Unchecked path that already has its own filter is left as it is, and the
                    // method returns without sorting.
                    for (int num = 0; num < filterList.Count; num++)
                    {
                        if (filterList[num].Path == path)
                        {
                            return;
                        }
                    }
                    filterList.Add(new Filter(true, path));
                    break;
                case TreeNodeCheckState.Excluded:
                    if (!RemoveFilter(path))
                    {
                        filterList.Add(new Filter(true, path));
                    }
                    break;
                case TreeNodeCheckState.PartialCheck:
                    // Indices are collected in ascending order and popped in reverse, so each
                    // RemoveAt works above the indices still waiting and leaves them valid.
                    Stack<int> removeIndex = new Stack<int>();
                    for (int num = 0; num < filterList.Count; num++)
                    {
                        // The backslash test keeps siblings such as "A\BC" for "A\B" from being
                        // removed.
                        if (filterList[num].Path.StartsWith(path) &&
                            (filterList[num].Path.Length == path.Length ||
                            filterList[num].Path[path.Length] == '\\'))
                        {
                            removeIndex.Push(num);
                        }
                    }
                    while (removeIndex.Count > 0)
                    {
                        filterList.RemoveAt(removeIndex.Pop());
                    }
                    // With the path's own and descendant filters gone, its state now comes only
                    // from ancestors and can no longer be PartialCheck. For example, under Include
                    // "C:\A", clearing "C:\A\B" yields Checked, so Exclude "C:\A\B" is added.
                    ApplyFilterForCurrentState(GetItemState(path), path);
                    break;
            }
            // Re-sorting keeps shorter paths first, the order GetItemState needs for deeper
            // filters to override shallower ones.
            filterList.Sort(new SortShortToLong());
        }
    }

    /// <summary>
    /// Immutable pair of a path and whether it includes (true) or excludes (false) that path and
    /// everything below it.
    /// </summary>
    public sealed class Filter
    {
        bool isInclude = false;
        string path = string.Empty;

        public Filter(bool isInclude, string path)
        {
            this.isInclude = isInclude;
            this.path = path;
        }

        public bool IsInclude
        {
            get
            {
                return isInclude;
            }
        }

        public string Path
        {
            get
            {
                return path;
            }
        }
    }

    public sealed class SortShortToLong : IComparer<Filter>
    {
        /// <summary>
        /// Orders filters by path length alone; paths of equal length compare as 0 whatever their
        /// text.
        /// </summary>
        public int Compare(Filter x, Filter y)
        {
            if (x.Path.Length > y.Path.Length)
            {
                return 1;
            }
            else if (y.Path.Length > x.Path.Length)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
    }
}
