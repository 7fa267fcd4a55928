/*
 * Builds a CSV report in memory and writes it to a file the user chooses. Callers set Title,
 * Description and FileName, fill Filters, add rows and tables, then call Save. Save asks for a
 * path, writes the title line with the current time, the description, one line of filters, and
 * then each Contents entry in the order it was added. Contents holds already escaped text rows and
 * DataTables; SaveTable expands the tables into a header line plus data lines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Text;
using System.Linq;
using System.Collections;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Util
{
	public class CSVExporter
	{
		public string FileName { get; set; }

		public string Title { get; set; }

		public string Description { get; set; }

		public List<string> Filters { get; private set; }

		public List<object> Contents { get; private set; }

		public CSVExporter()
		{
			this.Filters = new List<string>();
			this.Contents = new List<object>();
		}

		/// <summary>
		/// A field is quoted if it contains a space, a line feed, a comma or a double quote, and
		/// embedded quotes are doubled. Example: He said "hi" becomes "He said ""hi""". Null and
		/// empty input give an empty field.
		/// </summary>
		public static string EscapeToCSV(string field)
		{
			if (string.IsNullOrEmpty(field))
			{
				return string.Empty;
			}

			StringBuilder escapeString = new StringBuilder();

			bool requiredQuotes = field.Contains(" ") || field.Contains("\n") || field.Contains(",") || field.Contains("\"");

			if (requiredQuotes)
			{
				escapeString.Append("\"");
			}

			escapeString.Append(Regex.Replace(field, "\"", "\"\""));

			if (requiredQuotes)
			{
				escapeString.Append("\"");
			}

			return escapeString.ToString();
		}

		/// <summary>
		/// Repeats the dialog until a file opens or the user cancels. Cancelling the dialog, or
		/// choosing Cancel in the error box, returns null. Encoding.UTF8 makes the writer emit a
		/// byte-order mark at the start of the file.
		/// </summary>
		private StreamWriter GetStreamWriter(string fileName)
		{
			SaveFileDialog dlg = new SaveFileDialog()
			{
				Filter = "CSV File|*.csv",
				DefaultExt = "csv",
				FileName = fileName
			};

			Stream stream = null;
			while (stream == null && dlg.ShowDialog() == DialogResult.OK)
			{
				try
				{
					stream = dlg.OpenFile();
				}
				catch (Exception)
				{
					MessageBoxResult result = System.Windows.MessageBox.Show(string.Format(WPFDashboard.SavaFile_ErrorMsg, dlg.FileName), WPFDashboard.SaveFile_Title, MessageBoxButton.OKCancel, MessageBoxImage.Error);
					if (MessageBoxResult.OK == result)
					{
						// Every ".csv" in the path is replaced. Example: report.csv becomes
						// report-copy.csv, and the loop condition then shows the dialog again with
						// that name.
						dlg.FileName = dlg.FileName.Replace(".csv", "-copy.csv");
					}
					else
					{
						break;
					}
				}
			}

			StreamWriter writer = null;
			if (stream != null)
			{
				writer = new StreamWriter(stream, Encoding.UTF8);
			}
			return writer;
		}

		private void SaveTable(StreamWriter writer, DataTable table)
		{
			if (writer == null || table == null)
			{
				return;
			}

			for (int i = 0; i < table.Columns.Count; i++)
			{
				// A table with no columns writes no header line.
				string column = table.Columns[i].ColumnName.Trim();

				writer.Write(EscapeToCSV(column));
				writer.Flush();

				if (i == table.Columns.Count - 1)
				{
					writer.WriteLine();
				}
				else
				{
					writer.Write(",");
				}
				writer.Flush();
			}

			foreach (DataRow row in table.Rows)
			{
				object[] items = row.ItemArray;

				for (int i = 0; i < items.Length; i++)
				{
					// DBNull values become empty fields, because DBNull's ToString returns an
					// empty string.
					string content = EscapeToCSV(items[i].ToString());

					writer.Write(content);
					writer.Flush();

					if (i == items.Length - 1)
					{
						writer.WriteLine();
					}
					else
					{
						writer.Write(",");
					}
					writer.Flush();
				}
			}
			writer.Flush();
		}

		/// <summary>
		/// The whole string becomes one escaped field. A text with commas therefore stays in one
		/// cell and is not split.
		/// </summary>
		public void AddRow(string row)
		{
			this.Contents.Add(EscapeToCSV(row));
		}

		/// <summary>
		/// A null sequence adds a blank line. Fields are joined with commas only between items, so
		/// an empty sequence also gives a blank line.
		/// </summary>
		public void AddRow(IEnumerable<string> columns)
		{
			if (columns == null)
			{
				this.Contents.Add(string.Empty);
				return;
			}


			StringBuilder csvRow = new StringBuilder();

			foreach (var column in columns)
			{
				if (csvRow.Length > 0)
					csvRow.Append(",");
				csvRow.Append(EscapeToCSV(column));
			}

			this.Contents.Add(csvRow.ToString());
		}

		/// <summary>
		/// Null items become empty fields. The argument array is null only when it is passed
		/// explicitly as (object[])null, and that also adds a blank line.
		/// </summary>
		public void AddRow(params object[] columns)
		{
			if (columns == null)
			{
				this.AddRow();
				return;
			}
			List<string> items = new List<string>();

			foreach (var item in columns)
			{
				items.Add(item == null ? string.Empty : item.ToString());
			}

			this.AddRow(items);
		}

		public void AddRow()
		{
			this.Contents.Add(string.Empty);
		}

		public void AddTable(DataTable table)
		{
			if (table != null)
				this.Contents.Add(table);
		}

		/// <summary>
		/// Returns without writing anything if the user cancels. The title and description are
		/// written as given, not escaped. Contents entries that are neither string nor DataTable
		/// are skipped.
		/// </summary>
		public void Save()
		{
			StreamWriter writer = this.GetStreamWriter(this.FileName);

			if (writer == null)
			{
				return;
			}

			// Head(title + date)
			if (!string.IsNullOrEmpty(this.Title))
			{
				// The "G" format uses the current culture's short date and long time pattern.
				writer.WriteLine(string.Format("{0} - {1}", this.Title, DateTime.Now.ToString("G")));
				writer.WriteLine();
			}

			// Description
			if (!string.IsNullOrEmpty(this.Description))
			{
				writer.WriteLine(this.Description);
				writer.WriteLine();
			}

			// Filter
			if (this.Filters != null && this.Filters.Count > 0)
			{
				StringBuilder filterLine = new StringBuilder();

				foreach (string filter in this.Filters)
				{
					if (filterLine.Length > 0)
					{
						filterLine.Append(",");
					}
					filterLine.Append(EscapeToCSV(filter));
				}
				writer.WriteLine(filterLine.ToString());
				writer.WriteLine();
			}
			writer.Flush();

			// Contents
			foreach (object content in this.Contents)
			{
				if (content is string)
				{
					writer.WriteLine(content as string);
					writer.Flush();
				}
				else if (content is DataTable)
				{
					this.SaveTable(writer, content as DataTable);
				}
			}
			// Closing the writer also closes the underlying file stream.
			writer.Close();
		}
	}
}
