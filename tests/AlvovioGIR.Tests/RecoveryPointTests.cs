/*
 * Checks how recovery points are found and used. RecoveryPointAccessor lists the computers and
 * images in a storage location, and RecoveryPointFolder is initialised from those images and
 * indexed newest first. Each RecoveryPoint mounts its volumes and maps paths from the backed-up
 * machine into them. Several tests build their own location from .v2i files of key=value lines,
 * each with a matching directory that holds that volume's files. Password-protected images are
 * unlocked through a callback, given either when listing or at Initialize.
 */
using System;
using System.Collections;
using System.IO;
using Alvovio.GIR.MessageObjectProcessor;
using RPAM;
using Xunit;

namespace AlvovioGIR.Tests
{
    public class RecoveryPointTests
    {
        [Fact]
        public void Storage_location_lists_its_computers_and_their_recovery_points_newest_first()
        {
            ArrayList computers = RecoveryPointAccessor.GetComputersFromStorageLocation(Sample.Location);
            IV2iImageInfo[] images = RecoveryPointAccessor.GetRecoveryPoints("SRV1", Sample.Location);
            RecoveryPointFolder folder = new RecoveryPointFolder();

            Assert.Equal(new object[] { "SRV1" }, computers.ToArray());
            Assert.Equal(RecoveryPointFolder.ErrorCode.Success, folder.Initialize(images, v => null));
            // Times are compared in UTC so the check does not depend on the machine's time zone;
            // index 0 holds the later backup.
            Assert.Equal(new[] { new DateTime(2024, 5, 2, 10, 0, 0), new DateTime(2024, 5, 1, 10, 0, 0) },
                new[] { folder[0].BackupTime.ToUniversalTime(), folder[1].BackupTime.ToUniversalTime() });
            // A computer with no images in the location yields an empty array, not null.
            Assert.Empty(RecoveryPointAccessor.GetRecoveryPoints("OTHER", Sample.Location));
        }

        [Fact]
        public void Recovery_point_maps_paths_of_the_backed_up_machine_into_its_mounted_volume()
        {
            RecoveryPoint point = Sample.Folder().GetDefaultRecoveryPoint();

            // The volumes are mounted before any path is mapped into them.
            Assert.True(point.MountAll());
            Assert.Equal("second report", File.ReadAllText(point.MapPath(@"c:\docs\report.txt")));
            Assert.Equal("8.1", point.GetExchangeInfo()._exchangeVersion);
            // A drive with no image in the point throws, and the exception's Data records the
            // volume that could not be mapped.
            PathMappingException unmapped = Assert.Throws<PathMappingException>(() => point.MapPath(@"D:\data\x.txt"));
            Assert.Equal(@"D:\", unmapped.Data["volume"]);
            point.DismountAll();
            // A fresh MountContainer lists the current mounts, and none of them may lie under the
            // second sample volume once the point is dismounted.
            Assert.DoesNotContain((object[])new MountContainer().MountedImages, m => ((IMount)m).Mountpoint.StartsWith(Sample.Volume(2)));
        }

        [Fact]
        public void Path_maps_to_the_mount_point_that_holds_it_not_to_one_that_only_shares_a_name_prefix()
        {
            string location = Sample.NewDirectory();
            File.WriteAllText(Path.Combine(location, "SRV3_D_Drive001.v2i"), "MachineName=SRV3\nBackupDate=2024-06-01T10:00:00Z\nMountpoint=D:\\\n");
            // The second image mounts at D:\Data\, whose text is a prefix of D:\Database but which
            // does not contain it.
            File.WriteAllText(Path.Combine(location, "SRV3_E_Drive001.v2i"), "MachineName=SRV3\nBackupDate=2024-06-01T10:00:00Z\nMountpoint=D:\\Data\\\n");
            Directory.CreateDirectory(Path.Combine(location, "SRV3_D_Drive001", "Database"));
            Directory.CreateDirectory(Path.Combine(location, "SRV3_E_Drive001"));
            File.WriteAllText(Path.Combine(location, "SRV3_D_Drive001", "Database", "x.txt"), "db");
            RecoveryPointFolder folder = new RecoveryPointFolder();
            folder.Initialize(RecoveryPointAccessor.GetRecoveryPoints("SRV3", location), v => null);
            RecoveryPoint point = folder[0];

            Assert.True(point.MountAll());
            // The path must resolve through the D:\ mount to the file written above, not through
            // the D:\Data\ mount.
            Assert.Equal("db", File.ReadAllText(point.MapPath(@"D:\Database\x.txt")));
            point.DismountAll();
            Directory.Delete(location, true);
        }

        [Fact]
        public void Protected_image_is_read_only_with_its_password_and_an_empty_answer_cancels()
        {
            string location = Sample.NewDirectory();
            File.WriteAllText(Path.Combine(location, "SRV2_C_Drive001.v2i"), "MachineName=SRV2\nBackupDate=2024-06-01T10:00:00Z\nMountpoint=C:\\\nPassword=s3cret\n");
            Directory.CreateDirectory(Path.Combine(location, "SRV2_C_Drive001"));
            int asked = 0;

            // An empty answer from the prompt cancels the listing, and null is returned rather
            // than an array.
            Assert.Null(RecoveryPointAccessor.GetRecoveryPoints("SRV2", location, v => { asked++; return ""; }));
            IV2iImageInfo[] images = RecoveryPointAccessor.GetRecoveryPoints("SRV2", location, v => { asked++; return "s3cret"; });
            RecoveryPointFolder folder = new RecoveryPointFolder();

            // The two listing calls prompted once each, bringing the counter to 2.
            Assert.Equal(2, asked);
            Assert.Equal(RecoveryPointFolder.ErrorCode.Success, folder.Initialize(images, v => null));
            Assert.True(folder[0].MountAll());
            folder[0].DismountAll();
        }

        [Fact]
        public void Protected_image_is_loaded_with_the_password_its_prompt_gives()
        {
            // A random password makes sure that no fixed answer can match by chance.
            string location = Sample.NewDirectory(), password = Guid.NewGuid().ToString("N");
            File.WriteAllText(Path.Combine(location, "SRV4_C_Drive001.v2i"), "MachineName=SRV4\nBackupDate=2024-06-01T10:00:00Z\nMountpoint=C:\\\nPassword=" + password + "\n");
            Directory.CreateDirectory(Path.Combine(location, "SRV4_C_Drive001"));
            RecoveryPointFolder folder = new RecoveryPointFolder();

            // Here the listing takes no prompt, so the password is checked in Initialize, where a
            // wrong answer gives Cancel. A separate folder takes the failed attempt, leaving the
            // one tested next untouched.
            Assert.Equal(RecoveryPointFolder.ErrorCode.Cancel, new RecoveryPointFolder().Initialize(RecoveryPointAccessor.GetRecoveryPoints("SRV4", location), v => "wrong"));
            Assert.Equal(RecoveryPointFolder.ErrorCode.Success, folder.Initialize(RecoveryPointAccessor.GetRecoveryPoints("SRV4", location), v => password));
            Assert.True(folder[0].MountAll());
            folder[0].DismountAll();
        }
    }
}
