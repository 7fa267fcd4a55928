/*
 * Renders a software-installed report as an HTML page. Title, description, chart image URL and the
 * pie flag come from dependency properties, and every other printed value comes from the
 * DataContext object. ToString writes the heading, timestamp, and a summary of branch, days since
 * last protection and node filter. It then adds an img tag when PieView is on, and a drill-in
 * section only when DrillInData, DrillInTitle and DrillInDataOrder are all set. Within that
 * section, DataContext.IsVMShowing, DataContext.PieView and DataContext.ShowAppHistory select
 * which tables and filter lines appear. DataContext must be set before ToString, because it is
 * dereferenced without a check.
 */
#pragma warning disable 1591

namespace ObmeLix.UI.Dashboard.Dashboard.SoftwareInstalledOnClientNodeReport
{
    using System;
    using System.Windows;
    using System.ComponentModel;
    using ObmeLix.UI.Dashboard.Util;
    using ObmeLix.UI.Dashboard.Resource;
    using ObmeLix.UI.Dashboard.Dashboard.SoftwareInstalledOnClientNodeReport;
    using System.Data;
    using System.Collections.Generic;

    public class SoftwareInstalledOnClientNodeReportTemplate : DependencyObject, System.ComponentModel.INotifyPropertyChanged
    {
        public static readonly DependencyProperty TitleProperty;

        public virtual string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set
            {
                SetValue(TitleProperty, value);
                OnPropertyChanged("Title");
            }
        }

        public static readonly DependencyProperty ImageUrlProperty;

        public virtual string ImageUrl
        {
            get { return (string)GetValue(ImageUrlProperty); }
            set
            {
                SetValue(ImageUrlProperty, value);
                OnPropertyChanged("ImageUrl");
            }
        }

        public static readonly DependencyProperty DescriptionProperty;

