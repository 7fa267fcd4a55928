/*
 * Holds the inputs of a backup job status pie report and renders them as an HTML page for
 * printing. The inputs are a title, a description, a flag for the backup-type filter, and a
 * BackupJobStatusPieData object. Setters write the dependency property first and then raise
 * PropertyChanged. ToString takes the filter line from DataContext and points an img tag at a
 * chart GIF under the print temp path. It then builds the job table and an optional log table,
 * using column-name lists both as header text and as row lookup keys. DataContext must be set
 * before ToString, since the filter line reads it without a null check.
 */
using System;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Windows;
using ObmeLix.UI.Dashboard.Util;
using Infragistics.Windows.Chart;
using System.Data;
using System.Net;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Dashboard.BackupJobStatusReport
{
    /// <summary>
    /// Acts as a data holder with change notification; the HTML comes only from ToString.
    /// </summary>
    public class BackupJobStatusPieReport : DependencyObject, INotifyPropertyChanged
    {
        public virtual string Title
        {
            get
            {
                return (string)this.GetValue(BackupJobStatusPieReport.TitleProperty);
            }
            set
            {
                this.SetValue(BackupJobStatusPieReport.TitleProperty, value);
                this.OnPropertyChanged("Title");
            }
        }

        public virtual string Description
        {
            get
            {
                return (string)this.GetValue(BackupJobStatusPieReport.DescriptionProperty);
            }
            set
            {
                this.SetValue(BackupJobStatusPieReport.DescriptionProperty, value);
                this.OnPropertyChanged("Description");
            }
        }

        /// <summary>
        /// The bool is registered without metadata, so it defaults to false and the backup-type
        /// filter is left out of the page unless this is set.
        /// </summary>
        public virtual bool IsBackupTypeFilterVisible
        {
            get
            {
                return (bool)this.GetValue(BackupJobStatusPieReport.IsBackupTypeFilterVisibleProperty);
            }
            set
            {
                this.SetValue(BackupJobStatusPieReport.IsBackupTypeFilterVisibleProperty, value);
                this.OnPropertyChanged("IsBackupTypeFilterVisible");
            }
        }

        /// <summary>
        /// Supplies the filter values and drill-in tables that ToString reads. It is a dependency
        /// property registered on this class.
        /// </summary>
        public virtual BackupJobStatusPieData DataContext
        {
            get
            {
                return (BackupJobStatusPieData)this.GetValue(BackupJobStatusPieReport.DataContextProperty);
            }
            set
            {
                this.SetValue(BackupJobStatusPieReport.DataContextProperty, value);
                this.OnPropertyChanged("DataContext");
            }
        }

        public static readonly DependencyProperty TitleProperty
            = DependencyProperty.Register("Title", typeof(string), typeof(BackupJobStatusPieReport));

        public static readonly DependencyProperty DescriptionProperty
            = DependencyProperty.Register("Description", typeof(string), typeof(BackupJobStatusPieReport));

        public static readonly DependencyProperty IsBackupTypeFilterVisibleProperty
            = DependencyProperty.Register("IsBackupTypeFilterVisible", typeof(bool), typeof(BackupJobStatusPieReport));

        /// <summary>
        /// Registered without metadata, so it defaults to null until assigned.
        /// </summary>
        public static readonly DependencyProperty DataContextProperty
            = DependencyProperty.Register("DataContext", typeof(BackupJobStatusPieData), typeof(BackupJobStatusPieReport));

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion INotifyPropertyChanged Members

        /// <summary>
        /// Builds the page in this order: title, timestamp, description, filter line, chart image,
        /// then the job list and, if present, the log detail table. The job name and the job and
        /// log cells are HTML encoded; the other values are appended as given.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append(@"








<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"">
<html>
	<head>
		<title></title>
		<style type=""text/css"">		
			body, p, th, td, h1 {
				font-family: Verdana, Arial;
				font-size: 8.5pt;
				line-height: 140%;
			}
			
			h1 {
				font-size: 14pt;
			}
		
			.data_table {
				border-width: 1px;
				border-style: solid;
				border-color: #000000;
				border-collapse: collapse;
			}
		</style>


<body>
");
            builder.Append("<h1 align=\"center\">");
            builder.Append(this.Title);
            builder.Append(@"</h1>
            ");
            builder.Append(@"<p align=""right""> ");
            builder.Append(DateTime.Now.ToString());
            builder.Append(@"</p>
            <p>");
            builder.Append(this.Description);
            builder.Append(@"</p>
            <p>
            ");
            // DataRange, ServerName and the later values are appended to the filter paragraph as
            // given. Each is separated by non-breaking spaces.
            builder.Append(this.DataContext.DataRange);
            builder.Append(@"&nbsp;&nbsp;
            ");
            builder.Append(WPFDashboard.ServerName);
            builder.Append(@"&nbsp;
            ");
            // "%" marks every server. A ServerName of "%" prints the AllTheServers resource text,
            // while "srv01" prints "srv01" as given.
            builder.Append(this.DataContext.ServerName == "%" ? WPFDashboard.AllTheServers : this.DataContext.ServerName);
            builder.Append(@"&nbsp;&nbsp;
            ");
            if (this.IsBackupTypeFilterVisible)
            {
                builder.Append(@"
                ");
                // The backup-type text comes from PrintTemplateUtil.GetBackupTypeFilter and is
                // added only when IsBackupTypeFilterVisible is true.
                builder.Append(PrintTemplateUtil.GetBackupTypeFilter(this.DataContext.BackupType));
                builder.Append(@"&nbsp;&nbsp;
            ");
            }

            builder.Append(@"
         	");
            builder.Append(WPFDashboard.JobNameContains);
            builder.Append(@"&nbsp;
			");
            builder.Append(this.DataContext.JobNamePattern);
            builder.Append(@"
			 </p>
            <img src=""");
            // The page only links the GIF by URL; it does not create it. The chart image therefore
            // has to exist under PrintUtil.RelativeTempPath when the page is shown.
            builder.Append(PrintUtil.ResolveUrl(PrintUtil.RelativeTempPath + @"\BackupJobStatusPieReport.gif", true));
            builder.Append(@""" alt="""" />

            <br/>
            ");
            // The job section needs both the job table and its column order. The log section is
            // nested inside it, so it never appears without the job list.
            if (this.DataContext.DrillInJobList != null && this.DataContext.JobListOrder != null)
            {
                builder.Append(@"
                ");
                builder.Append(WPFDashboard.JobList);
                builder.Append(@"<br/>

               <table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
                ");
                // JobListOrder entries serve as header text, appended unencoded, and as the column
                // names looked up in each row.
                foreach (string orderItem in this.DataContext.JobListOrder)
                {
                    builder.Append(@"
                    <th>");
                    builder.Append(orderItem);
                    builder.Append(@"</th>
                ");
                }
                builder.Append(@"

                </tr>

                ");
                // Convert.ToString turns DBNull into an empty string, and HtmlEncode turns "<"
                // into "&lt;". A name in JobListOrder that is not a column of DrillInJobList makes
                // the indexer throw.
                foreach (DataRow row in this.DataContext.DrillInJobList.Rows)
                {
                    builder.Append(@"
                    <tr>
                    ");
                    foreach (string orderItem in this.DataContext.JobListOrder)
                    {
                        builder.Append(@"
                        <td>");
                        builder.Append(WebUtility.HtmlEncode(Convert.ToString(row[orderItem])));
                        builder.Append(@"</td>
                    ");
                    }
                    builder.Append(@"
                    </tr>
                ");
                }
                builder.Append(@"
                </table>

                ");
                // The log section also needs at least one row. An empty log table drops the
                // section entirely, while an empty job table still prints its header.
                if (this.DataContext.DrillInLogList != null && this.DataContext.DrillInLogList.Rows.Count > 0 && this.DataContext.LogListOrder != null)
                {
                    builder.Append(@"
                    <br/><br/>
                    ");
                    builder.Append(WebUtility.HtmlEncode(this.DataContext.JobName));
                    builder.Append(@"<br/>
                    ");
                    // Severity and PageDescription are appended without encoding, unlike JobName
                    // above.
                    builder.Append(this.DataContext.Severity);
                    builder.Append(@"<br/>
                    ");
                    builder.Append(this.DataContext.PageDescription);
                    builder.Append(@"<br/>


                    <table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
                    <tr>
                    ");
                    foreach (string orderItem in this.DataContext.LogListOrder)
                    {
                        builder.Append(@"
                        <th>");
                        builder.Append(orderItem);
                        builder.Append(@"</th>
                    ");
                    }
                    builder.Append(@"

                    </tr>
                    ");
                    foreach (DataRow row in this.DataContext.DrillInLogList.Rows)
                    {
                        builder.Append(@"
                        <tr>
                        ");
                        // Cells follow LogListOrder and are converted and encoded the same way as
                        // in the job table.
                        foreach (string orderItem in this.DataContext.LogListOrder)
                        {
                            builder.Append(@"
                            <td>");
                            builder.Append(WebUtility.HtmlEncode(Convert.ToString(row[orderItem])));
                            builder.Append(@"</td>
                        ");
                        }
                        builder.Append(@"
                        </tr>
                    ");
                    }
                    builder.Append(@"
                    </table>
                ");
                }
                builder.Append(@"
            ");
            }
            builder.Append(@"

  </body>
</html>");

            return builder.ToString();
        }
    }
}
