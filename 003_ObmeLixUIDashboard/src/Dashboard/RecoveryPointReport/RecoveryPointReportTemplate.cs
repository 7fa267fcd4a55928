/*
 * Renders a recovery-point report as a standalone HTML 4.0 page from a set of WPF dependency
 * properties. Callers set the properties, each through a CLR wrapper that stores the value with
 * SetValue and then raises PropertyChanged, and then call ToString, which reads the current values
 * and concatenates the markup in a StringBuilder. The page has a heading, a render timestamp, a
 * summary line (branch, data range, point-count condition and node filter), and then up to three
 * tables. These are the main DataSrc table and two drill-in tables, each emitted only when both
 * its DataTable and its column array are set. The column arrays decide which DataTable columns
 * appear and in what order.
 */
#pragma warning disable 1591

namespace ObmeLix.UI.Dashboard.Dashboard.RecoveryPointReport
{
    using System;
    using System.Windows;
    using System.ComponentModel;
    using ObmeLix.CommunicationFoundation.TransferObject;
    using ObmeLix.UI.Dashboard.Dashboard.RecoveryPointReport;
    using System.Data;
    using ObmeLix.UI.Dashboard.Util;
    using ObmeLix.UI.Dashboard.Resource;


    /// <summary>
    /// Derives from DependencyObject and also implements INotifyPropertyChanged, so a property can
    /// be bound as a dependency property and also announces changes made through its CLR setter.
    /// </summary>
    public class RecoveryPointReportTemplate : DependencyObject, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Identifier for Title. Like every other *Property field here, it is assigned in the
        /// static constructor rather than inline.
        /// </summary>
        public static readonly DependencyProperty TitleProperty;

