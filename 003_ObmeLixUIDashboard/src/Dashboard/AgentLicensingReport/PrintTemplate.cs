/*
 * Builds a printable HTML page for a licensing report from a title, description, component fields,
 * a list of columns and a DataTable. Each property setter writes its dependency property and then
 * raises PropertyChanged under the same name. WPF bindings and INotifyPropertyChanged listeners
 * therefore both see the change. ToString reads the current values once and emits, in order:
 * heading, current local time, description, branch line, component line, then a table whose header
 * and cells follow Columns. Columns and Data must be set before ToString runs, because both are
 * iterated without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Windows;
using ObmeLix.UI.Dashboard.Util;
using System.Data;
using ObmeLix.UI.Dashboard.Dashboard.NodesWhoseLastBackupFailedReport;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Dashboard.AgentLicensingReport
{
    public class PrintTemplate : DependencyObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Registered without metadata, so every property here defaults to null until a setter
        /// runs.
        /// </summary>
        public static readonly DependencyProperty TitleProperty
            = DependencyProperty.Register("Title", typeof(string), typeof(PrintTemplate));

        public static readonly DependencyProperty DescriptionProperty
            = DependencyProperty.Register("Description", typeof(string), typeof(PrintTemplate));

        public static readonly DependencyProperty ComponentTypeProperty
            = DependencyProperty.Register("ComponentType", typeof(string), typeof(PrintTemplate));

        public static readonly DependencyProperty ComponentNameProperty
            = DependencyProperty.Register("ComponentName", typeof(string), typeof(PrintTemplate));

        public static readonly DependencyProperty VersionProperty
            = DependencyProperty.Register("Version", typeof(string), typeof(PrintTemplate));

        public static readonly DependencyProperty ColumnsProperty
            = DependencyProperty.Register("Columns", typeof(List<TableColumnDefinition>), typeof(PrintTemplate));

        public static readonly DependencyProperty DataProperty
            = DependencyProperty.Register("Data", typeof(DataTable), typeof(PrintTemplate));

        /// <summary>
        /// SetValue runs before OnPropertyChanged, so a listener that reads Title back in its
        /// handler already gets the new value.
        /// </summary>
        public virtual string Title
        {
            get
            {
                return (string)this.GetValue(TitleProperty);
            }
            set
            {
                this.SetValue(TitleProperty, value);
                this.OnPropertyChanged("Title");
            }
        }

        public virtual string Description
        {
            get
            {
                return (string)this.GetValue(DescriptionProperty);
            }
            set
            {
                this.SetValue(DescriptionProperty, value);
                this.OnPropertyChanged("Description");
            }
        }

        public virtual string ComponentType
        {
            get
            {
                return (string)this.GetValue(ComponentTypeProperty);
            }
            set
            {
                this.SetValue(ComponentTypeProperty, value);
                this.OnPropertyChanged("ComponentType");
            }
        }

        public virtual string ComponentName
        {
            get
            {
                return (string)this.GetValue(ComponentNameProperty);
            }
            set
            {
                this.SetValue(ComponentNameProperty, value);
                this.OnPropertyChanged("ComponentName");
            }
        }

        public virtual string Version
        {
            get
            {
                return (string)this.GetValue(VersionProperty);
            }
            set
            {
                this.SetValue(VersionProperty, value);
                this.OnPropertyChanged("Version");
            }
        }

        public virtual List<TableColumnDefinition> Columns
        {
            get
            {
                return (List<TableColumnDefinition>)this.GetValue(ColumnsProperty);
            }
            set
            {
                this.SetValue(ColumnsProperty, value);
                this.OnPropertyChanged("Columns");
            }
        }

        /// <summary>
        /// BranchName is a plain auto-property: it is not a dependency property and raises no
        /// PropertyChanged, so bindings do not see changes to it.
        /// </summary>
        public string BranchName { get; set; }

        public virtual DataTable Data
        {
            get
            {
                return (DataTable)this.GetValue(DataProperty);
            }
            set
            {
                this.SetValue(DataProperty, value);
                this.OnPropertyChanged("Data");
            }
        }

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
        /// Report values are appended as given, with no HTML encoding, so markup characters in them
        /// reach the page unchanged.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            // The data_table rule gives the table collapsed 1px black borders; the inline border
            // attribute on the table adds the cell borders.
            builder.Append(@"














<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"">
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
	");
            builder.Append(@"
	<h1 align=""center"">");
            builder.Append(this.Title);
            builder.Append(@"</h1>
	
	<p align=""right"">");
            // The timestamp is the moment the page is built, in local time, formatted with the
            // current culture.
            builder.Append(DateTime.Now.ToString());
            builder.Append(@"</p>
	
	<p>");
            builder.Append(this.Description);
            builder.Append(@"</p>
	
	<p>");
            // PrintTemplateUtil.GetBranch turns BranchName into the text of the branch line.
            builder.Append(PrintTemplateUtil.GetBranch(this.BranchName));
            builder.Append(@"</p>
	
	<p>
	");
            // Each label comes from the WPFDashboard resources and is followed by ": " and the
            // value. The three pairs are separated by two non-breaking spaces.
            builder.Append(WPFDashboard.ALR_ComponentType).Append(": ").Append(this.ComponentType);
            builder.Append(@"&nbsp;&nbsp;
	");
            builder.Append(WPFDashboard.ALR_ComponentName).Append(": ").Append(this.ComponentName);
            builder.Append(@"&nbsp;&nbsp;
	");
            builder.Append(WPFDashboard.ALR_Version).Append(": ").Append(this.Version);
            builder.Append(@"
	</p>
	
	<table border=""1"" class=""data_table"" cellspacing=""0"" cellpadding=""4"" width=""100%"">
		<tr>
		");
            // The same Columns list drives the header here and the cells below, so each header
            // sits above its cells in the same order.
            foreach (TableColumnDefinition column in this.Columns)
            {
                builder.Append(@"
			<th>");
                builder.Append(column.displayName);
                builder.Append(@"</th>
		");
            }
            builder.Append(@"
		</tr>
		");
            // Select() with no filter returns all current rows of Data.
            foreach (DataRow row in this.Data.Select())
            {
                builder.Append(@"
			<tr>
			");
                foreach (TableColumnDefinition column in this.Columns)
                {
                    builder.Append(@"
				<td align=");
                    // The alignment value is written without quotes, so it has to be a single
                    // token such as left or right.
                    builder.Append(column.alignment);
                    builder.Append(@">");
                    // Cells are looked up by displayName, so the DataTable column names must equal
                    // the display names, or the indexer throws. A DBNull value prints as an empty
                    // string. Only Environment.NewLine is turned into <BR/>: for example, "a\r\nb"
                    // becomes "a<BR/>b" on Windows, while a lone "\n" is left as it is.
                    builder.Append(row[column.displayName].ToString().Replace(Environment.NewLine, @"<BR/>"));
                    builder.Append(@"</td>
			");
                }
                builder.Append(@"
			</tr>
		");
            }
            builder.Append(@"
	</table>
	
	</body>
</html>");

            return builder.ToString();
        }
    }
}
