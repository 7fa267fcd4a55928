using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace BRARENEX.Workflow.Apis.Helpers
{
    public static class VirtualMachineExtensions
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>Whole seconds since 1970-01-01 (UTC).</summary>
        public static long GetTotalSeconds(this DateTime time) => (long)(time.ToUniversalTime() - Epoch).TotalSeconds;

        /// <summary>A square placeholder picture of this size (a JPEG, plain grey) for a machine without a thumbnail.</summary>
        public static Stream MakeInitialsThumbnail(this int size)
        {
            var stream = new MemoryStream();
            using (var bitmap = new Bitmap(size, size))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.LightGray);
                bitmap.Save(stream, ImageFormat.Jpeg);
            }
            stream.Position = 0;
            return stream;
        }
    }
}
