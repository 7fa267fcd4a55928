using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Alvovio.UI.Forms;
using Xunit;

namespace AlvovioUI.Tests
{
    public class DialogTests
    {
        private static RandomAccessDialog NewDialog()
        {
            return new RandomAccessDialog(new List<RandomAccessDialogPage>
            {
                new RandomAccessDialogPage { PageTitle = "General", HeaderTitle = "General" },
                new RandomAccessDialogPage { PageTitle = "Schedule", HeaderTitle = "Schedule" }
            });
        }

        [Fact]
        public void RandomAccessDialog_remembers_its_size_and_position()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "alvovio-ui-tests"));
            RandomAccessDialog first = NewDialog();
            first.Shown += delegate
            {
                first.Size = new Size(701, 503);
                first.Location = new Point(41, 37);
                first.Close();
            };
            first.ShowDialog();

            Size size = Size.Empty;
            Point location = Point.Empty;
            RandomAccessDialog second = NewDialog();
            second.Shown += delegate
            {
                size = second.Size;
                location = second.Location;
                second.Close();
            };
            second.ShowDialog();

            Assert.Equal(new Size(701, 503), size);
            Assert.Equal(new Point(41, 37), location);
        }
    }
}
