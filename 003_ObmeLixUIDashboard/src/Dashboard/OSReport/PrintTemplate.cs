/*
 * Builds a printable HTML report page from report settings held as WPF dependency properties. Each
 * property setter stores its value with SetValue and then raises PropertyChanged under the
 * property's name, so both binding and INotifyPropertyChanged listeners see the change. ToString
 * reads the current values and writes the page in order: a title heading, the current local time,
 * the description, a line of filter labels, then a bordered table. The table's header and cells
 * follow ColumnOrder, looking each key up in NodeListData, so both must be set before ToString is
 * called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.Dashboard.Util;

namespace ObmeLix.UI.Dashboard.Dashboard.OSReport
{
	/// <summary>
	/// Deriving from DependencyObject lets these properties be binding targets; GetValue and
	/// SetValue must run on the thread that created the instance.
	/// </summary>
	public class PrintTemplate : DependencyObject, INotifyPropertyChanged
	{
		#region Dependency Properties

		/// <summary>
		/// Registered with no metadata, so every property defaults to null and the getters return
		/// null until a value is set.
		/// </summary>
		public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
			"Title", typeof(string), typeof(PrintTemplate));
		public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register(
			"Description", typeof(string), typeof(PrintTemplate));

		public static readonly DependencyProperty NodeListColumnsProperty = DependencyProperty.Register(
			"NodeListColumns", typeof(TableColumnDefinition[]), typeof(PrintTemplate));
		public static readonly DependencyProperty NodeListDataProperty = DependencyProperty.Register(
			"NodeListData", typeof(System.Data.DataTable), typeof(PrintTemplate));
		public static readonly DependencyProperty NodeListSortStringProperty = DependencyProperty.Register(
			"NodeListSortString", typeof(string), typeof(PrintTemplate));
		public static readonly DependencyProperty NodeListOrderByProperty = DependencyProperty.Register(
			"NodeListOrderBy", typeof(string), typeof(PrintTemplate));
		public static readonly DependencyProperty NodeFilterProperty = DependencyProperty.Register(
			"NodeFilter", typeof(NodeFilter), typeof(PrintTemplate));
		public static readonly DependencyProperty OSFilterProperty = DependencyProperty.Register(
			"OSFilter", typeof(string), typeof(PrintTemplate));
		public static readonly DependencyProperty SPFilterProperty = DependencyProperty.Register(
			"SPFilter", typeof(string), typeof(PrintTemplate));
		/// <summary>
		/// Keys into NodeListData.Columns; the header loop and the cell loop both walk this list,
		/// so its order is the printed column order.
		/// </summary>
		public static readonly DependencyProperty ColumnOrderProperty = DependencyProperty.Register(
			"ColumnOrder", typeof(IList<string>), typeof(PrintTemplate));
        public static readonly DependencyProperty BranchNameProperty = DependencyProperty.Register(
            "BranchName", typeof(string), typeof(PrintTemplate));

		#endregion

		#region public proeprties

		public virtual string Title
		{
			get { return (string)GetValue(TitleProperty); }
			set
			{
				SetValue(TitleProperty, value);
				OnPropertyChanged("Title");
			}

		}

		public virtual string Description
		{
			get { return (string)GetValue(DescriptionProperty); }
			set
			{
				SetValue(DescriptionProperty, value);
				OnPropertyChanged("Description");
			}

		}

		public virtual TableColumnDefinition[] NodeListColumns
		{
			get { return (TableColumnDefinition[])GetValue(NodeListColumnsProperty); }
			set
			{

				SetValue(NodeListColumnsProperty, value); OnPropertyChanged("NodeListColumns");
			}
		}
		public virtual System.Data.DataTable NodeListData
		{
			get { return (System.Data.DataTable)GetValue(NodeListDataProperty); }
			set { SetValue(NodeListDataProperty, value); OnPropertyChanged("NodeListData"); }
		}
		public virtual string NodeListSortString
		{
			get { return (string)GetValue(NodeListSortStringProperty); }
			set { SetValue(NodeListSortStringProperty, value); OnPropertyChanged("NodeListSortString"); }
		}
		public virtual string NodeListOrderBy
		{
			get { return (string)GetValue(NodeListOrderByProperty); }
			set { SetValue(NodeListOrderByProperty, value); OnPropertyChanged("NodeListOrderBy"); }
		}
		public virtual NodeFilter NodeFilter
		{
			get { return (NodeFilter)GetValue(NodeFilterProperty); }
			set { SetValue(NodeFilterProperty, value); OnPropertyChanged("NodeFilter"); }
		}
		public virtual string OSFilter
		{
			get { return (string)GetValue(OSFilterProperty); }
			set { SetValue(OSFilterProperty, value); OnPropertyChanged("OSFilter"); }
		}
		public virtual string SPFilter
		{
			get { return (string)GetValue(SPFilterProperty); }
			set { SetValue(SPFilterProperty, value); OnPropertyChanged("SPFilter"); }
		}
		public virtual IList<string> ColumnOrder
		{
			get { return (IList<string>)GetValue(ColumnOrderProperty); }
			set { SetValue(ColumnOrderProperty, value); OnPropertyChanged("ColumnOrder"); }
		}
        public virtual string BranchName
        {
            get { return (string)GetValue(BranchNameProperty); }
            set { SetValue(BranchNameProperty, value); OnPropertyChanged("BranchName"); }
        }
        #endregion

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Called by every setter after SetValue; nothing is raised while no handler is subscribed.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion


		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			// The verbatim string starts with blank lines before the DOCTYPE, and each doubled
			// quote inside it writes a single quote into the HTML.
			sb.Append(@"


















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
			sb.Append(Title);
			sb.Append(@"</h1>	
	    <p align=""right"">");
			// Uses the current culture's default date and time format at the moment ToString runs,
			// so two calls can print different times.
			sb.Append(System.DateTime.Now.ToString());
			sb.Append(@"</p>	
	    <p>");
			sb.Append(Description);
			sb.Append(@"</p>	
	    <p>
	        ");


            //Add Branch

            sb.Append(ObmeLix.UI.Dashboard.Resource.WPFDashboard.Branch);
            sb.Append("&nbsp;");
            // HtmlEncode turns characters such as < and & into entities so a branch name cannot
            // break the markup; a null name appends nothing after the label.
            sb.Append(WebUtility.HtmlEncode(BranchName));
            sb.Append(@"
	        ");
			
			
			
			
			
			// Non-breaking spaces keep a visible gap between the filter labels, because HTML
			// collapses ordinary runs of whitespace into one space.
			sb.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
			sb.Append(@"
			");


			sb.Append(ObmeLix.UI.Dashboard.Resource.WPFDashboard.Label_OSName);
			sb.Append("&nbsp;");
			sb.Append(WebUtility.HtmlEncode(OSFilter));
			sb.Append(@"
			");
			sb.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
			sb.Append(@"
			");
			sb.Append(ObmeLix.UI.Dashboard.Resource.WPFDashboard.Label_SPVersion);
			sb.Append("&nbsp;");
			sb.Append(WebUtility.HtmlEncode(SPFilter));
			sb.Append(@"
			");
			sb.Append("&nbsp;&nbsp;&nbsp;&nbsp;");
			sb.Append(@"
	        ");

			
			// The returned text is appended as it stands, with no encoding here, to end the filter
			// paragraph.
			sb.Append(PrintTemplateUtil.GetNodeFilter(NodeFilter));
			sb.Append(@"
		</p>
	
		
	
	<table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
					<tr>
						");
			// One th per key. If a key names no column, Columns[columnKey] returns null and
			// reading ColumnName throws; a null ColumnOrder throws at the foreach.
			foreach (string columnKey in ColumnOrder)
			{
				sb.Append(@"
							<th>");
				sb.Append(WebUtility.HtmlEncode(NodeListData.Columns[columnKey].ColumnName));
				sb.Append(@"</th>
						");
			}
			sb.Append(@"
					</tr>
                
                ");

			// Rows are printed in the DataTable's own row order, one tr per DataRow.
			foreach (DataRow dr in NodeListData.Rows)
			{
				sb.Append(@"
                    <tr>
                    ");

				foreach (string columnKey in ColumnOrder)
				{
					sb.Append(@"
                        <td>");
					// Convert.ToString gives an empty string for DBNull, so a missing value prints
					// an empty cell; other values use their culture-sensitive ToString, e.g. 3.5
					// may print as "3,5" under a comma-decimal culture.
					sb.Append(WebUtility.HtmlEncode(Convert.ToString(dr[columnKey])));
					sb.Append(@"</td>
                    ");
				}

				sb.Append(@"
                    </tr>
                ");
			}


			sb.Append(@"
                </table>
	
	</body>
</html>");

			// The whole page comes back as one string, and each call rebuilds it from the current
			// property values.
			return sb.ToString();
		}

	}
}
