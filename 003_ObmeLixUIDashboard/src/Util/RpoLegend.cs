/*
 * Describes one legend entry as a display name, a hex color string and an optional tooltip.
 * EnumAll builds the fixed set of four entries from the static colors, converting each Color to
 * its hex text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Util
{
    public class RpoLegend
    {
        public RpoLegend(string name, Color color)
        {
            this.name = name;
            // Color.ToString gives the #AARRGGBB form, so RepilcaColor is stored as #FF4F81BD.
            this.sHexColor = color.ToString();
        }
        public RpoLegend(string name, string sHexColor)
        {
            this.name = name;
            // This constructor stores the string as given; only the StrHexColor setter adds a
            // missing # prefix.
            this.sHexColor = sHexColor;
        }
        public string ToolTip { get; set; }
        private string name;
        /// <summary>
        /// 显示的名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string sHexColor;
        /// <summary>
        /// 16进制的颜色值
        /// </summary>
        public string StrHexColor
        {
            get { return sHexColor; }
            set
            {
                // For example, 4F81BD becomes #4F81BD, while #4F81BD is kept as it is.
                if (value.StartsWith("#"))
                {
                    sHexColor = value;
                }
                else
                {
                    sHexColor = "#" + value;
                }
            }
        }

        public static readonly Color RepilcaColor = Color.FromArgb(0xff, 0x4F, 0x81, 0xBD);
        public static readonly Color DiskColor = Color.FromArgb(0xff, 0xC0, 0x50, 0x4D);
        public static readonly Color TapeOnsiteColor = Color.FromArgb(0xff, 0x9B, 0xBB, 0x59);
        public static readonly Color TapeOffsiteColor = Color.FromArgb(0xff, 0x80, 0x64, 0xA2);

        public static List<RpoLegend> EnumAll()
        {
            // A new list is built on each call, in the order replication, disk, tape onsite, tape
            // offsite.
            return new List<RpoLegend>(4)
            {
                new RpoLegend(WPFDashboard.RTORPO_Replication, RepilcaColor),
                new RpoLegend(WPFDashboard.BackupLocation_Disk, DiskColor),
                new RpoLegend(WPFDashboard.BackupLocation_Onsite, TapeOnsiteColor),
                new RpoLegend(WPFDashboard.BackupLocation_Offsite, TapeOffsiteColor)
            };
        }
    }

}
