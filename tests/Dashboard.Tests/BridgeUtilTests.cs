/*
 * Tests Util's settings against files written into the test output folder, the folder the code
 * reads them from. xUnit creates a new instance for each test and calls Dispose after it, which
 * removes ClientConfig.xml and the central dashboard folder, so each test starts without them.
 */
using System;
using System.IO;
using PriroTo;
using Xunit;

namespace Dashboard.Tests
{
    /// <summary>
    /// The bridge's settings: the service port from ClientConfig.xml beside Dashboard.dll, central
    /// support from GlobalDashboard\PrimaryServerConfig.ini and central mode by build number.
    /// </summary>
    public class BridgeUtilTests : IDisposable
    {
        private readonly string dir = AppDomain.CurrentDomain.BaseDirectory;

        public void Dispose()
        {
            // File.Delete does nothing when the file is absent, so tests that never wrote it still
            // dispose cleanly.
            File.Delete(Path.Combine(dir, "ClientConfig.xml"));
            if (Directory.Exists(Util.GetCentralDashboardDir()))
            {
                Directory.Delete(Util.GetCentralDashboardDir(), true);
            }
        }

        [Fact]
        public void PortComesFromClientConfigAndFallsBackTo6052()
        {
            File.WriteAllText(Path.Combine(dir, "ClientConfig.xml"), "<config><port>6070</port></config>");
            Assert.Equal(6070, Util.GetPortNumber());

            File.WriteAllText(Path.Combine(dir, "ClientConfig.xml"), "<config><port>none</port></config>");
            // A port that isn't a number falls back to 6052.
            Assert.Equal(6052, Util.GetPortNumber());
        }

        [Fact]
        public void CentralIsSupportedOnlyWhenThePrimaryServerTypeIs1()
        {
            // With no central folder or ini, central support is off.
            Assert.False(Util.SupportCentral());

            Directory.CreateDirectory(Util.GetCentralDashboardDir());
            string ini = Path.Combine(Util.GetCentralDashboardDir(), "PrimaryServerConfig.ini");
            // Only Type in the [PrimaryServer] section counts, with spaces around '=' allowed;
            // Type=1 under [Branch] alone does not enable it.
            File.WriteAllText(ini, "[Branch]\r\nType=1\r\n[PrimaryServer]\r\nName=srv\r\nType = 1\r\n");
            Assert.True(Util.SupportCentral());

            File.WriteAllText(ini, "[PrimaryServer]\r\nType=2\r\n");
            Assert.False(Util.SupportCentral());

            File.WriteAllText(ini, "[Branch]\r\nType=1\r\n");
            Assert.False(Util.SupportCentral());
        }

        [Fact]
        public void CentralModeStartsAtBuild5855()
        {
            Assert.False(Util.IsCentralMode(5854));
            // 5855 is the first build number treated as central mode.
            Assert.True(Util.IsCentralMode(5855));
        }
    }
}
