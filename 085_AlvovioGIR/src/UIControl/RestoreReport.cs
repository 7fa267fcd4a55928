using System;
using System.IO;
using System.Drawing;
using Alvovio.GIR.UIControl.Properties;

namespace Alvovio.GIR.UIControl
{
    /// <summary>
    /// Definition for the RestoreReport class.
    /// </summary>
    public sealed class RestoreReport
    {
        #region Variables
        /// <summary>
        /// The ReportSeverity is how the UI knows how to represent the object
        /// in the ReportViewer. 
        /// </summary>
        private ReportSeverity reportSeverity;   

        /// <summary>
        /// The fileName must be initialized in the constructor
        /// </summary>
        private String fileName = String.Empty;

        /// <summary>
        /// The destination is where the restored file will be output.
        /// </summary>
        private String destination = String.Empty;

         /// <summary>
        /// The error message describing the result of the restore.
        /// </summary>
        private String errorMessage = String.Empty;

        // The severity images as bitmaps, made once: Mono's grid image cells cannot show icons.
        private static readonly Image good = Resources.Good.ToBitmap();
        private static readonly Image problem = Resources.Problem.ToBitmap();
        private static readonly Image bad = Resources.Bad.ToBitmap();
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for the RestoreReport class
        /// </summary>
        public RestoreReport(ReportSeverity severity, String source, String destination, String errorMessage)
        {
            // Any ":\" left in the name is reduced to ":" before storing; GetFileName returns null
            // for a null source, so the Replace call then throws.
            fileName = System.IO.Path.GetFileName(source).Replace(":\\", ":");
            this.destination = destination;
            reportSeverity = severity;
            this.errorMessage = errorMessage;
        }

        /// <summary>
        /// Constructor for a successful restore.
        /// </summary>
        public RestoreReport(String source, String destination)
        {
            // Unlike the full constructor, no ":\" replacement is applied here, and errorMessage
            // stays empty until Description fills it in.
            fileName = System.IO.Path.GetFileName(source);
            this.destination = destination;
            reportSeverity = ReportSeverity.Success;
        }
        #endregion

        #region Get Methods
        /// <summary>
        /// Returns the severity of the REport
        /// </summary>
        public Image Severity
        {
            get
            {
                // Error and any unlisted enum value share the Bad icon, so a severity outside the
                // three known ones still displays as an error.
                switch (reportSeverity)
                {
                    // Success maps to the Good icon.
                    case (ReportSeverity.Success):
                        return good;
                    case (ReportSeverity.Warning):
                        return problem;
                    case (ReportSeverity.Error):
                    default:
                        return bad;
                }
            }
        }

        /// <summary>
        /// Gets the string version of the sevrity.
        /// </summary>
        public String SeverityString
        {
            get
            {
                // Mirrors the icon switch so the label always matches the icon shown, with unknown
                // values labelled as errors.
                switch (reportSeverity)
                {
                    case (ReportSeverity.Success):
                        return Resources.Success;
                    case (ReportSeverity.Warning):
                        return Resources.Warning;
                    case (ReportSeverity.Error):
                    default:
                        return Resources.Error;
                }
            }
        }

        /// <summary>
        /// Gets the filename of the file.
        /// </summary>
        public String Filename
        {
            get { return this.fileName; }
        }

        /// <summary>
        /// Gets the destination of the file.
        /// </summary>
        public string Destination
        {
            get { return this.destination; }
        }

        /// <summary>
        /// Gets the desciption of the Report.
        /// </summary>
        public String Description
        {
            get 
            {
                if (String.IsNullOrEmpty(this.errorMessage))
                {
                    // An empty or null message is replaced once with the formatted NoErrorMessage
                    // text, so later reads, PrintReport and ToString all return the same stored
                    // string.
                    this.errorMessage = String.Format(Resources.NoErrorMessage,   fileName, destination);
                }
                return this.errorMessage;
            }
        }

        /// <summary>
        /// Gets the severity type of the report.
        /// </summary>
        public ReportSeverity SeverityType
        {
            get { return this.reportSeverity; }
        }
        #endregion

        /// <summary>
        /// Prints a basic report to the StreamWriter
        /// </summary>
        public void PrintReport(System.IO.StreamWriter writer)
        {
            // Writes one tab-separated line, the same text ToString builds; reading Description
            // here can store the default message as a side effect.
            writer.WriteLine(string.Format("{0}\t{1}", SeverityString, Description));
        }

        /// <summary>
        /// ToString override for Report.
        /// </summary>
        public override String ToString()
        {
            return String.Format("{0}\t{1}", SeverityString, Description);
        }
    }
}
