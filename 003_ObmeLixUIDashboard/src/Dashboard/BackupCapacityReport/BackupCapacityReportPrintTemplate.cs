/*
 * Holds the values of a backup capacity report as WPF dependency properties and turns them into
 * one printable HTML page. Callers fill the properties first. Each setter stores the value through
 * SetValue and then raises PropertyChanged, so both WPF bindings and plain listeners see the
 * change. ToString then reads the properties at call time and writes the page from top to bottom:
 * title, current time, description, a filter line, the total size line and a table built from
 * NodeList. The date range and backup type parts of the filter line appear only when their
 * visibility flags are true.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.Data;
using Infragistics.Windows.Chart;

using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Util;
using ObmeLix.UI.Dashboard.Common;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Dashboard.BackupCapacityReport
{
    /// <summary>
    /// Report print template
    /// </summary>
    public class BackupCapacityReportPrintTemplate : DependencyObject, INotifyPropertyChanged
    {
        /// <summary>
        /// These are registered without metadata, so each property starts at its type's default.
        /// The strings and NodeList start as null, DateRange as 0 and both visibility flags as
        /// false, which keeps the optional filter parts out of the printed page until a caller
        /// turns them on.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register( "Title", typeof(string), typeof(BackupCapacityReportPrintTemplate));
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(BackupCapacityReportPrintTemplate));
        public static readonly DependencyProperty BranchNameProperty = DependencyProperty.Register("BranchName", typeof(string), typeof(BackupCapacityReportPrintTemplate));
        public static readonly DependencyProperty DateRangeProperty = DependencyProperty.Register("DateRange", typeof(int), typeof(BackupCapacityReportPrintTemplate));
        public static readonly DependencyProperty BackupTypeProperty = DependencyProperty.Register("BackupType", typeof(BackupType), typeof(BackupCapacityReportPrintTemplate));
        public static readonly DependencyProperty NodeFilterProperty = DependencyProperty.Register("NodeFilter", typeof(NodeFilter), typeof(BackupCapacityReportPrintTemplate ) );
        public static readonly DependencyProperty IsDateRangeFilterVisibleProperty = DependencyProperty.Register("IsDateRangeFilterVisible", typeof(bool), typeof(BackupCapacityReportPrintTemplate));
        public static readonly DependencyProperty IsBackupTypeFilterVisibleProperty = DependencyProperty.Register("IsBackupTypeFilterVisible", typeof(bool), typeof(BackupCapacityReportPrintTemplate));
        public static readonly DependencyProperty TotalSizeLabelProperty = DependencyProperty.Register("TotalSizeLabel", typeof(string), typeof(BackupCapacityReportPrintTemplate));
        public static readonly DependencyProperty TotalSizeProperty = DependencyProperty.Register("TotalSize", typeof(string), typeof(BackupCapacityReportPrintTemplate));
        public static readonly DependencyProperty NodeListProperty = DependencyProperty.Register("NodeList", typeof(DataTable), typeof(BackupCapacityReportPrintTemplate));
        
        /// <summary>
        /// Every wrapper below follows one pattern. PropertyChanged is raised only through these
        /// setters, so code that calls SetValue on a dependency property directly does not notify
        /// listeners. The event also fires when the new value equals the old one.
        /// </summary>
        public virtual string Title
        {
            get { return ( string ) this.GetValue( TitleProperty ); }
            set { SetValue( TitleProperty, value ); this.OnPropertyChanged( "Title" ); }
        }

        public virtual string Description
        {
            get { return ( string ) this.GetValue( DescriptionProperty ); }
            set { SetValue( DescriptionProperty, value ); this.OnPropertyChanged( "Description" ); }
        }

        public virtual String BranchName
        {
            get { return ( String ) this.GetValue( BranchNameProperty ); }
            set { this.SetValue( BranchNameProperty, value ); this.OnPropertyChanged( "BranchName" ); }
        }

        public virtual int DateRange
        {
            get { return ( int ) this.GetValue( DateRangeProperty ); }
            set { SetValue( DateRangeProperty, value ); this.OnPropertyChanged( "DateRange" ); }
        }

        public virtual BackupType BackupType
        {
            get { return ( BackupType ) this.GetValue( BackupTypeProperty ); }
            set { this.SetValue( BackupTypeProperty, value ); this.OnPropertyChanged( "BackupType" ); }
        }

        public virtual NodeFilter NodeFilter
        {
            get { return ( NodeFilter ) this.GetValue( NodeFilterProperty ); }
            set { this.SetValue( NodeFilterProperty, value ); this.OnPropertyChanged( "NodeFilter" ); }
        }

        public virtual bool IsDateRangeFilterVisible
        {
            get { return ( bool ) this.GetValue( IsDateRangeFilterVisibleProperty ); }
            set { this.SetValue( IsDateRangeFilterVisibleProperty, value ); this.OnPropertyChanged( "IsDateRangeFilterVisible" ); }
        }

        public virtual bool IsBackupTypeFilterVisible
        {
            get { return ( bool ) this.GetValue( IsBackupTypeFilterVisibleProperty ); }
            set { this.SetValue( IsBackupTypeFilterVisibleProperty, value ); this.OnPropertyChanged( "IsBackupTypeFilterVisible" ); }
        }

        public virtual string TotalSizeLabel
        {
            get { return ( string ) this.GetValue( TotalSizeLabelProperty ); }
            set { SetValue( TotalSizeLabelProperty, value ); this.OnPropertyChanged( "TotalSizeLabel" ); }
        }

        public virtual string TotalSize
        {
            get { return ( string ) this.GetValue( TotalSizeProperty ); }
            set { SetValue( TotalSizeProperty, value ); this.OnPropertyChanged( "TotalSize" ); }
        }

        public virtual DataTable NodeList
        {
            get { return ( DataTable ) this.GetValue( NodeListProperty ); }
            set { this.SetValue( NodeListProperty, value ); this.OnPropertyChanged( "NodeList" ); }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached. Otherwise it passes the given name, which must
        /// match the property's name for bindings to refresh that property.
        /// </summary>
        protected virtual void OnPropertyChanged( String propertyName )
        {
            if( this.PropertyChanged != null )
            {
                this.PropertyChanged( this, new PropertyChangedEventArgs( propertyName ) );
            }
        }

        #endregion

        /// <summary>
        /// Builds the page by appending fixed markup fragments between the property values, so the
        /// order of the Append calls is the order of the page. NodeList must be set, because its
        /// Columns and Rows are enumerated unconditionally.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append
            (
@"




















<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"">
<html>
<html>
	<head>
		<title></title>
		<style>
		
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
	
	    <h1 align=""center"">"
            );

            sb.Append( this.Title );

            sb.Append
            (
@"</h1>
    	
	    <p align=""right"">"
            );

            // The print time is taken when ToString runs and is formatted with the current
            // culture; it is not stored in a property.
            sb.Append( System.DateTime.Now.ToString() );

            sb.Append
            (
@"</p>
    	
	    <p>"
            );
            
            sb.Append( this.Description );

            sb.Append
            (
@"</p>
    	
	    <p>
	        "
            );

            // The branch label comes from the resource text, followed by a space and the encoded
            // BranchName, so a name containing & or < prints as text instead of markup.
            sb.Append( WPFDashboard.Branch );
            sb.Append( " " + WebUtility.HtmlEncode( this.BranchName ) );

            sb.Append
            (
@"
	        "
            );

            sb.Append( "&nbsp;&nbsp;&nbsp;&nbsp;" );

            sb.Append
            (
@"
	        "
            );
            
            // With DateRange 7 this writes the Last resource, a space, 7, a space and the days
            // resource, then four non-breaking spaces that separate it from the next filter.
            if ( this.IsDateRangeFilterVisible )
            {
                
                sb.Append
                (
@"
	            "
                );

                sb.Append( WPFDashboard.Last );
                sb.Append( " " );
                sb.Append( this.DateRange );
                sb.Append( " " );
                sb.Append( WPFDashboard.days );

                sb.Append
                (
@"
	            "
                );

                sb.Append( "&nbsp;&nbsp;&nbsp;&nbsp;" );

                sb.Append
                (
@"
	        " 
                );
            }
            sb.Append
            (
@"
	        "
            );

            // PrintTemplateUtil produces the backup type text from the BackupType value. Like the
            // date range, it is left out entirely when its flag is false.
            if( this.IsBackupTypeFilterVisible )
            {
                sb.Append
                (
@"
	            "
                );

                sb.Append( PrintTemplateUtil.GetBackupTypeFilter( this.BackupType ) );

                sb.Append
                (
@"
	            "
                );

                sb.Append( "&nbsp;&nbsp;&nbsp;&nbsp;" );

                sb.Append
                (
@"
	        " 
                );
            }

            sb.Append
            (
@"
			"
            );

            // The node filter text is always written, as the last item of the filter paragraph.
            sb.Append( PrintTemplateUtil.GetNodeFilter( this.NodeFilter ) );

            sb.Append
            (
@"
	    </p>
	    
	    <p><b>"
            );

            // The label is bold, and TotalSize follows after two non-breaking spaces. Both strings
            // are inserted as given, so the caller must format the size before setting it.
            sb.Append( this.TotalSizeLabel );

            sb.Append
            (
@"</b>&nbsp;&nbsp;"
            );

            sb.Append( this.TotalSize );

            sb.Append
            (
@"</p>
    	
        <table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
            <tr>
                "
            );

            // Writes one header cell per DataColumn, using the column's string form encoded for
            // HTML, in the table's own column order.
            foreach( object column in this.NodeList.Columns )
            {
                sb.Append
                (
@"
                    <th>"
                );
                
                sb.Append( WebUtility.HtmlEncode( Convert.ToString( column ) ) );

                sb.Append
                (
@"</th>
                "
                );
            }

            sb.Append
            (
@"
            </tr>	
            "
            );

            // Each row's ItemArray follows the same column order as the header, so cells line up
            // with their headings. Convert.ToString turns null and DBNull into empty cells.
            foreach( DataRow dr in this.NodeList.Rows )
            {
                sb.Append
                (
@"
            <tr>
                "
                );

                foreach( object value in dr.ItemArray )
                {
                    sb.Append
                    (
@"
                    <td align=""center"">"
                    );

                    sb.Append( WebUtility.HtmlEncode( Convert.ToString( value ) ) );

                    sb.Append
                    (
@"</td>
                "
                    );
                }

                sb.Append
                (
@"
            </tr>
            "
                );
            }

            sb.Append
            (
@"
        </table>
	
	</body>
</html>"
            );

            return sb.ToString();
        }
    }
}
