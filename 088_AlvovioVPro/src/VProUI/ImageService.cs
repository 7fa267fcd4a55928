/*
 * Supplies the console's 16x16 icons from a single image list built on first use, with one bitmap
 * drawn per Image16 value. Each bitmap is drawn from the value's name: the prefix picks the shape
 * (drive or tape, schedule or clock, otherwise a disk), and keywords in the name pick the color.
 * Because images are added in enum order starting at index 0, an enum value cast to int is its
 * index in the list, which GetImageIndex and GetImage rely on.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// The console's 16x16 images, one per Image16 value, all in one image list so that an index
    /// from GetImageIndex works with MasterImageList16. Each is drawn from its name: a drive, a
    /// recovery point (disk) or a schedule (clock), colored by its state.
    /// </summary>
    public static class ImageService
    {
        /// <summary>
        /// Each value's position is its image index, so inserting a value moves every index after
        /// it; names also pick the drawing, so a new name needs a keyword and prefix that Draw
        /// understands.
        /// </summary>
        public enum Image16
        {
            Drive, Drive2, Drive_ok, DriveSuccess, DriveWarning, DriveError, DriveUnknown, Drive_NotPresent,
            ImageUnknown, ImageUnknownError, ImageUnknownOff, ImageIncremental, ImageIncrementalError, ImageIncrementalOff,
            ImageIncTemp, ImageIncErrorTemp, ImageIncOffTemp, ImageFile, ImageFileError, ImageFileOff, ImageError,
            ImageMulti, ImageMultiSuccess,
            ScheduleFullTemp, ScheduleIncTemp, ScheduleFileTemp, ScheduleFullDisabled, ScheduleDifferDisabled,
            ScheduleFileDisabled, ScheduleMulti, ScheduleMultiDisabled,
            Clock2, Tape2,
        }

        private static ImageList s_List;

        public static ImageList MasterImageList16
        {
            get
            {
                // The list is built only on first access and then reused.
                if (s_List == null)
                {
                    ImageList list = new ImageList();
                    list.ColorDepth = ColorDepth.Depth32Bit;
                    list.ImageSize = new Size(16, 16);
                    // Enum.GetValues returns the values sorted 0, 1, 2, …, so each image lands at
                    // the index equal to its enum value and is also keyed by its name.
                    foreach (Image16 image in Enum.GetValues(typeof(Image16)))
                        list.Images.Add(image.ToString(), Draw(image.ToString()));
                    s_List = list;
                }
                return s_List;
            }
        }

        /// <summary>
        /// This is only the enum value, which matches the list because the values run from 0
        /// without gaps.
        /// </summary>
        public static int GetImageIndex(Image16 image)
        {
            return (int)image;
        }

        public static Image GetImage(Image16 image)
        {
            // This builds the list on first use when it does not exist yet.
            return MasterImageList16.Images[(int)image];
        }

        private static Bitmap Draw(string name)
        {
            // The first matching test wins: "ImageUnknownError" is red, not gray; "ImageFileOff"
            // is gray, not goldenrod; "ScheduleFileTemp" is goldenrod; "Drive_ok" is green; plain
            // "Drive" or "Clock2" is royal blue.
            Color color = name.Contains("Error") ? Color.Red
                : name.Contains("Warning") ? Color.Orange
                : name.Contains("Success") || name.EndsWith("_ok") ? Color.Green
                : name.Contains("Off") || name.Contains("Disabled") || name.Contains("NotPresent") || name.Contains("Unknown") ? Color.Gray
                : name.Contains("File") ? Color.Goldenrod
                : Color.RoyalBlue;
            Bitmap bmp = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bmp))
            using (SolidBrush brush = new SolidBrush(color))
            using (Pen pen = new Pen(Color.DimGray))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // A drive or tape is a silver bar with a state-colored light near its right end.
                if (name.StartsWith("Drive") || name.StartsWith("Tape"))
                {
                    g.FillRectangle(Brushes.Silver, 1, 5, 14, 7);
                    // DrawRectangle covers width plus one pixel, so an outline width of 13 frames
                    // the 14-pixel fill exactly.
                    g.DrawRectangle(pen, 1, 5, 13, 7);
                    g.FillEllipse(brush, 10, 7, 4, 4);
                }
                else if (name.StartsWith("Schedule") || name.StartsWith("Clock"))
                {
                    // A clock face with a state-colored rim and two hands drawn from the center
                    // (8,8), one up and one to the right.
                    g.FillEllipse(Brushes.White, 1, 1, 13, 13);
                    g.DrawEllipse(new Pen(color, 2), 2, 2, 11, 11);
                    g.DrawLine(pen, 8, 8, 8, 4);
                    g.DrawLine(pen, 8, 8, 11, 8);
                }
                else
                {
                    // Any other name is a filled disk with a white center; Multi names get an
                    // extra outer ring.
                    g.FillEllipse(brush, 1, 1, 14, 14);
                    g.FillEllipse(Brushes.White, 6, 6, 4, 4);
                    if (name.Contains("Multi"))
                        g.DrawEllipse(pen, 0, 0, 15, 15);
                }
            }
            return bmp;
        }
    }
}
