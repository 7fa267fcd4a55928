/*
 * Wraps a branch group transfer object with change notification and keeps group membership in step
 * between a group and a collection of UI branch site items. The shadowing setters for Name,
 * Description and BranchIDs raise PropertyChanged unless IsNotifyNeeded is off, and bulk updates
 * turn it off to stay silent. Methods that change the group's membership write a new BranchIDs
 * array and then tell the matching sites to add or drop this group's ID. ToBranchGroup converts
 * back to the plain transfer type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ObmeLix.CommunicationFoundation.TransferObject;
namespace ObmeLix.UI.CentralManager.Util
{
    public class UIBranchGroupItem : BranchGroup, INotifyPropertyChanged
    {
        public UIBranchGroupItem()
            : base()
        {

        }
        /// <summary>
        /// Because new hides the base property, code that holds a BranchGroup reference writes
        /// base.Name directly and raises no notification.
        /// </summary>
        new public string Name
        {
            get { return base.Name; }
            set
            {
                base.Name = value;

                if (IsNotifyNeeded)
                    this.OnPropertyChanged("Name");
            }
        }

        new public string Description
        {
            get { return base.Description; }
            set
            {
                base.Description = value;

                if (IsNotifyNeeded)
                    this.OnPropertyChanged("Description");
            }
        }

        /// <summary>
        /// The array is stored by reference, so changing its elements raises nothing; the helpers
        /// in this class always assign a new array.
        /// </summary>
        new public long[] BranchIDs
        {
            get { return base.BranchIDs; }
            set
            {
                base.BranchIDs = value;
                if (IsNotifyNeeded)
                    this.OnPropertyChanged("BranchIDs");
            }
        }

        bool isNotifyNeeded = true;
        protected bool IsNotifyNeeded
        {
            get { return isNotifyNeeded; }
            set { isNotifyNeeded = value; }
        }

        /// <summary>
        /// Copies the values through the notifying setters, but no handler can be attached during
        /// construction, so no events fire.
        /// </summary>
        public UIBranchGroupItem(BranchGroup group)
        {
            SyncFromBranchGroup(group);
        }

        public void SyncFromBranchGroup(BranchGroup group)
        {
            this.BranchIDs = group.BranchIDs;
            this.Description = group.Description;
            // ID is not shadowed, so setting it never raises PropertyChanged.
            this.ID = group.ID;
            this.Name = group.Name;
        }      

        /// <summary>
        /// A null array becomes a one-element array. Otherwise siteID is appended only if it is
        /// absent, so no duplicates are added, and an unchanged array raises nothing. For example,
        /// [1,2] plus 2 stays [1,2], while [1,2] plus 3 becomes [1,2,3].
        /// </summary>
        public void AddToBranchIDs(long siteID)
        {
            if (this.BranchIDs == null)
            {
                this.BranchIDs = new long[] { siteID };
                return;
            }

            List<long> tmp = this.BranchIDs.ToList();
            bool hasChanged = false;
            if (!tmp.Contains(siteID))
            {
                tmp.Add(siteID);
                hasChanged = true;
            }

            if (hasChanged)
                this.BranchIDs = tmp.ToArray();
        }

        /// <summary>
        /// group branch, update local branchgroup group assignment and site group assigment as well
        /// </summary>
        /// <param name="branchSite"></param>
        /// <param name="uibranchSites"></param>
        public void AddBranchSiteToGroup(UIBranchSiteItem branchSite, CMCollection<UIBranchSiteItem> uibranchSites)
        {
            if (branchSite == null)
                return;

            this.AddToBranchIDs(branchSite.ID);

            // Every site in the collection with a matching ID is updated, not only the instance
            // passed in, so copies of the same site stay consistent.
            foreach (var item in uibranchSites)
            {
                if (item.ID == branchSite.ID)
                    item.AddToGroup(this.ID);
            }
        }

        /// <summary>
        /// remove branch from a group, update local branchgroup group assignment and site group assigment as well
        /// </summary>
        /// <param name="branchSite"></param>
        /// <param name="uibranchSites"></param>
        public void RemoveBranchSiteFromGroup(UIBranchSiteItem branchSite, CMCollection<UIBranchSiteItem> uibranchSites)
        {
            if (branchSite == null)
                return;

            if (this.BranchIDs != null)
            {
                // Removes every occurrence of the ID. The filtered array is assigned even when the
                // ID was absent, so a BranchIDs notification fires anyway.
                IEnumerable<long> cmIds = this.BranchIDs.Where<long>(item => item != branchSite.ID);
                this.BranchIDs = cmIds.ToArray();
            }

            foreach (var uibranchSite in uibranchSites)
            {
                if (uibranchSite.ID == branchSite.ID)
                    uibranchSite.RemoveGroupID(this.ID);
            }
        }

        /// <summary>
        /// add/remove branches to/from group which branchids assigned, removed all sites' groups assigment which belongs to this group but not exist in branchids.
        /// </summary>
        /// <param name="uibranchSites"></param>
        public void UpdateBranchSiteGroupIdWithinGroup(CMCollection<UIBranchSiteItem> uibranchSites)
        {
            if (this.HasBranchIds)
            {
                // First pass: for each listed ID, only the first site with that ID gets this group
                // added, because of the break.
                foreach (long branchId in this.BranchIDs)
                {
                    foreach (UIBranchSiteItem uibranchSite in uibranchSites)
                    {
                        if (uibranchSite.ID == branchId)
                        {
                            uibranchSite.AddToGroup(this.ID);
                            break;
                        }
                    }
                }
            }

            bool flag;
            // Second pass: any site whose ID is not in BranchIDs drops this group's ID, and with
            // no branch IDs every site drops it. For example, with BranchIDs [5] and sites 5 and
            // 6, site 5 gains the group and site 6 loses it.
            foreach (UIBranchSiteItem uibranchSite in uibranchSites)
            {
                flag = false;
                if (this.HasBranchIds)
                {
                    foreach (long branchId in this.BranchIDs)
                    {
                        if (uibranchSite.ID == branchId)
                        {
                            flag = true;
                            break;
                        }
                    }
                }

                if (!flag)
                    uibranchSite.RemoveGroupID(this.ID);
            }
        }

        /// <summary>
        /// Keeps only the IDs that belong to one of allSites, in their original order, and writes
        /// them with notifications turned off. For example, [1,4,7] checked against sites 1 and 7
        /// becomes [1,7]. A null allSites or an empty group leaves everything unchanged.
        /// </summary>
        public void RemoveInvalidSitesInGroup(IEnumerable<UIBranchSiteItem> allSites)
        {
            List<long> noInvalidSites = new List<long>();
           if ( allSites == null || !HasBranchIds )
               return;

           // ids is lazy, so each Contains call enumerates allSites again; the cost grows with the
           // number of IDs times the number of sites.
           IEnumerable<long> ids = allSites.Select<UIBranchSiteItem, long>(item => item.ID);
           foreach ( long id in this.BranchIDs )
           {
               if (ids.Contains(id))
                   noInvalidSites.Add(id);
           }

           IsNotifyNeeded = false;
           this.BranchIDs = noInvalidSites.ToArray();
           IsNotifyNeeded = true;
        }

        #region BranchIDs Helper

        /// <summary>
        /// A null array and an empty array are treated alike.
        /// </summary>
        public bool HasBranchIds
        {
            get { return BranchIDs != null && BranchIDs.Length > 0; }
        }

        public bool ContainsBranchId(long branchID)
        {
            if (!HasBranchIds)
                return false;

            return BranchIDs.Contains<long>(branchID);
        }

        #endregion

        /// <summary>
        /// The returned object shares this item's BranchIDs array reference.
        /// </summary>
        public BranchGroup ToBranchGroup()
        {
            return new BranchGroup()
            {
                BranchIDs = this.BranchIDs,
                Description = this.Description,
                ID = this.ID,
                Name = this.Name,
            };
        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        } 
        #endregion

        /// <summary>
        /// Does nothing when the two items are already equal. The first three fields are copied
        /// silently; notification is turned back on before Name, so at most one event, for Name,
        /// fires during the update.
        /// </summary>
        internal void UpdateTo(UIBranchGroupItem uIBranchGroupItem)
        {
            if (this.Equals(uIBranchGroupItem))
                return;

            this.IsNotifyNeeded = false;
            this.BranchIDs = uIBranchGroupItem.BranchIDs;
            this.Description = uIBranchGroupItem.Description;
            this.ID = uIBranchGroupItem.ID;
            this.IsNotifyNeeded = true;
            this.Name = uIBranchGroupItem.Name;
        }

        /// <summary>
        /// Two items are equal when their IDs match, Name and Description match through
        /// Helper.StrEqual, and their BranchIDs hold the same set of IDs, ignoring order and
        /// repeats. For example, [1,2,2] matches [2,1]. Two groups without IDs, whether null or
        /// empty, also match.
        /// </summary>
        public override bool Equals(object objTarget)
        {
            UIBranchGroupItem targetItem = objTarget as UIBranchGroupItem;
            if (targetItem == null)
                return false;

            if (base.ID == targetItem.ID && Helper.StrEqual(this.Name, targetItem.Name, true) && Helper.StrEqual(this.Description, targetItem.Description, true))
            {
                if (this.HasBranchIds)
                {
                    if (!targetItem.HasBranchIds)
                        return false;

                    bool isContain = true;
                    foreach (var item in this.BranchIDs)
                    {
                        if (!targetItem.ContainsBranchId(item))
                        {
                            isContain = false;
                            break;
                        }
                    }

                    if (isContain)
                    {
                        foreach (var item in targetItem.BranchIDs)
                        {
                            if (!this.ContainsBranchId(item))
                            {
                                isContain = false;
                                break;
                            }
                        }
                    }

                    return isContain;
                }
                else if (!targetItem.HasBranchIds)
                    return true;
            }
            return false;
        }
    }
}
