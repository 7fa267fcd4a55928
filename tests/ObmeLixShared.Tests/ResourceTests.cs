/*
 * Reads generated resource properties of two resource classes. Strings come back as expected, two
 * of them equal to their property names, and the bitmap loads with a non-zero width.
 */
using System.Drawing;
using ObmeLix.UI.CentralManager.Resource;
using ObmeLix.UI.Dashboard.Resource;
using Xunit;

namespace ObmeLixShared.Tests
{
    public class ResourceTests
    {
        [Fact]
        public void DashboardResourcesGiveStringsAndBitmaps()
        {
            Assert.Equal("Act Now", WPFDashboard.MaintenanceNotice_ActNow);
            Assert.Equal("BranchAll", WPFDashboard.BranchAll);
            Bitmap bottom = WPFDashboard.loginPage_Bottom;
            Assert.NotNull(bottom);
            Assert.True(bottom.Width > 0);
        }

        [Fact]
        public void CentralManagerResourcesGiveStrings()
        {
            Assert.Equal("Header_Version", WPFCentralManager.Header_Version);
        }
    }
}
