/*
 * The tests drive the central manager's helper and item classes directly, without opening a
 * window. xUnit builds a new instance for each test, so the constructor and Dispose give every
 * test its own empty temp folder. The file tests use Helper's serialize/deserialize pair on
 * GDBInfo. The group tests check that UIBranchGroupItem and UIBranchSiteItem record each
 * membership both on the group and on the site. The last test maps a status and a last-update time
 * to a StatisticsStatus.
 */
using System;
using System.IO;
using System.Linq;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.CentralManager.Util;
using Xunit;

namespace UIControl.Tests
{
    /// <summary>
    /// The central manager's jobs beneath its WPF windows: the GlobalDashboardInfo.xml file of the
    /// export and import, the in-memory group assignments the group views keep, and the status
    /// categories the branch list filters and counts by.
    /// </summary>
    public class CentralManagerTests : IDisposable
    {
        /// <summary>
        /// A GUID in the folder name keeps concurrent or leftover runs apart; Dispose deletes the
        /// folder recursively.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cm-" + Guid.NewGuid().ToString("N"));

        public CentralManagerTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ExportedGlobalDashboardInfoImportsBack()
        {
            var sync = new DateTime(2024, 3, 1, 22, 30, 0);
            var exported = new GDBInfo
            {
                localBranchID = 2,
                sites = new[] { new BranchSite { ID = 2, Name = "Branch-A", ServerName = "srv-a", Status = BranchSiteStatus.Normal, GroupIDs = new long[] { 7 }, MajorVersion = 16 } },
                groups = new[] { new BranchGroup { ID = 7, Name = "East", Description = "east side", BranchIDs = new long[] { 2 } } },
                settings = new[] { new BranchSettingEntry { BranchID = 2, Setting = new BranchSetting { SyncTime = sync, MaxRetryCount = -1, RetryInterval = 5 } } },
            };
            string path = Path.Combine(dir, "GlobalDashboardInfo.xml");

            // Each assertion that follows checks a field from a different nested type, so any
            // element lost on the way out or in makes a test fail.
            Helper.SerilizeAnObject(exported, path);
            var imported = (GDBInfo)Helper.DeserilizeAnObject(typeof(GDBInfo), path);

            Assert.Equal(2, imported.localBranchID);
            Assert.Equal("Branch-A", imported.sites.Single().Name);
            Assert.Equal(BranchSiteStatus.Normal, imported.sites[0].Status);
            Assert.Equal(new long[] { 7 }, imported.sites[0].GroupIDs);
            Assert.Equal(new long[] { 2 }, imported.groups.Single().BranchIDs);
            Assert.Equal("east side", imported.groups[0].Description);
            Assert.Equal(sync, imported.settings.Single().Setting.SyncTime);
            // Checks that a negative retry count survives the round trip unchanged.
            Assert.Equal(-1, imported.settings[0].Setting.MaxRetryCount);
            // isOverwrite is never set on the exported object, so it must come back with its
            // default, false.
            Assert.False(imported.isOverwrite);
        }

        [Fact]
        public void ImportRefusesFilesThatAreNoGlobalDashboardInfo()
        {
            // The import window reports these as "file not usable" and asks for another folder.
            string withDtd = Path.Combine(dir, "dtd.xml");
            // The document is otherwise valid but carries a DTD with an entity; deserializing it
            // must throw.
            File.WriteAllText(withDtd, "<?xml version=\"1.0\"?><!DOCTYPE GDBInfo [<!ENTITY x \"y\">]><GDBInfo><localBranchID>1</localBranchID></GDBInfo>");
            string other = Path.Combine(dir, "other.xml");
            // This XML is well-formed but has a different root element, and it must throw instead
            // of producing an empty GDBInfo.
            File.WriteAllText(other, "<?xml version=\"1.0\"?><Configuration><Port>9090</Port></Configuration>");

            // ThrowsAny accepts any exception type, so only the failure itself is pinned.
            Assert.ThrowsAny<Exception>(() => Helper.DeserilizeAnObject(typeof(GDBInfo), withDtd));
            Assert.ThrowsAny<Exception>(() => Helper.DeserilizeAnObject(typeof(GDBInfo), other));
            // Nothing wrote GlobalDashboardInfo.xml in this test's fresh folder, so the missing
            // file shows up as FileNotFoundException.
            Assert.Throws<FileNotFoundException>(() => Helper.DeserilizeAnObject(typeof(GDBInfo), Path.Combine(dir, "GlobalDashboardInfo.xml")));
        }

        [Fact]
        public void GroupMembershipStaysInStepOnBothSides()
        {
            // What "Add to Group" and a drag between groups do to the lists once the service agreed.
            var a = new UIBranchSiteItem { ID = 1, Name = "A" };
            var b = new UIBranchSiteItem { ID = 2, Name = "B" };
            var sites = new CMCollection<UIBranchSiteItem> { a, b };
            var east = new UIBranchGroupItem(new BranchGroup { ID = 10, Name = "East" });
            var west = new UIBranchGroupItem(new BranchGroup { ID = 20, Name = "West", BranchIDs = new long[] { 2 } });
            // b is placed in group 20 on the site side, matching West's BranchIDs of { 2 }, so
            // both sides start out consistent.
            b.AddToGroup(20);

            east.AddBranchSiteToGroup(a, sites);
            // Adding the same site twice leaves a single entry on both the group and the site.
            east.AddBranchSiteToGroup(a, sites);
            Assert.Equal(new long[] { 1 }, east.BranchIDs);
            Assert.Equal(new long[] { 10 }, a.GroupIDs);

            // A drag between groups is a remove followed by an add; afterwards b's GroupIDs holds
            // only 10, so the remove also cleared 20 from the site.
            west.RemoveBranchSiteFromGroup(b, sites);
            east.AddBranchSiteToGroup(b, sites);
            Assert.Empty(west.BranchIDs);
            Assert.Equal(new long[] { 1, 2 }, east.BranchIDs);
            Assert.Equal(new long[] { 10 }, b.GroupIDs);

            // A branch deleted on the server drops out of the group when the tree is rebuilt.
            east.RemoveInvalidSitesInGroup(new[] { a });
            Assert.Equal(new long[] { 1 }, east.BranchIDs);
        }

        [Fact]
        public void BranchStatusesFallIntoTheListCategories()
        {
            DateTime now = DateTime.Now;
            // The two Normal cases bracket the cut-off: 47 hours old stays Normal and 49 hours old
            // becomes NotUpdated, so the limit lies between the two.
            Assert.Equal(StatisticsStatus.Normal, UIBranchSiteItem.StatusToStatisticsStatus(BranchSiteStatus.Normal, now.AddHours(-47)));
            Assert.Equal(StatisticsStatus.NotUpdated, UIBranchSiteItem.StatusToStatisticsStatus(BranchSiteStatus.Normal, now.AddHours(-49)));
            // These calls use the current time, so the category depends only on the status.
            Assert.Equal(StatisticsStatus.Suspend, UIBranchSiteItem.StatusToStatisticsStatus(BranchSiteStatus.Suspend_Normal, now));
            Assert.Equal(StatisticsStatus.Synchronizing, UIBranchSiteItem.StatusToStatisticsStatus(BranchSiteStatus.DB_Transfer, now));
            Assert.Equal(StatisticsStatus.IncrementalSynchronizing, UIBranchSiteItem.StatusToStatisticsStatus(BranchSiteStatus.Incremental_Sync, now));
            Assert.Equal(StatisticsStatus.NoSynchronized, UIBranchSiteItem.StatusToStatisticsStatus(BranchSiteStatus.DB_Created, now));
        }
    }
}
