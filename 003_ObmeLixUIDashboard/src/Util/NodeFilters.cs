/*
 * Keeps a selected flag for each key, grouped under a node name, in a two-level dictionary.
 * Entries are created by Add, which never overwrites an existing key. IsItemSelected, SelectItem
 * and UnselectItem also create an entry when it is missing. SelectNode, UnselectNode, SelecteAll
 * and UnselectAll only change entries that already exist. IsNodeSelected and IsAllSelected
 * summarize the flags as true, false, or null when the flags are mixed.
 */
using System.Collections.Generic;
using System.Linq;

namespace ObmeLix.UI.Dashboard.Util
{
    public class NodeFilters<T>
    {
        /// <summary>
        /// The outer key is the node name; the inner dictionary maps each key to true when
        /// selected.
        /// </summary>
        private Dictionary<string, Dictionary<T, bool>> _filters = null;

        public NodeFilters()
        {
            _filters = new Dictionary<string, Dictionary<T, bool>>();
        }

        /// <summary>
        /// Returns a new list of (node, key) pairs for every entry whose flag is false.
        /// </summary>
        public IEnumerable<KeyValuePair<string, T>> GetUnselectedKeys()
        {
            List<KeyValuePair<string, T>> results = new List<KeyValuePair<string, T>>();
            foreach (string node in _filters.Keys)
            {
                foreach (T key in new List<T>(_filters[node].Keys))
                {
                    if (!_filters[node][key])
                    {
                        results.Add(new KeyValuePair<string, T>(node, key));
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Returns the dictionary's live key collection, not a copy.
        /// </summary>
        public IEnumerable<string> AllNodes
        {
            get
            {
                return _filters.Keys;
            }
        }

        /// <summary>
        /// An unknown node yields an empty array and, unlike IsItemSelected, is not added.
        /// </summary>
        public IEnumerable<T> GetKeys(string node)
        {
            if (!_filters.ContainsKey(node))
            {
                return new T[] { };
            }

            return _filters[node].Keys;
        }

        /// <summary>
        /// The first value wins: Add("n", k, false) followed by Add("n", k, true) leaves k
        /// unselected.
        /// </summary>
        public void Add(string nodeName, T key, bool value)
        {
            if (!_filters.ContainsKey(nodeName))
            {
                _filters.Add(nodeName, new Dictionary<T, bool>());
            }

            if (!_filters[nodeName].ContainsKey(key))
            {
                _filters[nodeName].Add(key, value);
            }
        }

        /// <summary>
        /// Only checks for the entry and never adds one.
        /// </summary>
        public bool Contains(string nodeName, T key)
        {
            if (!_filters.ContainsKey(nodeName))
            {
                return false;
            }

            if (!_filters[nodeName].ContainsKey(key))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A key seen here for the first time is stored as true, so unknown items count as selected
        /// and later node summaries include them.
        /// </summary>
        public bool IsItemSelected(string nodeName, T key)
        {
            if (!_filters.ContainsKey(nodeName))
            {
                _filters.Add(nodeName, new Dictionary<T, bool>());
            }

            if (!_filters[nodeName].ContainsKey(key))
            {
                _filters[nodeName].Add(key, true);
            }

            return _filters[nodeName][key];
        }

        /// <summary>
        /// An unknown node counts as selected, but a known node with no keys counts as unselected.
        /// For example, {a: true, b: false} gives null.
        /// </summary>
        public bool? IsNodeSelected(string nodeName)
        {
            if (!_filters.ContainsKey(nodeName))
            {
                return true;
            }

            if (_filters[nodeName].Count == 0)
            {
                return false;
            }

            if (_filters[nodeName].All(item => item.Value))
            {
                return true;
            }

            if (_filters[nodeName].All(item => !item.Value))
            {
                return false;
            }

            return null;
        }

        /// <summary>
        /// With no nodes, or only empty nodes, All is true for every group, so the result is true.
        /// </summary>
        public bool? IsAllSelected
        {
            get
            {
                if (_filters.All(group => group.Value.All(item => item.Value)))
                {
                    return true;
                }
                if (_filters.All(group => group.Value.All(item => !item.Value)))
                {
                    return false;
                }
                return null;
            }
        }

        public void SelecteAll()
        {
            foreach (string node in _filters.Keys)
            {
                // Keys are copied to a list first, because setting values through the indexer
                // while enumerating the same dictionary's Keys can invalidate the enumerator.
                foreach (T key in new List<T>(_filters[node].Keys))
                {
                    _filters[node][key] = true;
                }
            }
        }

        public void UnselectAll()
        {
            foreach (string node in _filters.Keys)
            {
                foreach (T key in new List<T>(_filters[node].Keys))
                {
                    _filters[node][key] = false;
                }
            }
        }

        /// <summary>
        /// An unknown node is ignored and not created, so selecting it has no later effect.
        /// </summary>
        public void SelectNode(string nodeName)
        {
            if (!_filters.ContainsKey(nodeName))
            {
                return;
            }

            foreach (T key in new List<T>(_filters[nodeName].Keys))
            {
                _filters[nodeName][key] = true;
            }
        }

        public void UnselectNode(string nodeName)
        {
            if (!_filters.ContainsKey(nodeName))
            {
                return;
            }

            foreach (T key in new List<T>(_filters[nodeName].Keys))
            {
                _filters[nodeName][key] = false;
            }
        }

        /// <summary>
        /// Creates the node and key if needed, then sets the flag to true whether the key was new
        /// or already present.
        /// </summary>
        public void SelectItem(string nodeName, T key)
        {
            if (!_filters.ContainsKey(nodeName))
            {
                _filters.Add(nodeName, new Dictionary<T, bool>());
            }
            if (!_filters[nodeName].ContainsKey(key))
            {
                _filters[nodeName].Add(key, true);
            }

            _filters[nodeName][key] = true;

        }

        public void UnselectItem(string nodeName, T key)
        {
            if (!_filters.ContainsKey(nodeName))
            {
                _filters.Add(nodeName, new Dictionary<T, bool>());
            }
            if (!_filters[nodeName].ContainsKey(key))
            {
                _filters[nodeName].Add(key, false);
            }

            _filters[nodeName][key] = false;
        }
    }
}