        public virtual string Title
        {
            get { return (string)GetValue(TitleProperty); }
            // SetValue runs before OnPropertyChanged, so a handler that reads Title sees the new
            // value. The event fires even when the value is unchanged. Code or bindings that call
            // SetValue directly bypass this setter and raise no PropertyChanged.
            set
            {
                SetValue(TitleProperty, value);
                OnPropertyChanged("Title");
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


        public static readonly DependencyProperty DataRangeProperty;

        public virtual string DataRange
        {
            get { return (string)GetValue(DataRangeProperty); }
            set
            {
                SetValue(DataRangeProperty, value);
                OnPropertyChanged("DataRange");
            }
        }


        public static readonly DependencyProperty RecPointsNumProperty;

        public virtual int RecPointsNum
        {
            // With no metadata in the registration, an unset RecPointsNum reads as 0, so the
            // unboxing cast succeeds before any value is assigned.
            get { return (int)GetValue(RecPointsNumProperty); }
            set
            {
                SetValue(RecPointsNumProperty, value);
                OnPropertyChanged("RecPointsNum");
            }
        }


        public static readonly DependencyProperty RelationProperty;

        public virtual string Relation
        {
            get { return (string)GetValue(RelationProperty); }
            set
            {
                SetValue(RelationProperty, value);
                OnPropertyChanged("Relation");
            }
        }


        public static readonly DependencyProperty NodeFilterProperty;

        public virtual NodeFilter NodeFilter
        {
            get { return (NodeFilter)GetValue(NodeFilterProperty); }
            set
            {
                SetValue(NodeFilterProperty, value);
                OnPropertyChanged("NodeFilter");
            }
        }
       

        public static readonly DependencyProperty DataSrcProperty;

        /// <summary>
        /// Supplies the rows of the main table. Only columns named in ColumnSeq are rendered, in
        /// ColumnSeq order, so other columns of the DataTable are ignored.
        /// </summary>
        public virtual DataTable DataSrc
        {
            get { return (DataTable)GetValue(DataSrcProperty); }
            set
            {
                SetValue(DataSrcProperty, value);
                OnPropertyChanged("DataSrc");
            }
        }
 

        public static readonly DependencyProperty ColumnSeqProperty;

        /// <summary>
        /// Each entry is both the header text and the column name looked up in every row. An entry
        /// that is not a column of DataSrc makes the DataRow indexer throw during ToString.
        /// </summary>
        public virtual string[] ColumnSeq
        {
            get { return (string[])GetValue(ColumnSeqProperty); }
            set
            {
                SetValue(ColumnSeqProperty, value);
                OnPropertyChanged("ColumnSeq");
            }
        }


        public static readonly DependencyProperty DrillinDataSrc1Property;

        /// <summary>
        /// Paired with DrillinColumnSeq1. The first drill-in table renders only when both are
        /// non-null, and it appears under DrillinTitle.
        /// </summary>
        public virtual DataTable DrillinDataSrc1
        {
            get { return (DataTable)GetValue(DrillinDataSrc1Property); }
            set
            {
                SetValue(DrillinDataSrc1Property, value);
                OnPropertyChanged("DrillinDataSrc1");
            }
        }


        public static readonly DependencyProperty DrillinColumnSeq1Property;

        public virtual string[] DrillinColumnSeq1
        {
            get { return (string[])GetValue(DrillinColumnSeq1Property); }
            set
            {
                SetValue(DrillinColumnSeq1Property, value);
                OnPropertyChanged("DrillinColumnSeq1");
            }
        }

        public static readonly DependencyProperty DrillinDataSrc2Property;

        /// <summary>
        /// Paired with DrillinColumnSeq2 and DrillinTitle2. It is rendered independently of the
        /// first drill-in pair, so either drill-in table can appear alone.
        /// </summary>
        public virtual DataTable DrillinDataSrc2
        {
            get { return (DataTable)GetValue(DrillinDataSrc2Property); }
            set
            {
                SetValue(DrillinDataSrc2Property, value);
                OnPropertyChanged("DrillinDataSrc2");
            }
        }


        public static readonly DependencyProperty DrillinColumnSeq2Property;

        public virtual string[] DrillinColumnSeq2
        {
            get { return (string[])GetValue(DrillinColumnSeq2Property); }
            set
            {
                SetValue(DrillinColumnSeq2Property, value);
                OnPropertyChanged("DrillinColumnSeq2");
            }
        }

        public static readonly DependencyProperty DrillinTitleProperty;

        public virtual string DrillinTitle
        {
            get { return (string)GetValue(DrillinTitleProperty); }
            set
            {
                SetValue(DrillinTitleProperty, value);
                OnPropertyChanged("DrillinTitle");
            }
        }

        public static readonly DependencyProperty DrillinTitle2Property;

        public virtual string DrillinTitle2
        {
            get { return (string)GetValue(DrillinTitle2Property); }
            set 
            {
                SetValue(DrillinTitle2Property, value);
                OnPropertyChanged("DrillinTitle2");
            }
        }


        public static readonly DependencyProperty ShowDrillinProperty;

        public virtual bool ShowDrillin
        {
            get { return (bool)GetValue(ShowDrillinProperty); }
            set
            {
                SetValue(ShowDrillinProperty, value);
                OnPropertyChanged("ShowDrillin");
            }
        }

        public static readonly DependencyProperty BranchNameProperty;

        public virtual string BranchName
        {
            get { return (string)GetValue(BranchNameProperty); }
            set
            {
                SetValue(BranchNameProperty, value);
                OnPropertyChanged("BranchName");
            }
        }

        /// <summary>
        /// Registers all sixteen properties against this type without metadata. Defaults are
        /// therefore null for reference types, 0 for RecPointsNum and false for ShowDrillin, and
        /// there are no change callbacks.
        /// </summary>
        static RecoveryPointReportTemplate()
        {
            TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(RecoveryPointReportTemplate));
            DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(RecoveryPointReportTemplate));
            DataRangeProperty = DependencyProperty.Register("DataRange", typeof(string), typeof(RecoveryPointReportTemplate));
            RecPointsNumProperty = DependencyProperty.Register("RecPointsNum", typeof(int), typeof(RecoveryPointReportTemplate));
            RelationProperty = DependencyProperty.Register("Relation", typeof(string), typeof(RecoveryPointReportTemplate));
            NodeFilterProperty = DependencyProperty.Register("NodeFilter", typeof(NodeFilter), typeof(RecoveryPointReportTemplate));
            DataSrcProperty = DependencyProperty.Register("DataSrc", typeof(DataTable), typeof(RecoveryPointReportTemplate));
            ColumnSeqProperty = DependencyProperty.Register("ColumnSeq", typeof(string[]), typeof(RecoveryPointReportTemplate));
            DrillinDataSrc1Property = DependencyProperty.Register("DrillinDataSrc1", typeof(DataTable), typeof(RecoveryPointReportTemplate));
            DrillinColumnSeq1Property = DependencyProperty.Register("DrillinColumnSeq1", typeof(string[]), typeof(RecoveryPointReportTemplate));
            DrillinDataSrc2Property = DependencyProperty.Register("DrillinDataSrc2", typeof(DataTable), typeof(RecoveryPointReportTemplate));
            DrillinColumnSeq2Property = DependencyProperty.Register("DrillinColumnSeq2", typeof(string[]), typeof(RecoveryPointReportTemplate));
            DrillinTitleProperty = DependencyProperty.Register("DrillinTitle", typeof(string), typeof(RecoveryPointReportTemplate));
            DrillinTitle2Property = DependencyProperty.Register("DrillinTitle2", typeof(string), typeof(RecoveryPointReportTemplate));
            ShowDrillinProperty = DependencyProperty.Register("ShowDrillin", typeof(bool), typeof(RecoveryPointReportTemplate));
            BranchNameProperty = DependencyProperty.Register("BranchName", typeof(string), typeof(RecoveryPointReportTemplate));
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// With no subscribers, the null check makes this a no-op. Because the method is protected
        /// virtual, a subclass can intercept the notification from every setter.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// Null stays null, and StringBuilder.Append writes null as nothing, so an unset BranchName
        /// leaves an empty slot. Any other value is converted with ToString and escaped, e.g.
        /// "A&amp;B" becomes "A&amp;amp;B".
        /// </summary>
        private static string HtmlEncode(object value)
        {
            return value == null ? null : System.Net.WebUtility.HtmlEncode(value.ToString());
        }

        public override string ToString()
        {
            // Builds the whole document in one pass from the current property values. Nothing is
            // cached, so each call re-reads every property and stamps a fresh time.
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
			.selected
			{
				background-color:Gray;
				font-size: 10;
				font-weight:bold;
			}
		</style>
	</head>
	<body>
	    <h1 align=""center"">");
buffer.Append(this.Title);
buffer.Append(@"</h1>
	    <p align=""right"">");
// This is the time of rendering, not of the data, formatted with the current culture's default
// DateTime pattern.
buffer.Append(System.DateTime.Now.ToString());
buffer.Append(@"</p>
	    <p>");
buffer.Append(this.Description);
buffer.Append(@"</p>
	    <p>
	        ");
// The summary runs in a fixed order: branch label and name, data range, point-count condition,
// then node filter. Runs of four &nbsp; separate the groups.
buffer.Append(WPFDashboard.Branch);
buffer.Append("&nbsp;");
buffer.Append(HtmlEncode(this.BranchName));
buffer.Append("");
buffer.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
buffer.Append(@"
	        ");
buffer.Append(this.DataRange);
buffer.Append("");
buffer.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
buffer.Append(@"  
	        ");
buffer.Append(WPFDashboard.RP_RPNum);
buffer.Append("&nbsp;");
// This produces label, relation and count separated by non-breaking spaces. For example, with
// Relation ">" and RecPointsNum 3, the text reads "label&nbsp;>&nbsp;3", where > goes out
// unencoded.
buffer.Append(this.Relation);
buffer.Append("&nbsp;");
buffer.Append(this.RecPointsNum);
buffer.Append(@"
	        ");
buffer.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
buffer.Append(@"
			");
// Whatever GetNodeFilter returns for NodeFilter is inserted into the paragraph as is.
buffer.Append(PrintTemplateUtil.GetNodeFilter(this.NodeFilter));
buffer.Append(@"
	    </p>
	    ");
// If either DataSrc or ColumnSeq is null, the whole table, headers included, is left out. An empty
// DataTable still yields a table with only the header row.
if(this.DataSrc != null && this.ColumnSeq != null)
{
buffer.Append(@"
	          <table border=""1"" class=""data_table"" cellspacing=""1"" cellpadding=""4"" width=""100%"">
	            <tr align=""center"">
	                ");foreach(string column in this.ColumnSeq){buffer.Append(@" 
                        <th>");
buffer.Append(column);
buffer.Append(@"</th>
                    ");
}
buffer.Append(@"               
	            </tr>
	
	            ");
// Rows follow DataTable.Rows order. The same ColumnSeq drives both the header and each row's
// cells, so every cell sits under its header.
foreach(DataRow dr in this.DataSrc.Rows){
buffer.Append(@" 
	                 <tr>
	                    ");
foreach(string column in this.ColumnSeq){
buffer.Append(@"
	                        <td>");
// Null or DBNull cells get &nbsp; so the bordered cell still draws. Other values go through
// HtmlEncode, e.g. 5 becomes "5" and "x<y" becomes "x&lt;y".
if(dr[column] == null || dr[column] is DBNull ){
buffer.Append(@"
	                                &nbsp;
	                            ");
}else{
buffer.Append(@"
	                                ");
buffer.Append(HtmlEncode(dr[column]));
buffer.Append(@"
	                             ");
}
buffer.Append(@"
	                        </td> 
	                    ");
}
buffer.Append(@"
	                </tr>
                ");
}
buffer.Append(@"  
            </table>     
	    ");
}
buffer.Append(@"	    
	  	    
	    ");
// The first drill-in block repeats the main-table layout. It is preceded by two empty paragraphs
// and the DrillinTitle text, and is gated the same way on both its table and its column array.
if(this.DrillinDataSrc1 != null && this.DrillinColumnSeq1 != null)
{
buffer.Append(@"
	          <p/>
	          <p/>
	          	          
	          ");
buffer.Append(this.DrillinTitle);
buffer.Append(@"
	          <br/>
	          <br/>
	          <table border=""1"" class=""data_table"" cellspacing=""1"" cellpadding=""4"" width=""100%"">
	            <tr align=""center"">
	                ");foreach(string column in this.DrillinColumnSeq1){buffer.Append(@" 
                        <th>");
buffer.Append(column);
buffer.Append(@"</th>
                    ");
}
buffer.Append(@"               
	            </tr>
	
	            ");
foreach(DataRow dr in this.DrillinDataSrc1.Rows){
buffer.Append(@" 
	                 <tr>
	                     ");
foreach(string column in this.DrillinColumnSeq1){
buffer.Append(@"
	                        <td>");
if(dr[column] == null || dr[column] is DBNull ){
buffer.Append(@"
	                                &nbsp;
	                            ");
}else{
buffer.Append(@"
	                                ");
buffer.Append(HtmlEncode(dr[column]));
buffer.Append(@"
	                             ");
}
buffer.Append(@"
	                        </td> 
	                    ");
}
buffer.Append(@"
	                </tr>
                ");
}
buffer.Append(@"  
            </table>     
	    ");
}
buffer.Append(@"
	    
	    

	    ");
// The second drill-in block works like the first but takes its heading from DrillinTitle2.
if(this.DrillinDataSrc2 != null && this.DrillinColumnSeq2 != null)
{
buffer.Append(@"
	          <p/>
	          <p/>	      
	           ");
buffer.Append(this.DrillinTitle2);
buffer.Append(@"
	          <br/>
	          <br/>
	     
	          <table border=""1"" class=""data_table"" cellspacing=""1"" cellpadding=""4"" width=""100%"">
	            <tr align=""center"">
	                ");foreach(string column in this.DrillinColumnSeq2){buffer.Append(@" 
                        <th>");
buffer.Append(column);
buffer.Append(@"</th>
                    ");
}
buffer.Append(@"               
	            </tr>
	
	            ");foreach(DataRow dr in this.DrillinDataSrc2.Rows){buffer.Append(@" 
	                <tr>
	                    ");
foreach(string column in this.DrillinColumnSeq2){
buffer.Append(@"
	                        <td>");
if(dr[column] == null || dr[column] is DBNull ){
buffer.Append(@"
	                                &nbsp;
	                            ");
}else{
buffer.Append(@"
	                                ");
buffer.Append(HtmlEncode(dr[column]));
buffer.Append(@"
	                             ");
}
buffer.Append(@"
	                        </td> 
	                    ");
}
buffer.Append(@"
	                </tr>
                ");
}
buffer.Append(@"  
            </table>     
	    ");
}
buffer.Append(@"
	    
    </body>
</html>");
// The returned string is the complete HTML document, ending after the closing html tag.
return buffer.ToString();
}
    }
}
