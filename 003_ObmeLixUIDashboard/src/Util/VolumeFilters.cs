/*
 * Holds the selection state of volumes arranged as branch id → node name → mount point → selected
 * flag, with a separate map from branch id to branch name. Add builds the tree. Select and
 * Unselect methods only flip flags that already exist. The Is…Selected queries give true when all
 * volumes are selected, false when none are or the item is unknown or empty, and null when the
 * selection is mixed. GetUnselectedKeys turns every false flag back into a VolumeDataKey.
 * Name-based overloads first resolve a branch name to its id.
 */
namespace ObmeLix.UI.Dashboard.Util
{
    using System.Collections.Generic;
    using System.Linq;
    using ObmeLix.CommunicationFoundation.TransferObject;
    using System.Windows;

    public class VolumeFilters
    {
        /// <summary>
        /// Nested dictionaries keyed by branch id, then node name, then mount point; the bool is
        /// the volume's selected flag.
        /// </summary>
        private Dictionary<long, Dictionary<string, Dictionary<string, bool>>> _filters;
        private Dictionary<long, string> _branches;

        public VolumeFilters()
        {
            _filters = new Dictionary<long, Dictionary<string, Dictionary<string, bool>>>();
            _branches = new Dictionary<long, string>();
        }

        /// <summary>
        /// For example, branch 7 with node N holding C: true and D: false yields one key, {7,
        /// branch name, N, D:}. Returns null, not an empty array, when nothing is unselected.
        /// </summary>
        public VolumeDataKey[] GetUnselectedKeys()
        {
            List<VolumeDataKey> keys = new List<VolumeDataKey>();
            foreach (long branchIdKey in _filters.Keys)
            {
                if (!_branches.ContainsKey(branchIdKey)) continue;

                foreach (string nodeKey in _filters[branchIdKey].Keys)
                {
                    foreach (string volumeKey in _filters[branchIdKey][nodeKey].Keys)
                    {
                        if (!_filters[branchIdKey][nodeKey][volumeKey])
                        {
                            keys.Add(new VolumeDataKey
                            {
                                BranchID = branchIdKey,
                                BranchName = _branches[branchIdKey],
                                NodeName = nodeKey,
                                MountPoint = volumeKey
                            });
                        }
                    }
                }
            }

            if (keys.Count == 0) return null;
            return keys.ToArray();
        }

        public Dictionary<long, string> AllBranches
        {
            // Returns a copy, so callers cannot alter the internal name map.
            get { return new Dictionary<long, string>(_branches); }
        }

        public IEnumerable<string> GetNodes(long branchId)
        {
            if (!_filters.ContainsKey(branchId)) return new string[0];
            // Returns the live key collection, so calling Add while a caller is still enumerating
            // it makes that enumeration throw.
            return _filters[branchId].Keys;
        }

        public IEnumerable<string> GetVolumes(long branchId, string nodeName)
        {
            if (!_filters.ContainsKey(branchId) || !_filters[branchId].ContainsKey(nodeName))
                return new string[0];
            
            return _filters[branchId][nodeName].Keys;
        }

        /// <summary>
        /// The first Add wins: a later key with an existing branch id keeps the first branch name,
        /// and an existing mount point keeps its first flag. A null key is ignored.
        /// </summary>
        public void Add(VolumeDataKey key, bool isSelected)
        {
            if (key == null) return;

            if (!_branches.ContainsKey(key.BranchID))
            {
                _branches.Add(key.BranchID, key.BranchName);
            }

            if (!_filters.ContainsKey(key.BranchID))
            {
                _filters.Add(key.BranchID, new Dictionary<string, Dictionary<string, bool>>());
            }

            if (!_filters[key.BranchID].ContainsKey(key.NodeName))
            {
                _filters[key.BranchID].Add(key.NodeName, new Dictionary<string, bool>());
            }

            if (!_filters[key.BranchID][key.NodeName].ContainsKey(key.MountPoint))
            {
                _filters[key.BranchID][key.NodeName].Add(key.MountPoint, isSelected);
            }
        }

        /// <summary>
        /// A branch counts only when it is present in both maps.
        /// </summary>
        private bool ContainsBranch(long id)
        {
            return _branches.ContainsKey(id) && _filters.ContainsKey(id);
        }

        public bool IsVolumeSelected(long branchId, string nodeName, string volumeName)
        {
            if (!ContainsBranch(branchId)) return false;
            if (!_filters[branchId].ContainsKey(nodeName)) return false;
            if (!_filters[branchId][nodeName].ContainsKey(volumeName)) return false;
            return _filters[branchId][nodeName][volumeName];
        }

        /// <summary>
        /// For example, {C: true, D: true} gives true, {C: false, D: false} gives false, and {C:
        /// true, D: false} gives null.
        /// </summary>
        public bool? IsNodeSelected(long branchId, string nodeName)
        {
            if (!ContainsBranch(branchId)) return false;
            if (!_filters[branchId].ContainsKey(nodeName)) return false;
            if (_filters[branchId][nodeName].Count == 0) return false;

            if (_filters[branchId][nodeName].All(item => item.Value)) return true;
            if (_filters[branchId][nodeName].All(item => !item.Value)) return false;
                                    
            return null;
        }