        public virtual string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set {
                SetValue(DescriptionProperty, value);
                OnPropertyChanged("Description");
            }
        }

        public static readonly DependencyProperty PieViewProperty;

        /// <summary>
        /// This template-level flag gates only the chart image. The node table further down checks
        /// DataContext.PieView instead, so the two flags can differ.
        /// </summary>
        public virtual bool PieView
        {
            get { return (bool)GetValue(PieViewProperty); }
            set
            {
                SetValue(PieViewProperty, value);
                OnPropertyChanged("PieView");
            }
        }

        public static readonly DependencyProperty DataContextProperty;

        public virtual SoftwareInstalledOnClientNodeReportData DataContext
        {
            get { return (SoftwareInstalledOnClientNodeReportData)GetValue(DataContextProperty); }
            set
            {
                SetValue(DataContextProperty, value);
                OnPropertyChanged("DataContext");
            }
        }

        /// <summary>
        /// Registers the five properties without metadata, so PieView starts false and the others
        /// start null.
        /// </summary>
        static SoftwareInstalledOnClientNodeReportTemplate()
        {
            TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(SoftwareInstalledOnClientNodeReportTemplate));
            ImageUrlProperty = DependencyProperty.Register("ImageUrl", typeof(string), typeof(SoftwareInstalledOnClientNodeReportTemplate));
            DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(SoftwareInstalledOnClientNodeReportTemplate));
            PieViewProperty = DependencyProperty.Register("PieView", typeof(bool), typeof(SoftwareInstalledOnClientNodeReportTemplate));
            DataContextProperty = DependencyProperty.Register("DataContext", typeof(SoftwareInstalledOnClientNodeReportData), typeof(SoftwareInstalledOnClientNodeReportTemplate));
        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        private static string HtmlEncode(object value)
        {
            return value == null ? null : System.Net.WebUtility.HtmlEncode(value.ToString());
        }

        public override string ToString()
        {
            System.Text.StringBuilder buffer = new System.Text.StringBuilder();
            buffer.Append(@"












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
	</head>
	<body>
        <h1 align=""center"">");
buffer.Append(this.Title);
buffer.Append(@"</h1>
            <p align=""right"">
            ");
buffer.Append(System.DateTime.Now.ToString());
buffer.Append(@"
            </p>
            
            <p>
            ");
buffer.Append(this.Description);
buffer.Append(@"
            </p>
            
            <p>
				");
buffer.Append(WPFDashboard.Branch);
buffer.Append(" ");
buffer.Append(HtmlEncode(this.DataContext.BranchName));
buffer.Append(@"
				");
buffer.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
buffer.Append(@"
				");
// The day count is printed with its own ToString followed by the days label, e.g. 7 gives "7" then
// a space then the label.
buffer.Append(this.DataContext.NotBackupDays.ToString());
buffer.Append(" ");
buffer.Append(WPFDashboard.Header_DaysSinceLastProtected);
buffer.Append(@"
				");
buffer.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
buffer.Append(@"
				");
buffer.Append(PrintTemplateUtil.GetNodeFilter(this.DataContext.NodeFilter));
buffer.Append(@"
            </p>
            
            ");
// ImageUrl is placed into the src attribute exactly as given.
if (this.PieView)
{
buffer.Append(@"
            <img src=""");
buffer.Append(this.ImageUrl);
buffer.Append(@"""/>
			");
}
buffer.Append(@"
            <BR><BR><BR>
            
            ");
// The whole drill-in section requires all three of these members. If any one is null, only the
// page header and optional image are produced.
if (this.DataContext.DrillInData != null && this.DataContext.DrillInTitle != null && this.DataContext.DrillInDataOrder != null)
{
buffer.Append(@"
            
				");
if (this.DataContext.PieView)
{
buffer.Append(@"
					<table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
						<tr>
							<th>");
buffer.Append(WPFDashboard.BranchColumnName);
buffer.Append(@"</th>
							<th>");
buffer.Append(WPFDashboard.NodeName);
buffer.Append(@"</th>
						</tr>
						
						");
// Each entry is split on commas: the first piece fills the branch cell and the second fills the
// node cell. For example, "Main,PC01" gives Main | PC01, and any further pieces are dropped.
foreach (string nodeName in DataContext.DrillInNodeNames)
{
buffer.Append(@"
						   ");
string[] nodes = nodeName.Split(',');
buffer.Append(@"
						   ");
if (nodes != null && nodes.Length != 0)
{
buffer.Append(@"
						   
						<tr>
							<td> ");
buffer.Append(HtmlEncode(nodes[0]));
buffer.Append(@" </td>
							<td> ");
buffer.Append(HtmlEncode(nodes[1]));
buffer.Append(@" </td>
						</tr>
						");
}
}
buffer.Append(@"
					</table>
					
					<BR>

						<b>
							");
// The drill-in title is printed in bold below the node table, and only in this pie branch.
buffer.Append(this.DataContext.DrillInTitle);
buffer.Append(@" </br>
						</b>
				");
}
buffer.Append(@"
				
				");
// The filter line appears only outside the VM view. It lists the application filter, an
// install-history marker when ShowAppHistory is set, and the application status filter.
if (!DataContext.IsVMShowing)
{
buffer.Append(@"
                <b>
					");
buffer.Append(WPFDashboard.Header_Application + ": " + HtmlEncode(DataContext.AppFilter) + "; ");
buffer.Append(@"
					");
if (DataContext.ShowAppHistory)
{
buffer.Append(@"
					");
buffer.Append(WPFDashboard.Label_ShowInstallHistory + "; ");
buffer.Append(@"
					");
}
buffer.Append(@"
					
					");
buffer.Append(WPFDashboard.Header_AppStatus + ": " + HtmlEncode(DataContext.AppStatusFilter));
buffer.Append(@"
                </b>
                ");
}
buffer.Append(@"
                
                <BR>

                <table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
					<tr>
						");foreach (string column in DataContext.DrillInDataOrder){
buffer.Append(@"
							<th>");
buffer.Append(column);
buffer.Append(@"</th>
						");
}
buffer.Append(@"
					</tr>
					
					");
if (DataContext.IsVMShowing)
{
buffer.Append(@"
						");
// In the VM view, DrillInData rows are written as they are. A DBNull cell becomes an empty td
// because DBNull converts to an empty string.
foreach (DataRow dr in this.DataContext.DrillInData.Rows){
buffer.Append(@"
							<tr>
								");
foreach (string column in DataContext.DrillInDataOrder){
buffer.Append(@"
									<td>");
buffer.Append(HtmlEncode(dr[column]));
buffer.Append(@"</td>
								");
}
buffer.Append(@"
							</tr>
						");
}
buffer.Append(@"
					");
}
else
{
buffer.Append(@"
					
					");
// For the grouped listing, each DrillInGroupData entry starts with a full-width row holding its
// key. The colspan equals the column count, e.g. four columns give colspan='4', and that group's
// own table rows follow.
if (this.DataContext.PieView && this.DataContext.ShowAppHistory)
{
buffer.Append(@"
						");Dictionary<string, DataTable>.Enumerator entrylist = DataContext.DrillInGroupData.GetEnumerator();
buffer.Append(@"
						");
while (entrylist.MoveNext())
{
buffer.Append(@"
						
						<tr>
							<td colspan='");
buffer.Append(DataContext.DrillInDataOrder.Length);
buffer.Append(@"' align='left'>");
buffer.Append(HtmlEncode(entrylist.Current.Key));
buffer.Append(@"</td>
						</tr>
							");KeyValuePair<string, DataTable> pair = entrylist.Current;
DataTable dt = pair.Value;
buffer.Append(@"
							");
foreach (DataRow dr in dt.Rows){
buffer.Append(@"
							
							<tr>
								");
foreach (string column in DataContext.DrillInDataOrder){
buffer.Append(@"
								");
if (column == WPFDashboard.Header_ApplicationName){
buffer.Append(@"
									<td>");
buffer.Append(HtmlEncode(dr[column]));
buffer.Append(@"</td>
								");
}else{
buffer.Append(@"
									<td>");
buffer.Append(HtmlEncode(dr[column]));
buffer.Append(@"</td>
								");
}
}
buffer.Append(@"
							</tr>
							
							");
}
buffer.Append(@"
						
						");
}
buffer.Append(@"
					");
}
else
{
buffer.Append(@"
					
					");
}
// Outside the VM view, every DrillInData row is appended after whichever inner branch ran. When
// history is shown, the flat rows therefore follow the grouped ones.
foreach (DataRow dr in this.DataContext.DrillInData.Rows){
buffer.Append(@"
						<tr>
							");
foreach (string column in DataContext.DrillInDataOrder){
buffer.Append(@"
								<td>");
buffer.Append(HtmlEncode(dr[column]));
buffer.Append(@"</td>
							");
}
buffer.Append(@"
						</tr>
					");
}
}
buffer.Append(@"
                </table>
            ");
}
buffer.Append(@"
	</body>
</html>
");
return buffer.ToString();
}
    }
}
