/*
 * Defines how one report table column maps a data column to a header and an alignment, and
 * provides a bindable set of report fields that can render itself as an HTML fragment.
 * HtmlReportTemplate keeps each field as a WPF dependency property. Its setters also raise
 * INotifyPropertyChanged, so both binding systems see a change. ToString builds the markup in this
 * order: a thin grey rule, the name as a heading, the description paragraph, the raw content, and
 * a back-to-top link.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;

namespace ObmeLix.CommunicationFoundation.Impl.Reports.Helpers
{
	/// <summary>
	/// Describes one report table column: the DataTable column it reads, the header text shown, and
	/// the cell alignment. Both strings start empty rather than null.
	/// </summary>
	public class TableColumnDefinition
	{
		public enum TAlignment
		{
			Left,Center,Right
		}
		
		private string dataColumnName = "";
		public string DataColumnName 
		{
			get {return dataColumnName;}
			set {dataColumnName=value;}
		}
		
		private string displayName = "";
		public string DisplayName 
		{
			get {return displayName;}
			set {displayName=value;}
		}

		private TAlignment alignment;
		public TAlignment Alignment
		{
			get {return alignment;}
			set {alignment=value;}
		}
	}
	
	public class HtmlReportTemplate : DependencyObject,System.ComponentModel.INotifyPropertyChanged
	{
		public static readonly DependencyProperty ReportTitleProperty =
			DependencyProperty.Register("ReportTitle", typeof(string), typeof(HtmlReportTemplate));

		public virtual string ReportTitle
		{
			get { return (string)GetValue(ReportTitleProperty); }
			// The value is stored through SetValue first, so handlers raised by OnPropertyChanged
			// read the new value. The same order holds for every setter below.
			set
			{
				SetValue(ReportTitleProperty, value);
				OnPropertyChanged("ReportTitle");
			}
		}

		public static readonly DependencyProperty ReportNameProperty =
			DependencyProperty.Register("ReportName", typeof(string), typeof(HtmlReportTemplate));

		public virtual string ReportName
		{
			get { return (string)GetValue(ReportNameProperty); }
			set
			{
				SetValue(ReportNameProperty, value);
				OnPropertyChanged("ReportName");
			}
		}

		public static readonly DependencyProperty ReportDescriptionProperty =
			DependencyProperty.Register("ReportDescription", typeof(string), typeof(HtmlReportTemplate));

		public virtual string ReportDescription
		{
			get { return (string)GetValue(ReportDescriptionProperty); }
			set
			{
				SetValue(ReportDescriptionProperty, value);
				OnPropertyChanged("ReportDescription");
			}
		}

		public static readonly DependencyProperty ReportTimeProperty =
			DependencyProperty.Register("ReportTime", typeof(DateTime), typeof(HtmlReportTemplate));

		public virtual DateTime ReportTime
		{
			get { return (DateTime)GetValue(ReportTimeProperty); }
			set
			{
				SetValue(ReportTimeProperty, value);
				OnPropertyChanged("ReportTime");
			}
		}

		public static readonly DependencyProperty ReportContentProperty =
			DependencyProperty.Register("ReportContent", typeof(string), typeof(HtmlReportTemplate));

		public virtual string ReportContent
		{
			get { return (string)GetValue(ReportContentProperty); }
			set
			{
				SetValue(ReportContentProperty, value);
				OnPropertyChanged("ReportContent");
			}
		}

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Copy-free null check: with no subscribers the event is null and nothing is raised.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		/// <summary>
		/// Only ReportName, ReportDescription and ReportContent are written. ReportTitle and
		/// ReportTime appear nowhere in this markup. A null value appends nothing, so the
		/// surrounding tags are still emitted empty.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(@"











		<table border=""0"" cellspacing=""0"" cellpadding=""0"" width=""100%"">
			<tr height=""1"" bgcolor=""#cccccc""><td colspan=""100""></td></tr>
		</table>

		<h1>");
			sb.Append(ReportName);
			sb.Append(@"</h1>

		<p>");
			sb.Append(ReportDescription);
			sb.Append(@"</p>

");
			// Content is appended verbatim, so it must already be HTML.
			sb.Append(ReportContent);
			sb.Append(@"

		<br><br><br>
		
		<p align=""right""><a href=""#top"" class=""report"">Back to Top</a></p>

");
			return sb.ToString();
		}
	}
}
