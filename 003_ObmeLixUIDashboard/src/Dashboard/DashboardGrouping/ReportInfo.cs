using System;

namespace ObmeLix.UI.Dashboard.Dashboard.DashboardGrouping
{
    /// <summary>
    /// Holds the information of report
    /// </summary>
    public class ReportInfo : IComparable
    {
        /// <summary>
        /// Construct a report information
        /// </summary>
        public ReportInfo(string reportTitle, string reportDesc, string reportFooter, System.Type reportType)
        {
            this.ReportTitle = reportTitle;
            this.ReportDescription = reportDesc;
            this.ReportFooter = reportFooter;
            this.ReportType = reportType;
        }

        /// <summary>
        /// Gets and sets the report title
        /// </summary>
        public string ReportTitle { get; set; }

        /// <summary>
        /// Gets and sets the report description
        /// </summary>
        public string ReportDescription { get; set; }

        /// <summary>
        /// Gets and sets the report footer
        /// </summary>
        public string ReportFooter { get; set; }

        /// <summary>
        /// Gets and sets the report type which inherits from System.Windows.Controls.UserControl
        /// </summary>
        public System.Type ReportType { get; set; }

        #region IComparable Members

        /// <summary>
        /// Compares two report info and returns the comparable value
        /// </summary>
        public int CompareTo(object obj)
        {
            ReportInfo report = obj as ReportInfo;
            if (report != null)
            {
                // Throws if this title is null; a null title in the other report sorts first.
                return this.ReportTitle.CompareTo(report.ReportTitle);
            }
            else
            {
                // Objects that are not ReportInfo compare as equal.
                return 0;
            }
        }

        #endregion
    }
}
