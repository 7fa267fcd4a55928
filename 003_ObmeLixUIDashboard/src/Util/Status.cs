/*
 * Describes one status slice for a chart: a label, a fill colour string and a count. The shared
 * colours and tooltips cover canceled, failed, finished, incomplete and not-attempted states. The
 * Fill setter adds a leading '#' if it is missing, so "ba0c0c" is stored as "#ba0c0c". The
 * constructors store their colour without that step. The Color overload uses WPF's Color.ToString,
 * which gives "#AARRGGBB"; FailedColor, for example, becomes "#FFBA0C0C".
 */
using System;
using System.Windows.Media;

namespace ObmeLix.UI.Dashboard.Util
{
	public class Status
	{
		public static readonly Color CanceledColor = Color.FromArgb(0xff, 0xd2, 0x6f, 0x5);
		public static readonly Color FailedColor = Color.FromArgb(0xff, 0xba, 0x0c, 0x0c); //ba0c0c
		public static readonly Color FinishedColor = Color.FromArgb(0xff, 0x9, 0x8d, 0x9);
		public static readonly Color IncompleteColor = Color.FromArgb(0xff, 0xff, 0xda, 0x78);
		public static readonly Color NotAttemptedColor = Color.FromArgb(0xff, 0x0b, 0x5e, 0xa5);

		public static readonly string CancelledToolTip = Resource.WPFDashboard.ToolTip_Cancelled;
		public static readonly string FailedToolTip = Resource.WPFDashboard.ToolTip_Failed;
		public static readonly string FinishedToolTip = Resource.WPFDashboard.ToolTip_Successful;
		public static readonly string IncompletedToolTip = Resource.WPFDashboard.ToolTip_Incompleted;
		public static readonly string NotAttemptedToolTip = Resource.WPFDashboard.ToolTip_NotAttempted;

		private string name;
		private string sHexColor;
		private int counts;

		public Status()
		{
			
		}

		/// <summary>
		/// Copies the name, colour string and count straight across from the given status, leaving
		/// ToolTip unset.
		/// </summary>
		public Status(OveralStatus st)
		{
			this.name = st.name;
			this.sHexColor = st.sHexColor;
			this.counts = st.counts;
		}

		public Status(string name, Color color, int counts)
		{
			this.name = name;
			this.counts = counts;
			this.sHexColor = color.ToString();
		}
		public Status(string name, string sHexColor, int counts)
		{
			this.name = name;
			this.sHexColor = sHexColor;
			this.counts = counts;
		}

		public string ToolTip { get; set; }
		public string Label
		{
			get { return this.name; }
			set { this.name = value; }
		}
		public string Fill
		{
			get { return this.sHexColor; }
			set { 
				// Adds the '#' prefix only when it is absent, so a value that already has it is
				// not doubled.
				if (value.StartsWith("#")) {
					this.sHexColor = value;
				}
				else {
					this.sHexColor = "#" + value;
				}
			}
		}
		public int Value
		{
			get { return this.counts; }
			set { this.counts = value; }
		}
	}
}
