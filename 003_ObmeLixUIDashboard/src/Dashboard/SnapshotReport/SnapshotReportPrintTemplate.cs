/*
 * Holds a snapshot report's title, description, branch, node filter and data table as WPF
 * dependency properties and renders them as one printable HTML page in ToString. Each setter
 * stores the value with SetValue and raises PropertyChanged. ToString writes the header, the print
 * time, the description, and a line with the branch and node filter. Only when DataContext is set
 * does it add a table whose columns, and their order, come from ColumnOrder rather than from the
 * table itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using ObmeLix.UI.Dashboard.Util;
using System.ComponentModel;
using System.Windows;
using System.Data;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Dashboard.SnapshotReport
{
    public class SnapshotReportPrintTemplate : DependencyObject, INotifyPropertyChanged
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register( "Title", typeof( string ), typeof( SnapshotReportPrintTemplate ) );
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register( "Description", typeof( string ), typeof( SnapshotReportPrintTemplate ) );
        /// <summary>
        /// Null until set. While it is null, ToString prints the page without a table.
        /// </summary>
        public static readonly DependencyProperty DataContextProperty = DependencyProperty.Register( "DataContext", typeof( DataTable ), typeof( SnapshotReportPrintTemplate ) );
        public static readonly DependencyProperty NodeFilterProperty = DependencyProperty.Register( "NodeFilter", typeof( NodeFilter ), typeof( SnapshotReportPrintTemplate ) );
        /// <summary>
        /// Lists the names of the columns to print, in print order. Columns of DataContext not
        /// named here are left out, and every name listed must exist in DataContext when the table
        /// is printed.
        /// </summary>
        public static readonly DependencyProperty ColumnOrderProperty = DependencyProperty.Register( "ColumnOrder", typeof( IList<string> ), typeof( SnapshotReportPrintTemplate ) );
        public static readonly DependencyProperty BranchNameProperty = DependencyProperty.Register("BranchName", typeof(string), typeof(SnapshotReportPrintTemplate));
        
        public virtual string Title
        {
            get { return (string) this.GetValue( TitleProperty ); }
            set { this.SetValue( TitleProperty, value ); this.OnPropertyChanged( "Title" ); }
        } 

        public virtual string Description
        {
            get { return ( string ) this.GetValue( DescriptionProperty ); }
            set { this.SetValue( DescriptionProperty, value ); this.OnPropertyChanged( "Description" ); }
        }

        public virtual DataTable DataContext
        {
            get { return ( DataTable ) this.GetValue( DataContextProperty ); }
            set { this.SetValue( DataContextProperty, value ); this.OnPropertyChanged( "DataContext" ); }
        }

        public virtual NodeFilter NodeFilter
        {
            get { return ( NodeFilter ) this.GetValue( NodeFilterProperty ); }
            set { this.SetValue( NodeFilterProperty, value ); this.OnPropertyChanged( "NodeFilter" ); }
        }
        
        public virtual IList<string> ColumnOrder
        {
            get { return ( IList<string> ) this.GetValue( ColumnOrderProperty ); }
            set { this.SetValue( ColumnOrderProperty, value ); this.OnPropertyChanged( "ColumnOrder" ); }
        }

        public virtual String BranchName
        {
            get { return ( String ) this.GetValue( BranchNameProperty ); }
            set { this.SetValue( BranchNameProperty, value ); this.OnPropertyChanged( "BranchName" ); }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached. Setters raise the event even when the value is
        /// unchanged, and direct SetValue calls on the dependency properties bypass it.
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
        /// Appends fixed markup and values in page order. The print time comes from DateTime.Now at
        /// the moment of the call, formatted with the current culture.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append
            (
@"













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
		<h1 align=""center"">"
            );
            sb.Append(this.Title);
            sb.Append(
@"</h1>	
	    <p align=""right"">"
        );
            sb.Append(System.DateTime.Now.ToString());
            sb.Append(
@"</p>	
	    <p>"
        );
            sb.Append(this.Description);
            sb.Append(
@"</p>	
	    <p>
	        "
        );
            // Writes the Branch resource text, a non-breaking space and the HTML-encoded
            // BranchName. Four non-breaking spaces then separate it from the node filter text that
            // PrintTemplateUtil produces.
            sb.Append(ObmeLix.UI.Dashboard.Resource.WPFDashboard.Branch);
            sb.Append("&nbsp;");
            sb.Append(WebUtility.HtmlEncode(this.BranchName));
            sb.Append(
@"
	        "
            );
            sb.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
            sb.Append(
@"
	        "
            );
            sb.Append(PrintTemplateUtil.GetNodeFilter(this.NodeFilter));
            sb.Append(
@"        
		</p>
	    	   	    
	    "
            );
            
            if (this.DataContext != null)
            {
                sb.Append(
@"
                <BR>
                <table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
					<tr>
						"
                );
                
                // ColumnOrder must be non-null here. The header shows the ColumnName stored in the
                // table, so a name that matches only when letter case is ignored still prints the
                // table's own spelling.
                foreach (string column in this.ColumnOrder)
                {
                    sb.Append(
@"
							<th>"
                    );
                    sb.Append(WebUtility.HtmlEncode(this.DataContext.Columns[column].ColumnName));
                    sb.Append(
@"</th>
						"
                    );
                }

                sb.Append(
@"
					</tr>

                "
                );

                // Cells are written in ColumnOrder, not in the row's own column order; with
                // ColumnOrder B, A, every row prints B's value before A's. Convert.ToString turns
                // null and DBNull values into empty cells, and each value is HTML-encoded.
                foreach (DataRow dr in this.DataContext.Rows)
                {
                    sb.Append(
@"
                    <tr>
                    "
                    );

                    foreach (string column in this.ColumnOrder)
                    {
                        sb.Append(
@"
                        <td>"
                        );
                        
                        sb.Append(WebUtility.HtmlEncode(Convert.ToString(dr[column])));
                        
                        sb.Append(
@"</td>
                    "
                        );
                    }

                    sb.Append(
@"
                    </tr>
                "
                    );
                }
                    
                sb.Append(
@"
                </table>
            "
                );
            }  
                
            sb.Append(
@"
	</body>
</html>"
                );

            return sb.ToString();
        }
    }
}
