extern alias branchcfg;

using System;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Windows.Forms;
using branchcfg::BranchCFG;
using Xunit;

namespace BranchCFG.Tests
{
    /// <summary>The program started as its users start it (its Main).</summary>
    [Collection("Branch")]
    public class StartTests
    {
        private readonly Branch branch;

        public StartTests(Branch branch)
        {
            this.branch = branch;
        }

        [Fact]
        public void WithoutConfigXmlItOffersCentralInstallConfigAndEndsWhenDeclined()
        {
            // The fixture's start, made before Config.xml existed.
            Assert.Equal(new[] { Branch.R("Message_NotConfiguredAndIfConfigureNow") }, branch.FirstStartMessages);
        }

        [Fact]
        public void WithConfigXmlTheMainFormLoadsItSavesItAndChecksTheDatabase()
        {
            branch.WriteConfig();
            // The main form registers its own client channel, as Services did for the other tests.
            ChannelServices.UnregisterChannel(ChannelServices.GetChannel("tcp"));
            using (User user = new User(DialogResult.No))
            {
                AppDomain.CurrentDomain.ExecuteAssembly(typeof(MainForm).Assembly.Location);
                // Without SQL Server the branch database counts as broken; declining the rebuild
                // closes the form.
                Assert.Equal(new[] { Branch.R("Message_DBBrokenNeedFullSync") }, user.Messages);
            }
            Assert.NotNull(ChannelServices.GetChannel("tcp"));
            // Saved again from what was loaded, with the migration flag it lacked; the encrypted
            // password and UUID read back.
            Assert.Contains("<Migrated>0</Migrated>", branch.ConfigXml());
            MainForm form = Branch.OpenMainForm();
            Assert.Equal("secret", Branch.Config(form).Central.Password);
            Assert.Equal("5c5e3ad5-0d3b-4f0c-a1d6-4b7b6f4f6a11", Branch.Config(form).Central.BranchUUID);
        }
    }
}