        public bool? IsNodeSelected(string branchName, string nodeName)
        {
            if (!_branches.ContainsValue(branchName)) return false;

            // If two branch ids share this name, the one enumerated first is used.
            long branchId = _branches.First(item => item.Value == branchName).Key;
            return IsNodeSelected(branchId, nodeName);       
        }

        public bool? IsBranchSelected(long branchId)
        {
            if (!ContainsBranch(branchId)) return false;
            if (_filters[branchId].Count == 0) return false;

            // "?? false" counts a mixed (null) node as not fully selected, and "?? true" below
            // counts it as not fully unselected, so any mixed node makes the branch null.
            if (_filters[branchId].All(nodeGrp => IsNodeSelected(branchId, nodeGrp.Key) ?? false))
                return true;

            if (_filters[branchId].All(nodeGrp => !(IsNodeSelected(branchId, nodeGrp.Key) ?? true)))
                return false;

            return null;
        }

        public bool? IsBranchSelected(string branchName)
        {
            if (!_branches.ContainsValue(branchName)) return false;

            long branchId = _branches.First(item => item.Value == branchName).Key;
            return IsBranchSelected(branchId);
        }

        public bool? IsAllSelected
        {
            get
            {
                // IsAllSelected walks _filters directly and does not check branch names, unlike
                // the per-branch queries.
                if (_filters.Count == 0) return false;

                if (_filters.All(branchGrp => 
                    branchGrp.Value.All(nodeGrp => IsNodeSelected(branchGrp.Key, nodeGrp.Key) ?? false)))
                    return true;

                if (_filters.All(branchGrp =>
                    branchGrp.Value.All(nodeGrp => !(IsNodeSelected(branchGrp.Key, nodeGrp.Key) ?? true))))
                    return false;

                return null;
            }
        }

        private void ChangeAllSelection(bool isSelected)
        {
            foreach (long branchIdKey in _filters.Keys)
            {
                foreach (string nodeKey in _filters[branchIdKey].Keys)
                {
                    // The keys are copied first because setting a value through the indexer while
                    // enumerating that dictionary's Keys can invalidate the enumerator.
                    foreach (string volumeKey in new List<string>(_filters[branchIdKey][nodeKey].Keys))
                    {
                        _filters[branchIdKey][nodeKey][volumeKey] = isSelected;
                    }
                }
            }
        }

        public void SelecteAll()
        {
            ChangeAllSelection(true);
        }

        public void UnselectAll()
        {
            ChangeAllSelection(false);
        }

        private void ChangeBranchSelection(long branchId, bool isSelected)
        {
            if (!ContainsBranch(branchId)) return;
            foreach (string node in _filters[branchId].Keys)
            {
                foreach (string volume in new List<string>(_filters[branchId][node].Keys))
                {
                    _filters[branchId][node][volume] = isSelected;
                }
            }
        }

        public void SelectBranch(long branchId)
        {
            ChangeBranchSelection(branchId, true);
        }

        /// <summary>
        /// An unknown branch name is ignored.
        /// </summary>
        public void SelectBranch(string branchName)
        {
            if (!_branches.ContainsValue(branchName)) return;
            long branchId = _branches.First(item => item.Value == branchName).Key;
            ChangeBranchSelection(branchId, true);
        }

        public void UnselectBranch(long branchId)
        {
            ChangeBranchSelection(branchId, false);
        }

        public void UnselectBranch(string branchName)
        {
            if (!_branches.ContainsValue(branchName)) return;
            long branchId = _branches.First(item => item.Value == branchName).Key;
            ChangeBranchSelection(branchId, false);
        }

        private void ChangeNodeSelection(long branchId, string node, bool isSelected)
        {
            if (!ContainsBranch(branchId)) return;
            if (!_filters[branchId].ContainsKey(node)) return;
            foreach (string volume in new List<string>(_filters[branchId][node].Keys))
            {
                _filters[branchId][node][volume] = isSelected;
            }         
        }

        public void SelectNode(long branchId, string node)
        {
            ChangeNodeSelection(branchId, node, true);
        }

        public void UnselectNode(long branchId, string node)
        {
            ChangeNodeSelection(branchId, node, false);
        }

        /// <summary>
        /// Unknown branches, nodes or volumes are ignored; this method never adds entries.
        /// </summary>
        private void ChangeVolumeSelection(long branchId, string node, string volumeName, bool isSelected)
        {
            if (!ContainsBranch(branchId)) return;
            if (!_filters[branchId].ContainsKey(node)) return;
            if (!_filters[branchId][node].ContainsKey(volumeName)) return;
            _filters[branchId][node][volumeName] = isSelected;
        }

        public void SelectVolume(long branchId, string node, string volumeName)
        {
            ChangeVolumeSelection(branchId, node, volumeName, true);
        }

        public void UnselectVolume(long branchId, string node, string volumeName)
        {
            ChangeVolumeSelection(branchId, node, volumeName, false);
        }
    }
}
